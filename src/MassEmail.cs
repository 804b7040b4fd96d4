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

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.GroupBox settingsGroupBox;
    private System.Windows.Forms.TextBox firstTextBox;
    private System.Windows.Forms.TextBox secondTextBox;
    private System.Windows.Forms.TextBox listPathTextBox;
    private System.Windows.Forms.Label firstLabel;
    private System.Windows.Forms.Label secondLabel;
    private System.Windows.Forms.Label listPathLabel;
    private System.Windows.Forms.GroupBox messageGroupBox;
    private System.Windows.Forms.RichTextBox messageTextBox;
    private System.Windows.Forms.GroupBox actionGroupBox;
    private System.Windows.Forms.Button firstButton;
    private System.Windows.Forms.TextBox thirdTextBox;
    private System.Windows.Forms.Button secondButton;
    private System.Windows.Forms.Button thirdButton;
    private System.Windows.Forms.OpenFileDialog openFileDialog;
    private System.Windows.Forms.TextBox fourthTextBox;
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
}
