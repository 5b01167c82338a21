/*
 * Entry point that enables visual styles and runs FormPrincipal on a single-threaded apartment
 * thread until it closes.
 */
using System;
using System.Windows.Forms;
using PPCSiniestros1.Forms;

namespace PPCSiniestros1
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new FormPrincipal());
        }
    }
}
