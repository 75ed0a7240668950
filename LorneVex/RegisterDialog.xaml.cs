/*
 * Registration dialog that derives the expected key from the entered email and compares it with
 * the entered key. On a match it writes a value to the registry and closes. On a mismatch, and
 * when its button unloads, it shuts the application down if ConfigClass.expire is true and
 * otherwise closes. Closing shows ConfigClass.win again unless ConfigClass.expire is set.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Win32; // for Registry

namespace LorneVex
{
    /// <summary>
    /// Interaction logic for RegisterDialog.xaml
    /// </summary>
    /// 
    public partial class RegisterDialog : Window
    {
        public RegisterDialog()
        {
            InitializeComponent();
        }

        public RegisterDialog(string s)
        {
            InitializeComponent();
        }

        private void btnReg_Click(object sender, RoutedEventArgs e)
        {
            // The key is the first 12 characters of the encrypted email's Base64, grouped as
            // ABC-DEF-GHI-JKL; even an empty email pads to one 8-byte block, which is 12 Base64
            // characters.
            string s = CryptorEngine.Encrypt(txtEmail.Text.Trim(), true);
        
            string s1 = s.Substring(0, 12);
            StringBuilder sb = new StringBuilder();
            sb.Append(s1.Substring(0,3));
            sb.Append("-");
            sb.Append(s1.Substring(3,3));
            sb.Append("-");
            sb.Append(s1.Substring(6,3));
            sb.Append("-");
            sb.Append(s1.Substring(9,3));
            MessageBox.Show(txtKey.Text);
            MessageBox.Show(sb.ToString());
            // The comparison ignores case and any surrounding spaces in the typed key.
            if (string.Compare(txtKey.Text.Trim(), sb.ToString(), true) == 0)
            {
                MessageBox.Show("key correct");
                //write in registry
                RegistryKey reg = Registry.CurrentUser.OpenSubKey(@"Software\Ags\SReg");
                // CreateSubKey opens the subkey if it exists and creates it otherwise.
                reg = Registry.CurrentUser.CreateSubKey(@"Software\Ags\SReg");
                reg.SetValue("rKey", "reg");
                MessageBox.Show("Please restart the software");
                Window.GetWindow(this).Close(); 
            }
            else
            {
                MessageBox.Show("key incorrect " + ConfigClass.expire.ToString());
                if (ConfigClass.expire)
                {
                    Application.Current.Shutdown();
                }
                else
                {
                    Window.GetWindow(this).Close(); // Equivalent to this.Close();
                }
            }
            MessageBox.Show(sb.ToString());
        }

        private void btnReg_Unloaded(object sender, RoutedEventArgs e)
        {
            if (ConfigClass.expire)
            {
                Application.Current.Shutdown();
            }
            else
            {
                Window.GetWindow(this).Close(); // Equivalent to this.Close();
            }
        }

        private void Window_Closing_1(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ConfigClass.expire)
            {
                ConfigClass.win.Visibility = Visibility.Visible;
            }
        }
    }
}
