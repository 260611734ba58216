using dk;
using System.Windows.Forms;
using GridViewExtensions;
using PresentationControls;
using WizardBase;

// The readable names of the wizard's parts joined to the ap.cs fields they denote (see DESIGN.md, Joins).
internal sealed partial class ap {
	// _workspace/Program.cs
	private ErrorProvider epErrors { get { return this.nx; } }
	private WizardControl wizardControl1 { get { return this.mj; } }
	private Button PageSMTP { get { return this.nw; } }
	private FilterableDataGrid dg_Query { get { return this.pn; } }
	private TextBox txt_configFile { get { return this.ok; } }
	private TextBox txt_accConn { get { return this.jo; } }
	private GroupBox lbl_srtFilter { get { return this.pj; } }
	private RadioButton rbn_srtAll { get { return this.ph; } }
	private RadioButton rbn_srtAny { get { return this.pi; } }
	private RadioButton rbn_mailSetIgnr { get { return this.pl; } }
	private dk.f frm_preview { get { return this.pk; } }
	private ProgressBar pb_paragraph { get { return this.ob; } }
	private NumericUpDown nd_topRows { get { return this.kw; } }
	private OpenFileDialog dlg_opnFile { get { return this.ju; } }
	private Button btn_refresh { get { return this.jv; } }
	private ComboBox cbo_table { get { return this.jt; } }
	private ComboBox txt_dataSource { get { return this.jx; } }
	private ComboBox cbo_provider { get { return this.ka; } }
	private CheckBoxComboBox ckl_addMore { get { return this.jk; } }
	private TextBox txt_emlFile { get { return this.ji; } }
	private GroupBox pnl_setFromMainScreenFile { get { return this.jm; } }
	private TextBox txt_extendedProps { get { return this.lh; } }
	private CheckBox chk_noQuery { get { return this.ku; } }
	private Button btn_connect { get { return this.lm; } }
	private TextBox txt_dbUser { get { return this.ix; } }
	private TextBox txt_dbPassword { get { return this.iw; } }
	private CheckBox chk_noLogin { get { return this.ja; } }
	private GroupBox pnl_busy { get { return this.qu; } }
	private Button btn_busyCancel { get { return this.qx; } }
	private TextBox txt_content { get { return this.hw; } }
	private GroupBox pnl_readme { get { return this.po; } }
	private TextBox txt_readme { get { return this.pr; } }
	private TextBox txt_filterText { get { return this.qq; } }
	private TextBox txt_filterColumn { get { return this.qs; } }
	private TextBox txt_logFolder { get { return this.nf; } }
	private TextBox txt_logFile { get { return this.na; } }
	private TextBox txt_archivePath { get { return this.nd; } }
	private RichTextBox txt_msgBody { get { return this.mw; } }
	private WebBrowser wb_bodyMsg { get { return this.ot; } }
	private Button btn_updateBody { get { return this.mu; } }
	private Label lbl_msgBody { get { return this.ol; } }
	private Button btn_conn { get { return this.kz; } }
	private TextBox txt_mailFrom { get { return this.ij; } }
	private TextBox txt_mailTo { get { return this.il; } }
	private TextBox txt_mailCc { get { return this.ip; } }
	private TextBox txt_mailBcc { get { return this.ir; } }
	private TextBox txt_replyTo { get { return this.la; } }
	private TextBox txt_msgSubject { get { return this.ld; } }
	private TextBox txt_mailPriority { get { return this.lf; } }
	private CheckBoxComboBox txt_attachments { get { return this.pb; } }
	private CheckBox chk_attachFile { get { return this.mg; } }
	private CheckBox chk_attachLog { get { return this.mh; } }
	private CheckBox chk_archive { get { return this.mi; } }
	private ComboBox cbo_ZeroConfig { get { return this.kh; } }
	private TextBox txt_smtpHost { get { return this.kk; } }
	private TextBox txt_SMTPport { get { return this.kl; } }
	private CheckBox chk_defaultCredentials { get { return this.km; } }
	private TextBox txt_smtpUser { get { return this.kp; } }
	private TextBox txt_smtpPassword { get { return this.kr; } }
	private TextBox txt_smtpDomain { get { return this.hz; } }
	private TextBox txt_sslCert { get { return this.ia; } }
	private CheckBox chk_SMTPssl { get { return this.ig; } }
	private ComboBox cbo_colTo { get { return this.lk; } }
	private ComboBox cbo_colSort { get { return this.mf; } }
	private Button btn_addSort { get { return this.md; } }
	private TextBox txt_sendValue { get { return this.lz; } }
	private RadioButton rbn_sendValue;
	private RadioButton rbn_sendPrefixed;
	private RadioButton rbn_sendBoth;
	private CheckBox chk_useSchedule { get { return this.od; } }
	private CheckBox chk_customSchedule { get { return this.of; } }
	private Label lbl_schedule { get { return this.lu; } }
	private GroupBox pnl_schedule { get { return this.mp; } }
	private Label lbl_rowCount { get { return this.lr; } }
	private Label lbl_mailOutCount { get { return this.ls; } }
	private Label lbl_sendStatus { get { return this.lt; } }
	private string pathSeparator { get { return this.qe; } }
	private bool dbgMode { get { return this.qc; } }
	private string loadedKeys { get { return this.pz; } }
	private string contentKey { get { return py; } }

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
