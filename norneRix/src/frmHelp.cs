using System;
using System.Reflection;
using System.Windows.Forms;

// Help for the command-line options (Program shows it for the help option)
internal sealed class frmHelp : Form
{
    private Label lblUsage;
    private Button btnOK;

    public frmHelp()
    {
        string name = Assembly.GetExecutingAssembly().GetName().Name;
        this.lblUsage = new Label();
        this.btnOK = new Button();
        this.SuspendLayout();
        this.lblUsage.AutoSize = true;
        this.lblUsage.Location = new System.Drawing.Point(12, 12);
        this.lblUsage.Text = "Usage: " + name + " [option]";
        this.Controls.Add(this.lblUsage);
        this.AddOption(0, StringTable.Get(-155803659), "open the settings wizard to choose or make a settings file, then merge");
        this.AddOption(1, StringTable.Get(-155803652), "show this help");
        this.AddOption(2, StringTable.Get(-155803673) + "<file>", "merge with this settings file (.config is added when missing)");
        this.AddOption(3, StringTable.Get(-155803695) + "<file>", "the same, ignoring the options after it");
        this.AddOption(4, string.Empty, "without a settings file option, " + name + StringTable.Get(-155803901) + " is read");
        this.btnOK.DialogResult = DialogResult.OK;
        this.btnOK.Location = new System.Drawing.Point(453, 180);
        this.btnOK.Name = "btnOK";
        this.btnOK.Size = new System.Drawing.Size(75, 25);
        this.btnOK.TabIndex = 0;
        this.btnOK.Text = "OK";
        this.AcceptButton = this.btnOK;
        this.CancelButton = this.btnOK;
        this.ClientSize = new System.Drawing.Size(540, 217);
        this.Controls.Add(this.btnOK);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "frmHelp";
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = name + " Help";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    // one line: the option and what it does
    private void AddOption(int line, string option, string text)
    {
        Label optionLabel = new Label();
        optionLabel.AutoSize = true;
        optionLabel.Location = new System.Drawing.Point(12, 44 + line * 24);
        optionLabel.Text = option;
        Label textLabel = new Label();
        textLabel.AutoSize = true;
        textLabel.Location = new System.Drawing.Point(120, 44 + line * 24);
        textLabel.Text = text;
        this.Controls.Add(optionLabel);
        this.Controls.Add(textLabel);
    }
}
