/*
 * A Windows Forms form, declared in part here, that holds the fields for a wizard-style dialog: a
 * WizardControl with a start step, many intermediate steps and a finish step, plus text boxes,
 * combo boxes, grids, web browsers, file dialogs and other controls. It also keeps per-instance
 * helper objects, a string state value reached through the ry getter and setter pair, and a few
 * static values built once per process. The string constructor stores its argument before running
 * zk and zm, and only runs them for a non-empty argument. Dispose releases the component container
 * and closes two helper objects before base disposal.
 */
using System.ComponentModel;
using System.Reflection;
using System.Text;
using System.Web.Services.Protocols;
using System.Windows.Forms;
using System.IO;
using System.Net.Mail;
using System.Net.Mime;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

using GridViewExtensions;
using WizardBase;
using CrystalDecisions.CrystalReports.Engine;
using ICSharpCode.SharpZipLib.Zip;
using Outlook = Microsoft.Office.Interop.Outlook;
using dk;
using ar = norneRix.and_lib;
using k = MessageComposer;


internal sealed partial class ap : Form {
	/// <summary>
	/// Component container, disposed in Dispose only when disposing is true and the container is
	/// not null.
	/// </summary>
	private System.ComponentModel.IContainer hs;
	
	private System.Windows.Forms.PictureBox ht;

	private System.Windows.Forms.LinkLabel hu;

	private System.Windows.Forms.CheckBox hv;

	private System.Windows.Forms.TextBox hw;

	private System.Windows.Forms.Label hx;

	private System.Windows.Forms.FolderBrowserDialog hy;

	private System.Windows.Forms.TextBox hz;

	private System.Windows.Forms.TextBox ia;

	private System.Windows.Forms.TextBox ib;

	private System.Windows.Forms.Label ic;

	private System.Windows.Forms.Label id;

	private System.Windows.Forms.Label ie;

	private System.Windows.Forms.CheckBox ig;

	private System.Windows.Forms.GroupBox ih;

	private System.Windows.Forms.GroupBox ii;

	private System.Windows.Forms.TextBox ij;

	private System.Windows.Forms.Label ik;

	private System.Windows.Forms.TextBox il;

	private System.Windows.Forms.Label im;

	private System.Windows.Forms.Label io;

	private System.Windows.Forms.TextBox ip;

	private System.Windows.Forms.Label iq;

	private System.Windows.Forms.TextBox ir;

	private System.Windows.Forms.Label it;

	private System.Windows.Forms.GroupBox iu;

	private System.Windows.Forms.TextBox iv;

	private System.Windows.Forms.TextBox iw;

	private System.Windows.Forms.TextBox ix;

	private System.Windows.Forms.Label iy;

	private System.Windows.Forms.Label iz;

	private System.Windows.Forms.CheckBox ja;

	private System.Windows.Forms.Label jb;

	private System.Windows.Forms.Button jc;

	private System.Windows.Forms.GroupBox jd;

	private System.Windows.Forms.Button je;

	private System.Windows.Forms.TextBox jf;

	private System.Windows.Forms.Label jg;

	private System.Windows.Forms.Label jh;

	private System.Windows.Forms.TextBox ji;

	private System.Windows.Forms.Label jj;

	private PresentationControls.CheckBoxComboBox jk;

	private System.Windows.Forms.Label jl;

	private System.Windows.Forms.GroupBox jm;

	private System.Windows.Forms.Label jn;

	private System.Windows.Forms.TextBox jo;

	private System.Windows.Forms.Label jp;

	private System.Windows.Forms.DataGridView jq;

	private System.Windows.Forms.Label jr;

	private System.Windows.Forms.Label js;

	private System.Windows.Forms.ComboBox jt;

	private System.Windows.Forms.OpenFileDialog ju;

	private System.Windows.Forms.Button jv;

	private System.Windows.Forms.CheckBox jw;

	private System.Windows.Forms.ComboBox jx;

	private System.Windows.Forms.Label jy;

	private System.Windows.Forms.Label jz;

	private System.Windows.Forms.ComboBox ka;

	private System.Windows.Forms.Button kb;

	private System.Windows.Forms.Label kc;

	private System.Windows.Forms.Label kd;

	private System.Windows.Forms.Label ke;

	private System.Windows.Forms.Label kf;

	private System.Windows.Forms.GroupBox kg;

	private System.Windows.Forms.ComboBox kh;

	private System.Windows.Forms.GroupBox ki;

	private System.Windows.Forms.Label kj;

	private System.Windows.Forms.TextBox kk;

	private System.Windows.Forms.TextBox kl;

	private System.Windows.Forms.CheckBox km;

	private System.Windows.Forms.Label kn;

	private System.Windows.Forms.Label ko;

	private System.Windows.Forms.TextBox kp;

	private System.Windows.Forms.Label kq;

	private System.Windows.Forms.TextBox kr;

	private System.Windows.Forms.Label ks;

	private System.Windows.Forms.ComboBox kt;

	private System.Windows.Forms.CheckBox ku;

	private System.Windows.Forms.Label kv;

	private System.Windows.Forms.NumericUpDown kw;

	private System.Windows.Forms.Button kx;

	private System.Windows.Forms.WebBrowser ky;

	private System.Windows.Forms.Button kz;

	private System.Windows.Forms.TextBox la;

	private System.Windows.Forms.Label lb;

	private System.Windows.Forms.SaveFileDialog lc;

	private System.Windows.Forms.TextBox ld;

	private System.Windows.Forms.Label le;

	private System.Windows.Forms.TextBox lf;

	private System.Windows.Forms.Label lg;

	private System.Windows.Forms.TextBox lh;

	private System.Windows.Forms.Label li;

	private System.Windows.Forms.Label lj;

	private System.Windows.Forms.ComboBox lk;

	private System.Windows.Forms.GroupBox ll;

	private System.Windows.Forms.Button lm;

	private System.Windows.Forms.Label ln;

	private System.Windows.Forms.Button lo;

	private System.Windows.Forms.Label lp;

	private System.Windows.Forms.TextBox lq;

	private System.Windows.Forms.Label lr;

	private System.Windows.Forms.Label ls;

	private System.Windows.Forms.Label lt;

	private System.Windows.Forms.Label lu;

	private System.Windows.Forms.Label lv;

	private System.Windows.Forms.Label lw;

	private System.Windows.Forms.Label lx;

	private System.Windows.Forms.GroupBox ly;

	private System.Windows.Forms.TextBox lz;

	private System.Windows.Forms.Label ma;

	private System.Windows.Forms.TextBox mb;

	private System.Windows.Forms.Label mc;

	private System.Windows.Forms.Button md;

	private System.Windows.Forms.Label me;

	private System.Windows.Forms.ComboBox mf;

	private System.Windows.Forms.CheckBox mg;

	private System.Windows.Forms.CheckBox mh;

	private System.Windows.Forms.CheckBox mi;

	/// <summary>
	/// Wizard host; mk is typed as its start step, mm as its finish step, and the IntermediateStep
	/// fields as the steps between them.
	/// </summary>
	private WizardControl mj;

	private StartStep mk;

	private IntermediateStep ml;

	private FinishStep mm;

	private IntermediateStep mn;

	private IntermediateStep mo;

	private System.Windows.Forms.GroupBox mp;

	private IntermediateStep mq;

	private IntermediateStep mr;

	private IntermediateStep ms;

	private IntermediateStep mt;

	private System.Windows.Forms.Button mu;

	private System.Windows.Forms.Button mv;

	private System.Windows.Forms.RichTextBox mw;

	private IntermediateStep mx;

	private System.Windows.Forms.GroupBox my;

	private System.Windows.Forms.Button mz;

	private System.Windows.Forms.TextBox na;

	private System.Windows.Forms.Label nb;

	private System.Windows.Forms.Label nc;

	private System.Windows.Forms.TextBox nd;

	private System.Windows.Forms.Label ne;

	private System.Windows.Forms.TextBox nf;

	private System.Windows.Forms.GroupBox ng;

	private System.Windows.Forms.TextBox nh;

	private System.Windows.Forms.CheckBox ni;

	private System.Windows.Forms.Button nj;

	private System.Windows.Forms.TextBox nk;

	private System.Windows.Forms.Label nl;

	private System.Windows.Forms.TextBox nm;

	private System.Windows.Forms.ComboBox nn;

	private System.Windows.Forms.TextBox no;

	private System.Windows.Forms.Label np;

	private System.Windows.Forms.Label nq;

	private System.Windows.Forms.Label nr;

	private System.Windows.Forms.Label ns;

	private System.Windows.Forms.Label nt;

	private IntermediateStep nu;

	private IntermediateStep nv;

	private System.Windows.Forms.Button nw;

	private System.Windows.Forms.ErrorProvider nx;

	private IntermediateStep ny;

	private System.Windows.Forms.Button nz;

	private System.Windows.Forms.RichTextBox oa;

	private System.Windows.Forms.ProgressBar ob;

	private System.Windows.Forms.CheckBox oc;

	private System.Windows.Forms.CheckBox od;

	private System.Windows.Forms.RichTextBox oe;

	private System.Windows.Forms.CheckBox of;

	private System.Windows.Forms.Button og;

	private System.Windows.Forms.WebBrowser oh;

	private System.Windows.Forms.GroupBox oi;

	private System.Windows.Forms.Button oj;

	private System.Windows.Forms.TextBox ok;

	private System.Windows.Forms.Label ol;

	private System.Windows.Forms.GroupBox om;

	private System.Windows.Forms.GroupBox oo;

	private System.Windows.Forms.Label op;

	private System.Windows.Forms.Button oq;

	private System.Windows.Forms.TextBox os;

	private System.Windows.Forms.WebBrowser ot;

	private System.Windows.Forms.Button ou;

	private System.Windows.Forms.RadioButton ov;

	private System.Windows.Forms.RadioButton ow;

	private System.Windows.Forms.GroupBox ox;

	private System.Windows.Forms.TextBox oy;

	private System.Windows.Forms.Label oz;

	private System.Windows.Forms.CheckBox pa;

	private PresentationControls.CheckBoxComboBox pb;

	private PresentationControls.CheckBoxComboBox pc;

	private System.Windows.Forms.Button pd;

	private System.Windows.Forms.ListBox pe;
    private CheckBox pf;
	private CheckBox pg;
    private RadioButton ph;
    private RadioButton pi;
	private GroupBox pj;
	private f pk;

	private System.Windows.Forms.RadioButton pl;

	private System.Windows.Forms.Button pm;

	private FilterableDataGrid pn;
	
	private System.Windows.Forms.GroupBox po;

	private System.Windows.Forms.RadioButton pp;

	private System.Windows.Forms.RadioButton pq;

	private System.Windows.Forms.TextBox pr;

	/// <summary>
	/// Created with each form instance and closed in Dispose, so it lives exactly as long as the
	/// form.
	/// </summary>
	private c pu = new c();

	/// <summary>
	/// Created with each form instance and, unlike pu, not closed in Dispose.
	/// </summary>
	private ar pw = new ar();

	/// <summary>
	/// Backing value for the ry pair; starts as an empty string, so ry() never returns null unless
	/// null is passed to ry(string).
	/// </summary>
	private string pz = "";

	private string qa = "";

	private System.Windows.Forms.PictureBox ps;

	private Button pt;

	/// <summary>
	/// Has no initializer, so it can be null at Dispose time; Dispose checks for that before
	/// calling Close.
	/// </summary>
	private k pv;

	private bool qc = false;

	private PictureBox qf;

	private Label qg;

	private GroupBox qh;

	private ListBox qi;

	private b qj;

	private RadioButton qk;

	private RadioButton ql;

	private RadioButton qm;

	private RadioButton qn;

	private Button qo;

	private Label qp;

	private TextBox qq;

	private Label qr;

	private TextBox qs;

	private Label qt;

	private GroupBox qu;

	private TreeView qv;

	private Button qw;

	private Button qx;
	
	private TextBox qy;

	private ax qz;

	private TextBox ra;

	/// <summary>
	/// A single shared ASCIIEncoding instance per form, reused rather than created at each use.
	/// </summary>
	private System.Text.ASCIIEncoding qd = new System.Text.ASCIIEncoding();

	/// <summary>
	/// The platform path separator as a one-character string, for joining path parts by
	/// concatenation.
	/// </summary>
	private string qe = System.IO.Path.DirectorySeparatorChar.ToString();

	/// <summary>
	/// ToolTip built at field initialization, so it exists before either constructor body runs.
	/// </summary>
	private System.Windows.Forms.ToolTip rx = new System.Windows.Forms.ToolTip();

	private GroupBox rb;

	private Label rc;
	
	private TextBox rd;

	private Label re;

	private Label rf;
	
	private Label rg;
	
	private Label rh;
	
	private CheckBox ri;
	
	private TextBox rj;

	private GroupBox rk;

	private RadioButton rl;

	private RadioButton rm;

	private RadioButton rn;

	private RadioButton ro;

	private GroupBox rp;

	private RadioButton rq;
	
	private RadioButton rr;

	private RadioButton rs;
	private Button rt;
	private TextBox ru;
	private Label rv;
	private Label rw;

	/// <summary>
	/// Parameterless constructor; it runs zk with no other setup.
	/// </summary>
	public ap() {
		zk();
	}

	/// <summary>
	/// With a null or empty value this constructor only stores the value; zk and zm are both
	/// skipped.
	/// </summary>
	public ap(string value) {
		// Stored first, so pz already holds the value while zk and zm run.
		ry(value);

		// Same guard as the next line, so zk and zm run together or not at all.
		if (!string.IsNullOrEmpty(value)) zk();
		if (!string.IsNullOrEmpty(value)) zm(value);
	}

	/// <summary>
	/// Simple name of the executing assembly, read once when the class is first used.
	/// </summary>
	private static string px = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name.ToString();

	/// <summary>
	/// The assembly name concatenated with the string that o.dx returns for a fixed integer
	/// argument; computed once per process.
	/// </summary>
	private static string py = px + o.dx(-155803901);

	/// <summary>
	/// Static, so every form instance sees the same value; it is separate from the instance field
	/// qz of the same type.
	/// </summary>
	private static ax qb = ax.Demo;

	/// <summary>
	/// Getter half of the ry pair; it returns pz exactly as stored, with no copy or check.
	/// </summary>
	public string ry() {
		return pz;
	}

	/// <summary>
	/// Setter half of the ry pair; it overwrites pz with no check, so null is accepted and stored.
	/// </summary>
	public void ry(string value) {
		pz = value;
	}

	/// <summary>
	/// Adjusts the native window class style the form is created with; it is read when the window
	/// handle is created.
	/// </summary>
	protected override CreateParams CreateParams {
		get {
			CreateParams a = base.CreateParams;
			// OR keeps every class-style bit the base set and adds bit 512; for example, base bits
			// 8 give 8 | 512 = 520.
			a.ClassStyle |= 512;

			return a;
		}
	}

	/// <summary>
	/// Order matters: own resources are released first, then base.Dispose tears down the form
	/// itself.
	/// </summary>
	protected override void Dispose(bool disposing) {
		// The container is released only on the explicit dispose path (disposing true), not when
		// called from finalization.
		if (disposing && hs != null) hs.Dispose();
		// pu and pv are closed whether disposing is true or false, unlike the container above.
		if (pu != null) pu.Close();
		// The null check skips Close when pv was never set.
		if (pv != null) pv.Close();

		// Called last so the base Form cleanup still runs after the helpers are closed.
		base.Dispose(disposing);
	}
}
