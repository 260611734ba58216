namespace dk
{
    using System.ComponentModel;
    using System.Web.Services;
    using System.Windows.Forms;

    public sealed class f : Form
    {
        private IContainer components;
        private ListBox listBox;
        private Label label;
        private ToolTip toolTip;
        private string firstText;
        private string secondText;

        public f()
        {
            this.InitializeComponent();
        }

        // the merge-field prefix, put before a field name when it is dragged or copied
        internal void SetPrefix(string text)
        {
            this.firstText = text;
            this.ShowCount();
        }

        // the merge-field suffix, put after a field name
        internal void SetSuffix(string text)
        {
            this.secondText = text;
            this.ShowCount();
        }

        // the fields of the data source: the items of the wizard's field list
        internal void SetFields(ListBox fields)
        {
            this.listBox.BeginUpdate();
            this.listBox.Items.Clear();
            foreach (object item in fields.Items)
            {
                this.listBox.Items.Add(item);
            }
            this.listBox.EndUpdate();
            this.ShowCount();
        }

        private void ShowCount()
        {
            this.label.Text = this.listBox.Items.Count + @" fields, as " + this.MergeTag(@"Field") + @": drag one into a text box; double-click copies it";
        }

        private string MergeTag(string field)
        {
            return this.firstText + field + this.secondText;
        }

        private void listBox_MouseDown(object sender, MouseEventArgs e)
        {
            int index = this.listBox.IndexFromPoint(e.Location);
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left || index < 0)
            {
                return;
            }
            this.listBox.SelectedIndex = index;
            if (e.Clicks == 1)
            {
                this.listBox.DoDragDrop(this.MergeTag(this.listBox.Items[index].ToString()), DragDropEffects.Copy);
            }
        }

        private void listBox_DoubleClick(object sender, System.EventArgs e)
        {
            if (this.listBox.SelectedItem != null)
            {
                Clipboard.SetText(this.MergeTag(this.listBox.SelectedItem.ToString()));
            }
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.listBox = new ListBox();
            this.label = new Label();
            this.toolTip = new ToolTip(this.components);
            this.SuspendLayout();
            this.label.Dock = DockStyle.Top;
            this.label.Height = 48;
            this.label.Name = @"label";
            this.label.Padding = new System.Windows.Forms.Padding(3);
            this.listBox.Dock = DockStyle.Fill;
            this.listBox.IntegralHeight = false;
            this.listBox.Name = @"listBox";
            this.listBox.Sorted = false;
            this.listBox.MouseDown += new MouseEventHandler(this.listBox_MouseDown);
            this.listBox.DoubleClick += new System.EventHandler(this.listBox_DoubleClick);
            this.toolTip.SetToolTip(this.listBox, @"Drag a merge field into the message, subject or address boxes; double-click copies it");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(180, 300);
            this.Controls.Add(this.listBox);
            this.Controls.Add(this.label);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = @"f";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = @"Merge fields";
            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ClassStyle |= 0x200;
                return createParams;
            }
        }
    }
}
