/*
 * Runs fr_Main as the main window, on the STA thread Windows Forms needs.
 */
using System;
using System.Windows.Forms;

namespace PhoenixMoney
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new GUI.fr_Main());
        }
    }
}
