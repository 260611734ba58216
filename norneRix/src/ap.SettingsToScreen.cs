using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GridViewExtensions;
using emailBird;
using dk;

internal sealed partial class ap
{
    /// <summary>
    /// 打开配置文件（相对路径先找程序目录，再找当前目录）并显示其设置
    /// </summary>
    private void zm(string a)
    {
        if (!Path.IsPathRooted(a))
        {
            a = Path.GetFullPath(File.Exists(Application.StartupPath + o.dx(-155809574) + a) ? Application.StartupPath + o.dx(-155809574) + a : a);
        }
        ConfigCollection config = new ConfigCollection();
        try
        {
            pu.ReadSettings(a, config);
        }
        catch (Exception ex)
        {
            MessageBox.Show(o.dx(-155804010) + Environment.NewLine + a + Environment.NewLine + ex.Message, o.dx(-155804302), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            return;
        }
        pz = a;
        ok.Text = Path.GetFileNameWithoutExtension(a);
        ry(config);
    }

    /// <summary>
    /// 设置显示到界面（Config2ScreenE 的逆操作）
    /// </summary>
    private void ry(ConfigCollection a)
    {
        ok.Tag = a;
        string value = a[o.dx(-155811524)] ?? string.Empty;
        int index = value.IndexOf(o.dx(-155809814));
        string query = index < 0 ? string.Empty : value.Substring(index + 1);
        string[] parts = (index < 0 ? value : value.Substring(0, index)).Split(o.dx(-155809557).ToCharArray());
        int provider;
        if (parts.Length > 4 && int.TryParse(parts[0], out provider) && provider < cbo_provider.Items.Count)
        {
            cbo_provider.Tag = null;
            cbo_provider.SelectedIndex = provider;
            connectionList.Text = parts[1];
            txt_extendedProps.Text = parts[2];
            txt_dataFile.Text = parts[3];
            cbo_table.Text = parts[4];
            cbo_table.Tag = parts[4];
        }
        chk_noQuery.Checked = query.Equals(o.dx(-155809822));
        dg_Query.Tag = query;
        rbn_srtAll.Tag = value;
        value = a[o.dx(-155804455)] ?? string.Empty;
        lbl_srtFilter.Tag = value;
        dg_Query.EmbeddedDataGridView.Tag = value.Length > 0 ? value : null;
        rbn_srtAll.Checked = value.StartsWith(LogicalOperators.And.ToString());
        rbn_srtAny.Checked = value.StartsWith(LogicalOperators.Or.ToString());
        rbn_mailSetIgnr.Checked = value.Length == 0;
        txt_dbUser.Text = a[o.dx(-155791689)];
        chk_noLogin.Checked = string.IsNullOrEmpty(txt_dbUser.Text);
        txt_dbPassword.Text = a[o.dx(-155804247)];
        txt_accConn.Text = a[o.dx(-155804552)];
        txt_mailFrom.Text = a[o.dx(-155811312)];
        txt_mailTo.Text = a[o.dx(-155811296)];
        txt_template.Text = a[o.dx(-155811252)];
        parts = (a[o.dx(-155811332)] ?? string.Empty).Split(o.dx(-155809822).ToCharArray());
        txt_mergePrefix.Text = parts[0];
        txt_mergeSuffix.Text = parts.Length > 1 ? parts[1] : string.Empty;
        value = a[o.dx(-155811113)] ?? string.Empty;
        index = value.IndexOf(o.dx(-155809557));
        rbn_sendValue.Checked = value.Length > 0 && index < 0;
        rbn_sendPrefixed.Checked = index == 0;
        rbn_sendBoth.Checked = index > 0;
        txt_sendValue.Text = index < 0 ? value : index == 0 ? value.Substring(1) : value.Substring(0, index);
        txt_mailCc.Text = a[o.dx(-155811087)];
        txt_mailBcc.Text = a[o.dx(-155811127)];
        txt_replyTo.Text = a[o.dx(-155811145)];
        txt_msgSubject.Text = a[o.dx(-155811298)];
        value = a[o.dx(-155811485)] ?? string.Empty;
        chk_attachFile.Checked = value.Length > 0;
        chk_attachFile.Tag = value.Length > 0 && !value.Equals(o.dx(-155810642)) ? value : null;
        value = a[o.dx(-155811500)] ?? string.Empty;
        chk_attachLog.Checked = value.Length > 0;
        chk_attachLog.Tag = value.Length > 0 && !value.Equals(o.dx(-155810642)) ? value : null;
        txt_mailPriority.Text = a[o.dx(-155811178)];
        txt_attachments.Text = a[o.dx(-155811190)];
        // 发送方式对应的选项前缀
        value = a[o.dx(-155811657)] ?? string.Empty;
        string mode = value.Equals(o.dx(-155805030)) ? "oExchange" : value.Equals(o.dx(-155811676)) ? "oNtlm" : value.Equals(o.dx(-155805012)) ? "oBasic" : value.Equals(o.dx(-155810604)) ? "oLogin" : value.Equals(o.dx(-155792877)) ? "oSerial" : "oBothShare";
        for (int i = 0; i < cbo_delivery.Items.Count; i++)
        {
            if (cbo_delivery.Items[i].ToString().StartsWith(mode))
            {
                cbo_delivery.SelectedIndex = i;
                break;
            }
        }
        txt_smtpHost.Text = a[o.dx(-155810593)];
        txt_smtpUser.Text = a[o.dx(-155810664)];
        txt_smtpPassword.Text = a[o.dx(-155810680)];
        txt_SMTPport.Text = a[o.dx(-155810639)];
        txt_sslCert.Text = a[o.dx(-155804807)];
        chk_SMTPssl.Checked = o.dx(-155810642).Equals((a[o.dx(-155810655)] ?? string.Empty).ToLower());
        chk_defaultCredentials.Checked = o.dx(-155810642).Equals((a[o.dx(-155804861)] ?? string.Empty).ToLower());
        chk_logging.Checked = !o.dx(-155791710).Equals((a[o.dx(-155804156)] ?? string.Empty).ToLower());
        txt_content.Text = a[o.dx(-155810269)];
        lbl_schedule.Tag = a[o.dx(-155811555)];
        // 描述：[分组] + 编码后的说明
        value = a[o.dx(-155802518)] ?? string.Empty;
        Match match = Regex.Match(value, o.dx(-155792735), RegexOptions.IgnoreCase);
        txt_group.Text = match.Success ? match.Value.Replace(o.dx(-155793040), string.Empty).Replace(o.dx(-155809528), string.Empty) : string.Empty;
        try
        {
            txt_description.Text = c.Decode(value.Substring(match.Success ? match.Length : 0));
        }
        catch (FormatException)
        {
            txt_description.Text = value.Substring(match.Success ? match.Length : 0);
        }
    }

    /// <summary>
    /// 关闭预览读取的数据行与连接，下次预览从第一行开始
    /// </summary>
    private void sa()
    {
        if (kz.Tag is IDisposable)
        {
            ((IDisposable)kz.Tag).Dispose();
        }
        kz.Tag = null;
        if (jo.Tag is OleDbConnection)
        {
            ((OleDbConnection)jo.Tag).Close();
        }
        if (pv != null)
        {
            pv.Close();
            pv = null;
        }
    }

    /// <summary>
    /// 从文件重新载入邮件正文
    /// </summary>
    private void ss(object a, EventArgs e) { loadBody(a, e); }

    /// <summary>
    /// 查找编辑正文文件的程序，存入mv.Tag
    /// </summary>
    private void st(object a, EventArgs e)
    {
        foreach (string folder in (Environment.GetEnvironmentVariable("PATH") ?? string.Empty).Split(Path.PathSeparator))
        {
            if (folder.Length > 0 && File.Exists(Path.Combine(folder, o.dx(-155794306))))
            {
                mv.Tag = Path.Combine(folder, o.dx(-155794306));
                return;
            }
        }
    }

    /// <summary>
    /// 显示保存的收件人列
    /// </summary>
    private void sz(object a, EventArgs e) { syncEmailSelection(a, e); }

    /// <summary>
    /// 选中参数（kt）时准备编号与值的网格（两列）
    /// </summary>
    private void ta(object a, EventArgs e)
    {
        jq.Enabled = !string.IsNullOrEmpty(kt.Text);
        if (!(jq.DataSource is DataTable))
        {
            DataTable table = new DataTable();
            table.Columns.Add();
            table.Columns.Add();
            jq.DataSource = table;
        }
    }
}
