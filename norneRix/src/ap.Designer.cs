using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GridViewExtensions;
using PresentationControls;
using WizardBase;

// The wizard's layout: every control of ap, captioned and placed on its step; every handler wired.
internal sealed partial class ap
{
	private void zk()
	{
		hs = new Container();
		ht = new PictureBox(); hu = new LinkLabel(); hv = new CheckBox(); hw = new TextBox(); hx = new Label(); hy = new FolderBrowserDialog();
		hz = new TextBox(); ia = new TextBox(); ib = new TextBox(); ic = new Label(); id = new Label(); ie = new Label(); ig = new CheckBox();
		ih = new GroupBox(); ii = new GroupBox(); ij = new TextBox(); ik = new Label(); il = new TextBox(); im = new Label(); io = new Label();
		ip = new TextBox(); iq = new Label(); ir = new TextBox(); it = new Label(); iu = new GroupBox(); iv = new TextBox(); iw = new TextBox();
		ix = new TextBox(); iy = new Label(); iz = new Label(); ja = new CheckBox(); jb = new Label(); jc = new Button(); jd = new GroupBox();
		je = new Button(); jf = new TextBox(); jg = new Label(); jh = new Label(); ji = new TextBox(); jj = new Label(); jk = new CheckBoxComboBox();
		jl = new Label(); jm = new GroupBox(); jn = new Label(); jo = new TextBox(); jp = new Label(); jq = new DataGridView(); jr = new Label();
		js = new Label(); jt = new ComboBox(); ju = new OpenFileDialog(); jv = new Button(); jw = new CheckBox(); jx = new ComboBox(); jy = new Label();
		jz = new Label(); ka = new ComboBox(); kb = new Button(); kc = new Label(); kd = new Label(); ke = new Label(); kf = new Label();
		kg = new GroupBox(); kh = new ComboBox(); ki = new GroupBox(); kj = new Label(); kk = new TextBox(); kl = new TextBox(); km = new CheckBox();
		kn = new Label(); ko = new Label(); kp = new TextBox(); kq = new Label(); kr = new TextBox(); ks = new Label(); kt = new ComboBox();
		ku = new CheckBox(); kv = new Label(); kw = new NumericUpDown(); kx = new Button(); ky = new WebBrowser(); kz = new Button(); la = new TextBox();
		lb = new Label(); lc = new SaveFileDialog(); ld = new TextBox(); le = new Label(); lf = new TextBox(); lg = new Label(); lh = new TextBox();
		li = new Label(); lj = new Label(); lk = new ComboBox(); ll = new GroupBox(); lm = new Button(); ln = new Label(); lo = new Button();
		lp = new Label(); lq = new TextBox(); lr = new Label(); ls = new Label(); lt = new Label(); lu = new Label(); lv = new Label(); lw = new Label();
		lx = new Label(); ly = new GroupBox(); lz = new TextBox(); ma = new Label(); mb = new TextBox(); mc = new Label(); md = new Button();
		me = new Label(); mf = new ComboBox(); mg = new CheckBox(); mh = new CheckBox(); mi = new CheckBox(); mj = new WizardControl();
		mk = new StartStep(); ml = new IntermediateStep(); mm = new FinishStep(); mn = new IntermediateStep(); mo = new IntermediateStep();
		mp = new GroupBox(); mq = new IntermediateStep(); mr = new IntermediateStep(); ms = new IntermediateStep(); mt = new IntermediateStep();
		mu = new Button(); mv = new Button(); mw = new RichTextBox(); mx = new IntermediateStep(); my = new GroupBox(); mz = new Button();
		na = new TextBox(); nb = new Label(); nc = new Label(); nd = new TextBox(); ne = new Label(); nf = new TextBox(); ng = new GroupBox();
		nh = new TextBox(); ni = new CheckBox(); nj = new Button(); nk = new TextBox(); nl = new Label(); nm = new TextBox(); nn = new ComboBox();
		no = new TextBox(); np = new Label(); nq = new Label(); nr = new Label(); ns = new Label(); nt = new Label(); nu = new IntermediateStep();
		nv = new IntermediateStep(); nw = new Button(); nx = new ErrorProvider(hs); ny = new IntermediateStep(); nz = new Button();
		oa = new RichTextBox(); ob = new ProgressBar(); oc = new CheckBox(); od = new CheckBox(); oe = new RichTextBox(); of = new CheckBox();
		og = new Button(); oh = new WebBrowser(); oi = new GroupBox(); oj = new Button(); ok = new TextBox(); ol = new Label(); om = new GroupBox();
		oo = new GroupBox(); op = new Label(); oq = new Button(); os = new TextBox(); ot = new WebBrowser(); ou = new Button(); ov = new RadioButton();
		ow = new RadioButton(); ox = new GroupBox(); oy = new TextBox(); oz = new Label(); pa = new CheckBox(); pb = new CheckBoxComboBox();
		pc = new CheckBoxComboBox(); pd = new Button(); pe = new ListBox(); pf = new CheckBox(); pg = new CheckBox(); ph = new RadioButton();
		pi = new RadioButton(); pj = new GroupBox(); pl = new RadioButton(); pm = new Button(); pn = new FilterableDataGrid(); po = new GroupBox();
		pp = new RadioButton(); pq = new RadioButton(); pr = new TextBox(); ps = new PictureBox(); pt = new Button(); qf = new PictureBox();
		qg = new Label(); qh = new GroupBox(); qi = new ListBox(); qk = new RadioButton(); ql = new RadioButton(); qm = new RadioButton();
		qn = new RadioButton(); qo = new Button(); qp = new Label(); qq = new TextBox(); qr = new Label(); qs = new TextBox(); qt = new Label();
		qu = new GroupBox(); qv = new TreeView(); qw = new Button(); qx = new Button(); qy = new TextBox(); ra = new TextBox(); rb = new GroupBox();
		rc = new Label(); rd = new TextBox(); re = new Label(); rf = new Label(); rg = new Label(); rh = new Label(); ri = new CheckBox();
		rj = new TextBox(); rk = new GroupBox(); rl = new RadioButton(); rm = new RadioButton(); rn = new RadioButton(); ro = new RadioButton();
		rp = new GroupBox(); rq = new RadioButton(); rr = new RadioButton(); rs = new RadioButton(); rt = new Button(); ru = new TextBox();
		rv = new Label(); rw = new Label();
		rbn_sendValue = new RadioButton(); rbn_sendPrefixed = new RadioButton(); rbn_sendBoth = new RadioButton();
		Button openTree = new Button(), newFile = new Button(), readParameters = new Button();
		Panel bar = new Panel();
		Label keyLabel = new Label();
		nx.ContainerControl = this;
		SuspendLayout();
		mj.SuspendLayout();

		// rows: a caption label at the left, the control in the second column, stacked top-down
		Dictionary<Control, int> next = new Dictionary<Control, int>();
		int Next(Control p) { int y; return next.TryGetValue(p, out y) ? y : p is GroupBox ? 20 : 72; }
		Control T(Control c, string text) { c.Text = text; if (c is ButtonBase && !(c is Button)) ((ButtonBase)c).AutoSize = true; return c; }
		Control Row(Control p, Label label, string caption, Control c, int width = 300, int height = 0)
		{
			int left = p is GroupBox ? 10 : 16, y = Next(p);
			if (label != null) { label.Text = caption; label.AutoSize = true; label.Location = new Point(left, y + 3); p.Controls.Add(label); }
			else if (caption != null) T(c, caption);
			c.Location = new Point(label == null && width > 500 ? left : left + 150, y);
			if (!(c is ButtonBase) || c is Button) c.Width = width;
			if (height > 0) c.Height = height;
			p.Controls.Add(c);
			next[p] = y + Math.Max(c.Height, 21) + 6;
			return c;
		}
		void Line(Control p, Label label, string caption, params Control[] cs)
		{
			Control last = Row(p, label, caption, cs[0], cs[0].Width);
			for (int i = 1; i < cs.Length; i++) { cs[i].Location = new Point(last.Right + 10, last.Top); p.Controls.Add(cs[i]); last = cs[i]; }
		}
		void Beside(Control prev, Control c, string text, int width = 30)
		{
			c.Text = text; c.Width = width; c.Location = new Point(prev.Right + 6, prev.Top); prev.Parent.Controls.Add(c);
		}
		void Group(Control p, GroupBox g, string caption, int width = 660)
		{
			g.Text = caption; g.Location = new Point(16, Next(p)); g.Width = width; p.Controls.Add(g); next[g] = 20;
		}
		void End(GroupBox g) { g.Height = Next(g) + 2; next[g.Parent] = g.Bottom + 6; }
		void Step(WizardStep s, string name, string text, string subtitle) { s.Name = name; s.Text = text; s.Subtitle = subtitle; s.AutoScroll = true; }
		void Tip(Control c, string text) { rx.SetToolTip(c, text); c.MouseEnter += new EventHandler(sg); c.MouseLeave += new EventHandler(sh); }
		void Drop(Control c, string name) { c.Name = name; c.AllowDrop = true; c.DragEnter += new DragEventHandler(rz); c.DragDrop += new DragEventHandler(ry); }
		foreach (Control c in new Control[] { hv, ig, ja, jw, km, ku, mg, mh, mi, oc, od, of, pa, pf, pg, ni, ri, ov, ow, ph, pi, pl, pp, pq, qk, ql, qm, qn, rl, rm, rn, ro, rq, rr, rs, rbn_sendValue, rbn_sendPrefixed, rbn_sendBoth, useFile, hasHeaderRow, useOutputFile, saveConnection })
		{
			((ButtonBase)c).AutoSize = true;
		}

		// the wizard and its steps, in the order the settings are made
		mj.Dock = DockStyle.Fill;
		mj.Tag = "0";
		mj.WizardSteps.AddRange(new WizardStep[] { mk, ml, mn, mo, mq, mr, ms, mt, mx, nu, nv, ny, mm });
		Step(mk, "Start", "Settings file", "Choose the settings file to edit, describe it, and choose the kind of data source.");
		Step(ml, "DataLogin", "Server login", "Log in to the database server that holds the recipients.");
		Step(mn, "DataSource", "Data source", "Connect to the data source and choose the table whose rows become messages.");
		Step(mo, "DataFilter", "Filter", "Type filters in the boxes above the columns; choose whether all or any of them must match.");
		Step(mq, "DataFields", "Recipients and merge fields", "Choose the column that holds the recipients; the columns become merge fields.");
		Step(mr, "Message", "Message", "The message template, the merge-field markers and the addresses. Drag merge fields from the field window into the boxes.");
		Step(ms, "Body", "Message body", "The body of the message, as text or HTML.");
		Step(mt, "Delivery", "Delivery", "How the messages are delivered: into the pickup folder, or through an SMTP server.");
		Step(mx, "Logging", "Log and archive", "Where the log and the archive are kept, and whether reports are attached.");
		Step(nu, "Reports", "Reports", "Where the attached reports come from, how to log in, and how they are exported.");
		Step(nv, "ReportParameters", "Report parameters", "The reports to attach and the values of their parameters.");
		Step(ny, "Summary", "Summary", "The first merged message. Finish saves the settings.");
		Step(mm, "License", "Licence", "Enter the licence key and accept the licence terms.");
		mj.StepChanging += new EventHandler<GenericCancelEventArgs<WizardControl>>(StepChangingHandlerE);
		mj.CurrentStepIndexChanged += new CancelEventHandler(bntWiz_ClickE);
		mj.CurrentStepIndexChanged += new CancelEventHandler(StepChangedHandlerE);
		mj.FinishButtonClick += new EventHandler(si);
		mj.CancelButtonClick += new EventHandler(sm);

		// Start: the settings file, its description and group, the kind of data source; the tree of saved files
		Group(mk, kg, "Settings file");
		Row(kg, hx, "Settings file:", ok, 280);
		Beside(ok, oj, "Save as...", 80);
		Beside(oj, openTree, "Saved settings...", 110);
		Row(kg, qr, "Description:", qq, 460);
		Row(kg, qt, "Group:", qs, 200);
		End(kg);
		Group(mk, oi, "Data source");
		Row(oi, jy, "Kind of data source:", ka, 300);
		ka.DropDownStyle = ComboBoxStyle.DropDownList;
		ka.Items.AddRange(new object[] { "None - no data source", "FILE - a database or data file", "SERVER - a database server" });
		Row(oi, jz, "Connection:", jx, 300);
		Row(oi, kf, "More sources:", jk, 300);
		Row(oi, null, null, ke, 300);
		End(oi);
		next[mk] = 72;
		Group(mk, qu, "Saved settings files");
		Row(qu, null, null, qv, 630, 170);
		qy.Multiline = true; qy.ReadOnly = true;
		Row(qu, rv, "Description:", qy, 470, 40);
		qw.Text = "Open"; qx.Text = "Cancel"; rt.Text = "Copy as new"; rt.Width = 100;
		Line(qu, null, null, qw, qx, rt);
		Row(qu, rw, "New settings file name:", ra, 250);
		Beside(ra, newFile, "Create", 80);
		End(qu);
		qu.Visible = false;

		// DataLogin: the provider and the login of a server source
		Group(ml, ii, "Server connection");
		Row(ii, ln, "Provider:", cbo_serverProvider, 300);
		cbo_serverProvider.Items.AddRange(new object[] { "Microsoft.Jet.OLEDB.4.0", "Microsoft.ACE.OLEDB.12.0", "Microsoft Excel", "ODBC", "SQLOLEDB" });
		Row(ii, ic, "Data source:", rd, 300);
		Row(ii, id, "Database:", ru, 300);
		Row(ii, ik, "Database file:", openPath, 300);
		Beside(openPath, nz, "...");
		Row(ii, null, "Use the database file", hv);
		Row(ii, ie, "Extended properties:", optionsText, 300);
		Row(ii, iy, "User:", ix, 200);
		Row(ii, iz, "Password:", iw, 200);
		iw.UseSystemPasswordChar = true;
		Row(ii, null, "Integrated security", ja);
		Row(ii, null, "Save this connection", saveConnection);
		Row(ii, null, null, im, 300);
		im.Text = "The login is kept in the settings file.";
		End(ii);

		// DataSource: file, connection string, tables, rows shown
		Group(mn, jm, "Data source file");
		Row(jm, kc, "File:", ji, 380);
		ji.Tag = string.Empty;
		Beside(ji, kb, "...");
		Row(jm, null, "First row holds the column names", hasHeaderRow);
		hasHeaderRow.Visible = false;
		Row(jm, null, null, kd, 480);
		End(jm);
		Row(mn, jh, "Connection string:", jo, 460);
		Row(mn, jj, "Extended properties:", lh, 300);
		lm.Text = "Connect"; jv.Text = "Show rows"; lm.Width = 110; jv.Width = 110; jv.Tag = string.Empty;
		Line(mn, null, null, lm, jv);
		Row(mn, jl, "Table:", jt, 300);
		Row(mn, jn, "Rows to show:", kw, 80);
		kw.Minimum = 1; kw.Maximum = 100000; kw.Value = 100;
		Row(mn, null, "Use no query (the whole table)", ku);
		Row(mn, jp, "Custom query:", lq, 460);
		Row(mn, null, "Use the custom query", jw);
		Group(mn, jd, "Output");
		Row(jd, null, "Write to the file instead of a server table", useOutputFile);
		Row(jd, jb, "Server:", outputServer, 250);
		Row(jd, jg, "Table:", outputTable, 250);
		End(jd);

		// DataFilter: the rows of the source with their filter boxes
		Row(mo, null, null, pn, 660, 250);
		pn.Tag = string.Empty;
		Group(mo, pj, "Filters: 0");
		Line(pj, null, null, T(ph, "All filters must match"), T(pi, "Any filter may match"), T(pl, "Ignore the filters"));
		End(pj);
		pj.Tag = string.Empty;
		ph.Tag = string.Empty;
		Row(mo, null, "Show the data...", ou, 130);

		// DataFields: recipients and merge fields
		Row(mq, js, "Recipient column:", lk, 250);
		lk.Tag = string.Empty;
		Row(mq, kv, "Columns:", mf, 250);
		Beside(mf, md, "Use", 60);
		Row(mq, lb, "Send value:", lz, 300);
		Group(mq, ly, "Send the value");
		Line(ly, null, null, T(rbn_sendValue, "As it is"), T(rbn_sendPrefixed, "Prefixed with a comma"), T(rbn_sendBoth, "Twice"));
		End(ly);
		Row(mq, le, "Merge fields:", pe, 250, 160);
		rx.SetToolTip(pe, "Drag a field into a text box; a double-click copies it with its markers.");

		// Message: template, markers, addresses, attachments
		Group(mr, iu, "Template");
		Row(iu, ne, "Message template:", nd, 360);
		nd.Tag = @"[<>{}\r\n]"; // a template that holds markers or HTML is the text itself, not a file to load
		Beside(nd, mz, "...");
		Beside(mz, og, "New...", 60);
		Row(iu, nb, "Merge-field prefix:", nf, 60);
		Row(iu, nc, "Merge-field suffix:", na, 60);
		nf.Text = "{{"; na.Text = "}}";
		End(iu);
		Group(mr, my, "Addresses");
		Row(my, lg, "From:", ij, 360);
		Row(my, li, "To:", il, 360);
		Row(my, lj, "CC:", ip, 360);
		Row(my, ma, "BCC:", ir, 360);
		Row(my, mc, "Reply to:", la, 360);
		Row(my, me, "Subject:", ld, 360);
		Row(my, np, "Priority:", lf, 120);
		Row(my, nr, "Header:", rawFileHeader, 360);
		End(my);
		Row(mr, nq, "Attachments:", pb, 360);
		Beside(pb, pd, "...");
		Line(mr, null, null, T(pf, "Attach the files"), T(mg, "Attach a file per row"), T(mh, "Attach the log"));
		pf.Location = new Point(166, pf.Top);

		// Body: the message body as text or HTML
		Row(ms, ol, "Message body:", oc, 200);
		oc.Text = "HTML";
		Row(ms, null, null, mw, 660, 260);
		mw.Tag = string.Empty;
		ot.Bounds = mw.Bounds;
		ot.Visible = false;
		ms.Controls.Add(ot);
		Row(ms, nl, "Plain-text part:", oe, 490, 60);
		mu.Text = "Save body as..."; mv.Text = "Edit in an editor"; mu.Width = 130; mv.Width = 130;
		Line(ms, null, null, mu, mv);

		// Delivery: pickup folder or SMTP server
		Row(mt, kj, "Delivery:", kh, 360);
		kh.DropDownStyle = ComboBoxStyle.DropDownList;
		kh.Items.AddRange(new object[] { "oExchange - SMTP server", "oNtlm - SMTP server with NTLM login", "oBasic - pickup folder (.eml files)", "oLogin - SMTP server with a login", "oSerial - SMTP server, one connection per message", "oBothShare - shared SMTP server" });
		kh.Tag = string.Empty;
		Group(mt, ki, "SMTP server");
		Row(ki, kn, "Host:", kk, 300);
		Row(ki, ko, "Port:", kl, 80);
		kl.Text = "25";
		Row(ki, null, "Use SSL", ig);
		Row(ki, kq, "SSL certificate:", ia, 300);
		End(ki);
		Group(mt, ll, "Login");
		Row(ll, null, "Use the default credentials", km);
		Row(ll, ks, "User:", kp, 200);
		Row(ll, lp, "Password:", kr, 200);
		kr.UseSystemPasswordChar = true;
		Row(ll, lv, "Domain:", hz, 200);
		End(ll);

		// Logging: log, folders, reports
		Row(mx, null, "Write a log", mi);
		Row(mx, lw, "Log file:", txt_logFile, 400);
		Beside(txt_logFile, lo, "...");
		Group(mx, ih, "Folders");
		Row(ih, lx, "Log folder:", ib, 380);
		Beside(ib, jc, "...");
		Row(ih, ns, "Archive folder:", jf, 380);
		Beside(jf, je, "...");
		Row(ih, io, "Pickup folder:", nk, 380);
		Beside(nk, nj, "...");
		Row(ih, iq, "Working folder:", iv, 380);
		Beside(iv, pt, "...");
		End(ih);
		Group(mx, om, "Reports");
		Row(om, null, "Attach reports to the messages", od);
		Row(om, null, "The reports take no parameters", of);
		End(om);

		// Reports: source, login, export, converter
		Group(nu, rp, "Report source");
		Line(rp, null, null, T(rq, "Reporting Services server"), T(rr, "Report files"), T(rs, "No reports"));
		End(rp);
		Group(nu, ng, "Report login");
		Line(ng, null, null, T(qk, "Store"), T(ql, "Prompt"), T(qm, "Integrated"), T(qn, "None"));
		Row(ng, nt, "Store:", no, 200);
		Row(ng, it, "Password:", nm, 200);
		nm.UseSystemPasswordChar = true;
		Row(ng, rc, "Server:", nh, 200);
		Row(ng, oz, "Database:", oy, 200);
		End(ng);
		Group(nu, mp, "Export");
		Row(mp, re, "Format:", nn, 200);
		nn.DropDownStyle = ComboBoxStyle.DropDownList;
		Row(mp, rf, "File name:", mb, 300);
		Line(mp, null, null, T(pg, "Protect the PDF"), T(ni, "Zip the files"), T(ri, "Name the files:"));
		Row(mp, null, null, rj, 300);
		rj.Enabled = false;
		Row(mp, null, null, lu, 400);
		lu.Text = "Schedule: none";
		End(mp);
		Group(nu, rk, "Converter");
		Line(rk, null, null, T(rl, "Input file (%1)"), T(rn, "Output file (%2)"), T(rm, "Both (%1 %2)"), T(ro, "No converter"));
		Row(rk, rg, "Converter:", os, 380);
		Beside(os, oq, "...");
		End(rk);

		// ReportParameters: the reports, their parameters and values
		Group(nv, ox, "Reports");
		Row(ox, op, "Reports:", pc, 380);
		Beside(pc, qo, "...");
		Beside(qo, kx, "Add...", 60);
		readParameters.Text = "Read parameters"; readParameters.Width = 130; qp.AutoSize = true;
		Line(ox, null, null, readParameters, qp);
		End(ox);
		Group(nv, qh, "Parameters");
		Row(qh, null, null, qi, 630, 110);
		Row(qh, null, "Use the reports' default values", pa);
		End(qh);
		Group(nv, rb, "Parameter values");
		Row(rb, rh, "Parameter:", kt, 250);
		Line(rb, null, null, T(ov, "List of values"), T(ow, "Range"));
		ov.Location = new Point(160, ov.Top);
		ow.Location = new Point(ov.Right + 10, ov.Top);
		Row(rb, jr, "Number and value:", jq, 400, 110);
		jq.Enabled = false;
		End(rb);

		// Summary: the first message, the counts
		Group(ny, oo, "Preview");
		Line(oo, null, null, qg, qf, kz);
		qg.AutoSize = true; qg.Text = "Preview of the first message";
		qf.Size = new Size(20, 20); qf.SizeMode = PictureBoxSizeMode.StretchImage; qf.Image = SystemIcons.Information.ToBitmap();
		qf.Location = new Point(qg.Right + 180, qg.Top); kz.Location = new Point(qf.Right + 10, qg.Top - 2);
		kz.Text = "Next message"; kz.Width = 120;
		rx.SetToolTip(qf, "Show the message source");
		Row(oo, null, null, ky, 630, 300);
		oa.Bounds = ky.Bounds;
		oa.ReadOnly = true;
		oo.Controls.Add(oa);
		ky.Visible = false;
		End(oo);
		Row(ny, null, null, lr, 640);
		Row(ny, null, null, ls, 640);
		Row(ny, null, null, lt, 640);
		lr.Text = "Rows:"; ls.Text = "Messages to send:"; lt.Text = "Delivery:";

		// License: key, terms, acceptance
		Row(mm, null, null, ht, 32, 32);
		ht.Location = new Point(16, ht.Top); ht.SizeMode = PictureBoxSizeMode.StretchImage; ht.Image = SystemIcons.Application.ToBitmap();
		rx.SetToolTip(ht, "The norneRix web page");
		hu.Text = "Get a free licence, or change the data source"; hu.AutoSize = true;
		hu.Location = new Point(60, ht.Top + 8);
		mm.Controls.Add(hu);
		Row(mm, keyLabel, "Licence key:", hw, 300);
		Group(mm, po, "Licence terms");
		pr.Multiline = true; pr.ReadOnly = true; pr.ScrollBars = ScrollBars.Vertical;
		Row(po, null, null, pr, 630, 220);
		End(po);
		Line(mm, null, null, T(pq, "I accept the licence terms"), T(pp, "I do not accept them"));
		Row(mm, null, null, oh, 100, 20);
		oh.Visible = false;

		// below the steps: help, progress; the validity flag nw is never shown
		bar.Dock = DockStyle.Bottom;
		bar.Height = 28;
		ps.Bounds = new Rectangle(8, 4, 20, 20); ps.SizeMode = PictureBoxSizeMode.StretchImage; ps.Image = SystemIcons.Question.ToBitmap();
		rx.SetToolTip(ps, "Help for this step");
		ob.Bounds = new Rectangle(40, 6, 300, 16); ob.Maximum = mj.WizardSteps.Count * 10; ob.Visible = false;
		nw.Visible = false;
		bar.Controls.AddRange(new Control[] { ps, ob, nw });

		// the merge-field targets: their Names are the keys localMergeTags looks up
		Drop(ij, o.dx(-155811312)); Drop(il, o.dx(-155811296)); Drop(ip, o.dx(-155811087)); Drop(ir, o.dx(-155811127));
		Drop(la, o.dx(-155811145)); Drop(ld, o.dx(-155811298)); Drop(lf, o.dx(-155806473)); Drop(lz, o.dx(-155800794));
		Drop(nd, o.dx(-155811252)); Drop(oe, o.dx(-155800075)); Drop(rawFileHeader, o.dx(-155800477));
		Drop(mg, o.dx(-155811485)); Drop(mh, o.dx(-155811500)); Drop(mw, o.dx(-155796016));
		pb.Name = o.dx(-155801750);
		foreach (Control c in new Control[] { ij, il, ip, ir, la, ld, nd, mw, rj }) c.Enter += new EventHandler(sd);

		// the tooltips, shown in the step's subtitle while the mouse is over the control
		Tip(ok, "The settings file being edited.");
		Tip(ka, "None, a file or a server.");
		Tip(ji, "The database or data file.");
		Tip(jo, "The OLE DB connection string of the data source.");
		Tip(jt, "Tables and views of the data source");
		Tip(lk, "The column that holds the e-mail addresses.");
		Tip(nd, "The template: the message text, or the path of a .txt or .html file.");
		Tip(nf, "Put before a field name, e.g. {{");
		Tip(na, "Put after a field name, e.g. }}");
		Tip(kh, "Pickup folder (.eml files) or an SMTP server.");
		Tip(kk, "The SMTP server's host name.");
		Tip(pc, "The reports, separated by commas.");
		Tip(os, "A script or program that converts the reports.");

		// handlers
		ka.SelectedIndexChanged += new EventHandler(providerTypeChanged);
		jx.SelectedIndexChanged += new EventHandler(connectionChanged);
		jx.Leave += new EventHandler(connectionSelected);
		cbo_serverProvider.SelectedIndexChanged += new EventHandler(serverProviderChanged);
		useOutputFile.CheckedChanged += new EventHandler(toggleOutputFile);
		ja.CheckedChanged += new EventHandler(sk);
		kb.Click += new EventHandler(tn);
		ji.Leave += new EventHandler(ValidateFileSource);
		lm.Click += new EventHandler(validateSource);
		jv.Click += new EventHandler(ValidateSourceDisplay);
		jt.SelectedIndexChanged += new EventHandler(sq);
		lq.TextChanged += new EventHandler(to);
		pn.AfterFiltersChanged += new EventHandler(tm);
		pn.GridFilterBound += new EventHandler<GridFilterEventArgs>(ry);
		pn.Leave += new EventHandler(tg);
		foreach (RadioButton r in new RadioButton[] { ph, pi, pl }) r.CheckedChanged += new EventHandler(tm);
		ou.Click += new EventHandler(tl);
		md.Click += new EventHandler(btn_addSort_Click);
		lk.MouseDown += new MouseEventHandler(ry);
		pe.MouseDoubleClick += new MouseEventHandler(rz);
		pe.MouseMove += new MouseEventHandler(sa);
		pf.CheckedChanged += new EventHandler(sc);
		foreach (Control c in new Control[] { mz, og, qo, pd, lo, oq, nz, pm }) c.Click += new EventHandler(browseFile);
		nd.Leave += new EventHandler(loadBody);
		oc.CheckedChanged += new EventHandler(ti);
		mu.Click += new EventHandler(sr);
		oj.Click += new EventHandler(sr);
		mv.Click += new EventHandler(tf);
		foreach (Control c in new Control[] { jc, je, nj, pt }) c.Click += new EventHandler(sl);
		foreach (RadioButton r in new RadioButton[] { rq, rr, rs }) r.CheckedChanged += new EventHandler(se);
		ri.CheckedChanged += new EventHandler(se);
		foreach (RadioButton r in new RadioButton[] { qk, ql, qm, qn }) r.CheckedChanged += new EventHandler(sf);
		nn.SelectedIndexChanged += new EventHandler(tp);
		mb.TextChanged += new EventHandler(tp);
		kx.Click += new EventHandler(listReports);
		pc.Leave += new EventHandler(onLeaveDropDown);
		pc.TextChanged += new EventHandler(reportsChanged);
		readParameters.Click += new EventHandler(readReportParameters);
		kt.SelectedIndexChanged += new EventHandler(ta);
		jq.CellEndEdit += new DataGridViewCellEventHandler(ry);
		kz.Click += new EventHandler(sp);
		qf.Click += new EventHandler(th);
		openTree.Click += new EventHandler(tr);
		newFile.Click += new EventHandler(tq);
		rt.Click += new EventHandler(tq);
		qw.Click += new EventHandler(tt);
		qv.DoubleClick += new EventHandler(tt);
		qx.Click += new EventHandler(ts);
		qv.AfterSelect += new TreeViewEventHandler(ry);
		ht.Click += new EventHandler(sj);
		ps.Click += new EventHandler(te);
		hu.LinkClicked += new LinkLabelLinkClickedEventHandler(ry);
		Move += new EventHandler(tj);
		Resize += new EventHandler(tk);
		Activated += new EventHandler(so);
		Load += new EventHandler(sn);

		// the tags the handlers read before anything sets them
		jk.Tag = string.Empty; jx.Tag = string.Empty;

		// the form
		Controls.Add(bar);
		Controls.Add(mj);
		mj.BringToFront();
		AutoScaleMode = AutoScaleMode.Font;
		ClientSize = new Size(720, 660);
		MinimumSize = Size;
		MaximumSize = Size;
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		StartPosition = FormStartPosition.CenterScreen;
		Name = "ap";
		Text = "norneRix settings wizard";
		mj.ResumeLayout(false);
		ResumeLayout(false);
	}
}
