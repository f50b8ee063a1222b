/*
 * Starts the server configuration window with the command-line arguments joined by spaces, or "en"
 * when none are given.
 */
using System;
using System.Windows.Forms;

namespace BrameRia.ServerConfig
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.Run(new Form1(args.Length > 0 ? string.Join(" ", args) : "en"));
        }
    }
}
