/*
 * Validation, preview and save handlers for the wizard form ap. The checks sb, sc, sd and both ry
 * overloads each clear their own error on nx first. When input fails, they set a message and turn
 * nw off; none of them turns nw back on, while si and sp do. Report paths in pc are checked either
 * through the b helper held in qj or by loading each file as a Crystal ReportDocument, and the
 * parameters found are listed in qi. sp takes records from an OleDb reader kept in kz.Tag and asks
 * the k composer in pv for one message at a time, caching it in ky.Tag or oa.Tag. si validates
 * with Config2ScreenE, writes the configuration to pz, closes pu and ends the dialog with OK, so
 * pu cannot be used after it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net.Mail;
using System.Data.OleDb;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Data;
using PresentationControls;
using System.Linq;
using WizardBase;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using dk;
using k = MessageComposer;

    internal sealed partial class ap : System.Windows.Forms.Form
    {
        /// <summary>
        /// 校验报表路径输入的正确性
        /// </summary>
        private void sb()
        {
            // Clearing qi's error first means that a return on any early exit leaves no stale
            // parameter error behind.
            nx.SetError(qi, string.Empty);
            // With ox disabled or no path typed there is nothing to check, and pc's own error is
            // left as it was.
            if (!ox.Enabled || string.IsNullOrEmpty(pc.Text))
            {
                return;
            }
            nx.SetError(pc, string.Empty);
            // 将输入的报表路径用逗号分割出多个报表路径
            string[] reportPaths = pc.Text.Split(new char[] { ',' });
            // The paths come from the typed text, but at least one checkbox item must exist; with
            // none, the error is set and nothing is listed.
            if (pc.CheckBoxItems.Count < 1)
            {
                nx.SetError(pc, o.dx(-155792064));
                nw.Enabled = false;
                return;
            }
            // The list is rebuilt from scratch on every run, so earlier results never mix with
            // this one.
            qi.Items.Clear();
            // With qm checked (qm also drives IntegratedSecurity below), the login, password,
            // server and database fields are emptied before they are read, so the checks run
            // without typed credentials.
            if (qm.Checked)
            {
                no.Text = string.Empty;
                nm.Text = string.Empty;
                nh.Text = string.Empty;
                oy.Text = string.Empty;
            }
            // Text that begins with nf's trimmed text ends the check here, after the list and
            // fields were already cleared.
            if (pc.Text.StartsWith(nf.Text.Trim()))
            {
                return;
            }
            // 确认报表文件可用性
            if (rq.Checked)
            {
                // qj is created once and kept across calls; si drops it when the form is
                // committed.
                if (null == qj)
                {
                    qj = new b();
                }
                // The first checked of qk, ql and qn picks the type string, and a fourth string is
                // used when none of them is checked.
                string reportType = qk.Checked ? o.dx(-155809503) : ql.Checked ? o.dx(-155809458) : qn.Checked ? o.dx(-155809492) : o.dx(-155809472);
                for (int reportIndex = 0; reportIndex < reportPaths.Length; reportIndex++)
                {
                    // Each path is trimmed before use, so spaces after the commas do not matter.
                    List<string> parameters = qj.GetReportParameters(reportPaths[reportIndex].Trim(), reportType, pa.Checked, no.Text, nm.Text, nh.Text, pe);
                    // A null result marks this path as failing, but the loop goes on: parameters
                    // of later paths are still listed, and the error shown names the last failing
                    // path.
                    if (null == parameters)
                    {
                        nx.SetError(pc, o.dx(-155791880) + reportPaths[reportIndex]);
                        nw.Enabled = false;
                        continue;
                    }
                    // 逐行添加参数配置记录
                    System.Windows.Forms.ListBox.ObjectCollection items = qi.Items;
                    // Rows are tagged with the 1-based report position, so parameters of the
                    // second path get 2 in front of the separator.
                    int reportNumber = reportIndex + 1;
                    for (int i = 0; i < parameters.Count; i++)
                    {
                        items.Add(reportNumber + o.dx(-155791913) + parameters[i]);
                    }
                }
            }
            else
            {
                // 建立链接对象
                ReportDocument report = null;
                try
                {
                    // One ConnectionInfo carries the typed values that are copied into every table
                    // of every report below.
                    ConnectionInfo connection = new ConnectionInfo();
                    connection.IntegratedSecurity = qm.Checked;
                    connection.Type = ConnectionInfoType.CRQE;
                    connection.AllowCustomConnection = true;
                    connection.DatabaseName = oy.Text;
                    // Under integrated security the server, user and password stay unset, so the
                    // server checks below skip both the ServerName copy and the Location rewrite.
                    if (!connection.IntegratedSecurity)
                    {
                        connection.ServerName = nh.Text;
                        connection.UserID = no.Text;
                        connection.Password = nm.Text;
                    }
                    for (int reportIndex = 0; reportIndex < reportPaths.Length; reportIndex++)
                    {
                        // A new document is made per path; it is disposed at the end of its pass,
                        // or in the catch block if loading or a check throws.
                        report = new ReportDocument();
                        string reportPath = reportPaths[reportIndex].Trim();
                        report.Load(reportPath);
                        // 依次配置数据库并校验报表可用性
                        foreach (Table table in report.Database.Tables)
                        {
                            TableLogOnInfo logOnInfo = table.LogOnInfo;
                            logOnInfo.ConnectionInfo.IntegratedSecurity = connection.IntegratedSecurity;
                            if (!connection.IntegratedSecurity)
                            {
                                // 未启用集成身份验证时使用输入的登录名和密码
                                logOnInfo.ConnectionInfo.Password = connection.Password;
                                logOnInfo.ConnectionInfo.UserID = connection.UserID;
                            }
                            // Empty typed values leave the server and database stored in the
                            // report unchanged.
                            if (!string.IsNullOrEmpty(connection.ServerName))
                            {
                                logOnInfo.ConnectionInfo.ServerName = connection.ServerName;
                            }
                            if (!string.IsNullOrEmpty(connection.DatabaseName))
                            {
                                logOnInfo.ConnectionInfo.DatabaseName = connection.DatabaseName;
                            }
                            // 应用。必须依次读取、修改、回写
                            table.ApplyLogOnInfo(logOnInfo);
                            // For SQL-type tables on a typed server, Location becomes a fixed
                            // prefix plus the text after the last separator; when the separator is
                            // absent or found only at index 0, the whole old Location follows the
                            // prefix.
                            if (!string.IsNullOrEmpty(connection.ServerName) && logOnInfo.ConnectionInfo.Type.Equals(ConnectionInfoType.SQL))
                            {
                                table.Location = o.dx(-155791906) + table.Location.Substring(table.Location.LastIndexOf(o.dx(-155792863)) > 0 ? table.Location.LastIndexOf(o.dx(-155792863)) + 1 : 0);
                            }
                            // 如果报表没有使用数据库则这个"模拟登陆"也是可以成功的
                            if (!table.TestConnectivity())
                            {
                                // A failing table stops the check of this report's remaining
                                // tables, yet its parameters are still listed below.
                                nx.SetError(pc, o.dx(-155791880) + reportPath);
                                nw.Enabled = false;
                                break;
                            }
                        }
                        // 列出报表的参数
                        foreach (ParameterField field in report.ParameterFields)
                        {
                            // A field counts as configured when pe holds its name as is or with
                            // one substring removed; in both cases the unchanged field.Name is
                            // what gets listed.
                            string configuredName = pe.Items.Contains(field.Name) ? field.Name : pe.Items.Contains(field.Name.Replace(o.dx(-155809511), string.Empty)) ? field.Name : string.Empty;
                            // The enum name of the value type is turned into text, and one
                            // substring is removed from it for display.
                            string valueType = (field.ParameterValueType + string.Empty).Replace(o.dx(-155791925), string.Empty);
                            string reportNumber = (reportIndex + 1).ToString();
                            // Configured parameters are listed with their type, and the loop goes
                            // on to the next field.
                            if (!string.IsNullOrEmpty(configuredName))
                            {
                                qi.Items.Add(reportNumber + o.dx(-155791913) + configuredName + o.dx(-155809535) + valueType + o.dx(-155809528));
                                continue;
                            }
                            else if (!pa.Checked || field.DefaultValues.Count == 0)
                            {
                                // Only fields with an empty ReportName whose name lacks a given
                                // prefix are listed as missing and flag qi; other such fields are
                                // left out of the list.
                                if (field.ReportName == string.Empty && !field.Name.StartsWith(o.dx(-155791941)))
                                {
                                    qi.Items.Add(reportNumber + o.dx(-155791913) + field.Name + o.dx(-155809535) + valueType + o.dx(-155791963));
                                    nx.SetError(qi, o.dx(-155791976));
                                    continue;
                                }
                            }
                            else if (field.DefaultValues.Count != 0)
                            {
                                ParameterValue defaultValue = field.DefaultValues[0];
                                ParameterDiscreteValue discreteValue = (ParameterDiscreteValue)defaultValue;
                                qi.Items.Add(reportNumber + o.dx(-155791913) + field.Name + o.dx(-155809535) + valueType + o.dx(-155809305) + discreteValue.Value + o.dx(-155809327));
                            }
                        }
                        report.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from loading or a connection test marks the whole of pc's text
                    // as failing and adds the exception message.
                    nx.SetError(pc, o.dx(-155791880) + pc.Text + o.dx(-155792760) + ex.Message);
                    nw.Enabled = false;
                    if (report != null)
                    {
                        report.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// 汇总网格中的编号与值，存入jq.Tag
        /// </summary>
        private void sc()
        {
            // ta is called with kt as sender before kt.Text is read to decide whether there is
            // anything to collect.
            nx.SetError(jr, string.Empty);
            ta(kt, new EventArgs());
            // 存储查询语句的字符串生成器
            StringBuilder query = new StringBuilder();
            // An empty kt stores an empty string in jq.Tag and leaves the grid untouched.
            if (string.IsNullOrEmpty(kt.Text))
            {
                jq.Tag = string.Empty;
                return;
            }
            else
            {
                // ov picks one of two prefixes that start the stored string.
                if (ov.Checked)
                {
                    query.Append(o.dx(-155811572));
                }
                else
                {
                    query.Append(o.dx(-155811340));
                }
            }
            // The grid's source is read as a DataTable; column 0 holds the number and column 1 the
            // value.
            DataTable table = (DataTable)jq.DataSource;
            int number = -1;
            string cell = string.Empty;
            for (int i = 0; i < table.Rows.Count; i++)
            {
                cell = table.Rows[i][0].ToString();
                // Rows with an empty first cell are deleted, and with ow checked every row past
                // index 1 is deleted too, so only rows 0 and 1 can then be kept.
                if (string.IsNullOrEmpty(cell) || (ow.Checked && i > 1))
                {
                    table.Rows[i].Delete();
                    // Stepping back keeps the next row from being skipped when the delete takes
                    // the row out of the collection.
                    i--;
                }
                else
                {
                    // A non-integer number sets the error, turns nw off and empties the builder,
                    // so jq.Tag ends as an empty string.
                    if (!int.TryParse(cell, out number))
                    {
                        nx.SetError(jr, o.dx(-155792270));
                        nw.Enabled = false;
                        query.Remove(0, query.Length);
                        break;
                    }
                    else
                    {
                        // Each row adds number, separator, value, separator; with S as the
                        // separator, rows 3/x and 5/y give prefix, 3, S, x, S, 5, S, y, S before
                        // trimming.
                        query.Append(cell + o.dx(-155811260) + table.Rows[i][1].ToString() + o.dx(-155811260));
                    }
                }
            }
            table.Dispose();
            // Drops the final character of the built string, which is the tail of the last
            // separator when rows were added.
            if (query.Length > 1)
            {
                query.Remove(query.Length - 1, 1);
            }
            jq.Tag = query.ToString();
        }
        /// <summary>
        /// 校验转换工具路径的可选性。
        /// </summary>
        private void sd()
        {
            nx.SetError(os, string.Empty);
            // With none of rl, rn and rm checked, no tool is needed: ro checked empties the path,
            // and otherwise any typed path is flagged.
            if (!rl.Checked && !rn.Checked && !rm.Checked)
            {
                if (ro.Checked)
                {
                    os.Text = string.Empty;
                }
                else
                {
                    if (!string.IsNullOrEmpty(os.Text))
                    {
                        nx.SetError(os, o.dx(-155792282));
                        nw.Enabled = false;
                    }
                }
            }
            else
            {
                // A marker is needed only for the options that use it: rl needs the first, rn the
                // second and rm both. A marker that is not needed starts as already found.
                bool hasFirstMarker = !rl.Checked && !rm.Checked;
                bool hasSecondMarker = !rn.Checked && !rm.Checked;
                // A missing file ends the check with its own error before any reading.
                if (!File.Exists(os.Text))
                {
                    nx.SetError(os, o.dx(-155792291));
                    nw.Enabled = false;
                    return;
                }
                using (StreamReader reader = File.OpenText(os.Text))
                {
                    // The file name's ending, compared in lower case, chooses which pair of marker
                    // strings is searched.
                    bool isScript = os.Text.ToLower().EndsWith(o.dx(-155792329)) || os.Text.ToLower().EndsWith(o.dx(-155792351));

                    string firstMarker = isScript ? o.dx(-155792360) : o.dx(-155792341);
                    string secondMarker = isScript ? o.dx(-155792136) : o.dx(-155792375);
                    string line = string.Empty;

                    // Reading stops at the end of the file or as soon as every needed marker has
                    // been seen; both markers may sit on one line.
                    while (!reader.EndOfStream && (!hasFirstMarker || !hasSecondMarker))
                    {
                        line = reader.ReadLine();
                        if (!hasFirstMarker && line.Contains(firstMarker))
                        {
                            hasFirstMarker = true;
                        }
                        if (!hasSecondMarker && line.Contains(secondMarker))
                        {
                            hasSecondMarker = true;
                        }
                    }
                    reader.Close();
                    if (!hasFirstMarker || !hasSecondMarker)
                    {
                        // 转换工具中缺少相应的内容
                        nx.SetError(os, o.dx(-155792149));
                        nw.Enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// 验证控件是否具有非空值
        /// </summary>
        /// <param name="a">文本块</param>
        /// <returns>控件可编辑且为空时返回true</returns>
        private bool ry(TextBox a)
        {
            nx.SetError(a, string.Empty);
            // A read-only box is never required, so it passes with its error cleared.
            if (a.ReadOnly)
            {
                return false;
            }
            else if (string.IsNullOrEmpty(a.Text))
            {
                nx.SetError(a, o.dx(-155805506));
                nw.Enabled = false;
                return true;
            }
            return false;
        }
        /// <summary>
        /// 验证为空
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private bool ry(ComboBox a)
        {
            // Unlike the TextBox overload, there is no read-only case here: any empty text fails.
            nx.SetError(a, string.Empty);
            if (string.IsNullOrEmpty(a.Text))
            {
                nx.SetError(a, o.dx(-155805506));
                nw.Enabled = false;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 未勾选时清除pb的标记
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void sc(object a, EventArgs e)
        {
            // pb.Tag is only cleared here, never set.
            if (!pf.Checked)
            {
                pb.Tag = null;
            }
        }
        /// <summary>
        /// 配置参数变更时参数情况
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void sd(object a, EventArgs e)
        {
            // sf() runs only while pk is absent or hidden, so changes made while pk is shown do
            // not trigger it.
            if (pk == null || !pk.Visible)
            {
                sf();
            }
        }
        /// <summary>
        /// 区分邮件服务器邮箱账户使用还是邮件客户端账户使用
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void se(object a, EventArgs e)
        {
            // rs checked disables ng, and ox, rk and ri follow ng's state.
            ng.Enabled = !rs.Checked;
            ox.Enabled = ng.Enabled;
            rk.Enabled = ng.Enabled;
            ri.Enabled = ng.Enabled;

            // Errors on pb, mb and rj are cleared on every call, even when ng ends up disabled.
            nx.SetError(pb, string.Empty);
            nx.SetError(mb, string.Empty);
            nx.SetError(rj, string.Empty);

            if (ng.Enabled)
            {
                nx.SetError(nn, string.Empty);
                // A change coming from ri only toggles rj (editable and enabled together) and then
                // either runs sf() or hides pk; it returns without rebuilding the lists.
                if (a.Equals(ri))
                {
                    rj.ReadOnly = !ri.Checked;
                    rj.Enabled = ri.Checked;
                    if (ri.Checked)
                    {
                        sf();
                    }
                    else if (pk != null)
                    {
                        pk.Visible = false;
                    }
                    return;
                }
                // 必须先清除现有内容
                if (rp.Tag != null)
                {
                    pc.Text = string.Empty;
                    pc.Items.Clear();
                    pc.Clear();
                    pc.CheckBoxItems.Clear();
                    if (rq.Checked)
                    {
                        MessageBox.Show(o.dx(-155792189), o.dx(-155794575), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                rp.Tag = string.Empty;
                // 清除历史
                nn.Items.Clear();
                nn.Text = string.Empty;
                // rq selects between two item sets for nn: six entries ending in two of their own,
                // or five ending in another one; the first four entries are shared. rq also shows
                // ql and qn and hides oy.
                if (rq.Checked)
                {
                    qk.Text = o.dx(-155809503);
                    ql.Visible = true;
                    qn.Visible = true;
                    oy.Visible = false;
                    string[] reportItems = new string[6] { o.dx(-155800922), o.dx(-155800944), o.dx(-155800868), o.dx(-155800886), o.dx(-155800952), o.dx(-155800932) };
                    nn.Items.AddRange(reportItems);
                }
                else
                {
                    qk.Text = o.dx(-155794582);
                    ql.Visible = false;
                    qn.Visible = false;
                    oy.Visible = true;
                    string[] databaseItems = new string[5] { o.dx(-155800922), o.dx(-155800944), o.dx(-155800868), o.dx(-155800886), o.dx(-155794599) };
                    nn.Items.AddRange(databaseItems);
                }
                // oz follows oy's visibility, and the refresh through sf(a, e) then enables oy
                // only if it is visible.
                oz.Visible = oy.Visible;
                qi.Items.Clear();
                sf(a, e);
            }
        }
        /// <summary>
        /// 配置外加参数 
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void sf(object a, EventArgs e)
        {
            // nt shows a fixed text when ql is checked, and otherwise qk's text plus the same
            // string that sg and sh use as their separator.
            nt.Text = ql.Checked ? o.dx(-155794621) : qk.Text + o.dx(-155811412);
            // The login and server fields are editable only when ql or qk is checked.
            no.Enabled = ql.Checked || qk.Checked;
            nm.Enabled = no.Enabled;
            nh.Enabled = no.Enabled;
            oy.Enabled = oy.Visible;
        }

        /// <summary>
        /// 在当前步骤的副标题后追加控件提示
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void sg(object a, EventArgs e)
        {
            // The sender must be a Control; its tooltip from rx is appended to the current step's
            // subtitle.
            Control control = (Control)a;
            // The first step is cast to StartStep and the middle steps to IntermediateStep; a step
            // of another type would make the cast throw.
            if (mj.CurrentStepIndex == 0)
            {
                WizardBase.StartStep startStep = (WizardBase.StartStep)mj.WizardSteps[mj.CurrentStepIndex];
                // The subtitle gets the separator, two line breaks and the tooltip. sh later cuts
                // at the first separator, so entering twice without leaving is still undone in one
                // go.
                startStep.Subtitle = startStep.Subtitle + o.dx(-155811412) + Environment.NewLine + Environment.NewLine + rx.GetToolTip(control);
                startStep.Refresh();
            }
            else if (mj.CurrentStepIndex < mj.WizardSteps.Count - 1)
            {
                IntermediateStep step = (IntermediateStep)mj.WizardSteps[mj.CurrentStepIndex];
                step.Subtitle = step.Subtitle + o.dx(-155811412) + Environment.NewLine + Environment.NewLine + rx.GetToolTip(control);
                step.Refresh();
            }
            else
            {
                // The last step is only refreshed; its subtitle is left as is.
                mj.WizardSteps[mj.CurrentStepIndex].Refresh();
            }
        }
        
        /// <summary>
        /// 还原当前步骤的副标题
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void sh(object a, EventArgs e)
        {
            if (mj.CurrentStepIndex == 0)
            {
                WizardBase.StartStep startStep = (WizardBase.StartStep)mj.WizardSteps[mj.CurrentStepIndex];
                int startIndex = startStep.Subtitle.IndexOf(o.dx(-155811412));
                // An index of 0 or -1 leaves the subtitle as is; only a separator that follows
                // some text is cut.
                if (startIndex > 0)
                {
                    startStep.Subtitle = startStep.Subtitle.Substring(0, startIndex);
                }
                startStep.Refresh();
            }
            else if (mj.CurrentStepIndex < mj.WizardSteps.Count - 1)
            {
                IntermediateStep step = (IntermediateStep)mj.WizardSteps[mj.CurrentStepIndex];
                int stepIndex = step.Subtitle.IndexOf(o.dx(-155811412));
                if (stepIndex > 0)
                {
                    step.Subtitle = step.Subtitle.Substring(0, stepIndex);
                }
                step.Refresh();
            }
            else
            {
                mj.WizardSteps[mj.CurrentStepIndex].Refresh();
            }
        }

        /// <summary>
        /// 配置变更提交到文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void si(object sender, EventArgs e)
        {
            // The checks on pp and pq apply only while hw is editable.
            if (!hw.ReadOnly)
            {
                if (pp.Checked)
                {
                    sh();
                }
                // An unchecked pq blocks the commit, with the error placed on pp.
                if (!pq.Checked)
                {
                    nx.SetError(pp, o.dx(-155794636));
                    return;
                }
            }

            emailBird.ConfigCollection config = (emailBird.ConfigCollection)ok.Tag;
            // 检查
            nw.Enabled = Config2ScreenE(sender, config);
            // On failed validation the user is told and nw is turned back on, so another attempt
            // stays possible.
            if (!nw.Enabled)
            {
                MessageBox.Show(o.dx(-155794641), o.dx(-155794677), MessageBoxButtons.OK, MessageBoxIcon.Error);
                nw.Enabled = true;
                return;
            }
            // Three keys are taken out of config before it is written to pz, so they do not reach
            // that file.
            config.Remove(o.dx(-155811395));
            config.Remove(o.dx(-155794459));
            config.Remove(o.dx(-155811539));
            pu.WriteSettings(pz, config);
            // When pz does not contain py and hw holds editable, non-empty text, py is read into
            // the same config, one key is set to hw's text and py is written back.
            if (!pz.Contains(py) && !hw.ReadOnly && !string.IsNullOrEmpty(hw.Text))
            {
                pu.ReadSettings(py, config);
                config[o.dx(-155810269)] = hw.Text;
                pu.WriteSettings(py, config);
            }
            // pu is closed and dropped; nothing after this may use it, and the form then closes
            // with OK.
            pu.Close();
            pu = null;
            if (null != qj)
            {
                qj = null;
            }
            if (null != pk)
            {
                pk.Close();
            }
            DialogResult = DialogResult.OK;
            Close();
        }
        
        /// <summary>
        /// 链接打开
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void sj(object a, EventArgs e)
        {
            // Starts a process whose program and argument are both taken from o.dx.
            System.Diagnostics.Process.Start(o.dx(-155794306), o.dx(-155794476));
        }

        /// <summary>
        /// 跳转至新建数据源界面
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void ry(object a, LinkLabelLinkClickedEventArgs e)
        {
            // Nothing happens while nw is off, nor when the validation below fails.
            if (nw.Enabled)
            {
                emailBird.ConfigCollection config = (emailBird.ConfigCollection)ok.Tag;
                // 检查
                Config2ScreenE(a, config);
                if (!nw.Enabled)
                {
                    return;
                }
                // When pz does not contain py, one key is copied from py's stored settings into
                // config before the dialog opens.
                if (!pz.Contains(py))
                {
                    emailBird.ConfigCollection defaults = new emailBird.ConfigCollection();
                    pu.ReadSettings(py, defaults);
                    config[o.dx(-155810269)] = defaults[o.dx(-155810269)];
                }
                // r edits config in a modal dialog; afterwards, one specific value of the key is
                // copied into hw.
                r dialog = new r(config);
                dialog.ShowDialog();
                dialog.Dispose();
                if (o.dx(-155805453).Equals(config[o.dx(-155810269)].ToString()))
                {
                    hw.Text = o.dx(-155805453);
                }
                hw.Focus();
            }
        }
        /// <summary>
        /// 连接字符串
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void sk(object a, EventArgs e)
        {
            // When ja's text does not begin with the given prefix, ja.Checked makes ix and iw
            // read-only and empties ix.
            if (!ja.Text.StartsWith(o.dx(-155794517)))
            {
                ix.ReadOnly = ja.Checked;
                iw.ReadOnly = ja.Checked;
                if (ix.ReadOnly)
                {
                    ix.Text = string.Empty;
                }
            }
        }
        /// <summary>
        /// 选择路径
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void sl(object a, EventArgs e)
        {
            try
            {
                // 打开先前路径
                if (a.Equals(jc))
                {
                    hy.SelectedPath = ib.Text;
                }
                else if (a.Equals(je))
                {
                    hy.SelectedPath = jf.Text;
                }
                else if (a.Equals(nj))
                {
                    hy.SelectedPath = nk.Text;
                }
                else if (a.Equals(pt))
                {
                    hy.SelectedPath = iv.Text;
                }
            }
            catch (Exception)
            {
                // If setting the start path throws, the dialog falls back to starting at the My
                // Computer folder.
                hy.RootFolder = Environment.SpecialFolder.MyComputer;
            }
            // 取消则返回
            if (DialogResult.Cancel == hy.ShowDialog())
            {
                return;
            }
            // 再次保存
            if (a.Equals(jc))
            {
                ib.Text = hy.SelectedPath;
            }
            else if (a.Equals(je))
            {
                jf.Text = hy.SelectedPath;
            }
            else if (a.Equals(nj))
            {
                nk.Text = hy.SelectedPath;
            }
            else if (a.Equals(pt))
            {
                iv.Text = hy.SelectedPath;
            }
        }
        
        /// <summary>
        /// 查询和清除
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void sm(object a, EventArgs e)
        {
            // sh() runs only after the user answers Yes.
            if (DialogResult.No == MessageBox.Show(o.dx(-155794540), o.dx(-155794546), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }
            sh();
        }
        private void sn(object a, EventArgs e)
        {
        }
        private void so(object a, EventArgs e)
        {
            // Refreshes whichever of ky and oa is shown.
            if (ky.Visible)
            {
                ky.Refresh();
            }
            else
            {
                oa.Refresh();
            }
        }
        /// <summary>
        /// 生成预览邮件
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void sp(object a, EventArgs e)
        {
            // Pending UI messages are processed and ky is stopped before the preview fields are
            // reset.
            Application.DoEvents();
            ky.Stop();
            qf.Visible = true;
            kz.Text = o.dx(-155794843);
            qg.Text = o.dx(-155796428);
            MailMessage message = null;
            // The cached message comes from ky.Tag or oa.Tag, depending on oc.
            if (oc.Checked)
            {
                message = (MailMessage)ky.Tag;
            }
            else
            {
                message = (MailMessage)oa.Tag;
            }
            // A new message is composed when the sender is kz or nothing is cached; otherwise the
            // cached message is only shown again, possibly in the other view.
            if ((a.Equals(kz) || message == null))
            {
                emailBird.ConfigCollection config = (emailBird.ConfigCollection)ok.Tag;
                // A failed earlier validation is run again; if it still fails, the handler returns
                // before kz is disabled.
                if (!nw.Enabled)
                {
                    nw.Enabled = Config2ScreenE(a, config);
                    if (!nw.Enabled)
                    {
                        return;
                    }
                }
                kz.Enabled = false;
                Cursor.Current = Cursors.WaitCursor;
                object source = jo.Tag;
                // Both Tags are read with ToString, so each must be set before a preview; pw
                // builds the filtered query from them.
                string query = pn.Tag.ToString();
                query = pw.SQLFilteredCommaDelimitedList(query, pj.Tag.ToString());
                OleDbConnection connection = null;
                try
                {
                    // kz.Tag null starts a new pass: an OleDbConnection in jo.Tag is opened if
                    // needed and replaced by a reader over the query, and any other jo.Tag object
                    // goes to the composer unchanged. Otherwise the source kept in kz.Tag from the
                    // last call is reused, so the next record follows.
                    if (kz.Tag == null)
                    {
                        if (source is OleDbConnection)
                        {
                            connection = (OleDbConnection)source;
                            if (connection.State != ConnectionState.Open)
                            {
                                connection.Open();
                            }
                            if (connection.State == ConnectionState.Open)
                            {
                                OleDbCommand command = new OleDbCommand(query, connection);
                                OleDbDataReader reader = command.ExecuteReader();
                                source = reader;
                                command.Dispose();
                            }
                        }
                    }
                    else
                    {
                        source = kz.Tag;
                    }
                    // pv is created once and kept, so the composer persists between previews.
                    if (pv == null)
                    {
                        pv = new k();
                    }
                    // Messages with an empty body or with notification set to Never are skipped by
                    // asking for the next one.
                    do
                    {
                        // A cache folder is requested only when qb is not ax.Free and rl or rm is
                        // checked.
                        bool createCacheFolder = (qb != ap.ax.Free) && (rl.Checked || rm.Checked);
                        TopMost = false;
                        object[] result = pv.NextMessage(pw, source, config, createCacheFolder);
                        message = (MailMessage)result[0];
                        // A null message means the source is used up: tags and texts are reset so
                        // the next click starts a new pass.
                        if (null == message)
                        {
                            oa.Tag = null;
                            kz.Tag = null;
                            qf.Visible = false;
                            oa.Text = string.Empty;
                            kz.Text = o.dx(-155794859);
                            qg.Text = o.dx(-155801037);
                            break;
                        }
                        // config and source are stored back so that the next call continues from
                        // here.
                        ok.Tag = config;
                        kz.Tag = source;
                    } while (message.Body.Length < 1 || message.DeliveryNotificationOptions.Equals(DeliveryNotificationOptions.Never));
                    if (null != message)
                    {
                        // qf.Tag gets pv.di of the message, and the message is cached for
                        // whichever view is visible.
                        qf.Tag = pv.di(message);
                        if (ky.Visible)
                        {
                            ky.Tag = message;
                        }
                        else
                        {
                            oa.Tag = message;
                        }
                    }
                    source = null;
                }
                catch (Exception ex)
                {
                    // Errors are shown through c.yw on qa, the message is dropped and sa() is
                    // called, so the view is cleared below.
                    c.yw(qa, o.dx(-155794877) + ex.Message);
                    source = null;
                    message = null;
                    sa();
                }
            }
            // 输出
            kz.Enabled = true;
            Cursor.Current = Cursors.Default;
            // With no message, the stored source is dropped and the visible view emptied;
            // otherwise oc decides the view, the body is shown and so refreshes it.
            if (null == message)
            {
                kz.Tag = null;
                if (ky.Visible)
                {
                    sb(string.Empty);
                }
                else
                {
                    oa.Text = string.Empty;
                }
            }
            else
            {
                ky.Visible = oc.Checked;
                oa.Visible = !ky.Visible;
                if (ky.Visible)
                {
                    sb(message.Body);
                }
                else if (oa.Visible)
                {
                    oa.Text = message.Body;
                }
                so(a, e);
            }
        }
        /// <summary>
        /// 选择值更改后清除jv的标记
        /// </summary>
        /// <param name="a"></param>
        /// <param name="e"></param>
        private void sq(object a, EventArgs e)
        {
            jv.Tag = string.Empty;
        }
        private void ry(object a, MouseEventArgs e)
        {
            // Forwards the click to sz with kh as the sender.
            sz(kh, new EventArgs());
        }
        private void sr(object a, EventArgs e)
        {
            // The file name is cleared first so that a previous choice is not offered again.
            lc.FileName = string.Empty;
            // mu saves mw's text to a file; oj picks a new settings file.
            if (a.Equals(mu))
            {
                lc.Filter = o.dx(-155794910);
                // 保存纯文本按钮
                lc.Title = o.dx(-155794938);
                // If nd's path exists, the dialog opens in its folder with its file name.
                if (c.PathExists(nd.Text))
                {
                    lc.InitialDirectory = Path.GetDirectoryName(nd.Text);
                    lc.FileName = Path.GetFileName(nd.Text);
                }
                if (DialogResult.OK == lc.ShowDialog() && lc.FileName.Length > 0)
                {
                    mw.Tag = string.Empty;
                    nd.Text = lc.FileName;
                    // While ot is shown, mw's text is replaced by one element's inner HTML from
                    // ot's document, wrapped in fixed text, and the name gets one extension;
                    // otherwise it gets another. The check ignores case, so a name already ending
                    // in the extension in capitals gets nothing added.
                    if (ot.Visible)
                    {
                        mw.Text = o.dx(-155794713) + ot.Document.GetElementById(o.dx(-155792103)).InnerHtml + o.dx(-155794728);
                        if (!nd.Text.ToLower().EndsWith(o.dx(-155794737)))
                        {
                            nd.Text = nd.Text + o.dx(-155794737);
                        }
                    }
                    else if (!nd.Text.ToLower().EndsWith(o.dx(-155794757)))
                    {
                        nd.Text = nd.Text + o.dx(-155794757);
                    }
                    // The file is written as plain text, then nd.Tag is cleared and ss is called
                    // with the same sender.
                    mw.SaveFile(nd.Text, RichTextBoxStreamType.PlainText);
                    nd.Tag = string.Empty;
                    ss(a, e);
                }
            }
            else if (a.Equals(oj))
            {
                // The dialog starts at the current file shown in ok.
                lc.FileName = Path.GetFileName(ok.Text);
                lc.InitialDirectory = Path.GetDirectoryName(ok.Text);
                lc.Filter = o.dx(-155794780);
                lc.Title = o.dx(-155794804);
                if (DialogResult.OK == lc.ShowDialog() && lc.FileName.Length > 0)
                {
                    // pz becomes the full path of the chosen file, which is shown in ok, and the
                    // current config is written there at once.
                    pz = Path.GetFullPath(lc.FileName);
                    ok.Text = pz;
                    emailBird.ConfigCollection config = (emailBird.ConfigCollection)ok.Tag;
                    pu.WriteSettings(pz, config);
                }
            }
        }
    }
