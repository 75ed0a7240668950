using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;

namespace LorneVex
{
	partial class MainWindow : Window
	{
		/// <summary>
		/// The history file sits in the process working directory, so a different start directory
		/// reads and writes a different history.
		/// </summary>
		private string historyFileName = Environment.CurrentDirectory + "\\hist.txt";

		private void it_Click(object sender, RoutedEventArgs e)
		{
			var item = (MenuItem)sender;
			string filename = (string)item.Tag;
			LoadVideo(filename);
		}

        // To load video from history
        private void LoadVideo(string filename)
        {
            // Removed first, so each MediaElement runs each handler once however often it loads.
            _currentMedia.MediaEnded -= _currentMedia_MediaEnded;
            _currentMedia.MediaOpened -= _currentMedia_MediaOpened;
            _currentMedia.MediaEnded += _currentMedia_MediaEnded;
            _currentMedia.MediaOpened += _currentMedia_MediaOpened;
            // Source needs an absolute path here; a relative path passed to the Uri constructor
            // throws.
            _currentMedia.Source = new Uri(filename);
            _currentMedia.Pause();

            // Re-selecting the panel refreshes the volume and speed sliders and turns this canvas
            // purple now that Source is set.
            SetCurrentPanel(_currentMedia, _currentCanvas);
        }

        void _currentMedia_MediaOpened(object sender, RoutedEventArgs e)
        {
            if (_currentMedia != null)
            {
                // NaturalDuration has a TimeSpan only once the media is open, which is why the
                // slider ranges are set here and not in LoadVideo.
                slTime.Maximum = _currentMedia.NaturalDuration.TimeSpan.TotalMilliseconds;
                progressslTime.Maximum = _currentMedia.NaturalDuration.TimeSpan.TotalMilliseconds;
                // Play then Pause shows the first frame instead of a blank element while staying
                // paused.
                _currentMedia.Play();
                _currentMedia.Pause();
            }
        }

        void _currentMedia_MediaEnded(object sender, RoutedEventArgs e)
        {
            if (chbRepeat.IsChecked == true)
            {
                // Stop before resetting Position so the clip restarts cleanly from zero while
                // Repeat is checked.
                _currentMedia.Stop();
                _currentMedia.Position = TimeSpan.FromMilliseconds(0);
                _currentMedia.Play();
            }
            else
            {
                // With Repeat off the timer is stopped so it stops pushing Position into the
                // progress bar, and both bars return to zero.
                this.progressBarTimer.Stop();
                this.slTime.Value = 0;
                this.progressslTime.Value = 0;
            }
        }

        // clear the history
		private void Clear_History_Click(object sender, RoutedEventArgs e)
		{
			int n = mnuRecentVideo.Items.Count;
			// Items shift down after each removal, so index 0 is removed n times; this also
			// removes the separator and the Clear item.
			for (int i = 0; i < n; i++)
			{
				mnuRecentVideo.Items.RemoveAt(0);
			}

			File.Delete(historyFileName);
		}

		/// <summary>
		/// Load a history when start application
        /// 
        /// if file does not exist, create one
		/// </summary>
		private void LoadHistory()
		{
			try
			{
                // if does not exist history file
				if (!File.Exists(historyFileName))
				{
					// A new file holds just the count line "0", so the read below always finds a
					// first line.
					var fs = new FileStream(historyFileName, FileMode.Create);
					var w = new StreamWriter(fs);
					w.WriteLine("0");
					w.Close();
					fs.Close();
				}

                // open the file
				var fs2 = new FileStream(historyFileName, FileMode.Open);
				var r = new StreamReader(fs2);
				// The first line is the number of paths that follow; a non-numeric first line
				// throws FormatException, which the IOException handler does not catch.
				int historyCount = Convert.ToInt32(r.ReadLine());

                // generate recent files from history
				for (int i = 0; i < historyCount; i++)
				{
					string line = r.ReadLine();
					// The header shows only the part after the last backslash, for example
					// "C:\clips\drive.avi" shows "drive.avi"; the full path stays in Tag.
					string[] files = line.Split('\\');
					var it = new MenuItem();
					it.Header = files[files.Length - 1];
					it.Click += it_Click;
					it.Tag = line;
					mnuRecentVideo.Items.Add(it);
				}

                // add a clear history menu if has item
				if (mnuRecentVideo.Items.Count > 0)
				{
					// The separator and Clear item always sit after the recent files, which
					// SaveHistory relies on when it writes the count.
					this.AddClearMenu();
				}

				r.Close();
				fs2.Close();
			}
			catch (IOException ex)
			{
				MessageBox.Show("Error in loading file : " + ex.ToString());
			}
		}

		private void AddClearMenu()
		{
			mnuRecentVideo.Items.Add(new Separator());
			var itClear = new MenuItem();
			itClear.Header = "Clear history";
			itClear.Click += Clear_History_Click;
			mnuRecentVideo.Items.Add(itClear);
		}

        // load a video
		private void MenuOpen_Click(object sender, RoutedEventArgs e)
		{
			SelectAndLoadVideo();
		}

        // select video and play
        private bool SelectAndLoadVideo()
        {
            var dlg = new Microsoft.Win32.OpenFileDialog();
            dlg.Filter = "File videos (*.avi; *.flv; *.mov; *.mpg; *.mpeg; *.m1v; *.wmv)|*.avi; *.flv; *.mov; *.mpg; *.mpeg; *.m1v; *.wmv";
            dlg.Title = "Open a video";
            bool? result = dlg.ShowDialog();

            if (result == true)
            {
                LoadVideo(dlg.FileName);
                SaveHistory(dlg.FileName);
            }

            // ShowDialog returns null only if the dialog is not shown, in which case this cast
            // throws.
            return (bool)result;
        }

        // save recent videos
		private void SaveHistory(string videoFileName)
		{
			string[] files = videoFileName.Split('\\');

			// double files
			foreach (var item in this.mnuRecentVideo.Items)
			{
				var mi = item as MenuItem;
				if (mi != null)
				{
					if ((string)mi.Tag == videoFileName)
					{
						// A path already in the menu is neither moved to the top nor written
						// again.
						return;
					}
				}
			}

			var it = new MenuItem();
			it.Header = files[files.Length - 1];
			it.Click += it_Click;
			it.Tag = videoFileName;

			// add to the first item
			mnuRecentVideo.Items.Insert(0, it);

			// has clear menu after the first item, add it
			if (mnuRecentVideo.Items.Count == 1)
			{
				this.AddClearMenu();
			}

			try
			{
                // now write to file - we rewrite a new history in the file
				var fs = new FileStream(historyFileName, FileMode.Create);
				var w = new StreamWriter(fs);
                // For example three files plus separator plus Clear item gives 5 items, so 3 is
                // written.
                w.WriteLine(mnuRecentVideo.Items.Count - 2); // count is the count of recent files - one item is separator and another is clear item

				foreach (var item in mnuRecentVideo.Items)
				{
					// The Separator is skipped by the as-cast, but the Clear item is a MenuItem
					// too, so its null Tag is written as an empty last line.
					var mi = item as MenuItem;
					if (mi != null)
					{
						w.WriteLine((string)mi.Tag);
					}
				}

				w.Close();
				fs.Close();
			}
			catch (Exception)
			{

			}
		}
	}
}
