/*
 * Runs Mainform's message loop on an STA thread with visual styles enabled; an exception escaping
 * the loop shows its stack trace in a message box, and then the program ends.
 */
using System;
using System.Windows.Forms;

namespace Agolfsystem
{
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Mainform());
            }catch(Exception e){
                MessageBox.Show(e.StackTrace);
            }
        }
    }
}
