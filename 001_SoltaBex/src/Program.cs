/*
 * Starts the WinForms message loop with the Main form as its window.
 */
using System;
using System.Windows.Forms;

namespace SoltaBex
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Main());
        }
    }
}
