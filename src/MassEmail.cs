using System;
using System.Media;
using System.Net.Mail;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.DirectoryServices;

public sealed partial class MainForm : Form {
    private System.ComponentModel.Container components = null;
    private System.Windows.Forms.Panel panel;
    private System.Windows.Forms.Label messageLabel;
    private System.Windows.Forms.Button firstButton;
    private System.Windows.Forms.Button secondButton;

    public MainForm() {
        InitializeComponent();
        // Runs once per construction, after the controls exist and before the form is shown.
        SystemSounds.Exclamation.Play();
    }

    [STAThread]
    static void Main() {
        if (new MainForm().ShowDialog() == DialogResult.OK) new SetupForm().ShowDialog();
    }

    private void InitializeComponent() {
        panel = new Panel { Dock = DockStyle.Bottom, Height = 30 };
        panel.Controls.AddRange(new Control[] { firstButton = new Button { Text = "Continue", DialogResult = DialogResult.OK, Dock = DockStyle.Right }, secondButton = new Button { Text = "Exit", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right } });
        Controls.AddRange(new Control[] { messageLabel = new Label { Dock = DockStyle.Fill, Text = "This program mails one message to every address on a list." }, panel });
    }
    
    protected override void Dispose( bool disposing ) {
        if( disposing ) {
            // Managed components are released only on an explicit dispose, never from the
            // finalizer path.
            if(components != null){components.Dispose();}
        }
        base.Dispose( disposing );
    }
}

public sealed partial class SetupForm : Form {
    private ArrayList entries;
    private string[] fields;
    private bool firstPass = true;

    public SetupForm() {
        InitializeComponent();
        // The default list path is built from the working folder when the form is created, so
        // starting the program from another folder points at a different file.
        listPathTextBox.Text = Directory.GetCurrentDirectory() + "\\TELDAREL_EmailList.csv";
    }

    private void InitializeComponent() {
        components = new Container();
        toolTip = new ToolTip(components);
        openFileDialog = new OpenFileDialog();
        settingsGroupBox = new GroupBox { Text = "Settings", Dock = DockStyle.Top, Height = 195 };
        settingsGroupBox.Controls.AddRange(new Control[] { subjectTextBox = new TextBox(), thirdLabel = new Label { Text = "Subject:" }, listPathTextBox = new TextBox(), listPathLabel = new Label { Text = "Email list:" }, fromTextBox = new TextBox(), secondLabel = new Label { Text = "From:" }, smtpServerTextBox = new TextBox(), firstLabel = new Label { Text = "SMTP server:" } });
        messageGroupBox = new GroupBox { Text = "Message", Dock = DockStyle.Fill };
        messageGroupBox.Controls.Add(messageTextBox = new RichTextBox { Dock = DockStyle.Fill });
        actionGroupBox = new GroupBox { Text = "Actions", Dock = DockStyle.Bottom, Height = 160 };
        actionGroupBox.Controls.AddRange(new Control[] { statusTextBox = new TextBox { ReadOnly = true }, fourthLabel = new Label { Text = "Status:" }, fourthButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel }, sendButton = new Button { Text = "Send" }, lookupButton = new Button { Text = "List directory users" }, browseButton = new Button { Text = "Browse..." } });
        foreach (GroupBox group in new GroupBox[] { settingsGroupBox, actionGroupBox }) foreach (Control control in group.Controls) control.Dock = DockStyle.Top;
        Controls.AddRange(new Control[] { messageGroupBox, actionGroupBox, settingsGroupBox });
        toolTip.SetToolTip(listPathTextBox, "Addresses split by lines or commas");
        browseButton.Click += browseButton_Click;
        lookupButton.Click += lookupButton_Click;
        sendButton.Click += sendButton_Click;
        Height = 640;
    }

    private void browseButton_Click(object sender, EventArgs e) {
        if (openFileDialog.ShowDialog() == DialogResult.OK) listPathTextBox.Text = openFileDialog.FileName;
    }

    private void lookupButton_Click(object sender, EventArgs e) {
        try {
            entries = new DirectoryLookup().FindAddresses();
            File.WriteAllLines(listPathTextBox.Text, (string[])entries.ToArray(typeof(string)));
            statusTextBox.Text = entries.Count + " addresses listed";
        } catch (Exception ex) { statusTextBox.Text = ex.Message; }
    }

    private void sendButton_Click(object sender, EventArgs e) {
        try {
            entries = new ArrayList();
            foreach (string line in File.ReadAllLines(listPathTextBox.Text)) {
                fields = line.Split(',');
                foreach (string field in fields) if (field.Trim() != "") entries.Add(field.Trim());
            }
            SmtpClient client = new SmtpClient(smtpServerTextBox.Text);
            foreach (string address in entries) client.Send(fromTextBox.Text, address, subjectTextBox.Text, messageTextBox.Text);
            statusTextBox.Text = entries.Count + " sent";
        } catch (Exception ex) { statusTextBox.Text = ex.Message; }
    }

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox settingsGroupBox;
    private System.Windows.Forms.TextBox smtpServerTextBox;
    private System.Windows.Forms.TextBox fromTextBox;
    private System.Windows.Forms.TextBox listPathTextBox;
    private System.Windows.Forms.Label firstLabel;
    private System.Windows.Forms.Label secondLabel;
    private System.Windows.Forms.Label listPathLabel;
    private System.Windows.Forms.GroupBox messageGroupBox;
    private System.Windows.Forms.RichTextBox messageTextBox;
    private System.Windows.Forms.GroupBox actionGroupBox;
    private System.Windows.Forms.Button browseButton;
    private System.Windows.Forms.TextBox subjectTextBox;
    private System.Windows.Forms.Button lookupButton;
    private System.Windows.Forms.Button sendButton;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.TextBox statusTextBox;
    private System.Windows.Forms.Label thirdLabel;
    private System.Windows.Forms.Button fourthButton;
    private System.Windows.Forms.Label fourthLabel;
    private System.Windows.Forms.ToolTip toolTip;

    protected override void Dispose( bool disposing ) {
        if( disposing ) {
            if(components != null){components.Dispose();}
        }
        base.Dispose( disposing );
    }
}

public sealed class DirectoryLookup {
    DirectoryEntry searchRoot = new DirectoryEntry("LDAP://teldarel.org");
    /// <summary>
    /// Only user objects that have some mail value match, so accounts without an address never
    /// become recipients.
    /// </summary>
    string filter = "(&(objectClass=user)(mail=*))";

    public ArrayList FindAddresses() {
        ArrayList addresses = new ArrayList();
        foreach (SearchResult result in new DirectorySearcher(searchRoot, filter, new string[] { "mail" }).FindAll()) addresses.Add(result.Properties["mail"][0]);
        return addresses;
    }
}
