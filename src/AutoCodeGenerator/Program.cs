using System;
using System.Windows.Forms;

namespace AutoCodeGenerator
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Blocks until the AngularGenerator form closes. Windows Forms needs the STAThread
            // attribute on Main.
            Application.Run(new AngularGenerator());
        }
    }
}
