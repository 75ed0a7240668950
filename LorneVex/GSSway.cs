/*
 * Draws a figure made of a circular head with two vertical lines hanging from its left and right
 * at the height of the head's centre. Small squares mark the head's centre and resize point, and
 * r1 and r2 sit at the lines' midpoints. HitTest records in flags which part is under the mouse,
 * and the next SetShape calls read those flags to move the figure, resize the head or move one
 * line. The centre of each layout is kept for the next head resize.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LorneVex
{
    internal class GSSway : GSShapeAbstract
    {
        private Canvas _canvas;
        private Line _leftLine;
        private Line _rightLine;
        private Ellipse _head;
        private Rectangle _headCenter;
        private Rectangle _headResize;
        /// <summary>
        /// Set by HitTest and read by SetShape; HitTest clears all three before each test, so one
        /// drag's mode never carries into the next.
        /// </summary>
        bool _headSelected;
        bool theSecondNode;
        bool _headResizing;

        /// <summary>
        /// Default spacing of the lines and their length; dragging a line changes _Width, while
        /// _Height stays fixed.
        /// </summary>
        double _Width = 120;
        double _Height = 150;
        Point center = new Point();

        public GSSway(Canvas canvas, Point p, Brush brush, int thickness)
            : base(brush)
        {
            _canvas = canvas;
            _head = new Ellipse();
            _head.Width = 60;
            _head.Height = 60;
            _head.Stroke = brush;
            _head.StrokeThickness = thickness;

            _leftLine = new Line();
            _leftLine.Stroke = brush;
            _leftLine.StrokeThickness = thickness;

            _rightLine = new Line();
            _rightLine.Stroke = brush;
            _rightLine.StrokeThickness = thickness;

            _headCenter = new Rectangle();
            _headCenter.Width = 5;
            _headCenter.Height = 5;
            _headCenter.Fill = brush;

            _headResize = new Rectangle();
            _headResize.Width = 5;
            _headResize.Height = 5;
            _headResize.Fill = brush;

            canvas.Children.Add(_head);
            canvas.Children.Add(_leftLine);
            canvas.Children.Add(_rightLine);

            canvas.Children.Add(r1);
            canvas.Children.Add(r2);
            canvas.Children.Add(_headCenter);
            canvas.Children.Add(_headResize);

            // Lays out the head, lines and squares once so they have positions before the first
            // drag.
            SetShape(p);
        }

        public override void SetShape(Point p)
        {
            Point _p1 = new Point();
            _p1.X = p.X;
            _p1.Y = p.Y;

            if (!_headSelected)
            {
                if (_headResizing)
                {
                    // The diameter is twice the distance from the stored centre to the mouse, and
                    // the figure stays put: centre (100,100) and mouse (130,140) give a distance
                    // of 50, so the diameter is 100.
                    _head.Width = _head.Height = 2 * System.Math.Sqrt(System.Math.Pow(center.X - _p1.X, 2) + System.Math.Pow(center.Y - _p1.Y, 2));
                    _p1 = center;
                }
                else
                    if (theFirstNode)
                    {
                        // Dragging the left line keeps the right line fixed: with the right line
                        // at x 200 and the mouse at x 100, the centre moves to 150 and the width
                        // becomes 100.
                        _p1.X = ((0.5) * (_rightLine.X1 - p.X)) + p.X;
                        _p1.Y = _rightLine.Y1;
                        _Width = (_rightLine.X1 - p.X);
                    }
                    else
                        if (theSecondNode)
                        {
                            _p1.X = ((0.5) * (p.X - _leftLine.X1)) + _leftLine.X1;
                            _p1.Y = _rightLine.Y1;
                            _Width = ( p.X - _leftLine.X1);
                        }
            }

            // The head is positioned by its Width only, which the resize path keeps equal to
            // Height.
            Canvas.SetTop(_head, _p1.Y - _head.Width * 0.5);
            Canvas.SetLeft(_head, _p1.X - _head.Width * 0.5);

            _leftLine.X1 = _leftLine.X2 = _p1.X - 0.5 * _Width;
            _leftLine.Y1 = _p1.Y;
            _leftLine.Y2 = _p1.Y + _Height;

            _rightLine.X1 = _rightLine.X2 = _p1.X + 0.5 * _Width;
            _rightLine.Y1 = _p1.Y;
            _rightLine.Y2 = _p1.Y + _Height;

            Canvas.SetLeft(_headCenter, _p1.X - 2);
            Canvas.SetTop(_headCenter, _p1.Y - 2);

            // Offsetting by r/√2 on both axes puts the resize square on the circle at 45° to the
            // lower right; a diameter of 60 gives an offset of about 21.2.
            double d = (0.5 * _head.Width / System.Math.Sqrt(2));
            Canvas.SetLeft(_headResize, _p1.X - 2 + d);
            Canvas.SetTop(_headResize, _p1.Y - 2 + d);

            Canvas.SetLeft(r1, _leftLine.X1 - 2);
            Canvas.SetTop(r1, _leftLine.Y1 + 0.5 * _Height);
            Canvas.SetLeft(r2, _rightLine.X1 - 2);
            Canvas.SetTop(r2, _rightLine.Y1 + 0.5 * _Height);
            // Stored so a later head resize measures from this layout's centre.
            center = _p1;
        }

        public override bool HitTest(Point p)
        {
            bool ret = base.HitTest(p);
            theSecondNode = _headSelected = _headResizing = false;
            if (!ret)
            {
                ret = _headCenter.IsMouseOver;
                _headSelected = ret;
                _headResizing = _headResize.IsMouseOver;
                // _headSelected reflects only the centre square, while the returned hit also
                // counts the resize square.
                ret |= _headResizing;
            }
            else
                theSecondNode = !theFirstNode;
            return ret;
        }

        public override void Remove()
        {
            GSCanvas.Remove(_canvas, _head, _leftLine, _rightLine, r1, r2, _headCenter, _headResize);
        }

        public override void Add()
        {
            GSCanvas.Add(_canvas, _head, _leftLine, _rightLine, r1, r2, _headCenter, _headResize);
        }
    }
}
