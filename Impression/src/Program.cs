/*
 * Runs the Windows Forms message loop with a new FrontPage as main window.
 */
using System;
using System.Windows.Forms;

namespace Impression
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.Run(new FrontPage());
        }
    }
}
