using System;
using System.Windows.Forms;

namespace PlainCodeSnGenerator_cs_demo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            // Runs the message loop until Form1 closes; the form holds all the logic.
            Application.Run(new Form1());
        }
    }
}
