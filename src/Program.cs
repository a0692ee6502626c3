/*
 * Runs Form1 on an STA thread after saving the arguments; Form1's timer then performs the whole
 * job.
 */
using System;
using System.Windows.Forms;

namespace Card_Connect
{
    static class Program
    {
        public static string[] CommandLineArgs { get; private set; }

        [STAThread]
        static void Main(string[] args)
        {
            Program.CommandLineArgs = args;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
