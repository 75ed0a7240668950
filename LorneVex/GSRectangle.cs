/*
 * Draws a rectangle on a canvas from an anchor point, kept in the rectangle's Tag, to the mouse
 * point, with r1 at the top-left corner and r2 at the bottom-right corner. SetShape lays all three
 * out, and Remove and Add pass the same three elements to GSCanvas.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LorneVex
{
    internal class GSRectangle : GSShapeAbstract
    {
        public GSRectangle(Canvas canvas, Point p, Brush brush, int thickness)
            : base(brush)
        {
            theFirstNode = false;
            _rect = new Rectangle();
            _rect.Stroke = brush;
            _rect.StrokeThickness = thickness;
            _rect.Tag = p;
            _canvas = canvas;

            _canvas.Children.Add(_rect);
            _canvas.Children.Add(r1);
            _canvas.Children.Add(r2);
        }
        
        public override void SetShape(Point p)
        {
            // With theFirstNode set, p becomes the new anchor and the far corner shifts by the
            // current size, so the rectangle moves whole: a 50×20 rectangle moved to (10,10) spans
            // to (60,30).
            if (theFirstNode)
            {
                _rect.Tag = p;
                p.Offset(_rect.Width, _rect.Height);
            }
            Point center = (Point)_rect.Tag;
            Canvas.SetLeft(_rect, center.X);
            Canvas.SetTop(_rect, center.Y);
            _rect.Width = (p.X - center.X) > 0 ? (p.X - center.X) : 0;
            _rect.Height = (p.Y - center.Y) > 0 ? (p.Y - center.Y) : 0;
            Canvas.SetLeft(r1, center.X - 1);
            Canvas.SetTop(r1, center.Y - 1);
            Canvas.SetLeft(r2, p.X - 4);
            Canvas.SetTop(r2, p.Y - 4);
        }

        public override void Remove()
        {
            GSCanvas.Remove(_canvas, _rect, r1, r2);
        }

        public override void Add()
        {
            GSCanvas.Add(_canvas, _rect, r1, r2);
        }
        private Rectangle _rect;
        private Canvas _canvas;
    }
}
