/*
 * A borderless, double-buffered 300 by 150 pop-up that stays out of the taskbar. On each paint it
 * gets an image of the window in SrcHandle from ScreenCapture.CaptureWindow and draws an enlarged
 * part of it near MouseLocation. Callers set SrcHandle and MouseLocation before the form repaints,
 * since nothing here triggers a repaint itself.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

//スクリーンショットに使用

namespace Agolfsystem
{
    //ウィンドウを取得に使用
    using HWND = IntPtr;
    public class Magnify : Form
    {
        private System.ComponentModel.IContainer components;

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
            this.SuspendLayout();
            // 
            // Magnify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 150);

            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Magnify";
            this.ShowInTaskbar = false;
            this.Text = "Magnify";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Magnify_Paint);
            this.ResumeLayout(false);

        }
        
        #endregion


        /// <summary>
        /// スクリーンショットの取得元ウィンドウ
        /// </summary>
        public HWND SrcHandle { get; set; }
        /// <summary>
        /// 表示させたい中心
        /// </summary>
        public Point MouseLocation { get; set; }

        public Magnify()
        {
            InitializeComponent();
        }

        private void Magnify_Paint(object sender, PaintEventArgs e)
        {
            if (this.Visible == false)
            {
                return;
            }

            //スクリーンショットを取得
            Image img = ScreenCapture.CaptureWindow(this.SrcHandle);

            // A source rectangle the size of the form, offset (100,110) from MouseLocation, is
            // stretched 1.5 times from the top-left corner, so only its top-left two thirds stay
            // visible; at 300 by 150 the visible part shows a 200 by 100 source area.
            e.Graphics.DrawImage(img,new Rectangle(
                new Point(0,0), 
                new Size((int)(this.Size.Width*1.5),(int)(this.Size.Height*1.5))),
                MouseLocation.X + 100,//拡大する転送元画像の左上隅の x 座標
                MouseLocation.Y + 110,//拡大する転送元画像の左上隅の y 座標
                this.Size.Width,//拡大する転送元画像の幅
                this.Size.Height,//拡大する転送元画像の高さ
                GraphicsUnit.Pixel);//使用する測定単位
            img.Dispose();

        }
    }
}
