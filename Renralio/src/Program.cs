/*
 * Turns on visual styles before any window exists, then runs TestFileMixer until it closes.
 */
using System;
using System.Windows.Forms;

namespace Renralio.Core.Extra
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new TestFileMixer());
        }
    }
}
