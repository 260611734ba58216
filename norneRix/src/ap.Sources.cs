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
using Strings = dk.c;
using FileManipulationHandler = dk.c;
using RecipientService = dk.b;
using UsageMode = ap.ax;

	internal sealed partial class ap : System.Windows.Forms.Form {

		private static Dictionary<string, int> mergeFieldIndex;

		private void clickActionBouncePop(object sender, System.EventArgs e) {
			this.bouncePop.Tag = null;
			this.bouncePopHost.Tag = null;
			this.bouncePopLogin.Tag = null;
			this.recipientFile.Text = string.Empty;

			CheckBox ext = this.bouncePopSSL;
			bool whenMatched;
			if(this.bouncePopPassword.Text.ToLower().EndsWith(EncodedStrings.Get(-155794737)) || this.bouncePopPassword.Text.ToLower().EndsWith(EncodedStrings.Get(-155804568))) {
				whenMatched = true;
			} else {
				whenMatched = false;
			}
			ext.Checked = whenMatched;

			if(string.IsNullOrEmpty(this.bouncePopPassword.Text))
				return;

			string pattern = this.bouncePopPassword.Tag.ToString();
			if(!string.IsNullOrEmpty(pattern)) {
				Match match = Regex.Match(this.bouncePopPassword.Text, pattern, RegexOptions.IgnoreCase);
				if(match.Success)
					return;
			}
			string startupVal = Application.StartupPath;
			if(!startupVal.EndsWith(this.pathSeparator))
				startupVal += this.pathSeparator;

			if(this.bouncePopPassword.Text.StartsWith(EncodedStrings.Get(-155795094)))
				this.recipientFile.LoadFile(startupVal + this.bouncePopPassword.Text.Substring(2), RichTextBoxStreamType.PlainText);
			else
				this.recipientFile.LoadFile(this.bouncePopPassword.Text, RichTextBoxStreamType.PlainText);


			this.recipientFile.Tag = this.recipientFile.Text;

			if(!this.bouncePopSSL.Checked) {
				this.recipientFile.Visible = true;
				this.bouncePopPort.Visible = false;

				return;
			}
			this.recipientFile.Visible = false;
			this.bouncePopPort.Visible = true;
			string sourcefile = this.recipientFile.Text;

			MemoryStream msTemporary;
			try {
				if(this.bouncePop.ReadyState != WebBrowserReadyState.Complete)
					Application.DoEvents();

				if(this.bouncePopPort.Tag == null) {
					string[] absolutePath = new string[] { startupVal, EncodedStrings.Get(-155791865), this.pathSeparator, EncodedStrings.Get(-155795115), this.pathSeparator };
					startupVal = string.Concat(absolutePath);



					msTemporary = new MemoryStream(Encoding.UTF8.GetBytes(Strings.ReadTemplate(this.resourcePrefix + EncodedStrings.Get(-155795131))));
					this.recipientFile.LoadFile(msTemporary, RichTextBoxStreamType.PlainText);
					msTemporary.Close();
					msTemporary.Dispose();

					this.bouncePopPort.Tag = this.recipientFile.Text;
					this.bouncePopPort.Navigate(EncodedStrings.Get(-155811783));
					this.recipientFile.Text = this.recipientFile.Text.Replace(EncodedStrings.Get(-155795145), EncodedStrings.Get(-155795160) + startupVal + EncodedStrings.Get(-155809327));

					this.bouncePopPort.Document.Write(this.recipientFile.Text);
					while(this.bouncePop.ReadyState != WebBrowserReadyState.Complete)
						Application.DoEvents();

					this.bouncePopPort.DocumentText = this.recipientFile.Text;
					while(this.bouncePop.ReadyState != WebBrowserReadyState.Complete)
						Application.DoEvents();

				}
				this.bouncePopPort.Document.GetElementById(EncodedStrings.Get(-155792103)).InnerHtml = sourcefile;
				while(this.bouncePop.ReadyState != WebBrowserReadyState.Complete)
					Application.DoEvents();

				this.recipientFile.Tag = this.bouncePopPort.Document.GetElementById(EncodedStrings.Get(-155792103)).InnerHtml;
			} catch(Exception exp) {
				System.Console.WriteLine(EncodedStrings.Get(-155795171) + exp.Message);
				MessageBox.Show(EncodedStrings.Get(-155794960) + exp.Message, EncodedStrings.Get(-155794970), MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.bouncePopPort.Visible = false;
			}
			this.recipientFile.Text = string.Empty;
		}

		private void collectOriginalSource(object sender, System.EventArgs e) {
			if(this.butSourceFileBrowse.Tag != null)
				return;
			// Flag that we are in code, so other code does not get called
			this.butSourceFileBrowse.Tag = string.Empty;
			this.butSourceFileBrowse.Multiselect = false;
			this.butSourceFileBrowse.CheckFileExists = true;
			this.butSourceFileBrowse.AddExtension = true;
			this.butSourceFileBrowse.FileName = string.Empty;

			if(sender.Equals(this.butBouncePopLocation) || sender.Equals(this.butAttachedPathFile)) {
				if(FileManipulationHandler.yx(this.bouncePopPassword.Text))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.bouncePopPassword.Text);

				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155794988);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155795016);
				this.butSourceFileBrowse.CheckPathExists = true;
				this.butSourceFileBrowse.CheckFileExists = false;
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					this.bouncePop.Visible = false;
					this.bouncePopPassword.Text = this.butSourceFileBrowse.FileName;
					this.recipientFile.Text = string.Empty;
					this.recipientFile.Tag = string.Empty;
					if(!File.Exists(this.butSourceFileBrowse.FileName)) {
						if(DialogResult.Yes == MessageBox.Show(this.bouncePopPassword.Text, EncodedStrings.Get(-155795045), MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
							this.recipientFile.SaveFile(this.bouncePopPassword.Text, RichTextBoxStreamType.PlainText);
						} else {
							this.bouncePopPassword.Text = string.Empty;
						}
					}
					this.clickActionBouncePop(sender, e);
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}
			if(sender.Equals(this.butOriginalFilepath)) {
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155795343);
				if(FileManipulationHandler.yx(this.outputPath.Text))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.outputPath.Text);

				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155795352);
				if(activeUsageProfile == UsageMode.Free)
					this.butSourceFileBrowse.Filter = this.butSourceFileBrowse.Filter.Replace(EncodedStrings.Get(-155795408), string.Empty);
				this.outputPath.Tag = this.outputPath.Text = string.Empty;
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					this.outputPath.Text = this.butSourceFileBrowse.FileName;
					if(string.IsNullOrEmpty(this.outputPath.Text)) {
						this.pluginValidator.SetError(this.outputPath, EncodedStrings.Get(-155793054));
						this.butSourceFileBrowse.Tag = null;
						return;
					}
					this.connectionChanged(sender, new System.EventArgs());
					if(activeUsageProfile == UsageMode.Free && Path.GetExtension(this.outputPath.Text).ToLower().EndsWith(EncodedStrings.Get(-155795393))) {
						this.pluginValidator.SetError(this.outputPath, EncodedStrings.Get(-155795415));
						this.butSourceFileBrowse.Tag = null;
						return;
					}
					if(this.outputPath.ReadOnly) {
						this.bouncePopPassword.Text = string.Empty;
						this.bouncePopPassword.Tag = string.Empty;
						this.tableList.Focus();
					}
					this.tooltipHandler.SetToolTip(this.tableList, this.tooltipHandler.GetToolTip(this.tableList) + EncodedStrings.Get(-155795430) + this.outputPath.Text);
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}
			if(sender.Equals(this.butOpenPath)) {
				if(FileManipulationHandler.yx(this.openPath.Text))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.openPath.Text);

				if(this.back.Text.StartsWith(EncodedStrings.Get(-155795449))) {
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
				if(this.butImageFile.Tag != null && FileManipulationHandler.yx(this.butImageFile.Tag.ToString()))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.butImageFile.Tag.ToString());

				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155795306);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155793543);
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					this.butImageFile.Tag = this.butSourceFileBrowse.FileName;
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}
			if(sender.Equals(this.opath)) {
				this.butSourceFileBrowse.Multiselect = true;
				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155793582);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155793585);

				string tmpExt = this.recipientList.Text.IndexOf(EncodedStrings.Get(-155809557)) > 0 ? this.recipientList.Text.Substring(0, this.recipientList.Text.IndexOf(EncodedStrings.Get(-155809557))) : this.recipientList.Text;
				string tempPath = tmpExt;
				if(FileManipulationHandler.yx(tempPath)) {
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(tempPath);
				}
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					if(this.recipientList.Items.Count >= 1) {
						for(int i = 0; i < this.butSourceFileBrowse.FileNames.Length; i++) {
							bool newItem = true;
							for(int j = 0; j < this.recipientList.Items.Count; j++) {
								if(!this.recipientList.Items[j].Equals(this.butSourceFileBrowse.FileNames[i]))
									continue;
								newItem = false;
								break;
							}
							if(newItem) {
								this.recipientList.Items.Add(this.butSourceFileBrowse.FileNames[i]);
							}
						}
					} else {
						this.recipientList.Items.AddRange(this.butSourceFileBrowse.FileNames);
					}

					this.pluginValidator.SetError(this.recipientList, string.Empty);
					foreach(CheckBoxComboBoxItem cbi in this.recipientList.CheckBoxItems) {
						if(this.butSourceFileBrowse.FileName.IndexOf(cbi.Text) >= 0)
							cbi.Checked = true;
						else
							cbi.Checked = false;
					}
					this.recipientList.Refresh();
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}

			if(sender.Equals(this.useHost)) {
				if(FileManipulationHandler.yx(this.legalTrial.Text))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.legalTrial.Text);

				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155793622);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155793432);
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					this.legalTrial.Text = this.butSourceFileBrowse.FileName;
					if(this.documentHostParty != null) {
						this.documentHostParty.Release();
						this.documentHostParty = null;
					}
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}
			if(sender.Equals(this.fileSourceB)) {
				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155793469);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155793481);
				this.butSourceFileBrowse.Multiselect = true;
				string tmpExt = this.attachmentFiles.Text.IndexOf(EncodedStrings.Get(-155809557)) > 0 ? this.attachmentFiles.Text.Substring(0, this.attachmentFiles.Text.IndexOf(EncodedStrings.Get(-155809557))) : this.attachmentFiles.Text;
				if(FileManipulationHandler.yx(tmpExt))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(tmpExt);

				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0 && File.Exists(this.butSourceFileBrowse.FileName)) {
					this.attachmentFiles.Items.AddRange(this.butSourceFileBrowse.FileNames);
					this.ry(this.attachmentFiles);
					this.attachFile.Checked = true;
					this.attachmentFiles.Tag = null;
				}
				this.butSourceFileBrowse.Tag = null;
				return;
			}
			if(sender.Equals(this.mergeSource)) {
				this.butSourceFileBrowse.Filter = EncodedStrings.Get(-155793509);
				this.butSourceFileBrowse.Title = EncodedStrings.Get(-155793821);
				if(FileManipulationHandler.yx(this.bpReferalURL.Text))
					this.butSourceFileBrowse.InitialDirectory = Path.GetDirectoryName(this.bpReferalURL.Text);

				this.butSourceFileBrowse.CheckPathExists = true;
				this.butSourceFileBrowse.CheckFileExists = false;
				if(DialogResult.OK == this.butSourceFileBrowse.ShowDialog() && this.butSourceFileBrowse.FileName.Length > 0) {
					if(FileManipulationHandler.yx(this.butSourceFileBrowse.FileName)) {
						this.bpReferalURL.Text = this.butSourceFileBrowse.FileName;
					} else if(DialogResult.Yes == MessageBox.Show(this.butSourceFileBrowse.FileName, EncodedStrings.Get(-155793831), MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
						this.bpReferalURL.Text = this.butSourceFileBrowse.FileName;
						File.Create(this.bpReferalURL.Text).Dispose();
					} else {
						this.bpReferalURL.Text = string.Empty;
					}
				}
				this.butSourceFileBrowse.Tag = null;
			}
		}

		private void advancedUI(object sender, System.EventArgs e) {
			if(sender.Equals(this.sourceFeeder)) {
				this.dataSourceText.Text = string.Empty;
				this.loginText.Text = string.Empty;
			}
			this.databaseText.Visible = false;
			this.databaseLabel.Visible = false;
			this.optionsLabel.Visible = false;
			this.optionsText.Visible = false;
			this.sourceLabel.Text = EncodedStrings.Get(-155803254);
			this.optionsText.Text = EncodedStrings.Get(-155803580);
			this.back.Text = EncodedStrings.Get(-155803182);
			this.useFile.Visible = false;
			this.back.Visible = false;
			this.openPath.Visible = false;
			this.butOpenPath.Visible = false;

			this.dataSourceText.ReadOnly = false;
			this.loginText.ReadOnly = this.integratedSecurity.Checked ? true : false;
			this.passwordText.ReadOnly = this.loginText.ReadOnly;
			this.integratedSecurity.Text = EncodedStrings.Get(-155793845);
			this.integratedSecurity.Visible = false;
			this.providerHint.Visible = false;

			bool firstKind = this.sourceFeeder.Text.StartsWith(EncodedStrings.Get(-155791646));
			bool secondKind = this.sourceFeeder.Text.StartsWith(EncodedStrings.Get(-155791667));
			bool thirdKind = this.sourceFeeder.Text.StartsWith(EncodedStrings.Get(-155806248));
			if(firstKind || thirdKind || secondKind) {
				this.databaseText.Visible = true;
				this.databaseLabel.Visible = true;
				this.openPath.Visible = true;
				this.back.Visible = true;
				this.butOpenPath.Visible = true;
				if(string.IsNullOrEmpty(this.databaseText.Text))
					this.databaseText.Text = firstKind ? EncodedStrings.Get(-155806412) : secondKind ? EncodedStrings.Get(-155793878) : EncodedStrings.Get(-155793885);

				if(secondKind) {
					this.back.Text = EncodedStrings.Get(-155793899);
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
				if(this.sourceFeeder.Text.StartsWith(EncodedStrings.Get(-155791633))) {
					this.dataSourceText.ReadOnly = true;
					this.loginText.ReadOnly = true;
					this.passwordText.ReadOnly = true;
					this.integratedSecurity.Text = EncodedStrings.Get(-155793686);
					this.integratedSecurity.Visible = true;
					return;
				}
				if(this.sourceFeeder.Text.StartsWith(EncodedStrings.Get(-155791650))) {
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
			this.outputPath.Tag = string.Empty;
			this.outputPath.Text = string.Empty;
			this.outputPath.ReadOnly = true;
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
			this.pluginValidator.SetError(this.host, string.Empty);
			this.pluginValidator.SetError(this.outputPath, string.Empty);
			this.pluginValidator.SetError(this.providerType, string.Empty);
			this.opath.Enabled = true;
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
				this.pu.br(Application.StartupPath + EncodedStrings.Get(-155793755), settings);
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
			this.queryText.ReadOnly = false;
			this.outputPathLabel.Text = EncodedStrings.Get(-155801465);
			this.hasHeaderRow.Visible = false;
			this.outputPath.ReadOnly = false;
			if(sender.Equals(this.connectionList)) {
				this.outputPath.Text = string.Empty;
				this.outputPath.Tag = string.Empty;
				this.host.Text = string.Empty;
				this.previewGrid.DataSource = null;
			}
			this.connectionList.Tag = string.Empty;
			this.useOutputFile.Enabled = true;
			this.columnList.Items.Clear();
			this.ExchangeAuthorite.Items.Clear();
			this.pluginValidator.SetError(this.host, string.Empty);
			this.pluginValidator.SetError(this.outputPath, string.Empty);
			this.pluginValidator.SetError(this.outputServer, string.Empty);
			this.pluginValidator.SetError(this.connectionList, string.Empty);
			this.pluginValidator.SetError(this.tableList, string.Empty);
			if(this.previewForm != null) {
				this.previewForm.Close();
				this.previewForm = null;
			}
			if(this.connectionList.SelectedIndex < 0)
				return;

			this.pluginValidator.SetError(this.connectionList, string.Empty);
			this.tableList.Enabled = true;
			if(this.connectionList.Text.Contains(EncodedStrings.Get(-155794057)) || this.connectionList.Text.Contains(EncodedStrings.Get(-155794079)) || this.connectionList.Text.Contains(EncodedStrings.Get(-155800944)) || this.connectionList.Text.Contains(EncodedStrings.Get(-155794065))) {
				this.connectionList.Tag = EncodedStrings.Get(-155793032);
				this.connectionName.Tag = this.connectionList.Text;
				this.outputPath.ReadOnly = true;
				this.queryText.ReadOnly = true;
				this.outputPathLabel.Text = EncodedStrings.Get(-155800999);
			}
			if(this.connectionList.Tag.ToString().Equals(EncodedStrings.Get(-155793032))) {
				this.butOriginalFilepath.Enabled = true;
			} else if(this.providerOptions.Tag.ToString().Equals(EncodedStrings.Get(-155793032)) || this.providerOptions.Tag.ToString().Equals(EncodedStrings.Get(-155794086))) {
				this.providerOptions.Enabled = true;
				this.outputPath.ReadOnly = false;
				this.tableList.Enabled = true;
			}
			this.butConnect.Enabled = true;
		}

		private void connectionSelected(object sender, System.EventArgs e) {
			if(!this.connectionList.Tag.ToString().Equals(EncodedStrings.Get(-155793032)))
				return;

			this.butOriginalFilepath.Enabled = true;
			if(string.IsNullOrEmpty(this.outputPath.Text)) {
				this.useOutputFile.Checked = true;
				this.collectOriginalSource(this.butOriginalFilepath, e);
			}
			if(string.IsNullOrEmpty(this.outputPath.Text)) {
				this.pluginValidator.SetError(this.outputPath, EncodedStrings.Get(-155793054));
				return;
			}
			string fileName = this.outputPath.Text;
			if(fileName.ToLower().EndsWith(EncodedStrings.Get(-155792906))) {
				this.outputPath.ReadOnly = true;
				this.queryText.ReadOnly = true;
				this.connectionHint.Text = EncodedStrings.Get(-155794105);
				this.hasHeaderRow.Visible = true;
				this.tooltipHandler.SetToolTip(this.tableList, EncodedStrings.Get(-155794113));
			} else if(fileName.ToLower().EndsWith(EncodedStrings.Get(-155794149)) || fileName.ToLower().EndsWith(EncodedStrings.Get(-155794757))) {
				this.outputPath.ReadOnly = true;
				this.queryText.ReadOnly = true;
				this.tableList.Enabled = false;
				this.connectionHint.Text = EncodedStrings.Get(-155794172) + fileName;
				this.hasHeaderRow.Visible = true;
			}
			if(!string.IsNullOrEmpty(this.host.Text) && this.hasHeaderRow.Visible)
				this.hasHeaderRow.Checked = this.host.Text.ToUpper().Contains(EncodedStrings.Get(-155792681));
		}

		// Validate Source Select.  Initialize Selected Tables and Columns
		private void validateSource(object sender, System.EventArgs e) {
			if(!this.outputPath.ReadOnly && !this.outputPath.Tag.ToString().Equals(this.outputPath.Text)) {
				this.butTest.Tag = string.Empty;
			} else if(this.tableList.Items.Count > 0) {
				if(this.outputPath.ReadOnly)
					return;
				if(this.outputPath.Tag.ToString().Equals(this.outputPath.Text))
					return;
			}
			this.pluginValidator.SetError(this.tableList, string.Empty);
			this.outputPath.Tag = this.outputPath.Text;

			this.tableList.Items.Clear();
			this.tableList.Enabled = true;

			this.updateStep(EncodedStrings.Get(-155796744));

			if(string.IsNullOrEmpty(this.host.Text)) {
				this.LimitWizard.Enabled = false;
				this.butTest.Tag = string.Empty;
				return;
			}
			List<string> schemaValidator = this.getTableNames(this.host.Text);

			if(schemaValidator == null || schemaValidator.Count < 1) {
				if(!this.outputPath.ReadOnly) {
					this.pluginValidator.SetError(this.outputPath, EncodedStrings.Get(-155792270));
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
			string ti = this.ExchangeAuthorite.Tag.ToString();
			if(string.IsNullOrEmpty(ti)) {
				return;
			} else {
				if(this.ExchangeAuthorite.Items.Count < 1) {
					this.ExchangeAuthorite.Items.Add(ti);
				}
				this.ExchangeAuthorite.SelectedItem = ti;
				this.ExchangeAuthorite.Text = ti;
			}
		}

		private void localMergeTags(object iTwain, string sender) {
			if(this.ry(this.unSubEmail) || this.ry(this.useURL)) {
				return;
			}
			string iff = typeof(TextBox).Equals(iTwain.GetType()) ? ((TextBox)iTwain).Name : typeof(CheckBox).Equals(iTwain.GetType()) ? ((CheckBox)iTwain).Name : typeof(ComboBox).Equals(iTwain.GetType()) ? ((ComboBox)iTwain).Name : ((RichTextBox)iTwain).Name;
			if(iff != null) {
				if(mergeFieldIndex == null) {
					Dictionary<string, int> dyz = new Dictionary<string, int>(15);
					dyz.Add(EncodedStrings.Get(-155811312), 0);
					dyz.Add(EncodedStrings.Get(-155811296), 1);
					dyz.Add(EncodedStrings.Get(-155811087), 2);
					dyz.Add(EncodedStrings.Get(-155811127), 3);
					dyz.Add(EncodedStrings.Get(-155811145), 4);
					dyz.Add(EncodedStrings.Get(-155811298), 5);
					dyz.Add(EncodedStrings.Get(-155806473), 6);
					dyz.Add(EncodedStrings.Get(-155800794), 7);
					dyz.Add(EncodedStrings.Get(-155811252), 8);
					dyz.Add(EncodedStrings.Get(-155800075), 9);
					dyz.Add(EncodedStrings.Get(-155800477), 10);
					dyz.Add(EncodedStrings.Get(-155801750), 11);
					dyz.Add(EncodedStrings.Get(-155811485), 12);
					dyz.Add(EncodedStrings.Get(-155811500), 13);
					dyz.Add(EncodedStrings.Get(-155796016), 14);
					mergeFieldIndex = dyz;
				}
				int sza;
				if(mergeFieldIndex.TryGetValue(iff, out sza)) {
					switch(sza) {
						case 0:
							this.messageHeader.Text = this.messageHeader.Text.Insert(this.messageHeader.SelectionStart, sender);
							break;
						case 1:
							this.senderName.Text = sender;
							break;
						case 2:
							this.ccAddresses.Text = this.ccAddresses.Text.Insert(this.ccAddresses.SelectionStart, sender);
							break;
						case 3:
							this.subjectLine.Text = sender;
							break;
						case 4:
							this.sourceColumn.Text = sender;
							break;
						case 5:
							this.attachmentColumn.Text = sender;
							break;
						case 6:
							this.amountColumn.Text = sender;
							break;
						case 7:
							this.sqlFilter.Text = sender;
							break;
						case 8:
							this.bouncePopPassword.Text = sender;
							break;
						case 9:
							this.messageBody.Text = this.messageBody.Text.Insert(this.messageBody.SelectionStart, sender);
							break;
						case 10:
							this.rawFileHeader.Text = this.rawFileHeader.Text.Insert(this.rawFileHeader.SelectionStart, sender);
							break;
						case 11:
							this.attachmentFiles.Items.Clear();
							this.attachmentFiles.Text = string.Empty;
							this.attachmentFiles.Tag = sender;
							this.attachFile.Checked = true;
							break;
						case 12:
							this.pictureOption.Tag = sender;
							this.pictureOption.Checked = true;
							break;
						case 13:
							this.rsvpOption.Tag = sender;
							this.rsvpOption.Checked = true;
							break;
						case 14:
							this.recipientFile.SelectedText = sender;
							break;
					}
				}
			}
		}

		private void applyUserCommand(object sender, System.EventArgs e) {
			char[] userCommand = new char[] { ',' };
			this.pluginValidator.SetError(this.sdPrefixName, string.Empty);
			if(this.outputP.Checked) {
				this.pluginValidator.SetError(this.recipientList, string.Empty);
				this.Cursor = Cursors.WaitCursor;
				FileManipulationHandler.ShowStatus(this.filter, EncodedStrings.Get(-155793926));
				this.recipientList.Text = EncodedStrings.Get(-155793960);
				this.recipientList.BackColor = Color.Cornsilk;
				this.recipientList.Refresh();
				RecipientService online = new RecipientService();
				string s = this.respectDeclaration.Checked ? EncodedStrings.Get(-155809503) : this.warmThank.Checked ? EncodedStrings.Get(-155809458) : this.internalNetwork.Checked ? EncodedStrings.Get(-155809492) : EncodedStrings.Get(-155809472);
				string[] split = online.bj(s, this.consultURL.Text, this.frameNumber.Text, this.gatewayAddress.Text).Split(userCommand, StringSplitOptions.RemoveEmptyEntries);
				this.Cursor = Cursors.Default;
				this.recipientList.Text = string.Empty;
				this.recipientList.BackColor = Color.White;
				this.recipientList.Refresh();
				this.recipientList.UseWaitCursor = false;
				this.recipientListChanged(this.recipientList, new EventArgs());
				if(split.Length == 0) {
					this.pluginValidator.SetError(this.sdPrefixName, EncodedStrings.Get(-155794025));
				} else {
					this.pluginValidator.SetError(this.sdPrefixName, string.Empty);
					this.recipientList.Items.AddRange(split);
				}
			} else {
				if(this.smtpR.Checked) {
					if(string.IsNullOrEmpty(this.recipientList.Text) || sender.Equals(this.maleCount)) {
						this.collectOriginalSource(this.opath, new EventArgs());
						return;
					}
					string s = this.recipientList.Text;
					string[] split;
					split = s.Split(userCommand);
					this.recipientList.Items.Clear();
					this.recipientList.Items.AddRange(split);
					for(int xm = 0; xm < this.recipientList.Items.Count; xm++) {
						((CheckBoxComboBoxItem)this.recipientList.CheckBoxItems[xm]).Checked = true;
					}
				}
			}
		}

		private void onLeaveDropDown(object sender, System.EventArgs e) {
			string jf = ((Control)this.eaWizard.WizardSteps[this.eaWizard.CurrentStepIndex]).Name;
			if(!jf.Equals(EncodedStrings.Get(-155798636)))
				return;

			if(!sender.Equals(this.recipientList))
				return;

			if(this.outputP.Enabled && string.IsNullOrEmpty(this.recipientList.Text) && this.recipientList.Items.Count == 0 && this.recipientList.BackColor != Color.Cornsilk) {
				this.applyUserCommand(sender, e);
			}
		}

		private void clickActionPreview(object sender, System.EventArgs e) {
			this.Cursor = Cursors.WaitCursor;
			this.filesTab.Enabled = false;
			this.updateStep(EncodedStrings.Get(-155798636));
			this.filesTab.Enabled = true;
			this.Cursor = Cursors.Default;
			return;
		}

		// the converter script loaded from legalTrial, released when another is chosen
		private IScripting.IScript documentHostParty;

		// templates ship in the help folder beside the program
		private string resourcePrefix {
			get { return Application.StartupPath + this.pathSeparator + EncodedStrings.Get(-155791865) + this.pathSeparator + EncodedStrings.Get(-155795115) + this.pathSeparator; }
		}

		// A step's source changed: it may go on again; the report step lists its reports' parameters again
		private void updateStep(string stepName) {
			this.LimitWizard.Enabled = true;
			if(stepName.Equals(EncodedStrings.Get(-155798636)))
				this.sb();
		}

		// The report list changed: the parameters listed belong to the old list
		private void recipientListChanged(object sender, System.EventArgs e) {
			this.qi.Items.Clear();
			this.rp.Tag = string.Empty;
			this.pluginValidator.SetError(this.recipientList, string.Empty);
		}
	}
