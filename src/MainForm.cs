using System.Net;
using System.Text.Json;

namespace Growtopia_Host_Changer;

public partial class MainForm : Form
{
    private ComboBox comboBox1;
    private Button saveHostList;
    private Button deleteHostList;
    private TextBox serverIp;
    private TextBox serverName;
    private Button saveNew;
    private ComboBox ServersList;
    private Button refreshButton;
    /// <summary>
    /// A relative path, so the list file is read and written in the current working directory, not
    /// beside the executable.
    /// </summary>
    string storePath = "hosts.json";

    /// <summary>
    /// One stored entry. System.Text.Json writes its properties under the names "Ip" and "Name".
    /// </summary>
    public class Server
    {
        public string Ip { get; set; }
        public string Name { get; set; }
    }

    public MainForm()
    {
        InitializeComponent();
    }


    /// <summary>
    /// Rebuilds the combo box from the file and creates an empty JSON list file first if it is
    /// absent.
    /// </summary>
    private void RefreshList()
    {
        // ResetText clears the shown selection. Items.Clear empties the drop-down.
        ServersList.ResetText();
        ServersList.Items.Clear();

        if (!File.Exists(storePath))
        {
            var emptyList = new List<Server>();
            var newJsonString = JsonSerializer.Serialize(emptyList, new JsonSerializerOptions
            {
                WriteIndented = true
            });
            File.WriteAllText(storePath, newJsonString);
        }

        var jsonString = File.ReadAllText(storePath);
        var myHosts = JsonSerializer.Deserialize<List<Server>>(jsonString);

        foreach (var item in myHosts)
        {
            ServersList.Items.Add(item.Name);
        }
    }

    /// <summary>
    /// Points both game domains at ip. showBox is false when the caller already shows its own
    /// message. Returns false when the hosts file could not be written.
    /// </summary>
    private bool SaveHost(string ip, string name, bool showBox)
    {
        var hostsFilePath =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "drivers\\etc\\hosts");
        try
        {
            // The file is created when missing. Earlier lines for the two game domains are
            // dropped, and every other entry is kept.
            File.AppendAllText(hostsFilePath, string.Empty);
            var keptLines = File.ReadAllLines(hostsFilePath).Where(line => !line.Split('#')[0].Split(' ', '\t')
                .Any(word => word is "www.growtopia1.com" or "www.growtopia2.com"));
            File.WriteAllLines(hostsFilePath, keptLines);
            using (var hostsFile = new StreamWriter(hostsFilePath, true))
            {
                hostsFile.WriteLine(ip + " www.growtopia1.com");
                hostsFile.WriteLine(ip + " www.growtopia2.com");


                if (showBox)
                {
                    MessageBox.Show("Successfully saved IP address (" + ip + ") of server '" + name +
                                    "' to hosts file.", "Updated Successfully", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                }
            }
            return true;
        }
        catch (Exception ex)

        {
            // ex is turned into a string through ToString, so the message includes the stack
            // trace.
            MessageBox.Show("An error occurred: " + ex, "Error", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return false;
        }
    }

    private void MainForm_Load(object sender, EventArgs e)
    {
        if (!File.Exists(storePath))
        {
            var emptyList = new List<Server>();
            var newJsonString = JsonSerializer.Serialize(emptyList, new JsonSerializerOptions
            {
                WriteIndented = true
            });
            File.WriteAllText(storePath, newJsonString);
        }

        var jsonString = File.ReadAllText(storePath);
        var myHosts = JsonSerializer.Deserialize<List<Server>>(jsonString);

        foreach (var item in myHosts)
        {
            ServersList.Items.Add(item.Name);
        }
    }

    private void saveHostList_Click(object sender, EventArgs e)
    {
        if (ServersList.SelectedItem == null)
            return;

        var ip = "";
        var name = "";

        var jsonString = File.ReadAllText(storePath);
        var myHosts = JsonSerializer.Deserialize<List<Server>>(jsonString);

        foreach (var item in myHosts)
        {
            // Names are compared case-sensitively, and the first match wins. If nothing matches,
            // ip and name stay empty and SaveHost is still called.
            if (item.Name == ServersList.SelectedItem as string)
            {
                ip = item.Ip;
                name = item.Name;
                break;
            }
        }

        SaveHost(ip, name, true);
    }

    private void deleteHostList_Click(object sender, EventArgs e)
    {
        var jsonString = File.ReadAllText(storePath);
        var myHosts = JsonSerializer.Deserialize<List<Server>>(jsonString);

        foreach (var item in myHosts)
        {
            if (item.Name == ServersList.SelectedItem as string)
            {
                // Returning right after Remove is required, because continuing the foreach over a
                // changed list throws InvalidOperationException.
                myHosts.Remove(item);
                var newJsonString = JsonSerializer.Serialize(myHosts, new JsonSerializerOptions
                {
                    WriteIndented = true
                });
                File.WriteAllText(storePath, newJsonString);
                MessageBox.Show("successfully deleted server '" + item.Name + "' from the database",
                    "Updated Successfully", MessageBoxButtons.OK, MessageBoxIcon.Information);
                RefreshList();
                return;
            }
        }
    }

    /// <summary>
    /// Placeholder behaviour: the text must equal the designer's initial Text. Grey marks the hint
    /// and WindowText marks real input.
    /// </summary>
    private void serverIp_Enter(object sender, EventArgs e)
    {
        if (serverIp.Text == "enter server ip")
        {
            serverIp.Text = "";
            serverIp.ForeColor = SystemColors.WindowText;
        }
    }

    private void serverIp_Leave(object sender, EventArgs e)
    {
        if (serverIp.Text == "")
        {
            serverIp.Text = "enter server ip";
            serverIp.ForeColor = SystemColors.ScrollBar;
        }
    }

    private void serverName_Enter(object sender, EventArgs e)
    {
        if (serverName.Text == "enter server name")
        {
            serverName.Text = "";
            serverName.ForeColor = SystemColors.WindowText;
        }
    }

    private void serverName_Leave(object sender, EventArgs e)
    {
        if (serverName.Text == "")
        {
            serverName.Text = "enter server name";
            serverName.ForeColor = SystemColors.ScrollBar;
        }
    }

    private void saveNew_Click(object sender, EventArgs e)
    {
        // An empty or placeholder IP fails TryParse here, so it gets this message rather than the
        // one below.
        if (IPAddress.TryParse(serverIp.Text, out _) == false)
        {
            MessageBox.Show("Please enter a valid IP adress", "Invalid IP address", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return;
        }

        if (serverIp.Text == "enter server ip" || serverName.Text == "enter server name" || serverIp.Text == "" ||
            serverName.Text == "")
        {
            MessageBox.Show("Please enter both of the ip and the name", "Invalid arguements", MessageBoxButtons.OK,
                MessageBoxIcon.Error);
            return;
        }

        var jsonString = File.ReadAllText(storePath);
        var myHosts = JsonSerializer.Deserialize<List<Server>>(jsonString);
        foreach (var item in myHosts)
        {
            // Name works as the key: an existing name has its IP replaced instead of a duplicate
            // entry being added.
            if (item.Name == serverName.Text)
            {
                item.Ip = serverIp.Text;
                var newJsonStringAgain = JsonSerializer.Serialize(myHosts, new JsonSerializerOptions
                {
                    WriteIndented = true
                });

                File.WriteAllText(storePath, newJsonStringAgain);
                // The message below already mentions the hosts file, so SaveHost's box is
                // suppressed, and the message is shown only once the hosts file is written.
                if (SaveHost(item.Ip, item.Name, false))
                    MessageBox.Show("IP of an existing server with the name '" + serverName.Text + "' has been changed to " +
                                    serverIp.Text + " and saved to hosts file", "Updated Successfully", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                RefreshList();


                return;
            }
        }


        var myServer = new Server
        {
            Ip = serverIp.Text,
            Name = serverName.Text
        };

        var jsonStringR = File.ReadAllText(storePath);
        var myHostList = JsonSerializer.Deserialize<List<Server>>(jsonStringR);
        myHostList.Add(myServer);
        var newJsonString = JsonSerializer.Serialize(myHostList, new JsonSerializerOptions
        {
            WriteIndented = true
        });

        File.WriteAllText(storePath, newJsonString);
        if (SaveHost(serverIp.Text, serverName.Text, false))
            MessageBox.Show("the server with the name '" + serverName.Text + "' has been been added to the database with IP " +
                            serverIp.Text + " and saved to hosts file", "Updated Successfully", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        RefreshList();
    }

    private void refreshButton_Click(object sender, EventArgs e)
    {
        RefreshList();
    }
}
