using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LorneVex
{
    /// <summary>
    /// Text mark: a TextBox that takes the user's text, and one handle at its top-left corner that
    /// moves it.
    /// </summary>
    class GSText : IGSShape
    {
        private Canvas _canvas;

        private TextBox _textBox;
        private Rectangle r1;

        public GSText(Canvas canvas, Point p, Brush brush, int thickness)
        {
            _canvas = canvas;

            _textBox = new TextBox();
            _textBox.Foreground = brush;
            _textBox.BorderBrush = brush;
            _textBox.BorderThickness = new Thickness(thickness);
            _textBox.Background = Brushes.Transparent;
            _canvas.Children.Add(_textBox);

            r1 = new Rectangle();
            r1.Width = 5;
            r1.Height = 5;
            r1.Fill = brush;
            _canvas.Children.Add(r1);

            SetShape(p);
        }

        /// <summary>
        /// Puts the handle at p and the box just right of and below it, so the pointer stays on the
        /// handle and the canvas still gets the drag and the release.
        /// </summary>
        public void SetShape(Point p)
        {
            Canvas.SetLeft(r1, p.X - 1);
            Canvas.SetTop(r1, p.Y - 1);

            Canvas.SetLeft(_textBox, p.X - 1 + r1.Width);
            Canvas.SetTop(_textBox, p.Y - 1 + r1.Height);
        }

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
            _textBox.Focus();
        }

        public void Remove()
        {
            GSCanvas.Remove(_canvas, _textBox, r1);
        }

        public void Add()
        {
            GSCanvas.Add(_canvas, _textBox, r1);
        }
    }
}
