using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;

using System;
using System.IO;
using System.Collections.Generic;
using PresentationControls;

using emailBird;
using norneRix;
using FileManipulationHandler = dk.c;
using UsageMode = ap.ax;

	internal sealed partial class ap : System.Windows.Forms.Form {

		private static Dictionary<string, int> mergeFieldIndex;

		private void loadBody(object sender, System.EventArgs e) {
			this.wb_bodyMsg.Tag = null;
			this.txt_preview.Tag = null;
			this.wb_preview.Tag = null;
			this.txt_msgBody.Text = string.Empty;

			this.chk_htmlBody.Checked = this.txt_template.Text.ToLower().EndsWith(EncodedStrings.Get(-155794737)) || this.txt_template.Text.ToLower().EndsWith(EncodedStrings.Get(-155804568));

			if(string.IsNullOrEmpty(this.txt_template.Text))
				return;

			string pattern = this.txt_template.Tag.ToString();
			if(!string.IsNullOrEmpty(pattern)) {
				Match match = Regex.Match(this.txt_template.Text, pattern, RegexOptions.IgnoreCase);
				if(match.Success)
					return;
			}
			string startupVal = Application.StartupPath;
			if(!startupVal.EndsWith(this.pathSeparator))
				startupVal += this.pathSeparator;

			if(this.txt_template.Text.StartsWith(EncodedStrings.Get(-155795094)))
				this.txt_msgBody.LoadFile(startupVal + this.txt_template.Text.Substring(2), RichTextBoxStreamType.PlainText);
			else
				this.txt_msgBody.LoadFile(this.txt_template.Text, RichTextBoxStreamType.PlainText);


			this.txt_msgBody.Tag = this.txt_msgBody.Text;

			if(!this.chk_htmlBody.Checked) {
				this.txt_msgBody.Visible = true;
				this.wb_bodyMsg.Visible = false;

				return;
			}
			this.txt_msgBody.Visible = false;
			this.wb_bodyMsg.Visible = true;
			string sourcefile = this.txt_msgBody.Text;

			MemoryStream msTemporary;
			try {
				if(this.wb_bodyMsg.ReadyState != WebBrowserReadyState.Complete)
					Application.DoEvents();

				if(this.wb_bodyMsg.Tag == null) {
					string[] absolutePath = new string[] { startupVal, EncodedStrings.Get(-155791865), this.pathSeparator, EncodedStrings.Get(-155795115), this.pathSeparator };
					startupVal = string.Concat(absolutePath);



					msTemporary = new MemoryStream(Encoding.UTF8.GetBytes(FileManipulationHandler.ReadTemplate(this.resourcePrefix + EncodedStrings.Get(-155795131))));
					this.txt_msgBody.LoadFile(msTemporary, RichTextBoxStreamType.PlainText);
					msTemporary.Close();
					msTemporary.Dispose();

					this.wb_bodyMsg.Tag = this.txt_msgBody.Text;
					this.wb_bodyMsg.Navigate(EncodedStrings.Get(-155811783));
					this.txt_msgBody.Text = this.txt_msgBody.Text.Replace(EncodedStrings.Get(-155795145), EncodedStrings.Get(-155795160) + startupVal + EncodedStrings.Get(-155809327));

					this.wb_bodyMsg.Document.Write(this.txt_msgBody.Text);
					while(this.wb_bodyMsg.ReadyState != WebBrowserReadyState.Complete)
						Application.DoEvents();

					this.wb_bodyMsg.DocumentText = this.txt_msgBody.Text;
					while(this.wb_bodyMsg.ReadyState != WebBrowserReadyState.Complete)
						Application.DoEvents();

				}
				this.wb_bodyMsg.Document.GetElementById(EncodedStrings.Get(-155792103)).InnerHtml = sourcefile;
				while(this.wb_bodyMsg.ReadyState != WebBrowserReadyState.Complete)
					Application.DoEvents();

				this.txt_msgBody.Tag = this.wb_bodyMsg.Document.GetElementById(EncodedStrings.Get(-155792103)).InnerHtml;
			} catch(Exception exp) {
				System.Console.WriteLine(EncodedStrings.Get(-155795171) + exp.Message);
				MessageBox.Show(EncodedStrings.Get(-155794960) + exp.Message, EncodedStrings.Get(-155794970), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.wb_bodyMsg.Visible = false;
			}
			this.txt_msgBody.Text = string.Empty;
		}

		private void browseFile(object sender, System.EventArgs e) {
			if(this.butSourceFileBrowse.Tag != null)
				return;
			// Flag that we are in code, so other code does not get called
			this.butSourceFileBrowse.Tag = string.Empty;
			this.butSourceFileBrowse.Multiselect = false;
			this.butSourceFileBrowse.CheckFileExists = true;
			this.butSourceFileBrowse.AddExtension = true;
			this.butSourceFileBrowse.FileName = string.Empty;

			if(sender.Equals(this.btn_browseTemplate) || sender.Equals(this.btn_newTemplate)) {
				if(FileManipulationHandler.PathExists(this.txt_template.Text))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.txt_template.Text);

				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155794988);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155795016);
				this.butSourceFileBrowse.CheckPathExists = true;
				this.butSourceFileBrowse.CheckFileExists = false;
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					this.wb_bodyMsg.Visible = false;
					this.txt_template.Text = this.butSourceFileBrowse.FileName;
					this.txt_msgBody.Text = string.Empty;
					this.txt_msgBody.Tag = string.Empty;
					if(!File.Exists(this.butSourceFileBrowse.FileName)) {
						if(DialogResult.Yes == MessageBox.Show(this.txt_template.Text, EncodedStrings.Get(-155795045), MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
							this.txt_msgBody.SaveFile(this.txt_template.Text, RichTextBoxStreamType.PlainText);
						} else {
							this.txt_template.Text = string.Empty;
						}
					}
					this.loadBody(sender, e);
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}
			if(sender.Equals(this.butOriginalFilepath)) {
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155795343);
				if(FileManipulationHandler.PathExists(this.txt_dataFile.Text))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.txt_dataFile.Text);

				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155795352);
				if(activeUsageProfile == UsageMode.Free)
					this.butSourceFileBrowse.Filter = this.butSourceFileBrowse.Filter.Replace(EncodedStrings.Get(-155795408), string.Empty);
				this.txt_dataFile.Tag = this.txt_dataFile.Text = string.Empty;
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					this.txt_dataFile.Text = this.butSourceFileBrowse.FileName;
					if(string.IsNullOrEmpty(this.txt_dataFile.Text)) {
						this.pluginValidator.SetError(this.txt_dataFile, EncodedStrings.Get(-155793054));
						this.butSourceFileBrowse.Tag = null;
						return;
					}
					this.connectionChanged(sender, new System.EventArgs());
					if(activeUsageProfile == UsageMode.Free && Path.GetExtension(this.txt_dataFile.Text).ToLower().EndsWith(EncodedStrings.Get(-155795393))) {
						this.pluginValidator.SetError(this.txt_dataFile, EncodedStrings.Get(-155795415));
						this.butSourceFileBrowse.Tag = null;
						return;
					}
					if(this.txt_dataFile.ReadOnly) {
						this.txt_template.Text = string.Empty;
						this.txt_template.Tag = string.Empty;
						this.tableList.Focus();
					}
					this.tooltipHandler.SetToolTip(this.tableList, this.tooltipHandler.GetToolTip(this.tableList) + EncodedStrings.Get(-155795430) + this.txt_dataFile.Text);
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}
			if(sender.Equals(this.butOpenPath)) {
				if(FileManipulationHandler.PathExists(this.openPath.Text))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.openPath.Text);

				if(this.lbl_openPath.Text.StartsWith(EncodedStrings.Get(-155795449))) {
					this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155795215);
					this.butSourceFileBrowse.Title = EncodedStrings.Get(-155795227);
				} else {
					this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155795237);
					this.butSourceFileBrowse.Title = EncodedStrings.Get(-155795272);
				}
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					this.openPath.Text = this.butSourceFileBrowse.FileName;
					this.useFile.Checked = true;
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}
			if(sender.Equals(this.butImageFile)) {
				if(this.butImageFile.Tag != null && FileManipulationHandler.PathExists(this.butImageFile.Tag.ToString()))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.butImageFile.Tag.ToString());

				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155795306);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155793543);
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					this.butImageFile.Tag = this.butSourceFileBrowse.FileName;
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}
			if(sender.Equals(this.btn_browseReports)) {
				this.butSourceFileBrowse.Multiselect = true;
				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155793582);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155793585);

				string tmpExt = this.ckl_reports.Text.IndexOf(EncodedStrings.Get(-155809557)) > 0 ? this.ckl_reports.Text.Substring(0, this.ckl_reports.Text.IndexOf(EncodedStrings.Get(-155809557))) : this.ckl_reports.Text;
				if(FileManipulationHandler.PathExists(tmpExt)) {
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(tmpExt);
				}
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					if(this.ckl_reports.Items.Count >= 1) {
						for(int i = 0; i < this.butSourceFileBrowse.FileNames.Length; i++) {
							bool newItem = true;
							for(int j = 0; j < this.ckl_reports.Items.Count; j++) {
								if(!this.ckl_reports.Items[j].Equals(this.butSourceFileBrowse.FileNames[i]))
									continue;
								newItem = false;
								break;
							}
							if(newItem) {
								this.ckl_reports.Items.Add(this.butSourceFileBrowse.FileNames[i]);
							}
						}
					} else {
						this.ckl_reports.Items.AddRange(this.butSourceFileBrowse.FileNames);
					}

					this.pluginValidator.SetError(this.ckl_reports, string.Empty);
					foreach(CheckBoxComboBoxItem cbi in this.ckl_reports.CheckBoxItems) {
						if(this.butSourceFileBrowse.FileName.IndexOf(cbi.Text) >= 0)
							cbi.Checked = true;
						else
							cbi.Checked = false;
					}
					this.ckl_reports.Refresh();
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}

			if(sender.Equals(this.btn_converter)) {
				if(FileManipulationHandler.PathExists(this.txt_converter.Text))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.txt_converter.Text);

				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155793622);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155793432);
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					this.txt_converter.Text = this.butSourceFileBrowse.FileName;
					if(this.converterScript != null) {
						this.converterScript.Release();
						this.converterScript = null;
					}
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}
			if(sender.Equals(this.btn_browseAttachments)) {
				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155793469);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155793481);
				this.butSourceFileBrowse.Multiselect = true;
				string tmpExt = this.attachmentFiles.Text.IndexOf(EncodedStrings.Get(-155809557)) > 0 ? this.attachmentFiles.Text.Substring(0, this.attachmentFiles.Text.IndexOf(EncodedStrings.Get(-155809557))) : this.attachmentFiles.Text;
				if(FileManipulationHandler.PathExists(tmpExt))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(tmpExt);

				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0 && File.Exists(this.butSourceFileBrowse.FileName)) {
					this.attachmentFiles.Items.AddRange(this.butSourceFileBrowse.FileNames);
					this.ry(this.attachmentFiles);
					this.chk_attachments.Checked = true;
					this.attachmentFiles.Tag = null;
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}
			if(sender.Equals(this.btn_browseLogFile)) {
				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155793509);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155793821);
				if(FileManipulationHandler.PathExists(this.txt_logFile.Text))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.txt_logFile.Text);

				this.butSourceFileBrowse.CheckPathExists = true;
				this.butSourceFileBrowse.CheckFileExists = false;
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					if(FileManipulationHandler.PathExists(this.butSourceFileBrowse.FileName)) {
						this.txt_logFile.Text = this.butSourceFileBrowse.FileName;
					} else if(DialogResult.Yes == MessageBox.Show(this.butSourceFileBrowse.FileName, EncodedStrings.Get(-155793831), MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
						this.txt_logFile.Text = this.butSourceFileBrowse.FileName;
						File.Create(this.txt_logFile.Text).Dispose();
					} else {
						this.txt_logFile.Text = string.Empty;
					}
				}
				this.butSourceFileBrowse.Tag = null;
			}
		}

		private void serverProviderChanged(object sender, System.EventArgs e) {
			if(sender.Equals(this.cbo_serverProvider)) {
				this.dataSourceText.Text = string.Empty;
				this.loginText.Text = string.Empty;
			}
			this.databaseText.Visible = false;
			this.databaseLabel.Visible = false;
			this.optionsLabel.Visible = false;
			this.optionsText.Visible = false;
			this.sourceLabel.Text = EncodedStrings.Get(-155803254);
			this.optionsText.Text = EncodedStrings.Get(-155803580);
			this.lbl_openPath.Text = EncodedStrings.Get(-155803182);
			this.useFile.Visible = false;
			this.lbl_openPath.Visible = false;
			this.openPath.Visible = false;
			this.butOpenPath.Visible = false;

			this.dataSourceText.ReadOnly = false;
			this.loginText.ReadOnly = this.integratedSecurity.Checked;
			this.passwordText.ReadOnly = this.loginText.ReadOnly;
			this.integratedSecurity.Text = EncodedStrings.Get(-155793845);
			this.integratedSecurity.Visible = false;
			this.providerHint.Visible = false;

			bool firstKind = this.cbo_serverProvider.Text.StartsWith(EncodedStrings.Get(-155791646));
			bool secondKind = this.cbo_serverProvider.Text.StartsWith(EncodedStrings.Get(-155791667));
			bool thirdKind = this.cbo_serverProvider.Text.StartsWith(EncodedStrings.Get(-155806248));
			if(firstKind || thirdKind || secondKind) {
				this.databaseText.Visible = true;
				this.databaseLabel.Visible = true;
				this.openPath.Visible = true;
				this.lbl_openPath.Visible = true;
				this.butOpenPath.Visible = true;
				if(string.IsNullOrEmpty(this.databaseText.Text))
					this.databaseText.Text = firstKind ? EncodedStrings.Get(-155806412) : secondKind ? EncodedStrings.Get(-155793878) : EncodedStrings.Get(-155793885);

				if(secondKind) {
					this.lbl_openPath.Text = EncodedStrings.Get(-155793899);
				} else {
					this.useFile.Visible = true;
					this.integratedSecurity.Text = EncodedStrings.Get(-155793915);
					this.integratedSecurity.Visible = true;
				}
				if(thirdKind || secondKind) {
					this.optionsLabel.Visible = true;
					this.optionsText.Visible = true;
					this.optionsText.Text = EncodedStrings.Get(-155793669);
					return;
				}
			} else {
				if(this.cbo_serverProvider.Text.StartsWith(EncodedStrings.Get(-155791633))) {
					this.dataSourceText.ReadOnly = true;
					this.loginText.ReadOnly = true;
					this.passwordText.ReadOnly = true;
					this.integratedSecurity.Text = EncodedStrings.Get(-155793686);
					this.integratedSecurity.Visible = true;
					return;
				}
				if(this.cbo_serverProvider.Text.StartsWith(EncodedStrings.Get(-155791650))) {
					this.sourceLabel.Text = EncodedStrings.Get(-155799710);
					this.optionsLabel.Visible = true;
					this.optionsText.Visible = true;
					this.integratedSecurity.Visible = true;
				}
			}
		}

		private void toggleOutputFile(object sender, System.EventArgs e) {
			this.outputServer.ReadOnly = this.useOutputFile.Checked;
			this.outputTable.ReadOnly = this.useOutputFile.Checked;
			if(this.outputTable.ReadOnly)
				this.pluginValidator.SetError(this.outputTable, string.Empty);
		}

		private void providerTypeChanged(object sender, System.EventArgs e) {
			this.txt_dataFile.Tag = string.Empty;
			this.txt_dataFile.Text = string.Empty;
			this.txt_dataFile.ReadOnly = true;
			this.tableList.Items.Clear();
			this.tableList.Text = string.Empty;
			this.tableList.Enabled = false;
			this.tableList.Tag = string.Empty;
			this.butOriginalFilepath.Enabled = false;
			this.butConnect.Enabled = false;
			this.providerOptions.Enabled = true;
			this.butTest.Enabled = false;
			this.butTest.Tag = string.Empty;
			this.connectionList.Enabled = true;
			this.connectionList.SelectedIndex = -1;
			this.connectionList.Tag = string.Empty;
			this.connectionList.Items.Clear();
			this.saveConnection.Checked = false;
			this.pluginValidator.SetError(this.txt_accConn, string.Empty);
			this.pluginValidator.SetError(this.txt_dataFile, string.Empty);
			this.pluginValidator.SetError(this.providerType, string.Empty);
			this.btn_browseReports.Enabled = true;
			if(activeUsageProfile != UsageMode.Free) {
				int index = this.providerType.SelectedIndex;
				if(index >= 0)
					this.providerType.Text = this.providerType.Items[index].ToString();
			}
			this.providerOptions.Tag = EncodedStrings.Get(-155791830); // a server unless FILE or None below (bntWiz_ClickE shows DataLogin for it)
			if(this.providerType.Text.StartsWith(EncodedStrings.Get(-155793032))) {
				this.providerOptions.Tag = EncodedStrings.Get(-155793032);
				this.connectionList.Items.Add(EncodedStrings.Get(-155793721));
			} else if(string.IsNullOrEmpty(this.providerType.Text) || this.providerType.Text.StartsWith(EncodedStrings.Get(-155809492))) {
				this.providerOptions.Tag = EncodedStrings.Get(-155809492);
				this.tableList.Enabled = false;
				this.butConnect.Enabled = false;
				this.connectionList.Enabled = false;
				this.butTest.Tag = EncodedStrings.Get(-155791403);
			}
			if(this.providerType.Tag != null) {
				emailBird.ConfigCollection settings = new emailBird.ConfigCollection();
				this.pu.ReadSettings(Application.StartupPath + EncodedStrings.Get(-155793755), settings);
				this.ry(settings);
			}
			this.providerType.Tag = null;
		}

		private void connectionChanged(object sender, System.EventArgs e) {
			this.connectionHint.Text = EncodedStrings.Get(-155801568);
			this.tooltipHandler.SetToolTip(this.tableList, EncodedStrings.Get(-155793769));
			this.butOriginalFilepath.Enabled = false;
			this.butTest.Enabled = false;
			this.butTest.Tag = string.Empty;
			this.tableList.Enabled = false;
			this.tableList.Text = string.Empty;
			this.tableList.Items.Clear();
			this.txt_extendedProps.ReadOnly = false;
			this.lbl_dataFile.Text = EncodedStrings.Get(-155801465);
			this.hasHeaderRow.Visible = false;
			this.txt_dataFile.ReadOnly = false;
			if(sender.Equals(this.connectionList)) {
				this.txt_dataFile.Text = string.Empty;
				this.txt_dataFile.Tag = string.Empty;
				this.txt_accConn.Text = string.Empty;
				this.dg_Query.DataSource = null;
			}
			this.connectionList.Tag = string.Empty;
			this.useOutputFile.Enabled = true;
			this.columnList.Items.Clear();
			this.cbo_colTo.Items.Clear();
			this.pluginValidator.SetError(this.txt_accConn, string.Empty);
			this.pluginValidator.SetError(this.txt_dataFile, string.Empty);
			this.pluginValidator.SetError(this.outputServer, string.Empty);
			this.pluginValidator.SetError(this.connectionList, string.Empty);
			this.pluginValidator.SetError(this.tableList, string.Empty);
			if(this.frm_fields != null) {
				this.frm_fields.Close();
				this.frm_fields = null;
			}
			if(this.connectionList.SelectedIndex < 0)
				return;

			this.pluginValidator.SetError(this.connectionList, string.Empty);
			this.tableList.Enabled = true;
			if(this.connectionList.Text.Contains(EncodedStrings.Get(-155794057)) || this.connectionList.Text.Contains(EncodedStrings.Get(-155794079)) || this.connectionList.Text.Contains(EncodedStrings.Get(-155800944)) || this.connectionList.Text.Contains(EncodedStrings.Get(-155794065))) {
				this.connectionList.Tag = EncodedStrings.Get(-155793032);
				this.connectionName.Tag = this.connectionList.Text;
				this.txt_dataFile.ReadOnly = true;
				this.txt_extendedProps.ReadOnly = true;
				this.lbl_dataFile.Text = EncodedStrings.Get(-155800999);
			}
			if(this.connectionList.Tag.ToString().Equals(EncodedStrings.Get(-155793032))) {
				this.butOriginalFilepath.Enabled = true;
			} else if(this.providerOptions.Tag.ToString().Equals(EncodedStrings.Get(-155793032)) || this.providerOptions.Tag.ToString().Equals(EncodedStrings.Get(-155794086))) {
				this.providerOptions.Enabled = true;
				this.txt_dataFile.ReadOnly = false;
				this.tableList.Enabled = true;
			}
			this.butConnect.Enabled = true;
		}

		private void connectionSelected(object sender, System.EventArgs e) {
			if(!this.connectionList.Tag.ToString().Equals(EncodedStrings.Get(-155793032)))
				return;

			this.butOriginalFilepath.Enabled = true;
			if(string.IsNullOrEmpty(this.txt_dataFile.Text)) {
				this.useOutputFile.Checked = true;
				this.browseFile(this.butOriginalFilepath, e);
			}
			if(string.IsNullOrEmpty(this.txt_dataFile.Text)) {
				this.pluginValidator.SetError(this.txt_dataFile, EncodedStrings.Get(-155793054));
				return;
			}
			string fileName = this.txt_dataFile.Text;
			if(fileName.ToLower().EndsWith(EncodedStrings.Get(-155792906))) {
				this.txt_dataFile.ReadOnly = true;
				this.txt_extendedProps.ReadOnly = true;
				this.connectionHint.Text = EncodedStrings.Get(-155794105);
				this.hasHeaderRow.Visible = true;
				this.tooltipHandler.SetToolTip(this.tableList, EncodedStrings.Get(-155794113));
			} else if(fileName.ToLower().EndsWith(EncodedStrings.Get(-155794149)) || fileName.ToLower().EndsWith(EncodedStrings.Get(-155794757))) {
				this.txt_dataFile.ReadOnly = true;
				this.txt_extendedProps.ReadOnly = true;
				this.tableList.Enabled = false;
				this.connectionHint.Text = EncodedStrings.Get(-155794172) + fileName;
				this.hasHeaderRow.Visible = true;
			}
			if(!string.IsNullOrEmpty(this.txt_accConn.Text) && this.hasHeaderRow.Visible)
				this.hasHeaderRow.Checked = this.txt_accConn.Text.ToUpper().Contains(EncodedStrings.Get(-155792681));
		}

		// Validate Source Select.  Initialize Selected Tables and Columns
		private void validateSource(object sender, System.EventArgs e) {
			if(!this.txt_dataFile.ReadOnly && !this.txt_dataFile.Tag.ToString().Equals(this.txt_dataFile.Text)) {
				this.butTest.Tag = string.Empty;
			} else if(this.tableList.Items.Count > 0) {
				if(this.txt_dataFile.ReadOnly)
					return;
				if(this.txt_dataFile.Tag.ToString().Equals(this.txt_dataFile.Text))
					return;
			}
			this.pluginValidator.SetError(this.tableList, string.Empty);
			this.txt_dataFile.Tag = this.txt_dataFile.Text;

			this.tableList.Items.Clear();
			this.tableList.Enabled = true;

			this.updateStep(EncodedStrings.Get(-155796744));

			if(string.IsNullOrEmpty(this.txt_accConn.Text)) {
				this.btn_stepValid.Enabled = false;
				this.butTest.Tag = string.Empty;
				return;
			}
			List<string> schemaValidator = this.getTableNames(this.txt_accConn.Text);

			if(schemaValidator == null || schemaValidator.Count < 1) {
				if(!this.txt_dataFile.ReadOnly) {
					this.pluginValidator.SetError(this.txt_dataFile, EncodedStrings.Get(-155792270));
				} else {
					this.pluginValidator.SetError(this.tableList, EncodedStrings.Get(-155805506));
				}

				this.butTest.Tag = EncodedStrings.Get(-155809452);
				return;
			}
			string s1 = this.tableList.Tag == null ? string.Empty : this.tableList.Tag.ToString();

			foreach(string s in schemaValidator) {
				if(string.IsNullOrEmpty(s))
					break;
				this.tableList.Items.Add(s);
				if(s.Equals(s1))
					this.tableList.SelectedIndex = this.tableList.Items.Count - 1;
			}
			if(this.tableList.Items.Count == 1)
				this.tableList.SelectedItem = this.tableList.Items[0];

			if(!string.IsNullOrEmpty(this.tableList.Text))
				this.pluginValidator.SetError(this.tableList, string.Empty);
		}

		// Modify Target Email Column on Display
		private void syncEmailSelection(object sender, System.EventArgs e) {
			string ti = this.cbo_colTo.Tag.ToString();
			if(string.IsNullOrEmpty(ti)) {
				return;
			} else {
				if(this.cbo_colTo.Items.Count < 1) {
					this.cbo_colTo.Items.Add(ti);
				}
				this.cbo_colTo.SelectedItem = ti;
				this.cbo_colTo.Text = ti;
			}
		}

		private void localMergeTags(object target, string mergeTag) {
			if(this.ry(this.txt_mergePrefix) || this.ry(this.txt_mergeSuffix)) {
				return;
			}
			string targetName = ((Control)target).Name;
			if(targetName != null) {
				if(mergeFieldIndex == null) {
					mergeFieldIndex = new Dictionary<string, int>(15);
					mergeFieldIndex.Add(EncodedStrings.Get(-155811312), 0);
					mergeFieldIndex.Add(EncodedStrings.Get(-155811296), 1);
					mergeFieldIndex.Add(EncodedStrings.Get(-155811087), 2);
					mergeFieldIndex.Add(EncodedStrings.Get(-155811127), 3);
					mergeFieldIndex.Add(EncodedStrings.Get(-155811145), 4);
					mergeFieldIndex.Add(EncodedStrings.Get(-155811298), 5);
					mergeFieldIndex.Add(EncodedStrings.Get(-155806473), 6);
					mergeFieldIndex.Add(EncodedStrings.Get(-155800794), 7);
					mergeFieldIndex.Add(EncodedStrings.Get(-155811252), 8);
					mergeFieldIndex.Add(EncodedStrings.Get(-155800075), 9);
					mergeFieldIndex.Add(EncodedStrings.Get(-155800477), 10);
					mergeFieldIndex.Add(EncodedStrings.Get(-155801750), 11);
					mergeFieldIndex.Add(EncodedStrings.Get(-155811485), 12);
					mergeFieldIndex.Add(EncodedStrings.Get(-155811500), 13);
					mergeFieldIndex.Add(EncodedStrings.Get(-155796016), 14);
				}
				int index;
				if(mergeFieldIndex.TryGetValue(targetName, out index)) {
					switch(index) {
						case 0:
							this.txt_mailFrom.Text = this.txt_mailFrom.Text.Insert(this.txt_mailFrom.SelectionStart, mergeTag);
							break;
						case 1:
							this.txt_mailTo.Text = mergeTag;
							break;
						case 2:
							this.txt_mailCc.Text = this.txt_mailCc.Text.Insert(this.txt_mailCc.SelectionStart, mergeTag);
							break;
						case 3:
							this.txt_mailBcc.Text = mergeTag;
							break;
						case 4:
							this.txt_replyTo.Text = mergeTag;
							break;
						case 5:
							this.txt_msgSubject.Text = mergeTag;
							break;
						case 6:
							this.txt_mailPriority.Text = mergeTag;
							break;
						case 7:
							this.txt_sendValue.Text = mergeTag;
							break;
						case 8:
							this.txt_template.Text = mergeTag;
							break;
						case 9:
							this.messageBody.Text = this.messageBody.Text.Insert(this.messageBody.SelectionStart, mergeTag);
							break;
						case 10:
							this.rawFileHeader.Text = this.rawFileHeader.Text.Insert(this.rawFileHeader.SelectionStart, mergeTag);
							break;
						case 11:
							this.attachmentFiles.Items.Clear();
							this.attachmentFiles.Text = string.Empty;
							this.attachmentFiles.Tag = mergeTag;
							this.chk_attachments.Checked = true;
							break;
						case 12:
							this.chk_attachFile.Tag = mergeTag;
							this.chk_attachFile.Checked = true;
							break;
						case 13:
							this.chk_attachLog.Tag = mergeTag;
							this.chk_attachLog.Checked = true;
							break;
						case 14:
							this.txt_msgBody.SelectedText = mergeTag;
							break;
					}
				}
			}
		}

		private void listReports(object sender, System.EventArgs e) {
			char[] comma = new char[] { ',' };
			this.pluginValidator.SetError(this.pnl_reports, string.Empty);
			if(this.rbn_reportServer.Checked) {
				this.pluginValidator.SetError(this.ckl_reports, string.Empty);
				this.Cursor = Cursors.WaitCursor;
				FileManipulationHandler.ShowStatus(this.lbl_reportStatus, EncodedStrings.Get(-155793926));
				this.ckl_reports.Text = EncodedStrings.Get(-155793960);
				this.ckl_reports.BackColor = Color.Cornsilk;
				this.ckl_reports.Refresh();
				dk.b reportServer = new dk.b();
				string s = this.rbn_loginStore.Checked ? EncodedStrings.Get(-155809503) : this.rbn_loginPrompt.Checked ? EncodedStrings.Get(-155809458) : this.rbn_loginNone.Checked ? EncodedStrings.Get(-155809492) : EncodedStrings.Get(-155809472);
				string[] split = reportServer.ListReports(s, this.txt_reportUser.Text, this.txt_reportPassword.Text, this.txt_reportServer.Text).Split(comma, StringSplitOptions.RemoveEmptyEntries);
				this.Cursor = Cursors.Default;
				this.ckl_reports.Text = string.Empty;
				this.ckl_reports.BackColor = Color.White;
				this.ckl_reports.Refresh();
				this.ckl_reports.UseWaitCursor = false;
				this.reportsChanged(this.ckl_reports, new EventArgs());
				if(split.Length == 0) {
					this.pluginValidator.SetError(this.pnl_reports, EncodedStrings.Get(-155794025));
				} else {
					this.pluginValidator.SetError(this.pnl_reports, string.Empty);
					this.ckl_reports.Items.AddRange(split);
				}
			} else {
				if(this.rbn_reportFiles.Checked) {
					if(string.IsNullOrEmpty(this.ckl_reports.Text) || sender.Equals(this.btn_addReports)) {
						this.browseFile(this.btn_browseReports, new EventArgs());
						return;
					}
					string s = this.ckl_reports.Text;
					string[] split;
					split = s.Split(comma);
					this.ckl_reports.Items.Clear();
					this.ckl_reports.Items.AddRange(split);
					for(int i = 0; i < this.ckl_reports.Items.Count; i++) {
						this.ckl_reports.CheckBoxItems[i].Checked = true;
					}
				}
			}
		}

		private void onLeaveDropDown(object sender, System.EventArgs e) {
			string stepName = this.wizardControl1.WizardSteps[this.wizardControl1.CurrentStepIndex].Name;
			if(!stepName.Equals(EncodedStrings.Get(-155798636)))
				return;

			if(!sender.Equals(this.ckl_reports))
				return;

			if(this.rbn_reportServer.Enabled && string.IsNullOrEmpty(this.ckl_reports.Text) && this.ckl_reports.Items.Count == 0 && this.ckl_reports.BackColor != Color.Cornsilk) {
				this.listReports(sender, e);
			}
		}

		private void readReportParameters(object sender, System.EventArgs e) {
			this.Cursor = Cursors.WaitCursor;
			((Control)sender).Enabled = false;
			this.updateStep(EncodedStrings.Get(-155798636));
			((Control)sender).Enabled = true;
			this.Cursor = Cursors.Default;
			return;
		}

		// the converter script loaded from txt_converter, released when another is chosen
		private IScripting.IScript converterScript;

		// templates ship in the help folder beside the program
		private string resourcePrefix {
			get { return Application.StartupPath + this.pathSeparator + EncodedStrings.Get(-155791865) + this.pathSeparator + EncodedStrings.Get(-155795115) + this.pathSeparator; }
		}

		// A step's source changed: it may go on again; the report step lists its reports' parameters again
		private void updateStep(string stepName) {
			this.btn_stepValid.Enabled = true;
			if(stepName.Equals(EncodedStrings.Get(-155798636)))
				this.sb();
		}

		// The report list changed: the parameters listed belong to the old list
		private void reportsChanged(object sender, System.EventArgs e) {
			this.qi.Items.Clear();
			this.rp.Tag = string.Empty;
			this.pluginValidator.SetError(this.ckl_reports, string.Empty);
		}
	}
