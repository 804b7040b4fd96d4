public sealed partial class SetupForm {
    static void Main() {
        SetupForm form = new SetupForm();
        form.listPathTextBox.Text = "list.csv";
        form.lookupButton_Click(null, null);
        // Appended after the lookup ran, with a blank field between two addresses.
        System.IO.File.AppendAllText("list.csv", "cid@teldarel.org, ,dan@teldarel.org\n");
        form.smtpServerTextBox.Text = "localhost";
        form.fromTextBox.Text = "test@teldarel.org";
        form.sendButton_Click(null, null);
        System.Console.WriteLine(form.statusTextBox.Text);
        // Sends again with the same form state but an empty server name.
        form.smtpServerTextBox.Text = "";
        form.sendButton_Click(null, null);
    }
}
