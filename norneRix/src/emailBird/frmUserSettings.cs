/*
 * Loads a key/value settings file into a mail-merge settings wizard, builds and tests a data
 * source connection from the wizard's data controls, and writes the controls back into the same
 * collection to save it or to preview the first merged e-mail. Load reads the license level and
 * calls ReloadUserConfig, which hands the collection to SetFormData. While SetFormData fills
 * controls it may call txtDataSourcePath_TextChanged, cbDataSource_TextChanged and
 * btnSelectNewData_Click, so what they produce depends on the order of keys in the file. Much
 * shared state lives in control Tag properties: the settings collection on txtSettingsFile, the
 * open connection on tbDataSource, the test outcome on btnTestTables, the provider kind on
 * cbDataProvider and the saved table name on cbTableName. GetFormData reverses SetFormData and
 * only rewrites keys already in the loaded collection, so SetFormData must have run before any
 * save or preview.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GridViewExtensions;
using dk;
using LicenseType = ap.ax;


namespace emailBird
{
    sealed partial class frmUserSettings : Form
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment on the UI thread for its COM-based
        /// pieces such as common file dialogs and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Blocks until the form closes; ExitApplication's Close ends the run.
            System.Windows.Forms.Application.Run(new frmUserSettings());
        }

        void frmUserSettings_Load(object sender , EventArgs  e)
        {
            // The license level is read before ReloadUserConfig runs, so bUseCurrentOutlook still
            // holds its initial false when it is passed here.
            nLicenseType = LicenseType.Free;
            nLicenseLevel = com.GetLicenseType(bUseCurrentOutlook);

            // The label shows the license type name, a space and the four-part assembly version;
            // the same text goes into the opening log entry.
            lblLicense.Text = nLicenseType.ToString() + " " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            // The log call receives sMemoryLog as it was set when the form was built; only
            // afterwards is the field replaced by a fresh c.bs() result.
            c.yw(sMemoryLog, "App Open " + lblLicense.Text);
            sMemoryLog = c.bs();


            // On failure ReloadUserConfig has already shown the error and closed the form, so
            // returning here skips grid setup and every handler below.
            if (!ReloadUserConfig(sUserSettingsFile))
                return;


            // DropDownList stops free typing, so these boxes can only show one of their items;
            // SetFormData has already chosen the items by index or value before this runs.
            cboCACP.DropDownStyle = ComboBoxStyle.DropDownList;
            cbDataProvider.DropDownStyle = ComboBoxStyle.DropDownList;
            cbExcelTemplate.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTableName.DropDownStyle = ComboBoxStyle.DropDownList;


            // The cast assumes the grid's filter factory is the default one; another factory type
            // would throw InvalidCastException here. Between operators add range filters for date
            // and numeric columns.
            ched.EmbeddedDataGridView.RowHeadersVisible = false;
            ((GridFilterFactories.DefaultGridFilterFactory)ched.FilterFactory).DefaultShowDateInBetweenOperator = true;
            ((GridFilterFactories.DefaultGridFilterFactory)ched.FilterFactory).DefaultShowNumericInBetweenOperator = true;
            // The filter is reapplied both when the grid gains focus and when it loses it.
            ched.AutoRefreshMode = RefreshMode.OnEnter | RefreshMode.OnLeave;

           
            // Assumes at least two columns already exist, which holds when the two-column filter
            // table bound in SetFormData produced them.
            dgTables.Columns[0].Width = 50; dgTables.Columns[1].Width = 300;

            // Gives ten progress units per wizard step; for example five steps make a maximum of
            // 50.
            pbProgress.Maximum = wizWizard.WizardSteps.Count * 10;

            wizWizard.Tag = "Initial";

            // Keeps the wizard above other windows and gives it focus at start.
            this.TopMost = true; this.Activate();

            txtSettingsFile.Focus();

            // Tooltips must exist before the MouseEnter handlers are wired, since those handlers
            // copy the tooltip text into the status line.
            ProgramTips();

            // The tip hides after 3000 ms and appears 50 ms after the pointer stops over a
            // control.
            tToolTip.AutoPopDelay = 3000;
            tToolTip.InitialDelay = 50;

            // Every control in this list shares one handler, so a control listed here without a
            // tooltip only clears the status line (GetToolTip returns an empty string).
            lblSettingsFile.MouseEnter += lblSettingsFile_MouseEnter;
            ckGmail.MouseEnter += lblSettingsFile_MouseEnter;
            ckOutlook.MouseEnter += lblSettingsFile_MouseEnter;
            ckDryRun.MouseEnter += lblSettingsFile_MouseEnter;
            cbSenderEmail.MouseEnter += lblSettingsFile_MouseEnter;
            ckHighlightRedirect.MouseEnter += lblSettingsFile_MouseEnter;
            ckSampleMerge.MouseEnter += lblSettingsFile_MouseEnter;
            ckAutoSend.MouseEnter += lblSettingsFile_MouseEnter;
            cbSMTPPort.MouseEnter += lblSettingsFile_MouseEnter;
            cbSMTPServer.MouseEnter += lblSettingsFile_MouseEnter;
            tbEmailSubject.MouseEnter += lblSettingsFile_MouseEnter;
            cbDataTable.MouseEnter += lblSettingsFile_MouseEnter;
            tbEmailColumn.MouseEnter += lblSettingsFile_MouseEnter;
            tbFilter.MouseEnter += lblSettingsFile_MouseEnter;
            rbSSLPort.MouseEnter += lblSettingsFile_MouseEnter;
            ckMergePreview.MouseEnter += lblSettingsFile_MouseEnter;
            cbDataProvider.MouseEnter += lblSettingsFile_MouseEnter;
            cbTemplate.MouseEnter += lblSettingsFile_MouseEnter;
            rbSelectNewData.MouseEnter += lblSettingsFile_MouseEnter;
            rbAttachPDF.MouseEnter += lblSettingsFile_MouseEnter;
            cboRecipField.MouseEnter += lblSettingsFile_MouseEnter;
            objWord.MouseEnter += lblSettingsFile_MouseEnter;
            cboSheet.MouseEnter += lblSettingsFile_MouseEnter;
            tbSMTPServer.MouseEnter += lblSettingsFile_MouseEnter;
            tbSMTPPort.MouseEnter += lblSettingsFile_MouseEnter;
            txtAdditionalCulling.MouseEnter += lblSettingsFile_MouseEnter;
            txtDetailedLog.MouseEnter += lblSettingsFile_MouseEnter;
            ckObscureAddresses.MouseEnter += lblSettingsFile_MouseEnter;
            dtpServerStart.MouseEnter += lblSettingsFile_MouseEnter;
            btnExit.MouseEnter += lblSettingsFile_MouseEnter;

            // Repaints the two wizard pages after the data loaded into them.
            stepSettings.Refresh();
            stepMerge.Refresh();


            // Mirrors the MouseEnter list; a control added to that list without its matching line
            // here would leave its tip in the status line after the pointer leaves.
            lblSettingsFile.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            ckGmail.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            ckOutlook.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            ckDryRun.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            cbSenderEmail.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            ckHighlightRedirect.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            ckSampleMerge.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            ckAutoSend.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            cbSMTPPort.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            cbSMTPServer.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            tbEmailSubject.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            cbDataTable.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            tbEmailColumn.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            tbFilter.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            rbSSLPort.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            ckMergePreview.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            cbDataProvider.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            cbTemplate.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            rbSelectNewData.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            rbAttachPDF.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            cboRecipField.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            objWord.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            cboSheet.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            tbSMTPServer.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            tbSMTPPort.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            txtAdditionalCulling.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            txtDetailedLog.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            ckObscureAddresses.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            dtpServerStart.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
            btnExit.MouseLeave += new System.EventHandler(this.lblSettingsFile_MouseLeave);
        }

        /// <summary>
        /// Assigns the text that MouseEnter later copies into lblStatus, so editing a tip here also
        /// changes the status line.
        /// </summary>
        void ProgramTips()
        {
            tToolTip.SetToolTip(lblSettingsFile, "Enter a new configuration filename, or browse for an existing configuration file.");

            // Only the server filter tip depends on the license; it is set only when the level
            // read at Load is Free.
            if (nLicenseLevel == LicenseType.Free)
                tToolTip.SetToolTip(txtServerFilter, "Enter a server (report) filter, or select from the dropdown below based on the shortname in the attachment data.");

            tToolTip.SetToolTip(ckGmail, "Transparently send mail via your Google Mail (gmail) account.");
            tToolTip.SetToolTip(ckOutlook, "Transparently send mail via your MS Outlook email account.");
            tToolTip.SetToolTip(ckDryRun, "Uncheck to \"dry run\"; to see that an email is sent -but not to send; click browse to select a *.xls file using your file browser.");
            tToolTip.SetToolTip(cbSenderEmail, "Select or enter the email account that will send the email. The username portion of the account must be found in the email account's list of accessed accounts.");
            tToolTip.SetToolTip(tbSignature, "This will be embedded in each email. You easilly have an HTML IMG elment in your signature.");
            tToolTip.SetToolTip(ckHighlightRedirect, "Uncheck to highlight the email headed for re-direction during testing.");
            tToolTip.SetToolTip(ckSampleMerge, "Not Available. Checking this will send a merge email full of sample data in order to test the maging process of your word template.");
            tToolTip.SetToolTip(ckAutoSend, "Emails will be built from the template automatically using data from the given data source query. If \"Sending\" was checked at email execution time, they will be sent too.");
            tToolTip.SetToolTip(cbSMTPPort, "Uncheck to select from a list of your email server's available ports. You can also enter one manually into the field whether you check this box or not.");
            tToolTip.SetToolTip(cbSMTPServer, "Uncheck to select from a list of your email server names. You can also enter one manually into the field whether you check this box or not.");
            tToolTip.SetToolTip(tbEmailSubject, "If you are not using the Word document to set the subject, you can easilly select a field to use from the list provided.");
            tToolTip.SetToolTip(cbDataTable, "From online database sources only, select the data table free users are limited to at 30 days. Those who have purchsed may select any accessable table in their database schema.");
            tToolTip.SetToolTip(tbEmailColumn, "Select the table coulumn that holds the email addresses to send to.");
            tToolTip.SetToolTip(tbFilter, "The where clause that will be attached to the generic select statement. This lets you filter a subset of your data to send emails to.");
            tToolTip.SetToolTip(btnSave, "Automatically saves most, of, your configuration to the selected filename. Fill them all out, first.");
            tToolTip.SetToolTip(wizWizard, "New server route reports may be OFF by a day or two depending on routing. Use this overide to set your own schedule for new servers.");
            tToolTip.SetToolTip(rbSSLPort, "Check this to hide the email addresses in the output log, and type refresh extract, again.");
            tToolTip.SetToolTip(ckMergePreview, "Checking this will send a merge email full of sample data in order to test the maging process of your word template.");
            tToolTip.SetToolTip(cbDataProvider, "Uncheck to enable production mode. Making this not checked will let your prgorm send to others other then your testing email address.");
            tToolTip.SetToolTip(cbTemplate, "Select the Word or Excell Template to load and execute merge into, or execute with the CPC sheet.");
            tToolTip.SetToolTip(rbSelectNewData, "Select the table/view to use from your database query against for the data source section.");
            tToolTip.SetToolTip(cboRecipField, "After selecting a table/view, select the recipient's email address data column here.");
            tToolTip.SetToolTip(rbAttachPDF, "Either enter an email address for your account to use, or optionally, select one from the provided dropdown tht syou have stored locally, for sending merged emails.");
            tToolTip.SetToolTip(objWord, "For Execution, click \"See the First email .. using a merge template\" button and you will be shown a sample layout email.");
            tToolTip.SetToolTip(cboSheet, "Select the template's mail template, sheet (or other), that will be used for layout and sending any eamails inteneded to do such.");
            tToolTip.SetToolTip(tbSMTPServer, "Under the same category, fill out the SMTP server to use for authentication and sending.");
            tToolTip.SetToolTip(tbSMTPPort, "Select the SMTP port used on the servier selected in the same category.");
            tToolTip.SetToolTip(txtAdditionalCulling, "Additional client-side data culling applied to the extracted rows.");
            tToolTip.SetToolTip(txtDetailedLog, "Rows excluded from sending, as recorded in the configuration file.");
            tToolTip.SetToolTip(ckObscureAddresses, "Check this to hide the email addresses in the output log.");
            tToolTip.SetToolTip(dtpServerStart, "Set the start date to use for new servers.");
            tToolTip.SetToolTip(btnExit, "Close the program.");
        }

        /// <summary>
        /// Returns false and closes the form when the file yields too few entries; otherwise fills
        /// the form and returns true.
        /// </summary>
        bool ReloadUserConfig(string file)
        {
            ConfigCollection userSettings = new ConfigCollection();
            // Fills the empty collection from the named file; a missing or short file shows up
            // only as a low count.
            com.getConfigFileAppSettings(file, userSettings);
            // Fewer than 46 entries is treated the same as a missing file, so a file missing any
            // expected key stops the program at start.
            if (userSettings.Count < 46)
            {
                MessageBox.Show("File not found at startup:" + Environment.NewLine + file, "...", MessageBoxButtons.OK, MessageBoxIcon.Error);
                c.yw(sMemoryLog, "File not found at startup:" + file);
                ExitApplication();
                return false;
            }

            // Keeps the text before the first backslash, so "C:\app\norneRix.config" shows as
            // "C:"; the path must contain a backslash or Substring throws. btnSave_Click relies on
            // this, since "C:" exists as a directory and sends the save back to the startup file.
            txtSettingsFile.Text = file.Substring(0, file.IndexOf(@"\"));
            // Only "yes", in any case, turns the flag on; any other value turns it off.
            bUseCurrentOutlook = userSettings["UseCurrentOutlook"].ToString().ToLower().Equals("yes") ? true : false;

            SetFormData(userSettings);
            return true;
        }

        /// <summary>
        /// Copies each known key into its control in the collection's order, resetting Tags first
        /// so a second load does not inherit the first one's state.
        /// </summary>
        void SetFormData(ConfigCollection AppSettings)
        {
            char[] delimiterChars = { ' ' };

            // GetFormData later casts this Tag back and rewrites the same collection, so it must
            // be the collection object itself.
            txtSettingsFile.Tag = AppSettings;
            // Several later steps test these Tags for null rather than empty, so they are cleared
            // before the key loop starts.
            txtAutoPathPDF.Tag = null;
            ccbFilters.Tag = null;
            ckOverideTesing.Tag = null;
            ckMergeTesting.Tag = null;
            mtbEmailServerStart.Tag = null;
            tbDataPath.Tag = null;
            cbTableName.Tag = null;
            btnTestTables.Tag = null;
            ckOutlook.Tag = null;
            // The data source Tag is reset to empty only when no template kind is shown yet;
            // otherwise it keeps what cbDataSource_TextChanged stored.
            if (string.IsNullOrEmpty(cboCACP.Text))
                cbDataSource.Tag = string.Empty;
            cboCACP.Tag = null;
            cbDataProvider.Tag = null;
            ched.EmbeddedDataGridView.Tag = null;
            cbExcelTemplate.Tag = string.Empty;

            string key, val = string.Empty;
            // ServerName holds a server and a route separated by one space, for example "SRV1 R2";
            // it becomes the pattern "SRV1\s?\w?\s?R2", which matches "SRV1 R2", "SRV1R2" and
            // "SRV1 x R2", ignoring case.
            string currTable = AppSettings["ServerName"];

            string[] disableCtrls;
            if (!string.IsNullOrEmpty(currTable))
            {
                // The split assumes a space is present, since the route is read from the second
                // part.
                disableCtrls = currTable.Split(delimiterChars);
                tbNewSrvr.Text = disableCtrls[0].Trim();
                tbNewSrvrRoute.Text = disableCtrls[1].Trim();
                currTable = tbNewSrvr.Text + @"\s?\w?\s?" + tbNewSrvrRoute.Text;
            }
            else
            {
                currTable = string.Empty;
            }
            // The pattern is also kept on mtbEmailServerStart.Tag; it is empty when the file has
            // no server name.
            mtbEmailServerStart.Tag = currTable;

            Match mCurrentTable = null;
            bool bEnableCurrentTable = false;
            // Two string columns, Filter and Value, bound to dgTables once the key loop ends.
            System.Data.DataTable dtFilters = new System.Data.DataTable("dtFilters");
            dtFilters.Columns.Add("Filter", typeof(string));
            dtFilters.Columns.Add("Value", typeof(string));

            for (int idx = 0; idx < AppSettings.Count; idx++)
            {
                key = AppSettings.GetKey(idx); val = AppSettings[idx];

                // Any non-empty server name yields a pattern longer than four characters (the
                // middle part alone is nine), so this test only separates the empty case; the
                // match is recomputed against each key's own value.
                if (currTable.Length > 4)
                {
                    mCurrentTable = Regex.Match(val, currTable, RegexOptions.IgnoreCase);
                    bEnableCurrentTable = mCurrentTable.Success;
                }
                else
                    bEnableCurrentTable = false;

                // Keys match exactly and with case; unknown keys fall to default. Nothing follows
                // the switch in the loop body, so continue and break both move on to the next key.
                switch (key)
                {
                    case "LOGFILE":
                        txtMemLogPath.Text = val; break;
                    case "EmailLOG":
                        txtEmailLogFile.Text = val; break;

                    // A non-empty value that c.IsValidCode accepts rebuilds the connection and
                    // lists its tables at once, so this uses whatever data keys came earlier in
                    // the file.
                    case "sService":
                        mtbEmailServerStart.Text = val;
                        if (string.IsNullOrEmpty(val)) continue;
                        if (c.IsValidCode(val))
                            btnSelectNewData_Click(rbSelectNewData, new EventArgs());
                        continue;

                    // The value is added as an item before it is selected, because a DropDownList
                    // can only select existing items; an empty value leaves the Tag at the empty
                    // string set above.
                    case "ExcelTemplate":
                        if (string.IsNullOrEmpty(val)) continue;
                        cbExcelTemplate.Items.Add(val);
                        cbExcelTemplate.Text = val;
                        cbExcelTemplate.SelectedItem = val;
                        cbExcelTemplate.Tag = val;
                        break;
                    case "TemplatePath": txtTemplatePath.Text = val; break;
                    case "Subject": txtSubject.Text = val; break;
                    case "EmailColumn": txtEmailColumn.Text = val; break;
                    case "Signature": txtSignature.Text = val; break;
                    case "SMTPServer": txtSMTPServer.Text = val; break;
                    case "SMTPUser": txtSMTPUser.Text = val; break;
                    case "ReplyTo": txtReplyTo.Text = val; break;
                    case "SMTPPassword":
                        txtSMTPPassword.Text = val;
                        // Masks the loaded password in the box.
                        txtSMTPPassword.PasswordChar = '*';
                        break;
                    case "DataSourcePath": txtDataSourcePath.Text = val; break;

                    // Values are compared with case: ACCESS selects item 1 and EXCEL item 2;
                    // SQLSERVER, ORACLE and ODBC select items 3, 4 and 5 only when the list is
                    // long enough and fall back to item 0 otherwise, as does any other value.
                    case "DataSourceType":
                        switch (val)
                        {
                            case "ACCESS": cbDataSourceType.SelectedIndex = 1; break;
                            case "EXCEL": cbDataSourceType.SelectedIndex = 2; break;
                            case "SQLSERVER": cbDataSourceType.SelectedIndex = cbDataSourceType.Items.Count > 3 ? 3 : 0; break;
                            case "ORACLE": cbDataSourceType.SelectedIndex = cbDataSourceType.Items.Count > 4 ? 4 : 0; break;
                            case "ODBC": cbDataSourceType.SelectedIndex = cbDataSourceType.Items.Count > 5 ? 5 : 0; break;
                            default: cbDataSourceType.SelectedIndex = 0; break;
                        }
                        cbDataSourceType.Text = cbDataSourceType.Items[cbDataSourceType.SelectedIndex].ToString();
                        // Rebuilds the connection string from the new path, but that handler does
                        // nothing until cbDataProvider.Tag is set, which first happens under
                        // dbConnect, so the order of the two keys matters.
                        txtDataSourcePath_TextChanged(txtDataSourcePath, new EventArgs());
                        break;

                    // Only ever checks the box; "no" leaves it as it was, and a non-empty CACP
                    // below also checks it.
                    case "cbSendEmails":
                        if (val.ToLower().Equals("yes"))
                            ckSendEmails.Checked = true;
                        break;
                    case "CACP":
                        txtSheetNTO.Text = val;
                        if (string.IsNullOrEmpty(txtSheetNTO.Text)) continue;
                        ckSendEmails.Checked = true;
                        break;
                    // The Tag becomes empty first; "yes" in any case checks the box; when the
                    // value itself matches the server pattern, the box is checked and the value
                    // kept on the Tag.
                    case "cbOverideTest":
                        ckOverideTesing.Tag = string.Empty;
                        if (val.ToLower().Equals("yes"))
                            ckOverideTesing.Checked = true;
                        if (!bEnableCurrentTable)
                            continue;
                        ckOverideTesing.Checked = true;
                        ckOverideTesing.Tag = val;
                        break;
                    case "cbMergeTest":
                        ckMergeTesting.Tag = string.Empty;
                        if (val.ToLower().Equals("yes"))
                            ckMergeTesting.Checked = true;
                        if (!bEnableCurrentTable)
                            continue;
                        ckMergeTesting.Checked = true;
                        ckMergeTesting.Tag = val;
                        break;
                    case "DataConnect": txtDataConnect.Text = val; break;
                    case "ddlSender": ddlSender.Text = val; break;

                    // The value reads "index,provider,[server,]path,table;query", for example
                    // "0,OLEDB,list.mdb,Contacts;SELECT ..."; the raw value stays on
                    // rbSSLPort.Tag, and only the text before the first semicolon is split.
                    case "dbConnect":
                        rbSSLPort.Tag = val;
                        cbTableName.Tag = string.Empty;

                        if (val.IndexOf(";") > 0)
                            val = val.Substring(0, val.IndexOf(";"));

                        string[] parts = val.Split(',');
                        // Fewer than four comma parts clears the provider choice and, unless a
                        // template kind was already chosen, the template kind too.
                        if (parts.Length < 4)
                        {
                            if (cboCACP.Tag == null && !string.IsNullOrEmpty(val))
                                cboCACP.SelectedIndex = -1;

                            cbDataProvider.SelectedIndex = -1; continue;
                        }

                        int selectIdx = -1;
                        // A first part that is not a number skips the rest of this key, leaving
                        // the provider and path untouched.
                        if (!int.TryParse(parts[0], out selectIdx))
                            continue;

                        // An index past the end of the list clears the selection; otherwise it is
                        // applied only while cboCACP.Tag is still null, as reset at the top of
                        // this method.
                        if (selectIdx >= cboCACP.Items.Count)
                        {
                            cboCACP.SelectedIndex = -1;
                        }
                        else if (cboCACP.Tag == null)
                        {
                            cboCACP.SelectedIndex = selectIdx;
                        }

                        // The path and table are counted from the end, so with four parts they are
                        // parts 2 and 3, and with five parts they are 3 and 4 while part 2 is the
                        // server.
                        int iTotalLength = parts.Length;
                        cbDataProvider.SelectedItem = parts[1];
                        tbDataPath.Text = parts[iTotalLength - 2];

                        // Must run before anything calls txtFile_TextChanged, since it sets the
                        // provider kind Tag that method reads.
                        cbDataSource_TextChanged(cbDataSource, new EventArgs());
                        // The table name is parked on the Tag so GetFileTables can reselect it
                        // once the table list has been loaded.
                        cbTableName.Tag = parts[iTotalLength - 1];

                        if (iTotalLength > 4)
                            tbDataServer.Text = parts[2];

                        break;

                    // An empty password checks integrated security; a later SMTPSSL key can undo
                    // that, so the result depends on key order.
                    case "conOMSS": tbDataPassword.Text = val;
                        if (string.IsNullOrEmpty(val))
                            ckIntegratedSecurity.Checked = true;
                        break;
                    case "SMTPSSL":
                        // The value becomes the connection string text, and a non-empty string
                        // there makes txtFile_TextChanged keep it instead of rebuilding one.
                        tbDataSource.Text = val;
                        if (string.IsNullOrEmpty(val))
                        {
                            ckIntegratedSecurity.Checked = false;
                        }
                        else if (val.ToLower().Contains("true") || val.ToLower().Contains("yes"))
                        {
                            ckIntegratedSecurity.Checked = true;
                        }
                        // The Excel driver box is checked only when the value contains "YES" in
                        // any case; a value of "true" checks integrated security but not this box.
                        ckUseExcelDriver.Checked = val.ToUpper().Contains("YES");
                        // A null Tag means no stored string, and the empty string means one is
                        // present but not yet tested.
                        btnTestTables.Tag = string.IsNullOrEmpty(val) ? null : string.Empty;
                        break;
                    // "SSL: 465" checks the SSL button and keeps "465" on the grid Tag; the cut
                    // starts two characters after the colon, so it expects the space GetFormData
                    // writes. An empty value selects the public port.
                    case "SMTPPort":
                        ched.EmbeddedDataGridView.Tag = null;
                        if (string.IsNullOrEmpty(val))
                        {
                            rbPublicPort.Checked = true; continue;
                        }
                        rbSSLPort.Checked = val.StartsWith("SSL:");
                        rbPublicPort.Checked = val.StartsWith("PL:");
                        if (val.LastIndexOf(":") > 0)
                        {
                            ched.EmbeddedDataGridView.Tag = val.Substring(val.IndexOf(":") + 2);
                        }
                        break;
                    // Here only lowercase "yes" counts, unlike keys compared after ToLower.
                    case "UseAllTables": ckUseAllTables.Checked = val.Equals("yes") ? true : false; break;
                    case "UseCurrentOutlook":
                        ckUseCurrentOLook.Checked = val.Equals("yes") ? true : false;
                        c.flipSetting(ckUseCurrentOLook.Checked);
                        break;

                    // The value looks like "<p>Excluded Rows: 3</p>{a=1}{b=2}": the first
                    // paragraph gives the excluded-rows text "3", and the rest, with each "}"
                    // turned into a line break, goes to c.GetCullingText.
                    case "ClientSideExclussions":
                        txtDetailedLog.Text = string.Empty;
                        txtAdditionalCulling.Text = string.Empty;

                        if (!string.IsNullOrEmpty(val))
                        {
                            // The lazy pattern stops at the first closing paragraph tag, and "."
                            // does not match line breaks.
                            mCurrentTable = Regex.Match(val, @"<p>Excluded Rows: .*?</p>", RegexOptions.IgnoreCase);
                            if (mCurrentTable.Success)
                            {
                                val = val.Replace(mCurrentTable.Value, string.Empty).Replace("}", "\r\n");
                                txtDetailedLog.Text =
                                    mCurrentTable.Value.Replace("<p>Excluded Rows: ", string.Empty).Replace("</p>", string.Empty);
                            }

                            txtAdditionalCulling.Text = c.GetCullingText(val);
                        }
                        break;

                    default: break;
                }
            }

            dgTables.DataSource = dtFilters;

            // Runs after the key loop, so items chosen from the file may be removed here; removing
            // an item that is not in a list does nothing.
            if (nLicenseType != LicenseType.Custom && nLicenseLevel != LicenseType.Free)
            {
                cboCACP.Items.Remove("CACP");
                cbDataSourceType.Items.Remove("SQL");
                cbDataSourceType.Items.Remove("Oracle");
            }

            // Free and Basic editions get Excel attachments only; Free is also fixed to the Word
            // template kind with the box disabled.
            if (nLicenseType==LicenseType.Free || nLicenseType==LicenseType.Basic)
            {
                rbAttachPDF.Checked = false; rbAttachPDF.Visible = false;
                rbAttachExcel.Checked = true;
                txtAutoPathPDF.Enabled = false;

                cbDataSourceType.Items.Remove("Excel"); cbDataSourceType.Items.Remove("MSSQL");
                if (nLicenseType == LicenseType.Free)
                {
                    cboCACP.SelectedItem = "Word";
                    cboCACP.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Builds an ODBC-style connection string from the data step into tbDataSource.Text,
        /// setting error marks instead of building when input is missing.
        /// </summary>
        void txtFile_TextChanged(object sender , EventArgs  e)
        {
            errorProvider1.SetError(cbTableName, string.Empty);
            errorProvider1.SetError(tbDataSource, string.Empty);

            // The browse button forces a rebuild by clearing the current string; any other sender
            // keeps a non-empty string untouched.
            if (sender.Equals(btnBrowse))
                tbDataSource.Text = string.Empty;

            if (!string.IsNullOrEmpty(tbDataSource.Text))
                return;

            string cnStr = string.Empty;
            btnTestTables.Tag = string.Empty;

            // Drops the connection held in the field before a new string is built.
            if (odbc_con != null)
            {
                odbc_con.Close();
                odbc_con = null;
            }

            // A file provider builds an Excel-driver string with dbq set to a database or text
            // file; a server provider builds a server and database pair.
            bool bAccess = cbDataProvider.Tag.ToString().Equals("FILE") ? true : false;
            StringBuilder sb = new StringBuilder();
            if (bAccess)
            {
                // The path is required for file sources; without it the old empty string stays and
                // only an error mark appears.
                if (string.IsNullOrEmpty(tbDataPath.Text))
                {
                    errorProvider1.SetError(tbDataPath, "This field cannot be blank.");
                    return;
                }

                tbDataServer.Enabled = false;
                sb.Append("DRIVER={Microsoft Excel Driver (*.xls)}; READONLY=TRUE; dbq=");
                cnStr = tbDataPath.Text;
                // A leading "~" puts the program's base directory in front, so "~data\list.mdb"
                // with base "C:\app\" becomes "C:\app\~data\list.mdb".
                if (cnStr.StartsWith("~"))
                {
                    cnStr = System.AppDomain.CurrentDomain.BaseDirectory + cnStr;
                }

                // Database files are refused on a Basic license; the Free edition and higher get
                // the path as the dbq value.
                if (cnStr.ToLower().EndsWith(".mdb") || cnStr.ToLower().Contains(".accdb") || cnStr.ToLower().EndsWith(".db"))
                {
                    if (nLicenseType == LicenseType.Basic)
                    {
                        errorProvider1.SetError(tbDataPath, "This data source type is not available with your license.");
                        return;
                    }
                    sb.Append(cnStr + ";");
                }
                else
                {
                    // Text and spreadsheet sources turn off integrated security, so no credentials
                    // are appended below.
                    ckIntegratedSecurity.Enabled = false;
                    if (cnStr.ToLower().EndsWith(".csv"))
                    {
                        sb.Append(cnStr + ";FMT=Delimited;");
                    }
                    else
                    {
                        // Setting FileName lets SafeFileName give the bare name, and the text
                        // before it is the folder; "C:\data\list.xls" gives
                        // "C:\data\empEmail.csv;". A path starting with two backslashes gets one
                        // more in front.
                        openFileDialog1.FileName = cnStr;

                        if (cnStr.StartsWith(@"\\"))
                            sb.Append(@"\");
                        sb.Append(openFileDialog1.FileName.Substring(0, openFileDialog1.FileName.IndexOf(openFileDialog1.SafeFileName)));
                        sb.Append(@"empEmail.csv;");
                    }

                    // The driver id is chosen only by the Excel driver checkbox.
                    if (ckUseExcelDriver.Checked)
                        sb.Append("DriverId=790;");
                    else
                        sb.Append("DriverId=25;");
                }
            }
            else if (cbDataSource.Tag.ToString().Equals("FILE"))
            {
                // Any provider text containing "SQL" picks the SQL Server ODBC driver; every other
                // server provider gets the Oracle driver.
                if (cbDataProvider.Text.Contains("SQL"))
                    sb.Append("DRIVER={SQL Server};");
                else
                    sb.Append("DRIVER={Microsoft ODBC for Oracle};");

                sb.Append("SERVER=" + tbDataServer.Text + ";DATABASE=" + tbDataPath.Text + ";");
            }

            errorProvider1.SetError(tbDataPath, string.Empty);
            // A doubled semicolon after the first two characters means an empty segment, so
            // nothing is written and an error mark appears instead.
            if (sb.ToString().IndexOf(";;") > 1)
            {
                errorProvider1.SetError(tbDataPath, "Enter the Profile name, such as \"Outlook\".");
                return;
            }

            cnStr = sb.ToString();
            // Credentials are added only when both boxes are enabled; the password is never
            // written into the text box, as GetDataSourceTables appends it only to the string it
            // opens.
            if (cbDataSource.Enabled && ckIntegratedSecurity.Enabled)
            {
                if (ckIntegratedSecurity.Checked)
                {
                    if (!bAccess)
                        sb.Append("Trusted_Connection=yes;");
                }
                else if (!string.IsNullOrEmpty(txtUserName.Text))
                {
                    sb.Append("UID=" + txtUserName.Text + ";");
                }
            }

            cnStr = sb.ToString();
            tbDataSource.Text = cnStr;
         }

        /// <summary>
        /// Closes whichever connection type is on the Tag if open, but leaves the Tag set; callers
        /// clear it themselves.
        /// </summary>
        void CloseDataConnection()
        {
            if (tbDataSource.Tag != null)
            {
                if (tbDataSource.Tag is OdbcConnection)
                {
                    OdbcConnection odbcCon = (OdbcConnection)tbDataSource.Tag;
                    if (odbcCon.State == ConnectionState.Open)
                        odbcCon.Close();
                }
                if (tbDataSource.Tag is OleDbConnection)
                {
                    OleDbConnection oleCon = (OleDbConnection)tbDataSource.Tag;
                    if (oleCon.State == ConnectionState.Open)
                        oleCon.Close();
                }
            }
        }

        /// <summary>
        /// Returns the table names: empty when the connection does not open, null when an earlier
        /// test failed or opening throws. File sources are handed to GetFileTables.
        /// </summary>
        List<string> GetDataSourceTables(string query)
        {
            bool bAccess = cbDataProvider.Tag.ToString().Equals("FILE") ? true : false;
            string cnString = query;
            List<string> slList = new List<string>();

            CloseDataConnection();

            // Tags are cleared only after closing, so the old connection is still reachable by
            // CloseDataConnection.
            tbDataSource.Tag = null;
            tbFilter.Tag = null;
            ched.Tag = null;

            // A failed test blocks further attempts until something resets the Tag, as
            // btnTestTables_Click does before calling here.
            if (btnTestTables.Tag.ToString().Equals("TestingFailed"))
                return null;

            if (cbDataSource.Enabled)
            {
                // Either substring, in any case, turns on integrated security before credentials
                // are chosen.
                if (cnString.ToLower().Contains("trusted_connection") || cnString.ToLower().Contains("yes"))
                {
                    ckIntegratedSecurity.Checked = true;
                }

                if (ckIntegratedSecurity.Checked)
                {
                    if (!bAccess)
                        cnString += "Trusted_Connection=yes;";
                }
                else
                {
                    errorProvider1.SetError(txtUserName, string.Empty);

                    // An empty user name only sets the error mark; the string is still tried
                    // without a UID.
                    if (string.IsNullOrEmpty(txtUserName.Text))
                        errorProvider1.SetError(txtUserName, "Enter the Profile name, such as \"Outlook\".");
                    else if (!cnString.Contains("UID="))
                        cnString = cnString + "UID=" + txtUserName.Text + ";";

                    // A blank-password box sends an explicit empty PWD and clears the password
                    // field; otherwise PWD is added only when a password was typed.
                    if (ckBlankPassword.Checked)
                    {
                        cnString += "PWD=;";
                        tbDataPassword.Text = string.Empty;
                    }
                    else if (!string.IsNullOrEmpty(tbDataPassword.Text))
                    {
                        cnString = cnString + "PWD=" + tbDataPassword.Text + ";";
                    }
                }
            }

            // Any file marker, including "FILE" anywhere in the string with case, routes to the
            // OLE DB reader and records the FILE kind on the data source.
            if (bAccess || cbDataSource.Tag.ToString().Equals("FILE") || cnString.Contains("FILE"))
            {
                cbDataSource.Tag = "FILE";
                return GetFileTables(cnString);
            }

            OdbcConnection odbcCon = new OdbcConnection(cnString);
            try
            {
                // Stored before Open so CloseDataConnection can reach it even if opening fails
                // partway.
                tbDataSource.Tag = odbcCon;
                odbcCon.Open();
                if (odbcCon.State != ConnectionState.Open)
                {
                    tbDataSource.Tag = null;
                    MessageBox.Show("The data source connection could not be opened.", "Data Source", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return slList;
                }

                // The list is read back from cbTableName.Items after LoadTables, so it holds
                // whatever that loader put there.
                tableLoader.LoadTables(odbcCon);
                foreach (object table in cbTableName.Items)
                    slList.Add(table.ToString());
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                MessageBox.Show(ex.Message, "Connection Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
                errorProvider1.SetError(cbTableName, "Connection error: " + ex.Message);
                // A throw marks the test as failed, which makes later calls return null until the
                // Tag is reset.
                btnTestTables.Tag = "TestingFailed";
                cbTableName.Enabled = false;
                slList = null;
            }
            finally
            {
                // The connection is closed in every case, but the Tag still references the closed
                // object.
                if (odbcCon.State != ConnectionState.Closed)
                    odbcCon.Close();
            }

            return slList;
        }

        /// <summary>
        /// Called with tbDataSource as sender it only arms the button; any other sender runs a full
        /// connection test and records the outcome on the button's Tag.
        /// </summary>
        void btnTestTables_Click(object sender , EventArgs  e)
        {
            if (sender.Equals(tbDataSource))
            {
                if (!string.IsNullOrEmpty(tbDataSource.Text))
                    btnTestTables.Enabled = true;
                btnTestTables.Tag = string.Empty;
                return;
            }

            errorProvider1.SetError(tbDataSource, string.Empty);
            grpTables.Enabled = true;
            // "Testing" replaces any earlier "TestingFailed", so the guard in GetDataSourceTables
            // lets this attempt through.
            btnTestTables.Tag = "Testing";

            List<string> slList = new List<string>();
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            slList = GetDataSourceTables(tbDataSource.Text);
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

            // An empty table list counts as failure just like a null one.
            if (slList==null || slList.Count < 1)
                grpTables.Enabled = false;

            if (!grpTables.Enabled)
            {
                errorProvider1.SetError(tbDataSource, "Data Source connection failed.");
                btnTestTables.Tag = "TestingFailed";
                MessageBox.Show("Data Source connection failed with:" + Environment.NewLine + tbDataSource.Text, "Connection Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                errorProvider1.SetError(btnTestTables, string.Empty);
                // The success box appears only for a real button click; calls from
                // btnSelectNewData_Click during loading show only failures.
                if (sender.Equals(btnTestTables))
                {
                    MessageBox.Show("Tables retrieved from Access MDB" + Environment.NewLine + cboCACP.Text, "Connection Complete", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

                btnTestTables.Tag = "TestingPassed";
            }

            if (sender.Equals(ckSampleMerge))
                lblStatus.Text = "Refreshing tables...";
        }

        // the settings as they stand on the form, written back into the settings read (the reverse of SetFormData; keys shown nowhere keep their values)
        ConfigCollection GetFormData()
        {
            // The cast requires SetFormData to have stored the collection; keys are rewritten in
            // place, so unknown keys keep their loaded values.
            ConfigCollection AppSettings = (ConfigCollection)txtSettingsFile.Tag;
            string key, val;

            for (int idx = 0; idx < AppSettings.Count; idx++)
            {
                key = AppSettings.GetKey(idx); val = AppSettings[idx];

                switch (key)
                {
                    case "LOGFILE": val = txtMemLogPath.Text; break;
                    case "EmailLOG": val = txtEmailLogFile.Text; break;
                    case "sService": val = mtbEmailServerStart.Text; break;
                    case "ExcelTemplate": val = cbExcelTemplate.Text; break;
                    case "TemplatePath": val = txtTemplatePath.Text; break;
                    case "Subject": val = txtSubject.Text; break;
                    case "EmailColumn": val = txtEmailColumn.Text; break;
                    case "Signature": val = txtSignature.Text; break;
                    case "SMTPServer": val = txtSMTPServer.Text; break;
                    case "SMTPUser": val = txtSMTPUser.Text; break;
                    case "ReplyTo": val = txtReplyTo.Text; break;
                    case "SMTPPassword": val = txtSMTPPassword.Text; break;
                    case "DataSourcePath": val = txtDataSourcePath.Text; break;
                    case "DataSourceType":
                        // "MSSQL" is saved as SQLSERVER, item 0 as an empty value, and anything
                        // else in upper case, so "Access" round-trips to ACCESS.
                        val = cbDataSourceType.Text.Equals("MSSQL") ? "SQLSERVER" : cbDataSourceType.SelectedIndex > 0 ? cbDataSourceType.Text.ToUpper() : string.Empty;
                        break;
                    case "cbSendEmails": val = ckSendEmails.Checked ? "yes" : "no"; break;
                    case "CACP": val = txtSheetNTO.Text; break;
                    case "cbOverideTest": val = ckOverideTesing.Checked ? "yes" : "no"; break;
                    case "cbMergeTest": val = ckMergeTesting.Checked ? "yes" : "no"; break;
                    case "DataConnect": val = txtDataConnect.Text; break;
                    case "ddlSender": val = ddlSender.Text; break;

                    case "dbConnect":
                        // the template kind (the first part) is fixed by the edition on the form, and the query is shown nowhere
                        int end = val.IndexOf(";") > 0 ? val.IndexOf(";") : val.Length;
                        string[] parts = val.Substring(0, end).Split(',');
                        if (parts.Length < 4)
                            break;

                        int iTotalLength = parts.Length;
                        parts[1] = cbDataProvider.Text;
                        parts[iTotalLength - 2] = tbDataPath.Text;
                        if (!string.IsNullOrEmpty(cbTableName.Text))
                            parts[iTotalLength - 1] = cbTableName.Text;
                        if (iTotalLength > 4)
                            parts[2] = tbDataServer.Text;

                        val = string.Join(",", parts) + val.Substring(end);
                        break;

                    case "conOMSS": val = tbDataPassword.Text; break;
                    // Only the Excel driver flag is written; the connection string text
                    // SetFormData loaded from this key is not saved back.
                    case "SMTPSSL": val = ckUseExcelDriver.Checked ? "yes" : string.Empty; break;
                    case "SMTPPort":
                        // "SSL: " or "PL: " plus the stored port, matching the two-character skip
                        // in SetFormData; with no port Tag the loaded value is kept.
                        if (ched.EmbeddedDataGridView.Tag != null)
                            val = (rbSSLPort.Checked ? "SSL: " : "PL: ") + ched.EmbeddedDataGridView.Tag;
                        break;
                    case "UseAllTables": val = ckUseAllTables.Checked ? "yes" : "no"; break;
                    case "UseCurrentOutlook": val = ckUseCurrentOLook.Checked ? "yes" : "no"; break;
                    case "ClientSideExclussions":
                        // Each culling line is wrapped in braces after the optional paragraph, for
                        // example lines "a=1" and "b=2" give "{a=1}{b=2}".
                        val = txtDetailedLog.Text.Length > 0 ? "<p>Excluded Rows: " + txtDetailedLog.Text + "</p>" : string.Empty;
                        foreach (string line in txtAdditionalCulling.Lines)
                            val += "{" + line + "}";
                        break;
                    // Server and route are joined with one space, as SetFormData splits them; both
                    // empty gives an empty value.
                    case "ServerName": val = tbNewSrvr.Text.Length + tbNewSrvrRoute.Text.Length > 0 ? tbNewSrvr.Text + " " + tbNewSrvrRoute.Text : string.Empty; break;

                    default: break;
                }
                AppSettings[key] = val;
            }
            return AppSettings;
        }

        // Save: the form's settings into the file read at start, or into the file named in the box (beside the program without a folder, ".config" added as Program adds it)
        void btnSave_Click(object sender, EventArgs e)
        {
            string file = txtSettingsFile.Text.Trim();
            // "C:", as ReloadUserConfig leaves the box, is an existing directory, so the save goes
            // back to the startup settings file.
            if (System.IO.Directory.Exists(file))
                file = sUserSettingsFile.Replace('\\', System.IO.Path.DirectorySeparatorChar);
            else if (System.IO.Path.GetFileName(file).Equals(file))
                file = System.Windows.Forms.Application.StartupPath + System.IO.Path.DirectorySeparatorChar + file;
            if (!file.EndsWith(".config"))
                file += ".config";

            // The collection written is the loaded one, updated by GetFormData.
            com.WriteSettings(file, GetFormData());
            c.yw(sMemoryLog, "Settings saved " + file);
            c.ShowStatus(lblStatus, "Saved " + file);
        }

        // See the first e-mail: the first row of the saved query and filter merged as the batch merges it
        void objWord_Click(object sender, EventArgs e)
        {
            MessageBox.Show(FirstMessage(), "See the first e-mail", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        string FirstMessage()
        {
            ConfigCollection settings = GetFormData();
            // A missing dbConnect gives an empty query.
            string text, query = settings["dbConnect"] ?? string.Empty;
            OleDbConnection connection = null;
            try
            {
                // A Free license needs a particular string in DataConnect; otherwise the thrown
                // message becomes the shown text through the catch below.
                if (nLicenseType == LicenseType.Free && !settings["DataConnect"].ToLower().Contains(StringTable.Get(-155804578)))
                    throw new InvalidOperationException(StringTable.Get(-155804619));

                connection = new OleDbConnection(settings["DataConnect"]);
                connection.Open();
                norneRix.and_lib library = new norneRix.and_lib();
                library.SetConnection(connection);
                // Only the text after the first semicolon of dbConnect is the query; with no
                // semicolon IndexOf gives -1, so the whole value is used.
                query = library.SQLFilteredCommaDelimitedList(query.Substring(query.IndexOf(";") + 1), settings["Filter"]);
                OleDbDataReader reader = new OleDbCommand(query, connection).ExecuteReader();
                // Only the first message of the batch is taken; an empty result set shows the
                // no-rows text instead.
                System.Net.Mail.MailMessage message = reader.HasRows ? (System.Net.Mail.MailMessage)new MessageComposer().NextMessage(library, reader, settings, false)[0] : null;
                text = message == null ? "The data source has no rows to merge." : "To: " + message.To + Environment.NewLine + "Subject: " + message.Subject + Environment.NewLine + Environment.NewLine + message.Body;
            }
            catch (Exception ex)
            {
                // Any failure, including the license check, is turned into text rather than passed
                // on.
                text = "The data source could not be opened:" + Environment.NewLine + ex.Message;
            }
            finally
            {
                // Closing the connection also ends the reader's use of it.
                if (connection != null)
                    connection.Close();
            }
            return text;
        }

        // the default settings file beside the program, named with Windows separators as ReloadUserConfig cuts it
        string sUserSettingsFile = System.Windows.Forms.Application.StartupPath + @"\norneRix.config";
        string sMemoryLog = c.bs();
        /// <summary>
        /// The type starts as Free and is checked against Custom and Basic; the level comes from
        /// com at Load.
        /// </summary>
        LicenseType nLicenseType = LicenseType.Free;
        LicenseType nLicenseLevel = LicenseType.Free;
        /// <summary>
        /// Set by ReloadUserConfig from UseCurrentOutlook.
        /// </summary>
        bool bUseCurrentOutlook = false;
        c com = new c();
        /// <summary>
        /// Closed and cleared each time a connection string is rebuilt.
        /// </summary>
        OdbcConnection odbc_con = null;
        /// <summary>
        /// Readonly, so only a constructor can assign it; GetDataSourceTables uses it to list ODBC
        /// tables.
        /// </summary>
        readonly TableLoader tableLoader;

        /// <summary>
        /// Closing the main form ends Application.Run, so this also ends the program.
        /// </summary>
        void ExitApplication()
        {
            CloseDataConnection();
            c.yw(sMemoryLog, "App Close");
            Close();
        }

        // the tooltip of the control under the mouse is shown in the status line
        void lblSettingsFile_MouseEnter(object sender, EventArgs e)
        {
            lblStatus.Text = tToolTip.GetToolTip((Control)sender);
        }

        void lblSettingsFile_MouseLeave(object sender, EventArgs e)
        {
            // Clears the tip so it does not outlive the pointer leaving the control.
            lblStatus.Text = string.Empty;
        }

        // a new data source: the connection string is built again from the data step and its tables listed
        void btnSelectNewData_Click(object sender, EventArgs e)
        {
            // Clearing the text first is needed, since txtFile_TextChanged keeps any non-empty
            // connection string; the test then runs with the same sender.
            rbSelectNewData.Checked = true;
            tbDataSource.Text = string.Empty;
            txtFile_TextChanged(sender, e);
            btnTestTables_Click(sender, e);
        }

        // the provider decides the kind of source: a database file (Jet, ACE, the wizard's Access driver) or a server reached by ODBC
        void cbDataSource_TextChanged(object sender, EventArgs e)
        {
            // Provider text containing "OLEDB" or "Access", with case, means a file source.
            bool bFile = cbDataProvider.Text.Contains("OLEDB") || cbDataProvider.Text.Contains("Access");
            cbDataProvider.Tag = bFile ? "FILE" : "SERVER";
            // An empty data source name also counts as a file source for txtFile_TextChanged.
            cbDataSource.Tag = string.IsNullOrEmpty(cbDataSource.Text) ? "FILE" : cbDataSource.Text;
            // File sources disable the server, data source and integrated security controls, which
            // also stops credentials being appended.
            cbDataSource.Enabled = !bFile;
            tbDataServer.Enabled = !bFile;
            ckIntegratedSecurity.Enabled = !bFile;
        }

        // the data file of the settings is the database file of the connection (dbConnect's when the wizard left it empty), which is built again
        void txtDataSourcePath_TextChanged(object sender, EventArgs e)
        {
            // Does nothing until cbDataProvider.Tag is set, so path changes before a provider is
            // chosen are ignored.
            if (cbDataProvider.Tag == null)
                return;

            // An empty settings path keeps the path dbConnect put in tbDataPath.
            if (txtDataSourcePath.Text.Length > 0)
                tbDataPath.Text = txtDataSourcePath.Text;
            tbDataSource.Text = string.Empty;
            txtFile_TextChanged(sender, e);
        }

        // the tables of a database file, the dbq of the connection string, read as ap.getTableNames reads them
        List<string> GetFileTables(string cnString)
        {
            List<string> slList = new List<string>();
            // Takes the dbq value up to the next semicolon, so "...; dbq=C:\data\list.mdb;" gives
            // "C:\data\list.mdb"; no dbq gives an empty name and the open fails into the catch.
            string sFile = Regex.Match(cnString, @"dbq=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            OleDbConnection oleCon = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + sFile);
            try
            {
                tbDataSource.Tag = oleCon;
                oleCon.Open();
                // The fourth restriction limits rows to plain tables, leaving out views and system
                // tables.
                DataTable dtTables = oleCon.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
                foreach (DataRow dr in dtTables.Rows)
                    slList.Add(dr["TABLE_NAME"].ToString());

                // Refills the table box, then reselects the table parked on its Tag when it is
                // still present.
                cbTableName.Items.Clear();
                cbTableName.Items.AddRange(slList.ToArray());
                cbTableName.Enabled = true;
                if (cbTableName.Tag != null && slList.Contains(cbTableName.Tag.ToString()))
                    cbTableName.SelectedItem = cbTableName.Tag.ToString();
            }
            catch (Exception ex)
            {
                errorProvider1.SetError(cbTableName, "Connection error: " + ex.Message);
                btnTestTables.Tag = "TestingFailed";
                cbTableName.Enabled = false;
                // A failure returns null and marks the test as failed, as in GetDataSourceTables.
                slList = null;
            }
            finally
            {
                // Closes through the Tag, which still holds this connection.
                CloseDataConnection();
            }

            return slList;
        }

        // lists the tables of an open ODBC connection into the table box
        sealed class TableLoader
        {
            readonly ComboBox cbTables;

            internal TableLoader(ComboBox tables)
            {
                cbTables = tables;
            }

            internal void LoadTables(OdbcConnection odbcCon)
            {
                // The box is cleared first, so each load replaces the previous table list.
                cbTables.Items.Clear();
                // Takes TABLE_NAME from every row of the ODBC "Tables" schema collection.
                foreach (DataRow dr in odbcCon.GetSchema("Tables").Rows)
                    cbTables.Items.Add(dr["TABLE_NAME"].ToString());
            }
        }
    }
}
