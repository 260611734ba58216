using dk;
using System.Windows.Forms;
using GridViewExtensions;
using PresentationControls;
using WizardBase;

// The readable names of the wizard's controls, as its handlers use them, each joined to the ap.cs field it names.
internal sealed partial class ap {
	// the wizard, its validity flag, errors and tips
	private WizardControl wizardControl1 { get { return this.mj; } }
	private Button btn_stepValid { get { return this.nw; } }
	private ErrorProvider epErrors { get { return this.nx; } }
	private ErrorProvider pluginValidator { get { return this.nx; } }
	private ToolTip tooltipHandler { get { return this.rx; } }
	private ProgressBar pb_progress { get { return this.ob; } }
	private string pathSeparator { get { return this.qe; } }
	private bool dbgMode { get { return this.qc; } }
	private string loadedKeys { get { return this.pz; } }
	private string contentKey { get { return py; } }
	private static ax activeUsageProfile { get { return qb; } }

	// Start: the settings file, its description and group, the kind of data source; the saved settings files
	private TextBox txt_configFile { get { return this.ok; } }
	private TextBox txt_description { get { return this.qq; } }
	private TextBox txt_group { get { return this.qs; } }
	private ComboBox cbo_provider { get { return this.ka; } }
	private ComboBox providerType { get { return this.ka; } }
	private ComboBox connectionList { get { return this.jx; } }
	private CheckBoxComboBox ckl_addMore { get { return this.jk; } }
	private CheckBoxComboBox providerOptions { get { return this.jk; } }
	private Label connectionName { get { return this.ke; } }
	private GroupBox pnl_savedSettings { get { return this.qu; } }
	private Button btn_savedSettingsCancel { get { return this.qx; } }

	// DataLogin: the provider and the login of a server source
	private ComboBox cbo_serverProvider = new ComboBox();
	private Label sourceLabel { get { return this.ic; } }
	private TextBox dataSourceText { get { return this.rd; } }
	private Label databaseLabel { get { return this.id; } }
	private TextBox databaseText { get { return this.ru; } }
	private Label lbl_openPath { get { return this.ik; } }
	private TextBox openPath = new TextBox();
	private Button butOpenPath { get { return this.nz; } }
	private CheckBox useFile { get { return this.hv; } }
	private Label optionsLabel { get { return this.ie; } }
	private TextBox optionsText = new TextBox();
	private TextBox txt_dbUser { get { return this.ix; } }
	private TextBox loginText { get { return this.ix; } }
	private TextBox txt_dbPassword { get { return this.iw; } }
	private TextBox passwordText { get { return this.iw; } }
	private CheckBox chk_noLogin { get { return this.ja; } }
	private CheckBox integratedSecurity { get { return this.ja; } }
	private CheckBox saveConnection = new CheckBox();
	private Label providerHint { get { return this.im; } }

	// DataSource: the data file, the connection string, the tables and the rows shown
	private GroupBox pnl_setFromMainScreenFile { get { return this.jm; } }
	private Label lbl_dataFile { get { return this.kc; } }
	private TextBox txt_dataFile { get { return this.ji; } }
	private Button butOriginalFilepath { get { return this.kb; } }
	private OpenFileDialog dlg_opnFile { get { return this.ju; } }
	private OpenFileDialog butSourceFileBrowse { get { return this.ju; } }
	private CheckBox hasHeaderRow = new CheckBox();
	private Label connectionHint { get { return this.kd; } }
	private TextBox txt_accConn { get { return this.jo; } }
	private TextBox txt_extendedProps { get { return this.lh; } }
	private Button btn_connect { get { return this.lm; } }
	private Button butConnect { get { return this.lm; } }
	private Button btn_refresh { get { return this.jv; } }
	private Button butTest { get { return this.jv; } }
	private ComboBox cbo_table { get { return this.jt; } }
	private ComboBox tableList { get { return this.jt; } }
	private NumericUpDown nd_topRows { get { return this.kw; } }
	private CheckBox chk_noQuery { get { return this.ku; } }
	private CheckBox useOutputFile = new CheckBox();
	private TextBox outputServer = new TextBox();
	private TextBox outputTable = new TextBox();

	// DataFilter: the rows with their filter boxes
	private FilterableDataGrid dg_Query { get { return this.pn; } }
	private GroupBox lbl_srtFilter { get { return this.pj; } }
	private RadioButton rbn_srtAll { get { return this.ph; } }
	private RadioButton rbn_srtAny { get { return this.pi; } }
	private RadioButton rbn_mailSetIgnr { get { return this.pl; } }

	// DataFields: the recipient column, the columns and the merge-field window
	private ComboBox cbo_colTo { get { return this.lk; } }
	private ComboBox cbo_colSort { get { return this.mf; } }
	private ComboBox columnList { get { return this.mf; } }
	private Button btn_addSort { get { return this.md; } }
	private TextBox txt_sendValue { get { return this.lz; } }
	private RadioButton rbn_sendValue;
	private RadioButton rbn_sendPrefixed;
	private RadioButton rbn_sendBoth;
	private f frm_fields { get { return this.pk; } set { this.pk = value; } }

	// Message: the template, the merge-field markers, the addresses and the attachments
	private TextBox txt_template { get { return this.nd; } }
	private Button btn_browseTemplate { get { return this.mz; } }
	private Button btn_newTemplate { get { return this.og; } }
	private TextBox txt_mergePrefix { get { return this.nf; } }
	private TextBox txt_mergeSuffix { get { return this.na; } }
	private TextBox txt_mailFrom { get { return this.ij; } }
	private TextBox txt_mailTo { get { return this.il; } }
	private TextBox txt_mailCc { get { return this.ip; } }
	private TextBox txt_mailBcc { get { return this.ir; } }
	private TextBox txt_replyTo { get { return this.la; } }
	private TextBox txt_msgSubject { get { return this.ld; } }
	private TextBox txt_mailPriority { get { return this.lf; } }
	private TextBox rawFileHeader = new TextBox();
	private CheckBoxComboBox txt_attachments { get { return this.pb; } }
	private CheckBoxComboBox attachmentFiles { get { return this.pb; } }
	private Button btn_browseAttachments { get { return this.pd; } }
	private CheckBox chk_attachments { get { return this.pf; } }
	private CheckBox chk_attachFile { get { return this.mg; } }
	private CheckBox chk_attachLog { get { return this.mh; } }
	private Button butImageFile { get { return this.pm; } }

	// Body: the message body as text or HTML
	private Label lbl_msgBody { get { return this.ol; } }
	private CheckBox chk_htmlBody { get { return this.oc; } }
	private RichTextBox txt_msgBody { get { return this.mw; } }
	private WebBrowser wb_bodyMsg { get { return this.ot; } }
	private RichTextBox messageBody { get { return this.oe; } }
	private Button btn_updateBody { get { return this.mu; } }

	// Delivery: the pickup folder or an SMTP server
	private ComboBox cbo_delivery { get { return this.kh; } }
	private TextBox txt_smtpHost { get { return this.kk; } }
	private TextBox txt_SMTPport { get { return this.kl; } }
	private CheckBox chk_SMTPssl { get { return this.ig; } }
	private TextBox txt_sslCert { get { return this.ia; } }
	private CheckBox chk_defaultCredentials { get { return this.km; } }
	private TextBox txt_smtpUser { get { return this.kp; } }
	private TextBox txt_smtpPassword { get { return this.kr; } }
	private TextBox txt_smtpDomain { get { return this.hz; } }

	// Logging: the log and the reports
	private CheckBox chk_logging { get { return this.mi; } }
	private TextBox txt_logFile = new TextBox();
	private Button btn_browseLogFile { get { return this.lo; } }
	private CheckBox chk_useSchedule { get { return this.od; } }
	private CheckBox chk_customSchedule { get { return this.of; } }

	// Reports: the report source, its login, the export and the converter
	private RadioButton rbn_reportServer { get { return this.rq; } }
	private RadioButton rbn_reportFiles { get { return this.rr; } }
	private RadioButton rbn_loginStore { get { return this.qk; } }
	private RadioButton rbn_loginPrompt { get { return this.ql; } }
	private RadioButton rbn_loginNone { get { return this.qn; } }
	private TextBox txt_reportUser { get { return this.no; } }
	private TextBox txt_reportPassword { get { return this.nm; } }
	private TextBox txt_reportServer { get { return this.nh; } }
	private GroupBox pnl_schedule { get { return this.mp; } }
	private Label lbl_schedule { get { return this.lu; } }
	private TextBox txt_converter { get { return this.os; } }
	private Button btn_converter { get { return this.oq; } }

	// ReportParameters: the reports and their parameters
	private GroupBox pnl_reports { get { return this.ox; } }
	private CheckBoxComboBox ckl_reports { get { return this.pc; } }
	private Button btn_browseReports { get { return this.qo; } }
	private Button btn_addReports { get { return this.kx; } }
	private Label lbl_reportStatus { get { return this.qp; } }

	// Summary: the first message and the counts
	private Button btn_nextMessage { get { return this.kz; } }
	private RichTextBox txt_preview { get { return this.oa; } }
	private WebBrowser wb_preview { get { return this.ky; } }
	private Label lbl_rowCount { get { return this.lr; } }
	private Label lbl_mailOutCount { get { return this.ls; } }
	private Label lbl_sendStatus { get { return this.lt; } }

	// License: the licence key and terms
	private TextBox txt_content { get { return this.hw; } }
	private GroupBox pnl_readme { get { return this.po; } }
	private TextBox txt_readme { get { return this.pr; } }
}
