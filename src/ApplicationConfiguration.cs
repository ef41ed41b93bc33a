namespace Growtopia_Host_Changer;

/// <summary>
/// The start-up settings that Program.Main applies before the first form is made.
/// </summary>
internal static class ApplicationConfiguration
{
    public static void Initialize()
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
    }
}
