//reference
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LorneVex
{
    /// <summary>
    /// Draws an ellipse whose top-left anchor is kept in the element's Tag, with handle r1 at the
    /// anchor and r2 at the opposite corner.
    /// </summary>
    class GSEllipse : GSShapeAbstract
    {
        private Canvas _canvas;
        private Ellipse _ellipse;

        /// <summary>
        /// Adds the ellipse and both handles to the canvas; sizes and positions stay unset until
        /// SetShape runs.
        /// </summary>
        public GSEllipse(Canvas canvas, Point p, Brush brush, int thickness) : base(brush)
        {
            _ellipse = new Ellipse();
            _ellipse.Stroke = brush;
            _ellipse.Tag = p;
            _ellipse.StrokeThickness = thickness;

            canvas.Children.Add(_ellipse);
            canvas.Children.Add(r1);
            canvas.Children.Add(r2);

            _canvas = canvas;
        }

        public override void SetShape(Point p)
        {
            // When HitTest found r1, the anchor jumps to p and p is offset by the current size, so
            // the ellipse moves without resizing.
            if (theFirstNode)
            {
                _ellipse.Tag = p;

                //edge分移動して、終点の計算
                p.Offset(_ellipse.Width, _ellipse.Height);
            }

            Point tmp = (Point)_ellipse.Tag;
            Canvas.SetLeft(_ellipse, tmp.X);
            Canvas.SetTop(_ellipse, tmp.Y);
            // Sizes clamp at zero: anchor (10,10) and p (40,30) give 30 by 20, but p (5,30) gives
            // width 0.
            _ellipse.Width = (p.X - tmp.X) > 0 ? p.X - tmp.X : 0;
            _ellipse.Height = (p.Y - tmp.Y) > 0 ? p.Y - tmp.Y : 0;

            Canvas.SetLeft(r1, tmp.X - 1);
            Canvas.SetTop(r1, tmp.Y - 1);

            Canvas.SetLeft(r2, p.X - 4);
            Canvas.SetTop(r2, p.Y - 4);
        }

        public override void Remove()
        {
            GSCanvas.Remove(_canvas, _ellipse, r1, r2);
        }

        public override void Add()
        {
            GSCanvas.Add(_canvas, _ellipse, r1, r2);
        }
    }
}
