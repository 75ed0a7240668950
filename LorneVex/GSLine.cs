/*
 * Draws a straight line with a square handle on each end and lets either end be dragged. HitTest
 * records which handle is under the mouse, and SetShape then moves that end. HitTest must
 * therefore run before a drag to pick the end; with no hit on r1, the second end moves.
 */
using System;

//reference
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LorneVex
{
    class GSLine : IGSShape
    {
        private Line _line1;

        private Canvas _canvas;

        private Rectangle r1;
        private Rectangle r2;

        /// <summary>
        /// True means drags move the start point (X1, Y1); false means the end point (X2, Y2).
        /// </summary>
        bool theFirstNode = false;

        public GSLine(Canvas canvas, Point p, Brush brush, int thickness)
        {
            //枠
            r1 = new Rectangle();
            r1.Width = 5;
            r1.Height = 5;
            r1.Fill = brush;

            r2 = new Rectangle();
            r2.Width = 5;
            r2.Height = 5;
            r2.Fill = brush;
        
            _canvas = canvas;

            // Starts as a zero-length line at p; theFirstNode is false, so the first drags stretch
            // the second end.
            _line1 = new Line();
            _line1.Stroke = brush;
            _line1.StrokeThickness = thickness;
            _line1.X1 = p.X;
            _line1.X2 = p.X;
            _line1.Y1 = p.Y;
            _line1.Y2 = p.Y;

            canvas.Children.Add(_line1);
            canvas.Children.Add(r1);
            canvas.Children.Add(r2);

            theFirstNode = false;
        }

        public void SetShape(Point p)
        {
            if (theFirstNode)
            {
                _line1.X1 = p.X;
                _line1.Y1 = p.Y;
            }
            else
            {
                _line1.X2 = p.X;
                _line1.Y2 = p.Y;
            }

            // The handles are 5 by 5, so an offset of 3 roughly centres each one on its endpoint.
            Canvas.SetLeft(r1, _line1.X1 - 3);
            Canvas.SetLeft(r2, _line1.X2 - 3);
            Canvas.SetTop(r1, _line1.Y1 - 3);
            Canvas.SetTop(r2, _line1.Y2 - 3);
        }

        /// <summary>
        /// Sets both ends directly and leaves the handles where they were.
        /// </summary>
        public void SetShape(Point p1, Point p2)
        {
            _line1.X1 = p1.X;
            _line1.Y1 = p1.Y;
            _line1.X2 = p2.X;
            _line1.Y2 = p2.Y;
        }

        public Boolean HitTest(Point p)
        {
            Boolean ret = false;

            //基点を動かしているのか、半径を動かしているのか
            theFirstNode = false;

            // If both handles are under the mouse, r1 wins and the start point moves.
            if (r1.IsMouseOver || r2.IsMouseOver)
            {
                if (r1.IsMouseOver)
                {
                    theFirstNode = true;
                }

                ret = true;
            }
            
            return ret;
        }

        public void Finish()
        {
        }

        public void Remove()
        {
            GSCanvas.Remove(_canvas, _line1, r1, r2);
        }

        public void Add()
        {
            GSCanvas.Add(_canvas, _line1, r1, r2);
        }
    }
}
