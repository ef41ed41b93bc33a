/*
 * Runs MainForm the way Program starts it, inside a temporary working directory that holds an
 * empty drivers/etc folder. Each test seeds hosts.json, sets controls found by name, clicks a
 * button, and then checks hosts.json, the relative hosts file and the server list. xUnit builds a
 * new instance of the class for every test. The constructor switches the process into that test's
 * folder, and Dispose switches back and deletes it.
 */
using System.Text.Json;

namespace Growtopia_Host_Changer.Tests;

/// <summary>
/// Drives MainForm as Program starts it, each test in a fresh working directory. The tests share
/// the process's working directory, so they stay in this one class and never run in parallel.
/// </summary>
public class MainFormTests : IDisposable
{
    /// <summary>
    /// This is captured when the field is initialised, before the constructor changes directory, so
    /// Dispose can restore it.
    /// </summary>
    readonly string oldDirectory = Directory.GetCurrentDirectory();
    readonly string workDirectory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    /// <summary>
    /// The path is relative, so the assertions read the hosts file inside the temporary working
    /// directory.
    /// </summary>
    readonly string hostsPath = Path.Combine("drivers", "etc", "hosts");
    MainForm form;

    const string TwoServers = "[{\"Ip\":\"1.1.1.1\",\"Name\":\"alpha\"},{\"Ip\":\"2.2.2.2\",\"Name\":\"beta\"}]";

    public MainFormTests()
    {
        Directory.CreateDirectory(Path.Combine(workDirectory, "drivers", "etc"));
        Directory.SetCurrentDirectory(workDirectory);
    }

    public void Dispose()
    {
        // The null check is needed because form is only assigned by Start.
        form?.Dispose();
        // The old directory is restored first so that the temporary folder is no longer current
        // when it is deleted recursively.
        Directory.SetCurrentDirectory(oldDirectory);
        Directory.Delete(workDirectory, true);
    }

    void Start(string hostsJson = null)
    {
        // When no JSON is given, no file is written, which leaves the form's own start-up to
        // create one.
        if (hostsJson != null)
            File.WriteAllText("hosts.json", hostsJson);
        form = new MainForm();
        form.Show();
    }

    /// <summary>
    /// Only the form's top-level controls are searched. The cast throws if the named control has
    /// another type.
    /// </summary>
    T Control<T>(string name) where T : Control => (T)form.Controls[name];

    List<string> ListedNames() => Control<ComboBox>("ServersList").Items.Cast<string>().ToList();

    List<MainForm.Server> StoredServers() =>
        JsonSerializer.Deserialize<List<MainForm.Server>>(File.ReadAllText("hosts.json"));

    /// <summary>
    /// Clicks the button and closes each message box it opens, returning their captions in order.
    /// </summary>
    List<string> Click(string button)
    {
        var captions = new List<string>();
        // This WinForms timer ticks on the UI thread while the dialog's modal loop runs, so it can
        // close boxes while PerformClick is still blocked.
        using var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (_, _) =>
        {
            // The open forms are copied before closing any, because closing one changes
            // Application.OpenForms during enumeration.
            foreach (var box in Application.OpenForms.Cast<Form>().Where(open => open != form).ToList())
            {
                captions.Add(box.Text);
                box.Close();
            }
        };
        timer.Start();
        // PerformClick returns only after the handler and its dialogs finish. Ticks every 100 ms
        // close boxes that appear one after another.
        Control<Button>(button).PerformClick();
        return captions;
    }

    void SaveNew(string ip, string name)
    {
        Control<TextBox>("serverIp").Text = ip;
        Control<TextBox>("serverName").Text = name;
        // The click must raise exactly one box with this caption.
        Assert.Equal(new[] { "Updated Successfully" }, Click("saveNew"));
    }

    [Fact]
    public void StartListsTheStoredNames()
    {
        Start(TwoServers);

        Assert.Equal(new[] { "alpha", "beta" }, ListedNames());
    }

    [Fact]
    public void StartWithoutAListWritesAnEmptyOne()
    {
        Start();

        Assert.Equal("[]", File.ReadAllText("hosts.json"));
        Assert.Empty(ListedNames());
    }

    [Fact]
    public void SaveNewAddsTheServerAndReplacesTheIpOfAnExistingName()
    {
        Start();

        SaveNew("10.0.0.1", "alpha");
        // Both Growtopia hosts get the new IP. CRLF is normalised so the check does not depend on
        // line endings.
        Assert.Equal("10.0.0.1 www.growtopia1.com\n10.0.0.1 www.growtopia2.com\n",
            File.ReadAllText(hostsPath).Replace("\r\n", "\n"));
        Assert.Equal(new[] { "alpha" }, ListedNames());

        // Saving the same name again replaces its IP instead of adding a second entry.
        SaveNew("10.0.0.2", "alpha");
        var server = Assert.Single(StoredServers());
        Assert.Equal(("alpha", "10.0.0.2"), (server.Name, server.Ip));
        Assert.StartsWith("10.0.0.2 ", File.ReadAllText(hostsPath));
    }

    [Fact]
    public void SaveHostsWritesTheSelectedServersIpAndKeepsOtherEntries()
    {
        Start(TwoServers);
        // The seed has a localhost line and a tab-separated entry. The expected output shows every
        // Growtopia line being rewritten while other lines are kept.
        File.WriteAllText(hostsPath, "127.0.0.1 localhost\n1.1.1.1 www.growtopia1.com\n1.1.1.1\twww.growtopia2.com\n");
        Control<ComboBox>("ServersList").SelectedItem = "beta";

        Assert.Equal(new[] { "Updated Successfully" }, Click("saveHostList"));
        Assert.Equal(new[] { "127.0.0.1 localhost", "2.2.2.2 www.growtopia1.com", "2.2.2.2 www.growtopia2.com" },
            File.ReadAllLines(hostsPath));
    }

    [Fact]
    public void DeleteRemovesTheSelectedServer()
    {
        Start(TwoServers);
        Control<ComboBox>("ServersList").SelectedItem = "alpha";

        Assert.Equal(new[] { "Updated Successfully" }, Click("deleteHostList"));
        Assert.Equal(new[] { "beta" }, StoredServers().Select(server => server.Name));
        Assert.Equal(new[] { "beta" }, ListedNames());
    }

    [Fact]
    public void RefreshRereadsTheList()
    {
        Start();
        // The file changes after start-up, so the list stays stale until the refresh.
        File.WriteAllText("hosts.json", "[{\"Ip\":\"1.1.1.1\",\"Name\":\"alpha\"}]");

        Click("refreshButton");

        Assert.Equal(new[] { "alpha" }, ListedNames());
    }

    [Fact]
    public void HintsClearOnEntryAndComeBackWhenLeftEmpty()
    {
        Start();
        var serverIp = Control<TextBox>("serverIp");
        var serverName = Control<TextBox>("serverName");

        // Setting ActiveControl raises the focus events. Entering clears the hint, and leaving a
        // box empty restores the hint in ScrollBar colour.
        form.ActiveControl = serverIp;
        Assert.Equal(("", SystemColors.WindowText), (serverIp.Text, serverIp.ForeColor));

        form.ActiveControl = serverName;
        Assert.Equal(("enter server ip", SystemColors.ScrollBar), (serverIp.Text, serverIp.ForeColor));
        Assert.Equal(("", SystemColors.WindowText), (serverName.Text, serverName.ForeColor));

        form.ActiveControl = serverIp;
        Assert.Equal(("enter server name", SystemColors.ScrollBar), (serverName.Text, serverName.ForeColor));
    }

    [Fact]
    public void SaveNewRejectsABadIpAndAMissingName()
    {
        Start();

        Control<TextBox>("serverName").Text = "alpha";
        Control<TextBox>("serverIp").Text = "not an ip";
        Assert.Equal(new[] { "Invalid IP address" }, Click("saveNew"));

        // A name equal to its hint text counts as missing.
        Control<TextBox>("serverName").Text = "enter server name";
        Control<TextBox>("serverIp").Text = "10.0.0.1";
        Assert.Equal(new[] { "Invalid arguements" }, Click("saveNew"));

        Assert.Empty(StoredServers());
        Assert.False(File.Exists(hostsPath));
    }

    [Fact]
    public void SaveHostsWithNothingSelectedDoesNothing()
    {
        Start("[{\"Ip\":\"1.1.1.1\",\"Name\":\"alpha\"}]");

        // With no selection, there is no dialog and no hosts file is written.
        Assert.Empty(Click("saveHostList"));
        Assert.False(File.Exists(hostsPath));
    }

    [Fact]
    public void AMissingHostsFolderIsReportedAsAnError()
    {
        Start("[{\"Ip\":\"1.1.1.1\",\"Name\":\"alpha\"}]");
        // The folder is removed after start-up, so writing the hosts file fails and the form
        // reports an error.
        Directory.Delete("drivers", true);
        Control<ComboBox>("ServersList").SelectedItem = "alpha";

        Assert.Equal(new[] { "Error" }, Click("saveHostList"));
    }
}
