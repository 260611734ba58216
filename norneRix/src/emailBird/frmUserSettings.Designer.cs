using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GridViewExtensions;
using PresentationControls;
using WizardBase;

namespace emailBird
{
    // frmUserSettings' layout: every control that frmUserSettings.cs names, captioned and placed on its wizard step; its handlers wired.
    sealed partial class frmUserSettings
    {
        IContainer components = new Container();
        ToolTip tToolTip;
        ErrorProvider errorProvider1;
        OpenFileDialog openFileDialog1 = new OpenFileDialog();
        WizardControl wizWizard = new WizardControl();
        StartStep stepSettings = new StartStep();
        IntermediateStep stepData = new IntermediateStep();
        IntermediateStep stepFilter = new IntermediateStep();
        IntermediateStep stepMerge = new IntermediateStep();
        IntermediateStep stepSend = new IntermediateStep();
        FinishStep stepTesting = new FinishStep();
        Panel pnlStatus = new Panel();
        ProgressBar pbProgress = new ProgressBar();
        Label lblStatus = new Label();

        // settings file
        Label lblSettingsFile = new Label();
        TextBox txtSettingsFile = new TextBox();
        Label lblLicense = new Label();
        TextBox txtMemLogPath = new TextBox();
        TextBox txtEmailLogFile = new TextBox();
        CheckBox ckUseCurrentOLook = new CheckBox();
        CheckBox ckOutlook = new CheckBox();
        CheckBox ckGmail = new CheckBox();
        Button btnSave = new Button();
        Button btnExit = new Button();

        // data source
        ComboBox cbDataSourceType = new ComboBox();
        TextBox txtDataSourcePath = new TextBox();
        ComboBox cbDataProvider = new ComboBox();
        ComboBox cbDataSource = new ComboBox();
        TextBox tbDataServer = new TextBox();
        TextBox tbDataPath = new TextBox();
        Button btnBrowse = new Button();
        TextBox txtUserName = new TextBox();
        TextBox tbDataPassword = new TextBox();
        CheckBox ckBlankPassword = new CheckBox();
        CheckBox ckIntegratedSecurity = new CheckBox();
        CheckBox ckUseExcelDriver = new CheckBox();
        TextBox tbDataSource = new TextBox();
        Button btnTestTables = new Button();
        TextBox txtDataConnect = new TextBox();
        GroupBox grpTables = new GroupBox();
        ComboBox cbTableName = new ComboBox();
        ComboBox cbDataTable = new ComboBox();
        CheckBox ckUseAllTables = new CheckBox();
        RadioButton rbSelectNewData = new RadioButton();

        // filter
        DataGridView dgTables = new DataGridView();
        FilterableDataGrid ched = new FilterableDataGrid();
        TextBox tbFilter = new TextBox();
        CheckBoxComboBox ccbFilters = new CheckBoxComboBox();
        TextBox txtAdditionalCulling = new TextBox();
        TextBox txtDetailedLog = new TextBox();
        CheckBox ckObscureAddresses = new CheckBox();

        // message
        ComboBox cboCACP = new ComboBox();
        ComboBox cbTemplate = new ComboBox();
        ComboBox cbExcelTemplate = new ComboBox();
        ComboBox cboSheet = new ComboBox();
        TextBox txtSheetNTO = new TextBox();
        TextBox txtTemplatePath = new TextBox();
        TextBox txtSubject = new TextBox();
        TextBox tbEmailSubject = new TextBox();
        TextBox txtEmailColumn = new TextBox();
        TextBox tbEmailColumn = new TextBox();
        ComboBox cboRecipField = new ComboBox();
        ComboBox ddlSender = new ComboBox();
        ComboBox cbSenderEmail = new ComboBox();
        TextBox txtReplyTo = new TextBox();
        TextBox txtSignature = new TextBox();
        TextBox tbSignature = new TextBox();
        RadioButton rbAttachPDF = new RadioButton();
        RadioButton rbAttachExcel = new RadioButton();
        TextBox txtAutoPathPDF = new TextBox();
        Button objWord = new Button();

        // delivery
        TextBox txtSMTPServer = new TextBox();
        ComboBox cbSMTPServer = new ComboBox();
        TextBox tbSMTPServer = new TextBox();
        TextBox txtSMTPUser = new TextBox();
        TextBox txtSMTPPassword = new TextBox();
        RadioButton rbSSLPort = new RadioButton();
        RadioButton rbPublicPort = new RadioButton();
        ComboBox cbSMTPPort = new ComboBox();
        TextBox tbSMTPPort = new TextBox();
        CheckBox ckSendEmails = new CheckBox();
        CheckBox ckAutoSend = new CheckBox();
        CheckBox ckDryRun = new CheckBox();

        // testing
        CheckBox ckOverideTesing = new CheckBox();
        CheckBox ckMergeTesting = new CheckBox();
        CheckBox ckMergePreview = new CheckBox();
        CheckBox ckSampleMerge = new CheckBox();
        CheckBox ckHighlightRedirect = new CheckBox();
        MaskedTextBox mtbEmailServerStart = new MaskedTextBox();
        DateTimePicker dtpServerStart = new DateTimePicker();
        TextBox tbNewSrvr = new TextBox();
        TextBox tbNewSrvrRoute = new TextBox();
        TextBox txtServerFilter = new TextBox();

        public frmUserSettings()
        {
            InitializeComponent();
            tableLoader = new TableLoader(cbTableName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                components.Dispose();
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            tToolTip = new ToolTip(components);
            errorProvider1 = new ErrorProvider(components);
            errorProvider1.ContainerControl = this;
            errorProvider1.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            SuspendLayout();

            // rows: a caption at the left, the control in the second column, stacked top-down
            Dictionary<Control, int> next = new Dictionary<Control, int>();
            Control Row(Control p, string caption, Control c, int width = 300, int height = 0)
            {
                int left = p is GroupBox ? 10 : 16;
                int y = next.ContainsKey(p) ? next[p] : (p is GroupBox ? 20 : 72);
                if (c is CheckBox || c is RadioButton)
                {
                    c.Text = caption;
                    ((ButtonBase)c).AutoSize = true;
                }
                else if (c is Button)
                {
                    c.Text = caption;
                    c.Width = width;
                }
                else
                {
                    p.Controls.Add(new Label { Text = caption, AutoSize = true, Location = new Point(left, y + 3) });
                    c.Width = width;
                }
                c.Location = new Point(left + 170, y);
                if (height > 0)
                    c.Height = height;
                p.Controls.Add(c);
                next[p] = y + Math.Max(c.Height, 21) + 6;
                return c;
            }
            void Beside(Control prev, Control c, string text, int width)
            {
                c.Text = text;
                c.Width = width;
                c.Location = new Point(prev.Right + 6, prev.Top);
                prev.Parent.Controls.Add(c);
            }
            void Step(WizardStep s, string name, string text, string subtitle)
            {
                s.Name = name;
                s.Text = text;
                s.Subtitle = subtitle;
                s.AutoScroll = true;
            }
            foreach (TextBox t in new TextBox[] { txtAdditionalCulling, txtDetailedLog, txtTemplatePath, txtSignature, tbSignature, tbDataSource })
            {
                t.Multiline = true;
                t.ScrollBars = ScrollBars.Vertical;
            }

            // the wizard and its steps
            wizWizard.Dock = DockStyle.Fill;
            wizWizard.WizardSteps.AddRange(new WizardStep[] { stepSettings, stepData, stepFilter, stepMerge, stepSend, stepTesting });
            Step(stepSettings, "Settings", "Settings file", "The settings file being edited, its log files and how mail is sent.");
            Step(stepData, "Data", "Data source", "The database that holds the recipients: build the connection and test it to list its tables.");
            Step(stepFilter, "Filter", "Filter", "Which rows of the table receive a message.");
            Step(stepMerge, "Merge", "Message", "The template, the subject, the recipient column and the sender.");
            Step(stepSend, "Send", "Delivery", "The SMTP server and port, and whether the messages are sent.");
            Step(stepTesting, "Testing", "Testing", "Test runs, previews and the start of new servers.");
            wizWizard.CurrentStepIndexChanged += delegate { pbProgress.Value = Math.Min(pbProgress.Maximum, (wizWizard.CurrentStepIndex + 1) * 10); };
            wizWizard.CancelButtonClick += delegate { ExitApplication(); };
            wizWizard.FinishButtonClick += delegate { ExitApplication(); };

            // settings file
            lblSettingsFile.Text = "Settings file:";
            lblSettingsFile.AutoSize = true;
            lblSettingsFile.Location = new Point(16, 75);
            stepSettings.Controls.Add(lblSettingsFile);
            txtSettingsFile.Location = new Point(186, 72);
            txtSettingsFile.Width = 420;
            stepSettings.Controls.Add(txtSettingsFile);
            next[stepSettings] = 99;
            Row(stepSettings, "Edition:", lblLicense, 300);
            Row(stepSettings, "Log file:", txtMemLogPath);
            Row(stepSettings, "E-mail log file:", txtEmailLogFile);
            Row(stepSettings, "Use the current Outlook profile", ckUseCurrentOLook);
            Row(stepSettings, "Send through Outlook", ckOutlook);
            Row(stepSettings, "Send through Google Mail", ckGmail);
            Row(stepSettings, "Save", btnSave, 90);
            Beside(btnSave, btnExit, "Exit", 90);
            btnExit.Click += delegate { ExitApplication(); };

            // data source
            Row(stepData, "Kind of data source:", cbDataSourceType, 200);
            cbDataSourceType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDataSourceType.Items.AddRange(new object[] { "None", "Access", "Excel", "MSSQL", "Oracle", "ODBC" });
            Row(stepData, "Data file:", txtDataSourcePath, 420);
            Row(stepData, "Provider:", cbDataProvider, 250);
            cbDataProvider.Items.AddRange(new object[] { "Microsoft.Jet.OLEDB.4.0", "Microsoft.ACE.OLEDB.12.0", "Microsoft Access Driver (*.mdb)", "SQL Server", "Oracle" });
            Row(stepData, "ODBC data source:", cbDataSource, 250);
            Row(stepData, "Server:", tbDataServer, 250);
            Row(stepData, "Database file:", tbDataPath, 330);
            Beside(tbDataPath, btnBrowse, "Build", 84);
            Row(stepData, "User:", txtUserName, 160);
            Row(stepData, "Password:", tbDataPassword, 160);
            tbDataPassword.PasswordChar = '*';
            Beside(tbDataPassword, ckBlankPassword, "Blank password", 130);
            Row(stepData, "Integrated security", ckIntegratedSecurity);
            Beside(ckIntegratedSecurity, ckUseExcelDriver, "Excel driver", 130);
            Row(stepData, "Connection string:", tbDataSource, 420, 40);
            Row(stepData, "Test tables", btnTestTables, 110);
            Beside(btnTestTables, rbSelectNewData, "Select new data", 140);
            Row(stepData, "Data connection:", txtDataConnect, 420);
            grpTables.Text = "Tables";
            grpTables.Bounds = new Rectangle(16, next[stepData], 680, 80);
            stepData.Controls.Add(grpTables);
            Row(grpTables, "Table:", cbTableName, 250);
            Beside(cbTableName, ckUseAllTables, "Use all tables", 130);
            Row(grpTables, "Data table:", cbDataTable, 250);

            // filter
            Row(stepFilter, "Filters:", dgTables, 420, 90);
            dgTables.AutoGenerateColumns = false;
            dgTables.Columns.Add(new DataGridViewTextBoxColumn { Name = "Filter", HeaderText = "Filter", DataPropertyName = "Filter" });
            dgTables.Columns.Add(new DataGridViewTextBoxColumn { Name = "Value", HeaderText = "Value", DataPropertyName = "Value" });
            Row(stepFilter, "Rows:", ched, 420, 120);
            Row(stepFilter, "Where clause:", tbFilter, 420);
            Row(stepFilter, "Saved filters:", ccbFilters, 250);
            Row(stepFilter, "Additional culling:", txtAdditionalCulling, 420, 60);
            Row(stepFilter, "Excluded rows:", txtDetailedLog, 420, 40);
            Row(stepFilter, "Obscure the addresses in the log", ckObscureAddresses);

            // message
            Row(stepMerge, "Template kind:", cboCACP, 160);
            cboCACP.Items.AddRange(new object[] { "CACP", "Word", "Excel" });
            Row(stepMerge, "Template:", cbTemplate, 250);
            Row(stepMerge, "Excel template:", cbExcelTemplate, 250);
            Row(stepMerge, "Sheet:", cboSheet, 160);
            Beside(cboSheet, txtSheetNTO, string.Empty, 200);
            Row(stepMerge, "Message template:", txtTemplatePath, 480, 44);
            Row(stepMerge, "Subject:", txtSubject, 300);
            Beside(txtSubject, tbEmailSubject, string.Empty, 170);
            Row(stepMerge, "Recipient (To):", txtEmailColumn, 300);
            Beside(txtEmailColumn, tbEmailColumn, string.Empty, 170);
            Row(stepMerge, "Recipient column:", cboRecipField, 200);
            Row(stepMerge, "Sender (From):", ddlSender, 300);
            Beside(ddlSender, cbSenderEmail, string.Empty, 170);
            Row(stepMerge, "Reply to:", txtReplyTo, 300);
            Row(stepMerge, "Signature:", txtSignature, 300, 40);
            Beside(txtSignature, tbSignature, string.Empty, 170);
            tbSignature.Height = 40;
            Row(stepMerge, "Attach PDF", rbAttachPDF);
            Beside(rbAttachPDF, rbAttachExcel, "Attach Excel", 110);
            Row(stepMerge, "PDF folder:", txtAutoPathPDF, 300);
            Row(stepMerge, "See the first e-mail", objWord, 160);

            // delivery
            Row(stepSend, "SMTP server:", txtSMTPServer, 250);
            Beside(txtSMTPServer, cbSMTPServer, string.Empty, 200);
            Row(stepSend, "Authenticating server:", tbSMTPServer, 250);
            Row(stepSend, "SMTP user:", txtSMTPUser, 250);
            Row(stepSend, "SMTP password:", txtSMTPPassword, 250);
            Row(stepSend, "SSL port", rbSSLPort);
            Beside(rbSSLPort, rbPublicPort, "Public port", 110);
            Row(stepSend, "Port:", cbSMTPPort, 120);
            Beside(cbSMTPPort, tbSMTPPort, string.Empty, 80);
            Row(stepSend, "Send the e-mails", ckSendEmails);
            Row(stepSend, "Build and send automatically", ckAutoSend);
            Row(stepSend, "Send (unchecked: dry run)", ckDryRun);

            // testing
            Row(stepTesting, "Override the testing address", ckOverideTesing);
            Row(stepTesting, "Merge test", ckMergeTesting);
            Row(stepTesting, "Merge preview", ckMergePreview);
            Row(stepTesting, "Sample merge", ckSampleMerge);
            Row(stepTesting, "Highlight redirected e-mail", ckHighlightRedirect);
            Row(stepTesting, "Service code:", mtbEmailServerStart, 200);
            Row(stepTesting, "New servers start:", dtpServerStart, 200);
            Row(stepTesting, "New server:", tbNewSrvr, 160);
            Beside(tbNewSrvr, tbNewSrvrRoute, string.Empty, 120);
            Row(stepTesting, "Server filter:", txtServerFilter, 300);

            // handlers
            Load += new EventHandler(frmUserSettings_Load);
            tbDataPath.TextChanged += new EventHandler(txtFile_TextChanged);
            btnBrowse.Click += new EventHandler(txtFile_TextChanged);
            txtDataSourcePath.TextChanged += new EventHandler(txtDataSourcePath_TextChanged);
            cbDataProvider.SelectedIndexChanged += new EventHandler(cbDataSource_TextChanged);
            cbDataSource.TextChanged += new EventHandler(cbDataSource_TextChanged);
            tbDataSource.TextChanged += new EventHandler(btnTestTables_Click);
            btnTestTables.Click += new EventHandler(btnTestTables_Click);
            ckSampleMerge.CheckedChanged += new EventHandler(btnTestTables_Click);
            rbSelectNewData.Click += new EventHandler(btnSelectNewData_Click);
            btnSave.Click += new EventHandler(btnSave_Click);
            objWord.Click += new EventHandler(objWord_Click);

            // the status line: progress through the steps and the tooltip of the control under the mouse
            pnlStatus.Dock = DockStyle.Bottom;
            pnlStatus.Height = 28;
            pbProgress.Bounds = new Rectangle(8, 6, 160, 16);
            lblStatus.Bounds = new Rectangle(176, 6, 530, 18);
            pnlStatus.Controls.AddRange(new Control[] { pbProgress, lblStatus });

            // the tags the handlers read before anything sets them
            btnTestTables.Tag = string.Empty;
            cbDataSource.Tag = string.Empty;

            Controls.Add(wizWizard);
            Controls.Add(pnlStatus);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(720, 660);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "frmUserSettings";
            Text = "norneRix user settings";
            ResumeLayout(false);
        }
    }
}
