/*
 * The main window. Its menu strip picks the tool in use (Spline, Sway or Magnify, one checked at
 * a time) and opens the Register dialog. With the left button, Spline adds or moves bend points
 * and drags the line, and Sway places, slides or resizes the box; the form paints both. Magnify
 * shows the Magnify pop-up beside the cursor while the mouse moves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Agolfsystem
{
    /// <summary>
    /// Keeps the Spline and Sway objects null until the first left press with their tool, so every
    /// handler that uses them checks for null first; each mouse change ends in Invalidate and
    /// Mainform_Paint draws whatever exists.
    /// </summary>
    public class Mainform : Form
    {
        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and the check in Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem splineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem swayToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem magnifyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem registerToolStripMenuItem;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.splineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.swayToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.magnifyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.splineToolStripMenuItem,
            this.swayToolStripMenuItem,
            this.magnifyToolStripMenuItem,
            this.registerToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(800, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // splineToolStripMenuItem
            // 
            this.splineToolStripMenuItem.Name = "splineToolStripMenuItem";
            this.splineToolStripMenuItem.Size = new System.Drawing.Size(51, 20);
            this.splineToolStripMenuItem.Text = "Spline";
            this.splineToolStripMenuItem.Click += new System.EventHandler(this.tool_Click);
            // 
            // swayToolStripMenuItem
            // 
            this.swayToolStripMenuItem.Name = "swayToolStripMenuItem";
            this.swayToolStripMenuItem.Size = new System.Drawing.Size(45, 20);
            this.swayToolStripMenuItem.Text = "Sway";
            this.swayToolStripMenuItem.Click += new System.EventHandler(this.tool_Click);
            // 
            // magnifyToolStripMenuItem
            // 
            this.magnifyToolStripMenuItem.Name = "magnifyToolStripMenuItem";
            this.magnifyToolStripMenuItem.Size = new System.Drawing.Size(62, 20);
            this.magnifyToolStripMenuItem.Text = "Magnify";
            this.magnifyToolStripMenuItem.Click += new System.EventHandler(this.tool_Click);
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            this.registerToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.registerToolStripMenuItem.Text = "Register";
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
            // 
            // Mainform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.menuStrip1);
            this.DoubleBuffered = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Mainform";
            this.Text = "Agolfsystem";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Mainform_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Mainform_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Mainform_MouseMove);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// 屈折線。最初のクリックで作成
        /// </summary>
        private Spline spline;
        /// <summary>
        /// スウェイの枠。最初のクリックで作成
        /// </summary>
        private Sway sway;
        /// <summary>
        /// 拡大鏡
        /// </summary>
        private Magnify magnify = new Magnify();

        public Mainform()
        {
            InitializeComponent();
            // Owner makes the pop-up an owned form: it stays above this window, closes with it,
            // and is listed in OwnedForms.
            magnify.Owner = this;
        }

        /// <summary>
        /// All three tool items share this handler, and comparing sender to each leaves exactly
        /// that item checked. The Checked flags are the only record of the current tool, and the
        /// mouse handlers read them. Clicking the checked item again keeps it checked.
        /// </summary>
        private void tool_Click(object sender, EventArgs e)
        {
            //選んだツールだけにチェックを付ける
            splineToolStripMenuItem.Checked = sender == splineToolStripMenuItem;
            swayToolStripMenuItem.Checked = sender == swayToolStripMenuItem;
            magnifyToolStripMenuItem.Checked = sender == magnifyToolStripMenuItem;
            // MouseMove shows the pop-up only while Magnify is checked, so choosing another tool
            // must hide it here or it would stay on screen.
            if (!magnifyToolStripMenuItem.Checked)
            {
                magnify.Hide();
            }
        }

        private void registerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A form shown with ShowDialog is not disposed when it closes, so using disposes it
            // once ShowDialog returns.
            using (Register register = new Register())
            {
                register.ShowDialog(this);
            }
        }

        /// <summary>
        /// Right and middle presses are ignored. With no tool checked nothing changes, but
        /// Invalidate still runs.
        /// </summary>
        private void Mainform_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            if (splineToolStripMenuItem.Checked)
            {
                if (spline == null)
                {
                    spline = new Spline(e.Location);
                }
                else
                {
                    //屈折点を追加、または近くの屈折点を移動
                    spline.UpdateCorners(e.Location);
                }
            }
            else if (swayToolStripMenuItem.Checked)
            {
                if (sway == null)
                {
                    sway = new Sway(e.Location);
                }
                else
                {
                    //左右中央の近くなら幅を変え、それ以外は枠を移動
                    sway.MoveTo(e.Location);
                }
            }
            this.Invalidate();
        }

        /// <summary>
        /// The Magnify branch runs whatever buttons are held and then returns, so while Magnify is
        /// checked a drag never moves the line or the box.
        /// </summary>
        private void Mainform_MouseMove(object sender, MouseEventArgs e)
        {
            if (magnifyToolStripMenuItem.Checked)
            {
                magnify.SrcHandle = this.Handle;
                magnify.MouseLocation = e.Location;
                // Magnify enlarges the area below and right of MouseLocation, so the pop-up goes
                // above and right of the cursor, where it neither covers that area nor the cursor.
                magnify.Location = this.PointToScreen(new Point(e.X + 20, e.Y - 20 - magnify.Height));
                magnify.Show();
                //自分では再描画しないので、ここで再描画させる
                magnify.Invalidate();
                return;
            }
            // On MouseMove, e.Button holds the buttons held down, so only a left-button drag gets
            // past this point.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The null checks cover a drag that starts before the first press has created the
            // object.
            if (splineToolStripMenuItem.Checked && spline != null)
            {
                spline.MoveTo(e.Location);
            }
            else if (swayToolStripMenuItem.Checked && sway != null)
            {
                sway.MoveTo(e.Location);
            }
            this.Invalidate();
        }

        private void Mainform_Paint(object sender, PaintEventArgs e)
        {
            if (spline != null)
            {
                // DrawLines needs at least two points, so a spline with one corner shows only its
                // mark.
                if (spline.Corners.Length > 1)
                {
                    e.Graphics.DrawLines(Pens.Red, spline.Corners);
                }
                foreach (Point corner in spline.Corners)
                {
                    DrawMark(e.Graphics, Brushes.Red, corner);
                }
            }
            if (sway != null)
            {
                // Only the left and right sides are drawn, each from its upper point to its low
                // point, with no top or bottom line.
                e.Graphics.DrawLine(Pens.Blue, sway.UpperLeftPoint, sway.LowLeftPoint);
                e.Graphics.DrawLine(Pens.Blue, sway.UpperRightPoint, sway.LowRightPoint);
                //ここを押すと幅を変えられる
                DrawMark(e.Graphics, Brushes.Blue, sway.LeftCenterPoint);
                DrawMark(e.Graphics, Brushes.Blue, sway.RightCenterPoint);
            }
        }

        /// <summary>
        /// 座標に5ピクセル四方の印を描く
        /// </summary>
        private static void DrawMark(Graphics g, Brush brush, Point point)
        {
            // For example, (145,182) fills x 143 to 147 and y 180 to 184, a square centred on the
            // point.
            g.FillRectangle(brush, point.X - 2, point.Y - 2, 5, 5);
        }
    }
}
