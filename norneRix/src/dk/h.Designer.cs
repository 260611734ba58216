namespace dk
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    public sealed partial class h
    {
        // the settings whose data source and filter the window shows (handed over by c.PrepareDataWindow)
        internal static emailBird.ConfigCollection ShownSettings;

        // loads the rows of the settings' data source, filtered as the batch filters them
        private void LoadRows()
        {
            DataTable table = new DataTable(assemblyName);
            emailBird.ConfigCollection config = ShownSettings;
            string connectionString = config == null ? null : config[StringTable.Get(-155804552)];
            string dbConnect = config == null ? null : config[StringTable.Get(-155811524)];
            if (string.IsNullOrEmpty(connectionString) || string.IsNullOrEmpty(dbConnect) || dbConnect.StartsWith(StringTable.Get(-155804560)))
            {
                this.Text = assemblyName + @" Data: no data source";
                this.button1.Enabled = false;
                return;
            }
            if (!string.IsNullOrEmpty(config[StringTable.Get(-155804247)]))
            {
                connectionString = connectionString + StringTable.Get(-155804587) + config[StringTable.Get(-155804247)];
            }
            OleDbConnection connection = null;
            try
            {
                connection = new OleDbConnection(connectionString);
                connection.Open();
                norneRix.and_lib query = new norneRix.and_lib();
                query.SetConnection(connection);
                string sql = query.SQLFilteredCommaDelimitedList(dbConnect.Substring(dbConnect.IndexOf(StringTable.Get(-155809814)) + 1), config[StringTable.Get(-155804455)] + string.Empty);
                OleDbDataAdapter adapter = new OleDbDataAdapter();
                adapter.SelectCommand = new OleDbCommand(sql, connection);
                adapter.Fill(table);
                adapter.SelectCommand.Dispose();
                adapter.Dispose();
                this.Text = assemblyName + @" Data: " + table.Rows.Count + @" rows";
            }
            catch (Exception ex)
            {
                this.Text = assemblyName + @" Data: " + ex.Message;
                c.yw(c.bs(), ex.Message);
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
            this.dataGridView.DataSource = table;
            this.button1.Enabled = table.Columns.Count > 0;
        }

        // saves the rows shown, with their schema, to an XML file
        private void button1_Click(object sender, EventArgs e)
        {
            DataTable table = this.dataGridView.DataSource as DataTable;
            if (table == null)
            {
                return;
            }
            string folder = dataDirectory.TrimEnd('\\');
            if (Directory.Exists(folder))
            {
                this.saveFileDialog.InitialDirectory = folder;
            }
            this.saveFileDialog.FileName = string.IsNullOrEmpty(this.fileName) ? assemblyName + @"Data.xml" : this.fileName;
            if (DialogResult.OK != this.saveFileDialog.ShowDialog(this))
            {
                return;
            }
            this.fileName = this.saveFileDialog.FileName;
            try
            {
                this.xmlWriter = new XmlTextWriter(this.fileName, Encoding.UTF8);
                this.xmlWriter.Formatting = Formatting.Indented;
                table.WriteXml(this.xmlWriter, XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            finally
            {
                if (this.xmlWriter != null)
                {
                    this.xmlWriter.Close();
                    this.xmlWriter = null;
                }
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView = new DataGridView();
            this.button1 = new Button();
            this.button2 = new Button();
            this.saveFileDialog = new SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)this.dataGridView).BeginInit();
            this.SuspendLayout();
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Location = new System.Drawing.Point(8, 8);
            this.dataGridView.Name = @"dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.Size = new System.Drawing.Size(624, 360);
            this.dataGridView.TabIndex = 0;
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.Location = new System.Drawing.Point(476, 376);
            this.button1.Name = @"button1";
            this.button1.Size = new System.Drawing.Size(75, 25);
            this.button1.TabIndex = 1;
            this.button1.Text = @"&Save...";
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(557, 376);
            this.button2.Name = @"button2";
            this.button2.Size = new System.Drawing.Size(75, 25);
            this.button2.TabIndex = 2;
            this.button2.Text = @"&Close";
            this.button2.Click += new EventHandler(this.button2_Click);
            this.saveFileDialog.DefaultExt = @"xml";
            this.saveFileDialog.Filter = @"XML files (*.xml)|*.xml|All files (*.*)|*.*";
            this.saveFileDialog.Title = @"Save the data as XML";
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.button2;
            this.ClientSize = new System.Drawing.Size(640, 409);
            this.Controls.Add(this.dataGridView);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.button2);
            this.MinimumSize = new System.Drawing.Size(400, 300);
            this.Name = @"h";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)this.dataGridView).EndInit();
            this.ResumeLayout(false);
        }
    }
}
