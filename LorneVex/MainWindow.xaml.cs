/*
 * Runs the main window of a two-panel video player that lets users draw marks over the video.
 * Window_Loaded checks a per-user registry value to decide whether the register controls show,
 * loads the recent-file menu and makes the left panel current. From then on _currentMedia and
 * _currentCanvas decide which player and canvas the play, seek, volume, speed, clear, undo and
 * redo controls act on. Clicking a canvas or choosing Compare switches them with SetCurrentPanel.
 * A 40 ms DispatcherTimer, started by Play, moves the progress bar while the video plays.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Microsoft.Win32;


namespace LorneVex
{
    public partial class MainWindow
    {
        // to decide kind of draw object
        private DrawObjectType typedraw = new DrawObjectType();
        /// <summary>
        /// With New, the next press on a canvas creates a shape of typedraw. With None, the press
        /// looks for an existing mark to grab. DoMouseUp sets it back to None after each drag.
        /// </summary>
        private DrawObjectMode modedraw = new DrawObjectMode();

        // To interact with current shape, there is only one shape
        private IGSShape _aliveShape = null;

        // To reduce code when interact with video and drawing, we define some variables
        private MediaElement _currentMedia;
        /// <summary>
        /// Every handler that acts on "the current panel" reads _currentMedia and _currentCanvas,
        /// so SetCurrentPanel must keep the two paired.
        /// </summary>
        private Canvas _currentCanvas;
        /// <summary>
        /// Canvas-relative position of the last mouse press, written by DoMouseDown before a shape
        /// is created from it.
        /// </summary>
        private Point _currentPoint;
        // colour of the next marks, chosen with Colors
        private Brush _currentBrush = Brushes.LightSteelBlue;

        // two canvas for each video player
        private CanvasData leftCanvasData = new CanvasData();
        /// <summary>
        /// Each canvas keeps its own list of marks. CurrentCanvasData picks between the two lists
        /// by comparing _currentCanvas with rightCanvas.
        /// </summary>
        private CanvasData rightCanvasData = new CanvasData();
        /// <summary>
        /// One overlay window lives as long as the main window. It is shown again on each overlay
        /// load and closed in Window_Unloaded.
        /// </summary>
        private OverlayWindow overlayWindow = new OverlayWindow(); //INITIALIZES VIDEOS OVERLAY FORM!

        // A timer for updating progress playing
        private DispatcherTimer progressBarTimer = new DispatcherTimer();

        /// <summary>
        /// The XAML wires the handlers below, so nothing else is set up until Window_Loaded.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        private void MenuItem_Exit_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Runs in this order: the registration check, then LoadHistory, then SetCurrentPanel, then
        /// the timer setup.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // RegisterDialog stores rKey = reg once a key is accepted; until then the Register
            // button stays, so that Reg_Click can open the dialog.
            RegistryKey reg = Registry.CurrentUser.OpenSubKey(@"Software\Ags\SReg");
            if (reg != null && "reg".Equals(reg.GetValue("rKey")))
            {
                lblReg1.Visibility = Visibility.Hidden;
                lblReg2.Visibility = Visibility.Hidden;
                btnReg.Visibility = Visibility.Hidden;
            }
            // To load recent videos
            this.LoadHistory();

            // default current panel
            SetCurrentPanel(this.mediaElementLeft, leftCanvas);

            // A 40 ms interval gives 25 progress updates per second.
            this.progressBarTimer.Interval = TimeSpan.FromMilliseconds(40);
            this.progressBarTimer.Tick += progressBarTimer_Tick;
        }

        /// <summary>
        /// Writes only progressslTime and never slTime. Setting slTime would raise
        /// slTime_ValueChanged, which seeks and pauses the video.
        /// </summary>
        void progressBarTimer_Tick(object sender, EventArgs e)
        {
            if (this._currentMedia != null && this._currentMedia.Source != null)
            {
                this.progressslTime.Value = this._currentMedia.Position.TotalMilliseconds;
            }
        }


        private void btnLine_Click(object sender, RoutedEventArgs e)
        {
            this.StartDraw(DrawObjectType.Line);
        }

        private void leftCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Keeps the video panel 4 px smaller than its canvas in each direction. For example, a
            // 640x360 canvas gives a 636x356 panel.
            leftVideoPanel.Height = e.NewSize.Height - 4;
            leftVideoPanel.Width = e.NewSize.Width - 4;
        }

        private void btnPlaySlow_Click(object sender, RoutedEventArgs e)
        {
            // Sets half speed and starts playback. slSpeed still shows the old ratio until
            // SetCurrentPanel reads it again.
            _currentMedia.SpeedRatio = 0.5;
            _currentMedia.Play();
        }

		private void btnClear_Click(object sender, RoutedEventArgs e)
		{
			// Only Shape and TextBox children are removed; the Border holding the video is neither,
			// so it stays and i steps past it.
			int i = 0;
            // always remove the first item 
            // with the each remove, the index is rearranged
			while (i < _currentCanvas.Children.Count)
			{
                // Text marks are TextBox children rather than Shapes, so both kinds are tested.
                if ((_currentCanvas.Children[i] as Shape) != null || (_currentCanvas.Children[i] as TextBox) != null)
                {
                    _currentCanvas.Children.Remove(_currentCanvas.Children[i]);
                }
                else
                {
                    i++;
                }
			}
			// After the visuals are gone, the panel's mark list is emptied so undo and redo cannot
			// bring them back.
			CurrentCanvasData().ClearAll();
		}

        private void btnUndo_Click(object sender, RoutedEventArgs e)
        {
            // Works on whichever panel is current, so undo never touches the other canvas.
            CurrentCanvasData().RemoveLast();
        }

        private void btnRedo_Click(object sender, RoutedEventArgs e)
        {
            CurrentCanvasData().AddLast();
        }

        private void btnColors_Click(object sender, RoutedEventArgs e)
        {
            var dlg = new System.Windows.Forms.ColorDialog();
            // The dialog is the Windows Forms one, so its System.Drawing.Color is copied channel
            // by channel into a WPF Color. Only shapes created after this use the new brush.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                _currentBrush = new SolidColorBrush(Color.FromArgb(dlg.Color.A, dlg.Color.R, dlg.Color.G, dlg.Color.B));
            }
        }

        private void btnMove_Click(object sender, RoutedEventArgs e)
        {
            // Drops a tool chosen but not used, so the next press grabs a mark's handle.
            typedraw = DrawObjectType.Move;
            modedraw = DrawObjectMode.None;
        }

        // The marks of the panel in use
        private CanvasData CurrentCanvasData()
        {
            // Any canvas other than rightCanvas maps to the left data, including the overlay case,
            // where _currentCanvas is unchanged.
            return _currentCanvas == rightCanvas ? rightCanvasData : leftCanvasData;
        }

        private void btnFreehand_Click(object sender, RoutedEventArgs e)
        {
            this.StartDraw(DrawObjectType.Freehand);
        }

        private void btnRectangle_Click(object sender, RoutedEventArgs e)
        {
            this.StartDraw(DrawObjectType.Rectangle);
        }

        private void btnEllipse_Click(object sender, RoutedEventArgs e)
        {
            this.StartDraw(DrawObjectType.Ellipse);
        }

        private void btnWedge_Click(object sender, RoutedEventArgs e)
        {
            this.StartDraw(DrawObjectType.Wedge);
        }

        private void btnSway_Click(object sender, RoutedEventArgs e)
        {
            this.StartDraw(DrawObjectType.Sway);
        }

        private void btnSpline_Click(object sender, RoutedEventArgs e)
        {
            this.StartDraw(DrawObjectType.Spline);
        }

        private void btnText_Click(object sender, RoutedEventArgs e)
        {
            this.StartDraw(DrawObjectType.Text);
        }

        private void btnOverlay_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void btnSplitScreen_Click(object sender, RoutedEventArgs e)
        {
            
        }

        private void chbRepeat_Checked(object sender, RoutedEventArgs e)
        {
            
        }

        private void rightCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            DoMouseMove(e, rightCanvasData, rightCanvas);
        }

        private void rightCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            DoMouseDown(e, rightCanvasData, rightCanvas);
        }

        private void rightCanvas_MouseUp(object sender, MouseButtonEventArgs e)
        {
            DoMouseUp(e, rightCanvasData, rightCanvas);
        }

        private void leftCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This handler and the left MouseDown handler in the drawing code both run on a
            // left-button press, so a click both selects the panel and starts or grabs a mark.
            SetCurrentPanel(mediaElementLeft, leftCanvas);
        }

        private void rightCanvas_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetCurrentPanel(mediaElementRight, rightCanvas);
        }

        private void SetCurrentPanel(MediaElement newElement, Canvas newCanvas)
        {
            // The media is assigned before the sliders are set. Setting them raises their
            // ValueChanged handlers, which then write the same values back to the new media rather
            // than the old one.
            _currentMedia = newElement;
            _currentCanvas = newCanvas;

            slVolume.Value = _currentMedia.Volume;
            slSpeed.Value = _currentMedia.SpeedRatio;

            // Both canvases go gray, and only the current one turns purple, and then only if its
            // player has a source loaded.
            leftCanvas.Background = new SolidColorBrush(Colors.Gray);
            rightCanvas.Background = new SolidColorBrush(Colors.Gray);
			
            if (_currentMedia.Source != null)
            {
                _currentCanvas.Background = new SolidColorBrush(Colors.Purple);
            }
        }

        private void rightCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            rightVideoPanel.Height = e.NewSize.Height - 4;
            rightVideoPanel.Width = e.NewSize.Width - 4;
        }

        private void imgPause_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _currentMedia.Pause();
        }

        private void imgStop_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            _currentMedia.Stop();
        }

        private void imgPlay_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The timer is stopped by seeking or by a non-repeating end, and only this handler
            // starts it again.
            this.progressBarTimer.Start();
            _currentMedia.Play();
        }

        private void slVolume_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_currentMedia != null)
            {
                _currentMedia.Volume = slVolume.Value;
            }
        }

        private void slSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_currentMedia != null)
            {
                _currentMedia.SpeedRatio = slSpeed.Value;
            }
        }

        // Load the video into the overlay window's MediaElement; restore the current media if nothing was selected
        private void MenuItemOverlay_Click(object sender, RoutedEventArgs e)
        {
            // LoadVideo targets whatever _currentMedia holds, so the overlay's MediaElement is
            // swapped in before the dialog opens. If a file is chosen, the overlay player stays
            // current afterwards.
            MediaElement currentmedia = _currentMedia;
            _currentMedia = overlayWindow.mediaElementOverlay;

            if (this.SelectAndLoadVideo())
            {
                overlayWindow.Show();
            }
            else
            {
                _currentMedia = currentmedia;
            }
        }

        private void Window_Unloaded(object sender, RoutedEventArgs e)
        {
            // Closes the overlay window so it does not outlive the main window, and stops the
            // timer so it no longer ticks.
            overlayWindow.Close();
            this.progressBarTimer.Stop();
        }

        private void MenuItemCompare_Click(object sender, RoutedEventArgs e)
        {
            // The right panel is made current first so the chosen file loads into the right
            // player.
            SetCurrentPanel(mediaElementRight, rightCanvas);
            this.SelectAndLoadVideo();
        }

        private void MenuItemClose_Click(object sender, RoutedEventArgs e)
        {
            if (_currentMedia != null)
            {
                // Only the source is dropped; the marks on the canvas are left in place.
                _currentMedia.Source = null;
            }
        }

        private void slTime_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (_currentMedia != null && _currentMedia.Source != null)
            {
                // The timer is stopped so its ticks cannot overwrite the new position. The
                // Play/Pause pair leaves the video paused at the chosen time.
                this.progressBarTimer.Stop();
                this._currentMedia.Pause();
                this._currentMedia.Position = TimeSpan.FromMilliseconds(slTime.Value);
                this.progressslTime.Value = slTime.Value;
                this._currentMedia.Play();
                this._currentMedia.Pause();
            }
        }

		private void MenuItem_Click(object sender, RoutedEventArgs e)
		{
			var about = new LorneVex.About();
			about.Show();
		}

		private void Reg_Click(object sender, RoutedEventArgs e)
		{
			var reg = new RegisterDialog();
			reg.Show();
			// Keeps a reference to this window in ConfigClass.win before hiding it, so the window
			// can be reached again after it disappears from view.
			ConfigClass.win = Window.GetWindow(this);
			ConfigClass.win.Visibility = System.Windows.Visibility.Hidden;
		}

		private void MenuItem_Click_1(object sender, RoutedEventArgs e)
		{
			
		}

		private void button1_Click(object sender, RoutedEventArgs e)
		{
			var reg = new RegisterDialog();
			// Opens the registration dialog but, unlike Reg_Click, leaves the main window visible.
			reg.Show();
		}

		private void MenuItem_Click_2(object sender, RoutedEventArgs e)
		{
			// Opens the product web page in the system's default handler.
			System.Diagnostics.Process.Start("http://www.swingvideotools.example");
		}
    }


}
