/*
 * Draws a freehand stroke as a chain of Line segments on a canvas, then lets the finished stroke
 * be dragged by a single handle. The constructor places the handle and a zero-length segment at
 * the press point. Before Finish, each SetShape call grows the chain; after Finish, each call
 * translates every segment instead. Remove and Add take the handle and all segments off the canvas
 * or put them back together.
 */
using System;
using System.Collections;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LorneVex
{
    class GSFreehand : IGSShape
    {
        ArrayList lines = new ArrayList();
        Line previousLine;

        private Canvas _canvas;
        private Brush _brush;
        private int _thickness;

        private Rectangle r1;
        private Boolean _finished = false;

        private Point _startPoint;

        public GSFreehand(Canvas canvas, Point p, Brush brush, int thickness)
        {
            _canvas = canvas;
            _brush = brush;
            _thickness = thickness;

            _startPoint = p;

            r1 = new Rectangle();
            r1.Width = 5;
            r1.Height = 5;
            r1.Fill = brush;
            _canvas.Children.Add(r1);

            // The first segment starts at the press point; the first move stretches it.
            Line newLine = new Line();
            newLine.Stroke = brush;
            newLine.StrokeThickness = thickness;
            newLine.X1 = p.X;
            newLine.X2 = p.X;
            newLine.Y1 = p.Y;
            newLine.Y2 = p.Y;

            this.previousLine = newLine;
            _canvas.Children.Add(newLine);
            lines.Add(newLine);

            Canvas.SetLeft(r1, p.X - 1);
            Canvas.SetTop(r1, p.Y - 1);
        }

        public void SetShape(Point p)
        {
            if (_finished)
            {
                //動かしているので

                MoveShape(p);
            }
            else
            {

                // Moves of under half a unit on both axes only nudge the current end, so jitter
                // adds no segments.
                if (Math.Abs(previousLine.X2 - p.X) < 0.5 && Math.Abs(previousLine.Y2 - p.Y) < 0.5)
                {
                    previousLine.X2 = p.X;
                    previousLine.Y2 = p.Y;
                    return;
                }

                previousLine.X2 = p.X;
                previousLine.Y2 = p.Y;

                // The new segment starts and ends at p, so it has zero length until the next point
                // stretches it, and the chain stays joined end to end.
                Line newLine = new Line();
                newLine.Stroke = this._brush;
                newLine.StrokeThickness = this._thickness;
                newLine.X1 = previousLine.X2;
                newLine.Y1 = previousLine.Y2;
                newLine.X2 = p.X;
                newLine.Y2 = p.Y;

                this.previousLine = newLine;

                _canvas.Children.Add(newLine);

                lines.Add(newLine);
            }
        }

        /// <summary>
        /// Only the handle counts: p is not used, and the result rests on r1's IsMouseOver.
        /// </summary>
        public Boolean HitTest(Point p)
        {
            Boolean ret = false;

            if (r1.IsMouseOver)
            {
                ret = true;
            }

            return ret;
        }

        public void Finish()
        {
            _finished = true;
        }

        public void Remove()
        {
            GSCanvas.Remove(_canvas, r1);
            GSCanvas.Remove(_canvas, (UIElement[])lines.ToArray(typeof(UIElement)));
        }

        public void Add()
        {
            GSCanvas.Add(_canvas, r1);
            GSCanvas.Add(_canvas, (UIElement[])lines.ToArray(typeof(UIElement)));
        }

        private void MoveShape(Point p)
        {
            Canvas.SetLeft(r1, p.X - 1);
            Canvas.SetTop(r1, p.Y - 1);

            // The offset is measured from the last drag point, not the original press, so each
            // call moves by the step since the previous one. For example, last point (100,100) and
            // p (110,95) shift every segment by +10 in X and -5 in Y.
            double changeX = _startPoint.X - p.X;
            double changeY = _startPoint.Y - p.Y;

            foreach (Line line in lines)
            {
                line.X1 = line.X1 - changeX;
                line.Y1 = line.Y1 - changeY;
                line.X2 = line.X2 - changeX;
                line.Y2 = line.Y2 - changeY;
            }

            _startPoint.X = p.X;
            _startPoint.Y = p.Y;
        }
    }
}
