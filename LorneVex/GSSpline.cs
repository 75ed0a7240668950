using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LorneVex
{
    /// <summary>
    /// Bend-point mark drawn as a polygon through Corners; a corner is grabbed within EpsilonNear.
    /// </summary>
    public class GSSpline : IGSShape
    {
        public Point[] Corners { get; private set; }
        public int EpsilonNear { get; private set; }

        Polygon pol = new Polygon();

        private Canvas _canvas;
        private Boolean _finished = false;

        public GSSpline(Canvas canvas, Point location, Brush brush, int thickness)
        {
            Corners = new Point[0];
            EpsilonNear = 30;
            UpdateCorners(location);

            pol.Stroke = brush;
            pol.StrokeThickness = thickness;
            _canvas = canvas;
            canvas.Children.Add(pol);
        }

        /// <summary>
        /// While drawn, the mouse adds corners; once finished, it moves the whole spline.
        /// </summary>
        public void SetShape(Point p)
        {
            if (_finished)
            {
                MoveTo(p);
            }
            else
            {
                // A drag arrives in small steps, each near the corner just set, which
                // UpdateCorners would only move along; so a corner is added once the mouse is
                // more than EpsilonNear past the last one.
                if (!Near(p, Corners[Corners.Length - 1]))
                {
                    UpdateCorners(p);
                }
            }
            pol.Points = new PointCollection(Corners);
        }

        /// <summary>
        /// A press near a corner grabs the spline, as MoveTo needs a corner in range to move it.
        /// </summary>
        public bool HitTest(Point p)
        {
            foreach (Point corner in Corners)
            {
                if (Near(p, corner))
                {
                    return true;
                }
            }
            return false;
        }

        public void Finish()
        {
            _finished = true;
        }

        public void Remove()
        {
            GSCanvas.Remove(_canvas, pol);
        }

        public void Add()
        {
            GSCanvas.Add(_canvas, pol);
        }

        private bool Near(Point a, Point b)
        {
            return Math.Abs(a.X - b.X) <= EpsilonNear && Math.Abs(a.Y - b.Y) <= EpsilonNear;
        }

        public void UpdateCorners(Point location)
        {
            int i;

            //First - we check if there's already a corner nearer than 30 pixels to our mouse
            //click - if there is, we simply move this corner instead of creating a new one
            for (i = 0; i < Corners.Length; i++)
            {
                if (Math.Abs(location.X - Corners[i].X) <= EpsilonNear && Math.Abs(location.Y - Corners[i].Y) <= EpsilonNear)
                {
                    Corners[i] = location;
                    return;
                }
            }

            //No corner near the mouse location found - create a new one
            Point[] NewCorners = new Point[Corners.Length + 1];
            for (i = 0; i < Corners.Length; i++)
                NewCorners[i] = Corners[i];

            NewCorners[Corners.Length] = location;
            Corners = NewCorners;
        }

        public void MoveTo(Point location)
        {
            //Calculate the difference between the new location and the closest corner
            Point diff = new Point();
            for (int i = 0; i < Corners.Length; i++)
            {
                if (Math.Abs(location.X - Corners[i].X) <= EpsilonNear && Math.Abs(location.Y - Corners[i].Y) <= EpsilonNear)
                {
                    diff.X = location.X - Corners[i].X;
                    diff.Y = location.Y - Corners[i].Y;
                    break;
                }
            }

            //Move all corners by that difference - this simulates that the whole function 
            //graphic is being moved instead of just one corner
            for (int i = 0; i < Corners.Length; i++)
            {
                Corners[i].X += diff.X;
                Corners[i].Y += diff.Y;
            }
        }
    }
}
