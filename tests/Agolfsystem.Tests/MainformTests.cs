/*
 * Drives Mainform without real input. Each test shows the form, picks a tool with PerformClick on
 * the menu item that has that text, raises the form's protected On* methods through reflection,
 * and paints into a bitmap to check pixel colours. The spline, sway and magnify tests read drawn
 * pixels. The register test answers modal windows from a timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

// Windows Forms wants one form at a time on the display.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Agolfsystem.Tests
{
    public class MainformTests
    {
        // Raises a protected On* event method, as the window system does for a press or a paint.
        static void Raise(Control control, string method, EventArgs e)
        {
            // The On* methods are found on Control and invoked on the form, so the handlers that
            // InitializeComponent attached run.
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        static MouseEventArgs Mouse(MouseButtons button, int x, int y)
        {
            return new MouseEventArgs(button, 1, x, y, 0);
        }

        static Bitmap Paint(Control control)
        {
            // The bitmap is cleared to white before painting, so any pixel the form doesn't draw
            // stays white.
            Bitmap bmp = new Bitmap(control.ClientSize.Width, control.ClientSize.Height);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                Raise(control, "OnPaint", new PaintEventArgs(g, control.ClientRectangle));
            }
            return bmp;
        }

        static Mainform Start()
        {
            Mainform form = new Mainform();
            form.Show();
            // Show creates the window, and DoEvents handles its queued messages before a test
            // raises events.
            Application.DoEvents();
            return form;
        }

        static ToolStripMenuItem Menu(Mainform form, string text)
        {
            return form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(item => item.Text == text);
        }

        static bool Is(Color expected, Color pixel)
        {
            // Colors are compared through ToArgb because a named color such as Color.Red is not ==
            // to the same value read back by GetPixel.
            return expected.ToArgb() == pixel.ToArgb();
        }

        [Fact]
        public void SplineToolAddsBendPointsAndDragsTheLine()
        {
            using (Mainform form = Start())
            {
                Menu(form, "Spline").PerformClick();
                Raise(form, "OnMouseDown", Mouse(MouseButtons.Left, 100, 100));
                Raise(form, "OnMouseDown", Mouse(MouseButtons.Left, 300, 100));
                using (Bitmap bmp = Paint(form))
                {
                    // (200,100) lies midway on the red line between the two bend points.
                    Assert.True(Is(Color.Red, bmp.GetPixel(200, 100)));
                }

                // (110,120) is near the first bend point, so the whole line follows it by (10,20).
                Raise(form, "OnMouseMove", Mouse(MouseButtons.Left, 110, 120));
                using (Bitmap bmp = Paint(form))
                {
                    // After the drag, the midpoint and the second point are both 20 lower and the
                    // second is 10 to the right; the old midpoint is no longer red.
                    Assert.True(Is(Color.Red, bmp.GetPixel(200, 120)));
                    Assert.False(Is(Color.Red, bmp.GetPixel(200, 100)));
                    Assert.True(Is(Color.Red, bmp.GetPixel(310, 120)));
                }
                Assert.True(Menu(form, "Spline").Checked);
            }
        }

        [Fact]
        public void SwayToolPlacesTheBoxAndAPressOnItsRightMarkResizesIt()
        {
            using (Mainform form = Start())
            {
                Menu(form, "Sway").PerformClick();
                // At (100,100) the box's edges start at x 55 and 146, with the right mark at (145,182).
                Raise(form, "OnMouseDown", Mouse(MouseButtons.Left, 100, 100));
                using (Bitmap bmp = Paint(form))
                {
                    Assert.True(Is(Color.Blue, bmp.GetPixel(55, 150)));
                    Assert.True(Is(Color.Blue, bmp.GetPixel(146, 150)));
                    Assert.True(Is(Color.Blue, bmp.GetPixel(145, 182)));
                }

                // The press lands 20 pixels right of the right mark. The asserts expect the right
                // edge to move to 165 and the left edge to move out by the same 19 pixels, to 36,
                // so the centre stays put.
                Raise(form, "OnMouseDown", Mouse(MouseButtons.Left, 165, 182));
                using (Bitmap bmp = Paint(form))
                {
                    Assert.True(Is(Color.Blue, bmp.GetPixel(36, 150)));
                    Assert.True(Is(Color.Blue, bmp.GetPixel(165, 150)));
                    Assert.False(Is(Color.Blue, bmp.GetPixel(55, 150)));
                }
            }
        }

        [Fact]
        public void MagnifyToolShowsTheAreaBelowTheCursorEnlargedBesideIt()
        {
            using (Mainform form = Start())
            {
                Menu(form, "Spline").PerformClick();
                Raise(form, "OnMouseDown", Mouse(MouseButtons.Left, 200, 260));
                Raise(form, "OnMouseDown", Mouse(MouseButtons.Left, 380, 260));
                // Refresh paints the line at y 260 from x 200 to 380 onto the screen right away,
                // and the enlarged picture is taken from the screen.
                form.Refresh();

                Menu(form, "Magnify").PerformClick();
                // No button is held, which the Magnify branch of MouseMove doesn't need.
                Raise(form, "OnMouseMove", Mouse(MouseButtons.None, 100, 100));
                Magnify magnify = form.OwnedForms.OfType<Magnify>().Single();
                Assert.True(magnify.Visible);
                Assert.Equal(form.Handle, magnify.SrcHandle);
                Assert.Equal(new Point(100, 100), magnify.MouseLocation);
                // It enlarges from (200,210) on, and must not cover that area.
                Assert.False(magnify.Bounds.IntersectsWith(form.RectangleToScreen(new Rectangle(200, 210, 300, 150))));

                using (Bitmap bmp = Paint(magnify))
                {
                    int red = 0;
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        for (int y = 0; y < bmp.Height; y++)
                        {
                            Color c = bmp.GetPixel(x, y);
                            // A loose red test instead of an exact match to Color.Red: any
                            // strongly red pixel counts.
                            if (c.R > 150 && c.G < 100 && c.B < 100)
                            {
                                red++;
                            }
                        }
                    }
                    Assert.True(red > 0);
                }

                // Each paint takes a new image of the form; it is let go at once, not kept until a
                // collection, so forty paints hold no more memory than a few images.
                long image = 4L * form.ClientSize.Width * form.ClientSize.Height;
                long before = Process.GetCurrentProcess().WorkingSet64;
                for (int i = 0; i < 40; i++)
                {
                    Paint(magnify).Dispose();
                }
                // The lower bound is long.MinValue, so a working set that shrinks also passes.
                Assert.InRange(Process.GetCurrentProcess().WorkingSet64 - before, long.MinValue, 10 * image);

                Menu(form, "Sway").PerformClick();
                // Choosing another tool hides the pop-up through tool_Click.
                Assert.False(magnify.Visible);
            }
        }

        [Fact]
        public void RegisterMenuOpensTheDialogThatRefusesAWrongKey()
        {
            using (Mainform form = Start())
            {
                bool filled = false;
                List<string> messages = new List<string>();
                // A Windows Forms timer ticks on the UI thread, so its ticks still run while a
                // modal dialog or message box has its own message loop.
                Timer timer = new Timer();
                timer.Interval = 50;
                // The dialog and its message boxes are modal, so the timer answers them from
                // inside their loops: it fills in a wrong key, presses Ok and closes each box.
                timer.Tick += (sender, e) =>
                {
                    // The list is copied first because closing a box changes OpenForms during the
                    // loop.
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (open is Register && !filled)
                        {
                            // Set first, so later ticks don't fill the dialog again while its
                            // message boxes are open.
                            filled = true;
                            open.Controls.Find("textBox5", true).Single().Text = "someone@example.com";
                            open.Controls.Find("textBox4", true).Single().Text = "abc-def-123-456";
                            Button ok = (Button)open.Controls.Find("ok", true).Single();
                            // BeginInvoke queues the click to run after this tick returns, not
                            // nested inside it.
                            open.BeginInvoke((Action)ok.PerformClick);
                        }
                        else if (open.GetType().Name == "MessageBoxForm")
                        {
                            // Mono's message box keeps its text in this field.
                            messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(open));
                            open.Close();
                        }
                    }
                };
                timer.Start();
                // PerformClick blocks until the dialog closes, so the timer is stopped only after
                // that.
                Menu(form, "Register").PerformClick();
                timer.Stop();

                Assert.True(filled);
                // Two message boxes are expected in this order, the first showing the key that was
                // entered.
                Assert.Equal(new[] { "abc-def-123-456", "key incorrect" }, messages);
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Ags\SReg");
                // The value reads as null whether the key or the value is missing, so a wrong key
                // leaves nothing stored.
                Assert.Null(key == null ? null : key.GetValue("rKey"));
            }
        }
    }
}
