/*
 * Window whose code only loads its XAML layout; all of its content comes from there.
 */
using System.Windows;
using System.Windows.Controls;

namespace LorneVex
{
    public partial class OverlayWindow : Window
    {
        public OverlayWindow()
        {
            InitializeComponent();         
        }
        
    }
}
