using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using GridViewExtensions;
using ICSharpCode.SharpZipLib.Zip;
using PresentationControls;
using WizardBase;
using emailBird;
using dk;

internal sealed partial class ap
{
    internal enum ax
    {
        Demo,
        Free,
        Basic,
        Professional,
        Custom,
        Invalid
    }

    private void tm(object sender, EventArgs e)
    {
        int num = 0;
        if (this.pn.DataSource == null)
        {
            this.pn.ClearFilters();
        }
        else if (this.pl.Checked)
        {
            this.pn.ClearFilters();
            this.pn.FilterBoxPosition = FilterPosition.Hide;
        }
        else
        {
            this.pn.FilterBoxPosition = FilterPosition.Top;
            if (this.pn.Operator != (this.pi.Checked ? LogicalOperators.Or : LogicalOperators.And)) this.pn.Operator = this.pi.Checked ? LogicalOperators.Or : LogicalOperators.And; // all / any shown in the rows
            string[] array = this.pn.GetFilters();
            for (int i = 0; i < array.Length; i++)
            {
                if (!string.IsNullOrEmpty(array[i]))
                {
                    num++;
                }
            }
        }
        this.pj.Text = o.dx(-155794416) + num;
    }
    private void te(object sender, EventArgs e)
    {
        try
        {
            string text = Application.StartupPath;
            if (!text.EndsWith(this.qe))
            {
                text += this.qe;
            }
            string arguments = text + o.dx(-155791865) + this.qe + o.dx(-155794036) + this.mj.WizardSteps[this.mj.CurrentStepIndex].Name;
            Process process = new Process();
            process.StartInfo.FileName = o.dx(-155794306);
            process.StartInfo.Arguments = o.dx(-155794349) + arguments;
            process.Start();
            process.Close();
        }
        catch (Exception ex)
        {
            MessageBox.Show(o.dx(-155794367) + ex.Message, o.dx(-155794400), MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
    }
    private void tf(object sender, EventArgs e)
    {
        if (this.mv.Tag == null)
        {
            this.st(sender, e);
        }
        if (this.mv.Tag != null)
        {
            Process.Start(o.dx(-155794349) + this.mv.Tag.ToString(), this.nd.Text);
        }
        if (this.pk != null)
        {
            this.pk.MinimizeBox = true;
            this.se();
        }
    }
    private void tg(object sender, EventArgs e)
    {
        this.pn.EmbeddedDataGridView.Tag = this.pn.GetFilters();
        this.sa();
    }
    private void th(object sender, EventArgs e)
    {
        if (this.qf.Tag == null)
        {
            return;
        }
        this.ky.Visible = false;
        this.oa.Visible = true;
        this.oa.Text = this.qf.Tag.ToString();
    }
    private void ti(object sender, EventArgs e)
    {
        if (this.oc.Checked)
        {
            this.ky.Visible = true;
            this.oa.Visible = false;
            return;
        }
        if (this.oa.Tag == null)
        {
            return;
        }
        this.oa.Text = ((MailMessage)this.oa.Tag).Body;
        this.oa.Visible = true;
    }
    private void ry(object sender, GridFilterEventArgs e)
    {
        if (e.Column.Index == e.Column.DataGridView.ColumnCount - 1)
        {
            this.sg();
        }
    }
    private void se()
    {
        Point location = base.Location;
        Size maximumSize = base.MaximumSize;
        if (this.pk.MinimizeBox)
        {
            maximumSize = base.MinimumSize;
            location.Y += maximumSize.Height;
            this.pk.Location = location;
            this.pk.Opacity = 0.85;
            this.pk.ControlBox = true;
            this.pk.FormBorderStyle = FormBorderStyle.FixedSingle;
            base.Opacity = 0.0;
            base.TopMost = true;
            return;
        }
        base.Opacity = 1.0;
        base.TopMost = false;
        if (this.pk.WindowState == FormWindowState.Minimized)
        {
            base.Height = maximumSize.Height;
            base.Width = maximumSize.Width;
            return;
        }
        this.pk.Opacity = 1.0;
        this.pk.ControlBox = false;
        this.pk.FormBorderStyle = FormBorderStyle.None;
        base.TopMost = false;
        int width = Screen.PrimaryScreen.WorkingArea.Width;
        int width2 = maximumSize.Width;
        int width3 = this.pk.Width;
        int num;
        int num2;
        if (location.X + width2 + width3 > width)
        {
            num2 = location.Y + 200;
            num = location.X - width3;
        }
        else
        {
            num2 = location.Y + 200;
            num = location.X + width2;
        }
        this.pk.Location = new Point(num, num2);
    }
    private void tj(object sender, EventArgs e)
    {
        if (this.pk != null)
        {
            this.se();
            return;
        }
    }
    private void tk(object sender, EventArgs e)
    {
        if (this.pk == null)
        {
            return;
        }
        if (base.WindowState != FormWindowState.Normal || (sender.Equals(this.pk) && this.pk.WindowState != FormWindowState.Normal))
        {
            this.pk.MinimizeBox = false;
            if (sender.Equals(this.pk))
            {
                this.sf();
                return;
            }
            if (this.mv.Tag != null)
            {
                this.ss(sender, e);
            }
            this.se();
        }
    }
    private void tl(object sender, EventArgs e)
    {
        this.ou.Enabled = false;
        this.Config2ScreenE(this.ou, (ConfigCollection)this.ok.Tag);
        this.pu.PrepareDataWindow();
        h h = new h();
        h.ShowDialog();
        h.Close();
        h.Dispose();
    }
    private void ry(object sender, DataGridViewCellEventArgs e)
    {
        if (!this.ow.Checked || this.jq.RowCount <= 2)
        {
            this.jq.AllowUserToAddRows = true;
            return;
        }
        this.jq.AllowUserToAddRows = false;
        this.sc();
    }
    private void tn(object sender, EventArgs e)
    {
        this.browseFile(this.kb, e);
    }
    private void to(object sender, EventArgs e)
    {
        if (!this.jw.Checked && !string.IsNullOrEmpty(this.lq.Text))
        {
            this.jw.Checked = true;
        }
    }
    private void tp(object sender, EventArgs e)
    {
        this.nx.SetError(this.nn, string.Empty);
        this.nx.SetError(this.pg, string.Empty);
        if (!string.IsNullOrEmpty(this.mb.Text))
        {
            this.pg.Checked = false;
            this.ni.Checked = false;
            this.pg.Enabled = false;
            this.ni.Enabled = false;
        }
        else
        {
            this.pg.Enabled = true;
            this.ni.Enabled = true;
        }
        if (!this.nn.Text.StartsWith(o.dx(-155796249)))
        {
            this.pg.Checked = false;
            this.pg.Enabled = false;
        }
    }
    private void tq(object sender, EventArgs e)
    {
        this.ra.Text = this.ra.Text.Trim().Replace(o.dx(-155809822), o.dx(-155794431)).Replace(o.dx(-155792863), string.Empty);
        if (string.IsNullOrEmpty(this.ra.Text))
        {
            return;
        }
        string text = Application.StartupPath + o.dx(-155809574) + this.ra.Text + o.dx(-155803901);
        ConfigCollection configCollection = new ConfigCollection();
        if (File.Exists(text))
        {
            if (DialogResult.Yes != MessageBox.Show(text, o.dx(-155794423), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                return;
            }
            this.pu.ReadSettings(text, configCollection);
        }
        else
        {
            if (sender.Equals(this.rt))
            {
                if (this.qv.SelectedNode == null || this.qv.SelectedNode.Tag == null)
                {
                    MessageBox.Show(o.dx(-155794222), o.dx(-155794230), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                this.pu.ReadSettings(this.qv.SelectedNode.Name, configCollection);
                this.pu.WriteSettings(text, configCollection);
                this.tr(sender, e);
                return;
            }
            this.pu.ReadSettings(Application.StartupPath + o.dx(-155809574) + o.dx(-155794244), configCollection);
            this.pu.WriteSettings(text, configCollection);
            if (!File.Exists(text))
            {
                MessageBox.Show(o.dx(-155807749) + Environment.NewLine + text, o.dx(-155794257), MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
        }
        this.ok.Text = this.ra.Text;
        this.pz = text;
        this.ka.SelectedIndex = -1;
        this.ry(configCollection);
        if (this.pv != null)
        {
            this.pv.Close();
            this.pv = null;
        }
        this.ts(sender, e);
    }
    private void tr(object sender, EventArgs e)
    {
        this.qu.Visible = true;
        this.kg.Visible = false;
        this.oi.Visible = false;
        this.qv.Nodes.Clear();
        this.ra.Text = string.Empty;
        this.qv.BeginUpdate();
        this.zq(Application.StartupPath);
        this.qv.EndUpdate();
        this.qv.Sort();
        base.Refresh();
    }
    private void zq(string path)
    {
        DirectoryInfo directoryInfo = new DirectoryInfo(path);
        FileInfo[] files = directoryInfo.GetFiles(o.dx(-155794295));
        TreeNode treeNode = new TreeNode();
        treeNode.Name = o.dx(-155788422);
        treeNode.Text = o.dx(-155788441);
        this.qv.Nodes.Add(treeNode);
        string text = o.dx(-155788422);
        FileInfo[] array = files;
        for (int i = 0; i < array.Length; i++)
        {
            FileInfo fileInfo = array[i];
            text = o.dx(-155788422);
            TreeNode treeNode2 = new TreeNode();
            treeNode2.Text = fileInfo.Name.Substring(0, fileInfo.Name.IndexOf(o.dx(-155792863)));
            treeNode2.Name = fileInfo.FullName;
            treeNode2.Tag = string.Empty;
            using (StreamReader streamReader = File.OpenText(path + o.dx(-155809574) + fileInfo.Name))
            {
                string text2 = null;
                while ((text2 = streamReader.ReadLine()) != null)
                {
                    if (!text2.Contains(o.dx(-155802518)))
                    {
                        continue;
                    }
                    text2 = text2.Substring(text2.IndexOf(o.dx(-155788463)) + 7);
                    Match match = Regex.Match(text2, o.dx(-155792735), RegexOptions.IgnoreCase);
                    if (!match.Success)
                    {
                        break;
                    }
                    text2 = text2.Replace(match.Value, string.Empty);
                    treeNode2.Tag = c.Decode(text2.Substring(0, text2.LastIndexOf(o.dx(-155807917)))) + o.dx(-155788449) + fileInfo.CreationTime;
                    text = match.Value.Replace(o.dx(-155793040), string.Empty).Replace(o.dx(-155809528), string.Empty);
                    break;
                }
            }
            this.sa(text);
            if (this.qv.SelectedNode == null || !this.qv.SelectedNode.Name.Equals(text))
            {
                this.qv.Nodes[0].Nodes.Add(text, text);
                this.sa(text);
            }
            this.qv.SelectedNode.Nodes.Add(treeNode2);
        }
        this.qv.Nodes[0].ExpandAll();
    }
    private void sa(string nodeKey)
    {
        try
        {
            TreeNode[] array = this.qv.Nodes.Find(nodeKey, true);
            int num = 0;
            while (num < array.Length)
            {
                this.qv.SelectedNode = array[num];
                num++;
            }
        }
        catch
        {
        }
    }
    private void ts(object sender, EventArgs e)
    {
        this.qu.Visible = false;
        this.kg.Visible = true;
        this.oi.Visible = true;
    }
    private void ry(object sender, TreeViewEventArgs e)
    {
        if (this.qv.SelectedNode.Tag != null)
        {
            this.qy.Text = this.qv.SelectedNode.Tag.ToString();
            return;
        }
        this.qy.Text = string.Empty;
    }
    private void tt(object sender, EventArgs e)
    {
        if (sender.Equals(this.qw))
        {
            this.ts(sender, e);
        }
        if (this.qv.SelectedNode == null || this.qv.SelectedNode.Tag == null)
        {
            return;
        }
        this.ts(sender, e);
        this.ok.Text = this.qv.SelectedNode.Text;
        this.pz = this.qv.SelectedNode.Name;
        this.ka.SelectedIndex = -1;
        this.zm(this.pz);
        this.qq.Text = this.qy.Text.Split(new string[] { o.dx(-155788449) }, StringSplitOptions.None)[0];
        this.qs.Text = this.qv.SelectedNode.Parent.Name;
    }
    private void ry(object sender, DragEventArgs e)
    {
        string text = (string)e.Data.GetData(typeof(string));
        if (text != null)
        {
            this.localMergeTags(sender, text);
        }
    }
    private void rz(object sender, DragEventArgs e)
    {
        e.Effect = ((e.Data.GetDataPresent(typeof(string))) ? DragDropEffects.Copy : DragDropEffects.None);
    }
    private void rz(object sender, MouseEventArgs e)
    {
        if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
        {
            return;
        }
        this.nw.Enabled = true;
        this.ry(this.nf);
        this.ry(this.na);
        if (!this.nw.Enabled)
        {
            return;
        }
        ListBox listBox = (ListBox)sender;
        if (listBox.SelectedItem != null)
        {
            string text = this.nf.Text + listBox.SelectedItem.ToString() + this.na.Text;
            Clipboard.SetText(text);
        }
    }
    private void sa(object sender, MouseEventArgs e)
    {
        if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
        {
            return;
        }
        ListBox listBox = (ListBox)sender;
        if (listBox.SelectedItem != null)
        {
            listBox.DoDragDrop(listBox.SelectedItem.ToString(), DragDropEffects.Copy);
        }
    }
    private void ry(CheckBoxComboBox comboBox)
    {
        for (int i = 0; i < comboBox.CheckBoxItems.Count; i++)
        {
            comboBox.CheckBoxItems[i].Checked = true;
        }
    }
    private void sb(string html)
    {
        try
        {
            this.ky.Visible = true;
            if (this.ky.ReadyState != WebBrowserReadyState.Complete)
            {
                Application.DoEvents();
            }
            this.ky.Navigate(o.dx(-155811783));
            if (this.ky.ReadyState != WebBrowserReadyState.Complete)
            {
                Application.DoEvents();
            }
            this.ky.Document.Write(html);
            if (this.ky.ReadyState != WebBrowserReadyState.Complete)
            {
                Application.DoEvents();
            }
            this.ky.DocumentText = html;
            while (this.ky.ReadyState != WebBrowserReadyState.Complete)
            {
                Application.DoEvents();
            }
        }
        catch (Exception)
        {
            this.ky.Visible = false;
        }
    }
    private void sf()
    {
        if (this.ry(this.nf) || this.ry(this.na))
        {
            return;
        }
        bool flag = this.pk == null;
        if (flag)
        {
            this.pk = new f();
        }
        this.pk.SetPrefix(this.nf.Text);
        this.pk.SetSuffix(this.na.Text);
        this.pk.SetFields(this.pe);
        if (flag)
        {
            this.pk.Show(this);
        }
        this.pk.Resize -= new EventHandler(this.tk);
        this.pk.WindowState = FormWindowState.Normal;
        this.pk.Resize += new EventHandler(this.tk);
        this.pk.Visible = true;
        this.se();
    }
    private void sg()
    {
        if (this.pl.Checked)
        {
            this.pn.ClearFilters();
            this.pn.FilterBoxPosition = FilterPosition.Hide;
            return;
        }
        if (this.pn.EmbeddedDataGridView.Tag == null)
        {
            return;
        }
        try
        {
            this.pn.AutoRefreshMode = RefreshMode.InstantExceptAutoCheck;
            this.pn.KeepFilters = false;
            this.pn.ClearFilters();
            this.pn.RefreshFilters();
            if (this.pn.EmbeddedDataGridView.Tag.GetType().Equals(typeof(string)))
            {
                this.pn.SetFilters(this.pn.EmbeddedDataGridView.Tag.ToString().Split(new string[]
                {
                    o.dx(-155792714)
                }, StringSplitOptions.None));
            }
            else
            {
                this.pn.SetFilters((string[])this.pn.EmbeddedDataGridView.Tag);
            }
            this.pn.RefreshFilters();
            this.pn.KeepFilters = true;
            this.pn.AutoRefreshMode = RefreshMode.Instant;
        }
        catch (Exception)
        {
            this.pn.AutoRefreshMode = RefreshMode.Instant;
        }
    }
    private void sh()
    {
        this.sa();
        this.pu.Close();
        this.mj.Dispose();
        this.DialogResult = DialogResult.Cancel;
        base.Close();
    }
}
