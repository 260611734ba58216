/*
 * Drives the steps of a wizard form that sets up a mail merge from a data source. It validates
 * each step before the wizard leaves it, skips or redirects steps after it arrives, and copies
 * screen values into a configuration collection. StepChangingHandlerE runs ValidateStepE and
 * cancels the move on failure. Both step handlers store an index in wizardControl1.Tag, which
 * bntWiz_ClickE and ValidateStepE compare with the current index to tell forward from back. Checks
 * share one result flag, btn_stepValid.Enabled, which any failed check clears. Control Tag
 * properties act as caches between steps, such as the preview query in dg_Query.Tag and the
 * counted rows in lbl_rowCount.Tag.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.OleDb;
using GridViewExtensions;

using emailBird;
using norneRix;
using TextHelper = dk.c;
    internal sealed partial class ap : Form {
        /// <summary>
        /// Opens an OleDb connection from acc and returns its table names. When btn_refresh.Tag is
        /// "dataset" it also runs a preview query, binds dg_Query and refills the column pickers.
        /// Empty or null acc, or a connection that does not reach Open, yields an empty list. Any
        /// exception shows a message box and yields null. The connection is closed in the finally
        /// block on every path past its creation.
        /// </summary>
        private List<string> getTableNames(string acc) {
            // The four restriction slots are catalog, schema, table name and table type. Only the
            // type is set, so every base table is returned.
            object[] restict={null,null,null,@"TABLE"};
            List<string> tableList=new List<string>();
            if(string.IsNullOrEmpty(acc)) {
                return tableList;
            }
            // Connection state is cleared before connecting so that a failed attempt leaves no
            // stale connection, preview query or message state behind. ValidateSourceDisplay
            // treats a null dg_Query.Tag afterwards as a failed preview.
            ClearConnection();
            txt_accConn.Tag=null;
            btn_nextMessage.Tag=null;
            dg_Query.Tag=null;
            string connStr=acc;
            string tableName=string.Empty;
            DataTable dTable=null;
            string retValue=string.Empty;
            OleDbConnection accConn=new OleDbConnection(connStr);
            try {
                // The connection is kept in txt_accConn.Tag even after it is closed. ValidateStepE
                // refuses the data step while this tag is null.
                txt_accConn.Tag=accConn;
                accConn.Open();
                if(accConn.State!=ConnectionState.Open) {
                    txt_accConn.Tag=null;
                    return tableList;
                }
                pw.SetConnection(accConn);
                if(acc.Contains(@".csv")) { // a text file is its own table; a database lists its tables
                    // Assigning FileName and reading SafeFileName strips the directory. For
                    // example, a path ending in \data\list.csv gives list.csv as the single table
                    // name.
                    dlg_opnFile.FileName=txt_dataFile.Text;
                    tableName=dlg_opnFile.SafeFileName;
                    tableList.Add(tableName);
                } else {
                    dTable=accConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,restict);
                    if(dTable!=null&&dTable.Rows.Count>0) {
                        foreach(DataRow dr in dTable.Rows) {
                            tableList.Add(dr["TABLE_NAME"].ToString());
                        }
                    }
                    // A fresh restriction set with type VIEW appends views after the base tables,
                    // so the list holds tables first and then views.
                    restict=new object[4];
                    restict[3]="VIEW";
                    dTable=accConn.GetOleDbSchemaTable(OleDbSchemaGuid.Tables,restict);
                    if(dTable!=null&&dTable.Rows.Count>0) {
                        foreach(DataRow dr in dTable.Rows) {
                            tableList.Add(dr["TABLE_NAME"].ToString());
                        }
                    }
                    // For a database, the table to preview is whatever cbo_table shows, not an
                    // entry taken from the list just built.
                    tableName=cbo_table.Text.Trim();
                }

                if(!string.IsNullOrEmpty(txt_accConn.Text)) {
                    btn_refresh.Enabled=true;
                }

                // The preview runs only when the caller has marked btn_refresh.Tag as "dataset",
                // as ValidateSourceDisplay does, and a table name is known.
                if(btn_refresh.Tag.ToString().Equals("dataset")&&!string.IsNullOrEmpty(tableName)) {
                    // An editable txt_extendedProps makes the data file path part of the query
                    // source. Otherwise only the table name is placed between the same
                    // string-table pieces.
                    if(!txt_extendedProps.ReadOnly) {
                        retValue=StringTable.Get(-155793040)+txt_dataFile.Text.Trim()+StringTable.Get(-155791469)+tableName.Trim()+StringTable.Get(-155809528);
                    } else {
                        retValue=StringTable.Get(-155793040)+tableName.Trim()+StringTable.Get(-155809528);
                    }
                    // The nd_topRows value is spliced into the command text. The full text goes
                    // into dg_Query.Tag, which getConfigFile reads and which later checks use as
                    // proof of a successful preview.
                    string parameters=StringTable.Get(-155791460)+nd_topRows.Value.ToString()+StringTable.Get(-155791474)+retValue;
                    dg_Query.Tag=parameters;


                    OleDbCommand aCmd=new OleDbCommand(parameters,accConn);
                    OleDbDataAdapter aAdapter=new OleDbDataAdapter();
                    aAdapter.SelectCommand=aCmd;

                    dTable=new DataTable();
                    aAdapter.Fill(dTable);

                    DataSet dSet=new DataSet();
                    dSet.Tables.Add(dTable);
                    // The bound view is made read-only so the preview grid cannot alter the loaded
                    // rows.
                    dSet.Tables[0].DefaultView.AllowEdit=false;
                    dSet.Tables[0].DefaultView.AllowNew=false;
                    dSet.Tables[0].DefaultView.AllowDelete=false;
                    dg_Query.DataSource=dSet.Tables[0].DefaultView;

                    aCmd.Dispose();
                    aAdapter.Dispose();
                    dTable.Dispose();

                    // Both pickers are emptied first so that columns from a previously previewed
                    // table do not remain.
                    cbo_colTo.Items.Clear();
                    cbo_colSort.Items.Clear();

                    // Every column goes into cbo_colSort. cbo_colTo gets string columns, plus
                    // DateTime columns whose first-row value is not DBNull and parses with
                    // DateTime.TryParse. If the table has no rows, no DateTime column is offered
                    // as a recipient column.
                    foreach(DataColumn dCol in dSet.Tables[0].Columns) {
                        if(dbgMode) {
                            Console.WriteLine(dCol.ColumnName+" : "+dCol.DataType.FullName);
                        }
                        cbo_colSort.Items.Add(dCol.ColumnName);
                        if(dCol.DataType.FullName.EndsWith(".String")) {
                            cbo_colTo.Items.Add(dCol.ColumnName);
                        } else if(dSet.Tables[0].Rows.Count>0&&dCol.DataType.FullName.EndsWith(".DateTime")) {
                            DataRow dataRow=dSet.Tables[0].Rows[0];
                            if(!dataRow[dCol.ColumnName].GetType().FullName.EndsWith(".DBNull")) {
                                string tmpString=dataRow[dCol.ColumnName].ToString();
                                DateTime tmpDate=new DateTime();
                                if(!string.IsNullOrEmpty(tmpString)&&DateTime.TryParse(tmpString,out tmpDate)) {
                                    cbo_colTo.Items.Add(dCol.ColumnName);
                                }
                            }
                        }
                    }

                    dSet.Dispose();
                }

            } catch(Exception ex) {
                Console.WriteLine(ex.Message);
                MessageBox.Show(ex.Message,"DataBase",MessageBoxButtons.OK,MessageBoxIcon.Hand);
                tableList=null;
            } finally {
                if(dTable!=null) {
                    dTable.Dispose();
                }
                // The grid keeps its rows in the DataView, so the connection can be closed whether
                // or not the preview ran.
                if(accConn.State!=ConnectionState.Closed) {
                    accConn.Close();
                }
            }

            return tableList;
        }
        /// <summary>
        /// Validates the step being left, and cancels the move when ValidateStepE reports a
        /// failure. The wait cursor is reset here only on cancel; otherwise bntWiz_ClickE resets it
        /// at its end.
        /// </summary>
        private void StepChangingHandlerE(object sender,WizardBase.GenericCancelEventArgs<WizardBase.WizardControl> e) {
            Cursor=Cursors.WaitCursor;
            // Errors are cleared first so that only the results of this validation are shown.
            epErrors.Clear();
            epErrors.BlinkStyle=ErrorBlinkStyle.NeverBlink;
            e.Cancel=ValidateStepE(wizardControl1.WizardSteps[e.Value.CurrentStepIndex].Name);

            // ValidateStepE ran before this assignment, so its direction test used the index
            // stored by the previous step event.
            int oldLoc=e.Value.CurrentStepIndex;
            wizardControl1.Tag=oldLoc.ToString();

            if(e.Cancel) {
                Cursor=Cursors.Default;
            }
        }
        /// <summary>
        /// Records the index after a move as the reference point for the direction tests in
        /// bntWiz_ClickE and ValidateStepE.
        /// </summary>
        private void StepChangedHandlerE(object sender,System.ComponentModel.CancelEventArgs e) {
            int oldLoc=wizardControl1.CurrentStepIndex;
            wizardControl1.Tag=oldLoc.ToString();
        }
        /// <summary>
        /// Handles arrival on a step. A step that does not apply is skipped by moving one more step
        /// in the same direction. Steps that do apply have their controls prepared. At the end the
        /// progress bar and TopMost are updated from the final step.
        /// </summary>
        private void bntWiz_ClickE(object sender,EventArgs e) {
            // goNext is true when the stored index is below the current one. For example, Tag "2"
            // with current step 3 gives goNext true, and a skip then moves to step 4.
            bool goNext=int.Parse(wizardControl1.Tag.ToString())<wizardControl1.CurrentStepIndex;
            string stepName=wizardControl1.WizardSteps[wizardControl1.CurrentStepIndex].Name;

            // For this ckl_addMore.Tag value, only steps whose name starts with the string-table
            // prefix are handled. Forward jumps to the step named by -155795540, and backward
            // returns to step 0. All other per-step handling is bypassed.
            if(ckl_addMore.Tag.Equals(StringTable.Get(-155809492))) {
                if(stepName.StartsWith(StringTable.Get(-155810604))) {
                    if(goNext) {
                        // A linear search by name; when no step matches, the index stays where it
                        // is.
                        for(int i=0;i<wizardControl1.WizardSteps.Count;i++) {
                            if(wizardControl1.WizardSteps[i].Name.Equals(StringTable.Get(-155795540))) {
                                wizardControl1.CurrentStepIndex=i;
                                break;
                            }
                        }
                    } else {
                        wizardControl1.CurrentStepIndex=0;
                    }
                }
            } else {
                // frm_fields is hidden on any step whose name does not occur within that
                // string-table text.
                if(frm_fields!=null&&StringTable.Get(-155791801).IndexOf(stepName)<0) {
                    frm_fields.MinimizeBox=false;
                    frm_fields.Visible=false;
                }

                if(stepName==StringTable.Get(-155796867)) {
                    if(!ckl_addMore.Tag.Equals(StringTable.Get(-155791830))) {
                        // This step is skipped unless ckl_addMore.Tag holds the -155791830 value,
                        // the same one ValidateStepE exempts from needing a connection.
                        wizardControl1.CurrentStepIndex=goNext?wizardControl1.CurrentStepIndex+1:wizardControl1.CurrentStepIndex-1;
                    }
                } else if(stepName==StringTable.Get(-155796744)) {
                    // validateSource is not rerun while btn_refresh.Tag holds the marker that
                    // ValidateSourceDisplay sets after a failed preview.
                    if(cbo_table.Enabled&&!btn_refresh.Tag.ToString().Equals(StringTable.Get(-155809452))) {
                        validateSource(sender,e);
                    }
                    // The -155793032 value is the same one ValidateFileSource requires before
                    // checking the data file.
                    if(connectionList.Tag.ToString().Equals(StringTable.Get(-155793032))&&string.IsNullOrEmpty(txt_dataFile.Text)) {
                        connectionSelected(sender,e);
                    }
                    if(!txt_dataFile.ReadOnly) {
                        txt_dataFile.Focus();
                    } else {
                        cbo_table.Focus();
                    }
                    epErrors.SetError(cbo_table,string.Empty);
                    epErrors.SetError(btn_refresh,string.Empty);
                } else if(stepName==StringTable.Get(-155797134)) {
                    // rbn_srtAll.Tag caches the getConfigFile string the filters were made for.
                    // When the data source differs, filters, the filter label and the match mode
                    // are reset, so filters for another table do not carry over.
                    if(rbn_srtAll.Tag.ToString()!=getConfigFile()) {
                        dg_Query.ClearFilters();
                        dg_Query.EmbeddedDataGridView.Tag=null;
                        lbl_srtFilter.Text="none";
                        rbn_mailSetIgnr.Checked=true;
                        rbn_srtAll.Tag=getConfigFile();
                    }
                } else if(stepName==StringTable.Get(-155797435)) {
                    // When qb equals ax.Free this step is skipped in either direction.
                    if(qb==ax.Free) {
                        wizardControl1.CurrentStepIndex=goNext?wizardControl1.CurrentStepIndex+1:wizardControl1.CurrentStepIndex-1;
                    } else {
                        if(cbo_colTo.Items.Count<1) {
                            btn_addSort.Visible=false;
                        } else {
                            btn_addSort.Visible=true;
                            // Passing cbo_colTo as sender makes btn_addSort_Click use the
                            // recipient column and leave an already filled txt_sendValue alone.
                            btn_addSort_Click(cbo_colTo,new EventArgs());
                        }
                        txt_sendValue.Focus();
                    }
                } else if(stepName==StringTable.Get(-155795540)) {
                    RefreshSettings();
                    txt_template.Focus();
                } else if(stepName==StringTable.Get(-155796105)) {
                    RefreshSettings();
                    ShowSummary(sender,e);
                } else if(stepName==StringTable.Get(-155796314)) {
                    // Without a schedule the schedule step is skipped and the stored schedule in
                    // pnl_schedule.Tag is dropped.
                    if(!chk_useSchedule.Checked) {
                        pnl_schedule.Tag=null;
                        wizardControl1.CurrentStepIndex=goNext?wizardControl1.CurrentStepIndex+1:wizardControl1.CurrentStepIndex-1;
                    }
                } else if(stepName==StringTable.Get(-155798636)) {
                    // This step is also skipped when a custom schedule is chosen.
                    if(!chk_useSchedule.Checked||chk_customSchedule.Checked) {
                        wizardControl1.CurrentStepIndex=goNext?wizardControl1.CurrentStepIndex+1:wizardControl1.CurrentStepIndex-1;
                    }
                } else if(stepName==StringTable.Get(-155798847)) {
                    // The readme is read from disk only while txt_readme is empty, so it is loaded
                    // once per form. The path is StartupPath, a separator, a folder, a separator
                    // and a file name.
                    if(txt_content.ReadOnly) {
                        pnl_readme.Visible=false;
                    } else if(string.IsNullOrEmpty(txt_readme.Text)) {
                        pnl_readme.Visible=true;
                        string path=Application.StartupPath;
                        if(!path.EndsWith(pathSeparator)) {
                            path+=pathSeparator;
                        }
                        path=string.Concat(path,StringTable.Get(-155791865),pathSeparator,StringTable.Get(-155791632));
                        txt_readme.Text=File.ReadAllText(path);
                    }
                }
            }

            // Progress is ten per step index. For example, step 4 shows 40, and step 0 hides the
            // bar.
            pb_progress.Value=(wizardControl1.CurrentStepIndex*10);
            pb_progress.Visible=(pb_progress.Value>0);
            // Only the summary step keeps the form on top.
            if(wizardControl1.WizardSteps[wizardControl1.CurrentStepIndex].Name.Equals(StringTable.Get(-155796105))) {
                TopMost=true;
            } else {
                TopMost=false;
            }
            Cursor=Cursors.Default;
        }
        /// <summary>
        /// Writes screen values into cc. Each key is first emptied, except the content key, and
        /// then set from its matching control. Keys with no branch end up empty. Schedule and
        /// description entries are added afterwards. The return value is btn_stepValid.Enabled.
        /// </summary>
        private bool Config2ScreenE(object o,emailBird.ConfigCollection cc) {
            // Delivery mode flags come from prefixes of cbo_delivery.Text. isBOthShare matters
            // only for the port key.
            bool isCDOexchange=cbo_delivery.Text.StartsWith("oExchange");
            bool isCDOntlm=cbo_delivery.Text.StartsWith("oNtlm");
            bool isSMTPnoauth=cbo_delivery.Text.StartsWith("oBasic");
            bool isSMTPauthen=cbo_delivery.Text.StartsWith("oLogin");
            bool isCompFile=cbo_delivery.Text.StartsWith("oSerial");
            bool isBOthShare=cbo_delivery.Text.StartsWith("oBothShare");
            string key=string.Empty;

            // The flag is set here so that the closing block runs unless something during the loop
            // disables it.
            btn_stepValid.Enabled=true;
            StringBuilder cSpan=new StringBuilder();
            for(int id=0;id<cc.Count;id++) {
                key=cc.GetKey(id);

                // The content key is not cleared, so its stored value survives when neither
                // content branch below writes it.
                if(!key.Equals(StringTable.Get(-155810269))) {
                    cc[key]=string.Empty;
                }

                if(cSpan.Length>0) {
                    cSpan.Remove(0,cSpan.Length);
                }

                if(key==StringTable.Get(-155811524)) {
                    cc[key]=getConfigFile();
                } else if(key==StringTable.Get(-155804455)) {
                    lbl_srtFilter.Tag=string.Empty;
                    // The filter key stays empty when filters are ignored or none exist.
                    // lbl_srtFilter.Tag is cleared to match.
                    if(rbn_mailSetIgnr.Checked||dg_Query.GetFilters().Length<1) {
                        continue;
                    }

                    string[] filterArray=dg_Query.GetFilters();

                    // The text is the operator name followed by each filter, each followed by the
                    // separator. The trailing separator is then cut at its last occurrence. For
                    // example, with And and filters a and b, "And|a|b|" becomes "And|a|b", where |
                    // stands for the separator.
                    dg_Query.Operator=rbn_srtAll.Checked?LogicalOperators.And:LogicalOperators.Or;
                    string seperator=StringTable.Get(-155792714);
                    StringBuilder statements=new StringBuilder(dg_Query.Operator.ToString()+seperator);

                    for(int id2=0;id2<filterArray.Length;id2++) {
                        statements.Append(filterArray[id2]+seperator);
                    }

                    cc[key]=statements.ToString().Substring(0,statements.ToString().LastIndexOf(seperator));
                    lbl_srtFilter.Tag=cc[key];
                } else if(key==StringTable.Get(-155791689)) {
                    // With no login, the user box itself is emptied, so the stored user is empty
                    // as well.
                    if(chk_noLogin.Checked) {
                        txt_dbUser.Text=string.Empty;
                    }
                    cc[key]=txt_dbUser.Text;
                } else if(key==StringTable.Get(-155804247)) {
                    cc[key]=txt_dbPassword.Text;
                } else if(key==StringTable.Get(-155804552)) {
                    cc[key]=txt_accConn.Text;
                } else if(key==StringTable.Get(-155811312)) {
                    cc[key]=txt_mailFrom.Text;
                } else if(key==StringTable.Get(-155811296)) {
                    cc[key]=txt_mailTo.Text;
                } else if(key==StringTable.Get(-155811252)) {
                    cc[key]=txt_template.Text.Trim();
                } else if(key==StringTable.Get(-155811332)) {
                    // The merge key holds the trimmed prefix and suffix joined by a string-table
                    // piece.
                    cc[key]=txt_mergePrefix.Text.Trim()+StringTable.Get(-155809822)+txt_mergeSuffix.Text.Trim();
                } else if(key==StringTable.Get(-155811113)) {
                    // The send value is stored plain, after the -155809557 piece, or twice around
                    // that piece. If no option is chosen, it stays empty. getConfigFile places the
                    // same piece between its fields.
                    if(rbn_sendValue.Checked) {
                        cc[key]=txt_sendValue.Text;
                    } else if(rbn_sendPrefixed.Checked) {
                        cc[key]=StringTable.Get(-155809557)+txt_sendValue.Text;
                    } else if(rbn_sendBoth.Checked) {
                        cc[key]=txt_sendValue.Text+StringTable.Get(-155809557)+txt_sendValue.Text;
                    } else {
                        cc[key]=string.Empty;
                    }
                } else if(key==StringTable.Get(-155811087)) {
                    cc[key]=txt_mailCc.Text;
                } else if(key==StringTable.Get(-155811127)) {
                    cc[key]=txt_mailBcc.Text;
                } else if(key==StringTable.Get(-155811145)) {
                    cc[key]=txt_replyTo.Text;
                } else if(key==StringTable.Get(-155811298)) {
                    cc[key]=txt_msgSubject.Text;
                } else if(key==StringTable.Get(-155811485)) {
                    // Attachment flags are written only when checked, using the box's Tag when set
                    // or else the -155810642 value. Unchecked boxes keep the empty value set at
                    // the top of the loop.
                    if(chk_attachFile.Checked) {
                        cc[key]=chk_attachFile.Tag!=null?chk_attachFile.Tag.ToString():StringTable.Get(-155810642);
                    }
                } else if(key==StringTable.Get(-155811500)) {
                    if(chk_attachLog.Checked) {
                        cc[key]=chk_attachLog.Tag!=null?chk_attachLog.Tag.ToString():StringTable.Get(-155810642);
                    }
                } else if(key==StringTable.Get(-155811178)) {
                    cc[key]=txt_mailPriority.Text;
                } else if(key==StringTable.Get(-155811190)) {
                    cc[key]=txt_attachments.Text;
                } else if(key==StringTable.Get(-155811657)) {
                    // Each delivery mode maps to a string-table value. Any mode not matched,
                    // including oBothShare, gets -155792867.
                    if(isCDOexchange) {
                        cc[key]=StringTable.Get(-155805030);
                    } else if(isCDOntlm) {
                        cc[key]=StringTable.Get(-155811676);
                    } else if(isSMTPnoauth) {
                        cc[key]=StringTable.Get(-155805012);
                    } else if(isSMTPauthen) {
                        cc[key]=StringTable.Get(-155810604);
                    } else if(isCompFile) {
                        cc[key]=StringTable.Get(-155792877);
                    } else {
                        cc[key]=StringTable.Get(-155792867);
                    }
                } else if(key==StringTable.Get(-155810593)) {
                    // The host is not stored for the mode flagged isSMTPnoauth.
                    if(!isSMTPnoauth) {
                        cc[key]=txt_smtpHost.Text.Trim();
                    }
                } else if(key==StringTable.Get(-155810664)) {
                    // Credentials are left out only when the default-credentials box is both
                    // checked and visible. A hidden but checked box does not suppress them.
                    if(!(chk_defaultCredentials.Checked&&chk_defaultCredentials.Visible)) {
                        cc[key]=txt_smtpUser.Text.Trim();
                    }
                } else if(key==StringTable.Get(-155810680)) {
                    if(!(chk_defaultCredentials.Checked&&chk_defaultCredentials.Visible)) {
                        cc[key]=txt_smtpPassword.Text.Trim();
                    }
                } else if(key==StringTable.Get(-155810639)) {
                    if(isCDOexchange||isCompFile||isBOthShare) {
                        cc[key]=txt_SMTPport.Text.Trim();
                    }
                } else if(key==StringTable.Get(-155804807)) {
                    // Storing a certificate also ticks chk_SMTPssl, which the SSL key branch reads
                    // when its own key comes up.
                    if((isCDOexchange||isCompFile)&&!string.IsNullOrEmpty(txt_sslCert.Text)) {
                        chk_SMTPssl.Checked=true;
                        cc[key]=txt_sslCert.Text.Trim();
                    }
                } else if(key==StringTable.Get(-155810655)) {
                    if(isCDOexchange) {
                        cc[key]=chk_SMTPssl.Checked?StringTable.Get(-155810642):string.Empty;
                    }
                } else if(key==StringTable.Get(-155804861)) {
                    cc[key]=chk_defaultCredentials.Checked?StringTable.Get(-155810642):StringTable.Get(-155791710);
                } else if(key==StringTable.Get(-155804156)) {
                    cc[key]=chk_logging.Checked?StringTable.Get(-155810642):StringTable.Get(-155791710);
                } else if(key==StringTable.Get(-155810269)) {
                    // Non-empty text in an editable content box wins. Otherwise the box text is
                    // written only when loadedKeys lacks contentKey, and the stored content is
                    // kept in the remaining cases.
                    if(!txt_content.ReadOnly&&!string.IsNullOrEmpty(txt_content.Text)) {
                        cc[key]=txt_content.Text;
                    } else if(!loadedKeys.Contains(contentKey)) {
                        cc[key]=txt_content.Text;
                    }
                }
            }

            if(btn_stepValid.Enabled) {
                if(cSpan.Length>0) {
                    cSpan.Remove(0,cSpan.Length);
                }
                // The schedule key is reset and then filled from lbl_schedule.Tag when it has
                // text. Without a schedule, the -155811102 key is emptied instead.
                cc.Remove(string.Empty);
                cc[StringTable.Get(-155811555)]=string.Empty;
                if(lbl_schedule.Tag!=null&&!string.IsNullOrEmpty(lbl_schedule.Tag.ToString())) {
                    cc[StringTable.Get(-155811555)]=lbl_schedule.Tag.ToString();
                } else {
                    cc[StringTable.Get(-155811102)]=string.Empty;
                }
                cc[StringTable.Get(-155802518)]=string.Empty;
                // The description key stays empty when there is no description, even if a group is
                // set. The group is wrapped in the same pieces getTableNames puts around a table
                // name, and is followed by the description encoded through TextHelper.Encode.
                if(!string.IsNullOrEmpty(txt_description.Text)) {
                    if(!string.IsNullOrEmpty(txt_group.Text)) {
                        cSpan.Append(StringTable.Get(-155793040)+txt_group.Text+StringTable.Get(-155809528));
                    }
                    cSpan.Append(TextHelper.Encode(txt_description.Text));
                    cc[StringTable.Get(-155802518)]=cSpan.ToString();
                }
            }

            return btn_stepValid.Enabled;
        }
        /// <summary>
        /// Builds one string identifying the data source. It joins the provider index, connection,
        /// extended properties, data file, table and query with string-table separators.
        /// Config2ScreenE stores it, and bntWiz_ClickE compares it to decide whether filters are
        /// still valid.
        /// </summary>
        private string getConfigFile() {
            string query=dg_Query.Tag!=null?dg_Query.Tag.ToString():string.Empty;
            if(chk_noQuery.Checked) {
                query=StringTable.Get(-155809822);
            } else {
                // The first case-insensitive match of the pattern is found, and string.Replace
                // then removes every occurrence of that matched text from the query.
                Match match=Regex.Match(query,StringTable.Get(-155791699),RegexOptions.IgnoreCase);
                if(match.Success) {
                    query=query.Replace(match.Value,string.Empty);
                }
            }

            return cbo_provider.SelectedIndex.ToString()+StringTable.Get(-155809557)
                   +connectionList.Text+StringTable.Get(-155809557)
                   +txt_extendedProps.Text+StringTable.Get(-155809557)
                   +txt_dataFile.Text+StringTable.Get(-155809557)
                   +cbo_table.Text+StringTable.Get(-155809814)
                   +query;
        }
        /// <summary>
        /// Returns true to cancel the step change. Enabled is reset first, and each check for the
        /// page being left clears it on failure. Moving backwards is never validated, and unknown
        /// page names pass.
        /// </summary>
        private bool ValidateStepE(string currentPage) {
            btn_stepValid.Enabled=true;

            // goBack is true when the stored index is above the current one. In that case the
            // method returns false at once, which lets the move proceed.
            bool goBack=int.Parse(wizardControl1.Tag.ToString())>wizardControl1.CurrentStepIndex;
            if(goBack) {
                return !btn_stepValid.Enabled;
            }

            if(currentPage==StringTable.Get(-155801900)) {
                epErrors.SetError(txt_configFile,string.Empty);
                epErrors.SetError(txt_dataFile,string.Empty);
                epErrors.SetError(cbo_provider,string.Empty);
                // An open saved-settings panel is closed through ts with its cancel button, and
                // the move is blocked so the user stays on this page.
                if(pnl_savedSettings.Visible) {
                    ts(btn_savedSettingsCancel,new EventArgs());
                    btn_stepValid.Enabled=false;
                } else if(string.IsNullOrEmpty(txt_configFile.Text)) {
                    epErrors.SetError(txt_configFile,StringTable.Get(-155791742));
                    btn_stepValid.Enabled=false;
                } else if(ckl_addMore.Tag==null||string.IsNullOrEmpty(ckl_addMore.Tag.ToString())||string.IsNullOrEmpty(cbo_provider.Text)) {
                    epErrors.SetError(cbo_provider,StringTable.Get(-155805506));
                    btn_stepValid.Enabled=false;
                } else if(!ckl_addMore.Tag.ToString().Equals(StringTable.Get(-155809492))&&
                          !ckl_addMore.Tag.ToString().Equals(StringTable.Get(-155791830))&&
                          string.IsNullOrEmpty(connectionList.Text)) {
                    epErrors.SetError(connectionList,StringTable.Get(-155805506));
                    btn_stepValid.Enabled=false;
                }
            } else if(currentPage==StringTable.Get(-155796744)) {
                epErrors.SetError(txt_dataFile,string.Empty);
                epErrors.SetError(txt_dbUser,string.Empty);
                epErrors.SetError(txt_dbPassword,string.Empty);
                epErrors.SetError(cbo_table,string.Empty);
                epErrors.SetError(txt_accConn,string.Empty);
                epErrors.SetError(btn_refresh,string.Empty);
                if(pnl_setFromMainScreenFile.Enabled||!txt_dataFile.ReadOnly) {
                    ValidateEntry(txt_dataFile);
                }
                if(ckl_addMore.Enabled&&!chk_noLogin.Checked) {
                    ValidateEntry(txt_dbUser);
                    ValidateEntry(txt_dbPassword);
                }
                // The file check runs only after the entry checks pass, and the preview runs only
                // after the file check passes, so no connection is opened for a missing file.
                if(btn_stepValid.Enabled) {
                    ValidateFileSource(btn_connect,new EventArgs());
                    if(btn_stepValid.Enabled) {
                        ValidateSourceDisplay(btn_connect,new EventArgs());
                    }
                }
                // A passing data step needs connection text, a non-empty btn_refresh.Tag and a
                // connection object stored in txt_accConn.Tag by getTableNames.
                if(string.IsNullOrEmpty(txt_accConn.Text)||btn_refresh.Tag.ToString().Equals(string.Empty)||txt_accConn.Tag==null) {
                    epErrors.SetError(btn_refresh,StringTable.Get(-155792032));
                    btn_stepValid.Enabled=false;
                }
                if(cbo_table.Enabled) {
                    ValidateEntry(cbo_table);
                }
            } else if(currentPage==StringTable.Get(-155797134)) {
                epErrors.SetError(lbl_srtFilter,string.Empty);
                // A match mode is demanded only when filters exist.
                if(!rbn_srtAll.Checked&&!rbn_srtAny.Checked&&!rbn_mailSetIgnr.Checked&&dg_Query.GetFilters().Length>0) {
                    epErrors.SetError(lbl_srtFilter,StringTable.Get(-155792064));
                    btn_stepValid.Enabled=false;
                }
                // Clearing these tags makes ShowSummary recount rows and rebuild the delivery text
                // on its next run.
                btn_refresh.Enabled=true;
                lbl_rowCount.Tag=null;
                lbl_mailOutCount.Tag=null;
                lbl_sendStatus.Tag=null;
            } else if(currentPage==StringTable.Get(-155797435)) {
                PrepareRecipients();
                PrepareMergeFields();
            } else if(currentPage==StringTable.Get(-155795540)) {
                epErrors.SetError(txt_template,string.Empty);
                epErrors.SetError(txt_mergePrefix,string.Empty);
                epErrors.SetError(txt_mergeSuffix,string.Empty);
                ValidateEntry(txt_mergePrefix);
                ValidateEntry(txt_mergeSuffix);
                ValidateEntry(txt_template);
                // The template must start with the merge prefix or pass TextHelper.IsFullPath. The
                // else branch also runs after an earlier entry check failed, so address errors
                // appear together with the template errors.
                if(btn_stepValid.Enabled&&!txt_template.Text.StartsWith(txt_mergePrefix.Text)&&!TextHelper.IsFullPath(txt_template.Text)) {
                    epErrors.SetError(txt_template,StringTable.Get(-155792072));
                    btn_stepValid.Enabled=false;
                } else {
                    epErrors.SetError(txt_mailFrom,string.Empty);
                    epErrors.SetError(txt_mailTo,string.Empty);
                    epErrors.SetError(txt_mailCc,string.Empty);
                    ValidateEntry(txt_mailFrom);
                    ValidateEntry(txt_mailTo);
                    ValidateEntry(txt_mailCc);
                    if(btn_stepValid.Enabled) {
                        // Settings are written only after every check on this page passes. The
                        // connection and message state are then reset.
                        Config2ScreenE(btn_nextMessage,(emailBird.ConfigCollection)txt_configFile.Tag);
                        ClearConnection();
                        btn_nextMessage.Tag=null;
                    }
                }
            } else if(currentPage==StringTable.Get(-155796105)) {
                epErrors.SetError(lbl_msgBody,string.Empty);
                lbl_rowCount.Tag=null;
                lbl_mailOutCount.Tag=null;
                lbl_sendStatus.Tag=null;
                // Either body text or a loaded document must exist.
                if(string.IsNullOrEmpty(txt_msgBody.Text)&&wb_bodyMsg.Document==null) {
                    epErrors.SetError(lbl_msgBody,StringTable.Get(-155792072));
                    btn_stepValid.Enabled=false;
                } else {
                    // txt_msgBody.Tag holds the last saved body. The body is saved again only when
                    // the visible editor's content differs from it, comparing the element's
                    // InnerHtml in browser mode or the text box otherwise.
                    if((wb_bodyMsg.Visible&&wb_bodyMsg.Document!=null&&!wb_bodyMsg.Document.GetElementById(StringTable.Get(-155792103)).InnerHtml.Equals(txt_msgBody.Tag))
                       ||(!wb_bodyMsg.Visible&&!txt_msgBody.Text.Equals(txt_msgBody.Tag))) {
                        btn_updateBody_Click(btn_updateBody,new EventArgs());
                    }
                    Config2ScreenE(btn_nextMessage,(emailBird.ConfigCollection)txt_configFile.Tag);
                    ClearConnection();
                    btn_nextMessage.Tag=null;
                    sp(btn_nextMessage,new EventArgs());
                }
            } else if(currentPage==StringTable.Get(-155796076)) {
                epErrors.SetError(lbl_msgBody,string.Empty);
                if(string.IsNullOrEmpty(txt_msgBody.Text)&&wb_bodyMsg.Document==null) {
                    epErrors.SetError(lbl_msgBody,StringTable.Get(-155805506));
                    btn_stepValid.Enabled=false;
                }
            } else if(currentPage==StringTable.Get(-155796314)) {
                sd(); // the converter tool check of the Reports step
            } else if(currentPage==StringTable.Get(-155799019)) {
                bool isCDOexchange=cbo_delivery.Text.StartsWith("oExchange");
                bool isCDOntlm=cbo_delivery.Text.StartsWith("oNtlm");
                bool isSMTPnoauth=cbo_delivery.Text.StartsWith("oBasic");
                bool isSMTPauthen=cbo_delivery.Text.StartsWith("oLogin");
                epErrors.SetError(txt_smtpDomain,string.Empty);
                epErrors.SetError(txt_smtpUser,string.Empty);
                epErrors.SetError(txt_smtpPassword,string.Empty);
                epErrors.SetError(txt_SMTPport,string.Empty);
                if(isSMTPauthen) {
                    ValidateEntry(txt_smtpDomain);
                }
                if(!isSMTPnoauth) {
                    ValidateEntry(txt_smtpHost);
                }
                if(isCDOntlm) {
                    ValidateEntry(txt_smtpUser);
                    ValidateEntry(txt_smtpPassword);
                }
                // int.Parse throws on empty, non-numeric or out-of-range text, for example "25a",
                // and the catch turns that into a port error.
                if(isCDOexchange) {
                    try {
                        int.Parse(txt_SMTPport.Text);
                    } catch(Exception) {
                        epErrors.SetError(txt_SMTPport,StringTable.Get(-155792121));
                        btn_stepValid.Enabled=false;
                    }
                    if(!chk_defaultCredentials.Checked) {
                        ValidateEntry(txt_smtpUser);
                        ValidateEntry(txt_smtpPassword);
                    }
                }
            } else {
                btn_stepValid.Enabled=true;
            }

            // The inverted flag matches e.Cancel: true keeps the wizard on the page.
            return !btn_stepValid.Enabled;
        }
        private bool ValidateEntry(TextBox entry) { return ry(entry); }
        private bool ValidateEntry(ComboBox entry) { return ry(entry); }
        private void ClearConnection() { sa(); }
        /// <summary>
        /// Applies only when connectionList.Tag marks a file source. A relative path is resolved
        /// against StartupPath; for example, data\list.csv becomes StartupPath\data\list.csv. The
        /// file must exist. When qb equals ax.Free, a file whose lower-cased name ends with the
        /// string-table suffix is also rejected.
        /// </summary>
        private void ValidateFileSource(object sender,EventArgs e) {
            if(connectionList.Tag==null||!connectionList.Tag.ToString().Equals(StringTable.Get(-155793032))) {
                return;
            }
            string fileName=txt_dataFile.Text.Trim();
            if(!string.IsNullOrEmpty(fileName)&&!Path.IsPathRooted(fileName)) {
                fileName=Path.Combine(Application.StartupPath,fileName);
            }
            if(string.IsNullOrEmpty(fileName)||!File.Exists(fileName)) {
                epErrors.SetError(txt_dataFile,StringTable.Get(-155793054));
                btn_stepValid.Enabled=false;
            } else if(qb==ax.Free&&fileName.ToLower().EndsWith(StringTable.Get(-155795393))) {
                epErrors.SetError(txt_dataFile,StringTable.Get(-155795415));
                btn_stepValid.Enabled=false;
            }
        }
        /// <summary>
        /// Loads the preview through getTableNames, skipping it when there is no connection text or
        /// when the grid already shows the table recorded after the last successful preview.
        /// </summary>
        private void ValidateSourceDisplay(object sender,EventArgs e) {
            if(string.IsNullOrEmpty(txt_accConn.Text)) {
                return;
            }
            if(dg_Query.DataSource!=null&&dg_Query.Tag!=null&&cbo_table.Text.Equals(cbo_table.Tag)) {
                return;
            }
            // The "dataset" marker makes getTableNames run the preview query as well as list
            // tables.
            btn_refresh.Tag="dataset";
            List<string> tables=getTableNames(txt_accConn.Text);
            // A null list means an exception occurred, and a null dg_Query.Tag means no preview
            // query was run. The failure marker stops bntWiz_ClickE from calling validateSource
            // again.
            if(tables==null||dg_Query.Tag==null) {
                epErrors.SetError(cbo_table,StringTable.Get(-155792270));
                btn_refresh.Tag=StringTable.Get(-155809452);
                btn_stepValid.Enabled=false;
                return;
            }
            // The table that previewed successfully is recorded so that a repeat visit can skip
            // reloading it.
            cbo_table.Tag=cbo_table.Text;
        }
        /// <summary>
        /// When recipient columns exist, one must be chosen. An empty txt_mailTo is then filled
        /// with the merge field for it; for example, prefix "[" and suffix "]" with column Email
        /// give "[Email]". A To value that is already present is kept.
        /// </summary>
        private void PrepareRecipients() {
            epErrors.SetError(cbo_colTo,string.Empty);
            if(cbo_colTo.Items.Count>0&&string.IsNullOrEmpty(cbo_colTo.Text)) {
                epErrors.SetError(cbo_colTo,StringTable.Get(-155792064));
                btn_stepValid.Enabled=false;
                return;
            }
            if(!string.IsNullOrEmpty(cbo_colTo.Text)&&string.IsNullOrEmpty(txt_mailTo.Text)) {
                txt_mailTo.Text=txt_mergePrefix.Text.Trim()+cbo_colTo.Text+txt_mergeSuffix.Text.Trim();
            }
        }
        /// <summary>
        /// Copies every column name from cbo_colSort into pe, then calls sf when frm_fields is
        /// showing.
        /// </summary>
        private void PrepareMergeFields() {
            pe.Items.Clear();
            foreach(object column in cbo_colSort.Items) {
                pe.Items.Add(column);
            }
            if(frm_fields!=null&&frm_fields.Visible) {
                sf();
            }
        }
        /// <summary>
        /// Settings are written only when a collection is held in txt_configFile.Tag. Merge fields
        /// are rebuilt only when none are listed, so a list filled earlier is not rebuilt here.
        /// </summary>
        private void RefreshSettings() {
            if(txt_configFile.Tag!=null) {
                Config2ScreenE(btn_nextMessage,(emailBird.ConfigCollection)txt_configFile.Tag);
            }
            if(pe.Items.Count<1) {
                PrepareMergeFields();
            }
            sd(this,new EventArgs());
        }
        /// <summary>
        /// The counts are computed only while lbl_rowCount.Tag is null, which ValidateStepE resets.
        /// When qb equals ax.Free, messages are capped at 20: 35 rows give 20, and 12 rows give 12.
        /// Null tags are replaced with empty strings before the message state is reset.
        /// </summary>
        private void ShowSummary(object sender,EventArgs e) {
            if(lbl_rowCount.Tag==null) {
                int rows=dg_Query.DataSource==null?0:dg_Query.EmbeddedDataGridView.Rows.Count;
                lbl_rowCount.Tag=rows;
                lbl_rowCount.Text="Rows: "+rows;
                lbl_mailOutCount.Tag=qb==ax.Free?Math.Min(rows,20):rows;
                lbl_mailOutCount.Text="Messages to send: "+lbl_mailOutCount.Tag;
                lbl_sendStatus.Tag=cbo_delivery.Text;
                lbl_sendStatus.Text="Delivery: "+cbo_delivery.Text+(string.IsNullOrEmpty(txt_smtpHost.Text)?string.Empty:" "+txt_smtpHost.Text);
            }
            if(dg_Query.Tag==null) {
                dg_Query.Tag=string.Empty;
            }
            if(lbl_srtFilter.Tag==null) {
                lbl_srtFilter.Tag=string.Empty;
            }
            ClearConnection();
            btn_nextMessage.Tag=null;
            sp(btn_nextMessage,e);
        }
        private void btn_addSort_Click(object sender,EventArgs e) {
            // The sender selects the combo box. A combo box with items but no selection gets its
            // first item selected.
            ComboBox columns=sender.Equals(cbo_colTo)?cbo_colTo:cbo_colSort;
            if(columns.SelectedIndex<0&&columns.Items.Count>0) {
                columns.SelectedIndex=0;
            }
            // From cbo_colTo, an existing send value is kept. From the sort combo, it is always
            // overwritten with the new merge field.
            if(string.IsNullOrEmpty(columns.Text)||(sender.Equals(cbo_colTo)&&!string.IsNullOrEmpty(txt_sendValue.Text))) {
                return;
            }
            txt_sendValue.Text=txt_mergePrefix.Text.Trim()+columns.Text+txt_mergeSuffix.Text.Trim();
        }
        /// <summary>
        /// Saves the edited body to the template file and records it as the last saved body in
        /// txt_msgBody.Tag.
        /// </summary>
        private void btn_updateBody_Click(object sender,EventArgs e) {
            string path=txt_template.Text.Trim();
            // When the path starts with the string-table prefix, its first two characters are
            // replaced by StartupPath.
            if(path.StartsWith(StringTable.Get(-155795094))) {
                path=Path.Combine(Application.StartupPath,path.Substring(2));
            }
            string body=wb_bodyMsg.Visible?wb_bodyMsg.Document.GetElementById(StringTable.Get(-155792103)).InnerHtml:txt_msgBody.Text;
            if(wb_bodyMsg.Visible) {
                // In browser mode the text box gets the element's HTML between two string-table
                // pieces, while the Tag keeps the bare HTML that ValidateStepE compares against.
                txt_msgBody.Text=StringTable.Get(-155794713)+body+StringTable.Get(-155794728);
            }
            // A path that is not rooted is not written, yet the Tag is still updated, so the body
            // then counts as saved.
            if(Path.IsPathRooted(path)) {
                txt_msgBody.SaveFile(path,RichTextBoxStreamType.PlainText);
            }
            txt_msgBody.Tag=body;
        }
    }
