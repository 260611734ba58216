using System.Windows.Forms;
using PresentationControls;
using WizardBase;
using GridViewExtensions;
using dk;

internal sealed partial class ap
{
	// norneRix.cs
	private OpenFileDialog butSourceFileBrowse { get { return this.ju; } }
	private TextBox bouncePopPassword { get { return this.nd; } }
	private RichTextBox recipientFile { get { return this.mw; } }
	private WebBrowser bouncePopPort { get { return this.ot; } }
	private WebBrowser bouncePop { get { return this.ot; } }
	private CheckBox bouncePopSSL { get { return this.oc; } }
	private RichTextBox bouncePopHost { get { return this.oa; } }
	private WebBrowser bouncePopLogin { get { return this.ky; } }
	private ErrorProvider pluginValidator { get { return this.nx; } }
	private ToolTip tooltipHandler { get { return this.rx; } }
	private WizardControl eaWizard { get { return this.mj; } }
	private WizardControl filesTab { get { return this.mj; } }
	private Button LimitWizard { get { return this.nw; } }
	private CheckBoxComboBox recipientList { get { return this.pc; } }
	private RadioButton outputP { get { return this.rq; } }
	private RadioButton smtpR { get { return this.rr; } }
	private RadioButton respectDeclaration { get { return this.qk; } }
	private RadioButton warmThank { get { return this.ql; } }
	private RadioButton internalNetwork { get { return this.qn; } }
	private TextBox consultURL { get { return this.no; } }
	private TextBox frameNumber { get { return this.nm; } }
	private TextBox gatewayAddress { get { return this.nh; } }
	private TextBox unSubEmail { get { return this.nf; } }
	private TextBox useURL { get { return this.na; } }
	private CheckBoxComboBox attachmentFiles { get { return this.pb; } }
	private CheckBox attachFile { get { return this.pf; } }
	private TextBox host { get { return this.jo; } }
	private FilterableDataGrid previewGrid { get { return this.pn; } }
	private f previewForm { get { return this.pk; } set { this.pk = value; } }
	private CheckBox integratedSecurity { get { return this.ja; } }
	private TextBox loginText { get { return this.ix; } }
	private TextBox passwordText { get { return this.iw; } }
	private TextBox legalTrial { get { return this.os; } }
	private Button useHost { get { return this.oq; } }
	private RichTextBox messageBody { get { return this.oe; } }
	private static ax activeUsageProfile { get { return qb; } }
	// the same controls as _workspace/Program.cs names them in ap.Joins.cs (same Tags, keys and roles)
	private ComboBox providerType { get { return this.ka; } }
	private CheckBoxComboBox providerOptions { get { return this.jk; } }
	private ComboBox connectionList { get { return this.jx; } }
	private TextBox outputPath { get { return this.ji; } }
	private ComboBox tableList { get { return this.jt; } }
	private Button butTest { get { return this.jv; } }
	private Button butConnect { get { return this.lm; } }
	private TextBox queryText { get { return this.lh; } }
	private ComboBox ExchangeAuthorite { get { return this.lk; } }
	private ComboBox columnList { get { return this.mf; } }
	private TextBox messageHeader { get { return this.ij; } }
	private TextBox senderName { get { return this.il; } }
	private TextBox ccAddresses { get { return this.ip; } }
	private TextBox subjectLine { get { return this.ir; } }
	private TextBox sourceColumn { get { return this.la; } }
	private TextBox attachmentColumn { get { return this.ld; } }
	private TextBox amountColumn { get { return this.lf; } }
	private TextBox sqlFilter { get { return this.lz; } }
	private CheckBox pictureOption { get { return this.mg; } }
	private CheckBox rsvpOption { get { return this.mh; } }
	// norneRix.cs only
	private Button butOriginalFilepath { get { return this.kb; } }
	private GroupBox sdPrefixName { get { return this.ox; } }
	private Label filter { get { return this.qp; } }
	private Button opath { get { return this.qo; } }
	private Button maleCount { get { return this.kx; } }
	private Button butBouncePopLocation { get { return this.mz; } }
	private Button butAttachedPathFile { get { return this.og; } }
	private Button fileSourceB { get { return this.pd; } }
	private Button mergeSource { get { return this.lo; } }
	private Button butOpenPath { get { return this.nz; } }
	private Button butImageFile { get { return this.pm; } }
	private TextBox dataSourceText { get { return this.rd; } }
	private TextBox databaseText { get { return this.ru; } }
	private Label sourceLabel { get { return this.ic; } }
	private Label databaseLabel { get { return this.id; } }
	private Label optionsLabel { get { return this.ie; } }
	private Label back { get { return this.ik; } }
	private Label providerHint { get { return this.im; } }
	private Label outputPathLabel { get { return this.kc; } }
	private Label connectionHint { get { return this.kd; } }
	private Label connectionName { get { return this.ke; } }
	private CheckBox useFile { get { return this.hv; } }
	// new controls: every ap.cs field of their type is taken
	private TextBox optionsText = new TextBox();
	private TextBox openPath = new TextBox();
	private TextBox outputServer = new TextBox();
	private TextBox outputTable = new TextBox();
	private TextBox bpReferalURL = new TextBox();
	private TextBox rawFileHeader = new TextBox();
	private CheckBox hasHeaderRow = new CheckBox();
	private CheckBox useOutputFile = new CheckBox();
	private CheckBox saveConnection = new CheckBox();
	private ComboBox sourceFeeder = new ComboBox();
}
