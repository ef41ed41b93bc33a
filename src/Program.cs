using System;
using System.Windows.Forms;

namespace Growtopia_Host_Changer;

internal static class Program
{
    /// <summary>
    ///  The main entry point for the application.
    /// </summary>
    [STAThread]
    private static void Main()
    {
        // To customize application configuration such as set high DPI settings or default font,
        // see https://aka.ms/applicationconfiguration.
        ApplicationConfiguration.Initialize();
        // Runs the message loop on this STA thread until MainForm closes, then Main returns.
        Application.Run(new MainForm());
    }
}
