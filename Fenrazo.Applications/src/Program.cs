/*
 * Starts the program on a single-threaded apartment thread, as Windows Forms needs, and hands
 * control to Host.RunApplication.
 */
using System;
using Fenrazo.Applications.Shell;

namespace Fenrazo.Applications
{
    /// <summary>
    /// The program's start.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Host.RunApplication();
        }
    }
}
