using System;
using System.Drawing;
using System.Windows.Forms;

// The data-source dialog (the wizard's link): shows the settings' data source and edits the key that
// the wizard keeps when it writes the screen back into the settings (-155810269).
internal sealed class r : Form
{
    private emailBird.ConfigCollection config;
    private Label lblSource = new Label();
    private TextBox txtSource = new TextBox();
    private Label lblKey = new Label();
    private TextBox txtKey = new TextBox();
    private Button btnOK = new Button();
    private Button btnCancel = new Button();

    public r(emailBird.ConfigCollection config)
    {
        this.config = config;
        if (config[StringTable.Get(-155810269)] == null)
        {
            config[StringTable.Get(-155810269)] = string.Empty;
        }
        this.lblSource.SetBounds(12, 12, 416, 32);
        this.lblSource.Text = "Data source of these settings (the free edition reads only " + StringTable.Get(-155804578) + " sources):";
        this.txtSource.SetBounds(12, 46, 416, 20);
        this.txtSource.ReadOnly = true;
        this.txtSource.Text = config[StringTable.Get(-155804552)];
        this.lblKey.SetBounds(12, 80, 416, 16);
        this.lblKey.Text = StringTable.Get(-155810269) + ":";
        this.txtKey.SetBounds(12, 98, 416, 20);
        this.txtKey.Text = config[StringTable.Get(-155810269)];
        this.btnOK.SetBounds(272, 134, 75, 25);
        this.btnOK.Text = "OK";
        this.btnOK.DialogResult = DialogResult.OK;
        this.btnOK.Click += new EventHandler(this.btnOK_Click);
        this.btnCancel.SetBounds(353, 134, 75, 25);
        this.btnCancel.Text = "Cancel";
        this.btnCancel.DialogResult = DialogResult.Cancel;
        this.AcceptButton = this.btnOK;
        this.CancelButton = this.btnCancel;
        this.ClientSize = new Size(440, 171);
        this.Controls.AddRange(new Control[] { this.lblSource, this.txtSource, this.lblKey, this.txtKey, this.btnOK, this.btnCancel });
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Data source";
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
        this.config[StringTable.Get(-155810269)] = this.txtKey.Text.Trim();
    }
}
