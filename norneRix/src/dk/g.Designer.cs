namespace dk
{
    using System;
    using System.IO;
    using System.Windows.Forms;

    public sealed partial class g
    {
        // fills the list with the log file's lines: time and entry (c.yw writes "time entry")
        private void LoadLog()
        {
            this.listView.BeginUpdate();
            this.listView.Items.Clear();
            this.count = 0;
            string logFile = c.bs();
            if (File.Exists(logFile))
            {
                foreach (string line in File.ReadAllLines(logFile))
                {
                    int space = line.IndexOf(' ');
                    DateTime time;
                    bool dated = space > 0 && DateTime.TryParse(line.Substring(0, space), out time);
                    ListViewItem item = new ListViewItem(dated ? line.Substring(0, space) : string.Empty);
                    item.SubItems.Add(dated ? line.Substring(space + 1) : line);
                    this.listView.Items.Add(item);
                    this.count++;
                }
            }
            this.listView.EndUpdate();
            if (this.count > 0)
            {
                this.listView.EnsureVisible(this.count - 1);
            }
            this.textBox.Text = logFile + Environment.NewLine + this.count + @" lines";
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.listView.SelectedItems.Count > 0)
            {
                ListViewItem item = this.listView.SelectedItems[0];
                this.textBox.Text = item.Text + Environment.NewLine + item.SubItems[1].Text;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.LoadLog();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.listView = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.textBox = new TextBox();
            this.button1 = new Button();
            this.button2 = new Button();
            this.SuspendLayout();
            this.columnHeader1.Text = @"Time";
            this.columnHeader1.Width = 140;
            this.columnHeader2.Text = @"Entry";
            this.columnHeader2.Width = 420;
            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.Columns.AddRange(new ColumnHeader[] { this.columnHeader1, this.columnHeader2 });
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(8, 8);
            this.listView.MultiSelect = false;
            this.listView.Name = @"listView";
            this.listView.Size = new System.Drawing.Size(584, 300);
            this.listView.TabIndex = 0;
            this.listView.View = View.Details;
            this.listView.SelectedIndexChanged += new EventHandler(this.listView_SelectedIndexChanged);
            this.textBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.textBox.Location = new System.Drawing.Point(8, 316);
            this.textBox.Multiline = true;
            this.textBox.Name = @"textBox";
            this.textBox.ReadOnly = true;
            this.textBox.ScrollBars = ScrollBars.Vertical;
            this.textBox.Size = new System.Drawing.Size(584, 60);
            this.textBox.TabIndex = 1;
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Location = new System.Drawing.Point(436, 384);
            this.button1.Name = @"button1";
            this.button1.Size = new System.Drawing.Size(75, 25);
            this.button1.TabIndex = 2;
            this.button1.Text = @"&Refresh";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(517, 384);
            this.button2.Name = @"button2";
            this.button2.Size = new System.Drawing.Size(75, 25);
            this.button2.TabIndex = 3;
            this.button2.Text = @"&Close";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(600, 417);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.textBox);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = @"g";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.button1_Click);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
