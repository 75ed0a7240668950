using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace LorneVex
{
    public enum DrawObjectType
    {
        None,
        Freehand,
        Line,
        Rectangle,
        Ellipse,
        Spline,
        Text,
        ZoomPan,
        Magnify,
        Wedge,
        Sway,
        Move = 12
    }

    public enum DrawObjectMode
    {
        None,
        New,
        Move,
        Resize,
    }

    public struct sdraw
    {
        public System.Windows.Point p1;
        public System.Windows.Point p2;
        public System.Windows.Point p3;
        public System.Collections.ArrayList list; // if the user use spline then store the points of the spline
        public DrawObjectType type;
        public int thick;
        public string text; // for displaying the text
        public object obj;
    }

    interface IGSShape
    {
        void SetShape(Point p);
        bool HitTest(Point p);
        void Finish();
        /// <summary>
        /// Takes all of the mark's elements off its canvas (Undo).
        /// </summary>
        void Remove();
        /// <summary>
        /// Puts the elements that Remove took off back on the canvas (Redo).
        /// </summary>
        void Add();
    }

    /// <summary>
    /// Takes a mark's elements off its canvas, or puts them back.
    /// </summary>
    static class GSCanvas
    {
        public static void Remove(Canvas canvas, params UIElement[] elements)
        {
            foreach (UIElement element in elements)
            {
                canvas.Children.Remove(element);
            }
        }

        public static void Add(Canvas canvas, params UIElement[] elements)
        {
            foreach (UIElement element in elements)
            {
                canvas.Children.Add(element);
            }
        }
    }
}
