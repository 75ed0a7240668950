/*
 * Window that loads its XAML layout and closes itself when button1 is clicked; it holds no state
 * of its own.
 */
using System.Windows;
using System.Windows.Controls;


namespace LorneVex
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Window
    {
        public About()
        {

            InitializeComponent();
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
