using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace LorneVex
{
    public class GSSpline
    {
        public Point[] Corners { get; private set; }
        public int EpsilonNear { get; private set; }

        Polygon pol = new Polygon();

        public GSSpline(Point location)
        {
            Corners = new Point[0];
            EpsilonNear = 30;
            UpdateCorners(location);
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
