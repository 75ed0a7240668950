/*
 * Draws two lines from a shared start point, with r1 at the end of the first line, r2 at the end
 * of the second and a small square, _root, at the start. HitTest decides which of these the mouse
 * grabbed. SetShape(Point) then moves that point alone or, when none was grabbed, shifts the whole
 * figure to the new start.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LorneVex
{
    internal class GSWedge : GSShapeAbstract
    {
        public GSWedge(Canvas canvas, Point p, Brush brush, int thickness)
            : base(brush)
        {
            _rootNodeMove = false;
            _theSecondNode = false;

            _root = new Rectangle();
            _root.Width = 5;
            _root.Height = 5;
            _root.Fill = brush;

            _canvas = canvas;
            _line1 = new Line();
            _line1.Stroke = brush;
            _line1.StrokeThickness = thickness;
            _line2 = new Line();
            _line2.Stroke = brush;
            _line2.StrokeThickness = thickness;

            // The initial ends sit above and to the left of p, at offsets (-60,-60) and (-30,-90).
            Point p1 = new Point(p.X - 60, p.Y - 60);
            Point p2 = new Point(p.X - 30, p.Y - 90);
            SetShape(p, p1, p2);

            canvas.Children.Add(_line1);
            canvas.Children.Add(_line2);
            canvas.Children.Add(r1);
            canvas.Children.Add(r2);
            canvas.Children.Add(_root);
        }

        /// <summary>
        /// Sets only the line coordinates; the markers are placed by SetShape(Point).
        /// </summary>
        public void SetShape(Point center, Point line1, Point line2)
        {
            _line1.X1 = center.X;
            _line1.Y1 = center.Y;
            _line1.X2 = line1.X;
            _line1.Y2 = line1.Y;
            _line2.X1 = center.X;
            _line2.Y1 = center.Y;
            _line2.X2 = line2.X;
            _line2.Y2 = line2.Y;
        }

        public override void SetShape(Point center)
        {
            // Moving the root changes both start points and leaves both ends where they were.
            if (_rootNodeMove)
            {
                _line1.X1 = center.X;
                _line1.Y1 = center.Y;
                _line2.X1 = center.X;
                _line2.Y1 = center.Y;
            }
            else
                if (theFirstNode)
                {
                    _line1.X2 = center.X;
                    _line1.Y2 = center.Y;
                }
                else
                    if (_theSecondNode)
                    {
                        _line2.X2 = center.X;
                        _line2.Y2 = center.Y;
                    }
                    else
                    {
                        // Both ends shift by the move from the old start to the new one: start
                        // (100,100), end (40,40) and a new start of (110,100) give an end of
                        // (50,40).
                        var p1 = new Point(_line1.X2, _line1.Y2);
                        var p2 = new Point(_line2.X2, _line2.Y2);
                        p1.Offset(center.X - _line1.X1, center.Y - _line1.Y1);
                        p2.Offset(center.X - _line2.X1, center.Y - _line2.Y1);
                        SetShape(center, p1, p2);
                    }
            // Every mode re-places the markers, 3 pixels up and to the left of each point.
            Canvas.SetLeft(r1, _line1.X2 - 3);
            Canvas.SetTop(r1, _line1.Y2 - 3);
            Canvas.SetLeft(r2, _line2.X2 - 3);
            Canvas.SetTop(r2, _line2.Y2 - 3);
            Canvas.SetLeft(_root, _line2.X1 - 3);
            Canvas.SetTop(_root, _line2.Y1 - 3);
        }

        public override bool HitTest(Point p)
        {
            // The flags are cleared first so an earlier grab does not carry over. The root square
            // is tested only when the base hit fails, and a base hit without theFirstNode counts
            // as the second end.
            _rootNodeMove = false;
            _theSecondNode = false;
            bool ret = base.HitTest(p);
            if (!ret)
            {
                ret = _root.IsMouseOver;
                _rootNodeMove = ret;
            }
            else
                _theSecondNode = !theFirstNode;
            return ret;
        }
        public override void Remove()
        {
            GSCanvas.Remove(_canvas, _line1, _line2, r1, r2, _root);
        }

        public override void Add()
        {
            GSCanvas.Add(_canvas, _line1, _line2, r1, r2, _root);
        }
        private Line _line1, _line2;
        private Rectangle _root;
        private Canvas _canvas;
        bool _rootNodeMove;
        bool _theSecondNode;
    }
}
