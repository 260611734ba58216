using System.Collections.Generic;

/// <summary>
/// The program's string table: one value per string id used in the sources (o.dx, StringTable.Get,
/// EncodedStrings.Get). Settings keys shared with frmUserSettings carry its literal key names.
/// </summary>
internal static class StringTable
{
    private static readonly Dictionary<int, string> values = new Dictionary<int, string>
    {
        { -155811783, "about:blank" },
        { -155811676, "NTLM" }, // delivery mode: SMTP with NTLM login
        { -155811657, "SendMode" }, // key: delivery mode
        { -155811572, "LIST|" }, // report parameter values given as a list
        { -155811555, "Schedule" }, // key
        { -155811539, "PreviewSource" }, // key: transient, removed before saving
        { -155811524, "dbConnect" }, // key: provider index,provider,extended props,file,table;query
        { -155811500, "AttachLog" }, // key
        { -155811485, "AttachFile" }, // key
        { -155811412, ":" }, // appended to a label or a step subtitle, and cut at again
        { -155811395, "PreviewMessage" }, // key: transient, removed before saving
        { -155811346, "(.+?)" }, // regex between the merge-field prefix and suffix
        { -155811340, "RANGE|" }, // report parameter values given as a range
        { -155811332, "MergeTags" }, // key: merge-field prefix and suffix, split on ' '
        { -155811312, "ddlSender" }, // key: From address
        { -155811298, "Subject" }, // key
        { -155811296, "EmailColumn" }, // key: To (recipient, usually a merge field)
        { -155811260, "|" }, // joins report parameter number and value
        { -155811252, "TemplatePath" }, // key: message template (text or file path)
        { -155811190, "Attachments" }, // key
        { -155811178, "Priority" }, // key
        { -155811145, "ReplyTo" }, // key
        { -155811127, "BCC" }, // key
        { -155811113, "SendValue" }, // key: value, ',' + value, or value + ',' + value
        { -155811102, "ScheduleTask" }, // key
        { -155811087, "CC" }, // key
        { -155810680, "SMTPPassword" }, // key
        { -155810664, "SMTPUser" }, // key
        { -155810655, "SMTPSSL" }, // key: yes/empty
        { -155810642, "yes" },
        { -155810639, "SMTPPort" }, // key
        { -155810604, "Data" }, // delivery mode value for oLogin AND the name prefix of the data steps
        { -155810593, "SMTPServer" }, // key: SMTP host
        { -155810269, "LicenseKey" }, // key: licence key, kept by the wizard
        { -155809822, " " },
        { -155809814, ";" }, // dbConnect: between table and query
        { -155809574, "/" }, // path separator (works on Windows and Mono)
        { -155809557, "," },
        { -155809535, " [" },
        { -155809528, "]" },
        { -155809511, "@" }, // stripped from report parameter names
        { -155809503, "Store" }, // report credentials: stored
        { -155809492, "None" }, // no data source / report credentials none
        { -155809472, "Integrated" }, // report credentials: Windows
        { -155809458, "Prompt" }, // report credentials: prompt
        { -155809452, "TestingFailed" }, // tag after a failed table test
        { -155809327, "\">" }, // closes an attribute: <base href="..."> and <default="...">
        { -155809305, "] <default=\"" },
        { -155807917, "\"" }, // end of the value attribute
        { -155807812, "default" }, // settings file option value meaning the default file
        { -155807749, "The settings file could not be created:" },
        { -155807208, "Settings wizard failed: " },
        { -155807193, "Run the merge" },
        { -155807145, "Run the merge now with this settings file?\r\n" },
        { -155807035, "<br />" },
        { -155807018, "\n" },
        { -155806998, "\r" },
        { -155806969, "Merge finished: " },
        { -155806919, " not sent to " },
        { -155806903, ", subject: " },
        { -155806894, "mailto:" }, // removed from the recipient in the log
        { -155806875, "Sent to " },
        { -155806817, "No desktop session for the settings wizard; merge stopped" },
        { -155806814, "norneRix" },
        { -155806744, "The settings hold no message template, and the settings wizard needs a desktop session." },
        { -155806730, " messages [" },
        { -155806473, "MailPriority" }, // merge-field control name 6, the priority box (not a settings key)
        { -155806412, "contacts.mdb" },
        { -155806248, "Microsoft.ACE.OLEDB" }, // provider kind prefix
        { -155805506, "This field is required." },
        { -155805453, "FREE" }, // licence value the new-data-source dialog may set
        { -155805030, "SMTP" }, // delivery mode: SMTP
        { -155805012, "Pickup" }, // delivery mode: .eml files into the pickup folder
        { -155804861, "UseDefaultCredentials" }, // key: yes/no
        { -155804807, "SSLCertificate" }, // key
        { -155804619, "The Free edition reads only Microsoft Jet data sources; merge stopped" },
        { -155804587, ";Jet OLEDB:Database Password=" },
        { -155804578, "microsoft.jet.oledb" },
        { -155804568, ".html" },
        { -155804560, "0" }, // dbConnect prefix: provider index 0 = None (no data source)
        { -155804552, "DataConnect" }, // key: OLE DB connection string
        { -155804455, "Filter" }, // key: And/Or + '||' + filters joined by '||'
        { -155804429, "The data source connection could not be opened." },
        { -155804401, "Merging with " },
        { -155804342, "No message template or no valid licence in the settings; merge stopped" },
        { -155804305, "Could not read the settings file: " },
        { -155804302, "Settings file" },
        { -155804288, "1" }, // dbConnect prefix: provider index 1 = Microsoft.Jet.OLEDB.4.0 (database)
        { -155804247, "conOMSS" }, // key: data source password
        { -155804191, " settings" },
        { -155804156, "Logging" }, // key: yes / no / verbose
        { -155804049, "Reading settings file " },
        { -155804010, "The settings file could not be read:" },
        { -155803972, "Opening the settings wizard" },
        { -155803955, " edition, version " },
        { -155803940, "Running the " },
        { -155803914, "verbose" }, // Logging value for verbose logging
        { -155803901, ".config" },
        { -155803744, "; next argument: " },
        { -155803709, "Settings file from the command line: " },
        { -155803695, "/run:" }, // option: settings file, ignore the rest
        { -155803685, "(none)" },
        { -155803673, "/config:" }, // option: settings file
        { -155803659, "/ask" }, // option: open the settings wizard
        { -155803652, "/H" }, // option: help (/h, /help)
        { -155803580, "Persist Security Info=False" },
        { -155803254, "Data source:" },
        { -155803182, "Database file:" },
        { -155802518, "Description" }, // key: [category] + encoded description
        { -155801900, "Start" }, // wizard step name: settings file
        { -155801750, "AttachmentList" }, // merge-field control name 11 (not a settings key)
        { -155801568, "Select a connection, then a table." },
        { -155801465, "Database:" },
        { -155801037, "End of the data" },
        { -155800999, "File:" },
        { -155800952, "XML" }, // report export format
        { -155800944, "Excel" }, // report export format; file connection kind
        { -155800932, "MHTML" }, // report export format
        { -155800922, "PDF (Acrobat)" }, // report export format
        { -155800886, "CSV" }, // report export format
        { -155800868, "Word" }, // report export format
        { -155800794, "MailSendValue" }, // merge-field control name 7, the send-value box (not a settings key)
        { -155800477, "MessageHeader" }, // merge-field control name 10 (not a settings key)
        { -155800075, "MessageBody" }, // merge-field control name 9 (not a settings key)
        { -155799710, "Server:" },
        { -155799019, "Delivery" }, // wizard step name: SMTP / pickup
        { -155798847, "License" }, // wizard step name: licence text
        { -155798636, "ReportParameters" }, // wizard step name
        { -155797435, "DataFields" }, // wizard step name: recipients and merge fields
        { -155797134, "DataFilter" }, // wizard step name: filter grid
        { -155796867, "DataLogin" }, // wizard step name: server login
        { -155796744, "DataSource" }, // wizard step name: data source
        { -155796428, "Preview of the first message" },
        { -155796314, "Reports" }, // wizard step name
        { -155796249, "PDF" },
        { -155796105, "Summary" }, // wizard step name
        { -155796076, "Body" }, // wizard step name: message body
        { -155796016, "HtmlBody" }, // merge-field control name 14 (not a settings key)
        { -155795540, "Message" }, // wizard step name: template, markers, addresses
        { -155795449, "Workbook" },
        { -155795430, "\nFile: " },
        { -155795415, "The Free edition cannot read this kind of file." },
        { -155795408, "|Access 2007 databases (*.accdb)|*.accdb" }, // removed from the filter for the Free edition
        { -155795393, ".accdb" },
        { -155795352, "Access databases (*.mdb)|*.mdb|Access 2007 databases (*.accdb)|*.accdb|Excel workbooks (*.xls)|*.xls|Text files (*.csv;*.txt)|*.csv;*.txt|All files (*.*)|*.*" },
        { -155795343, "Open the data source file" },
        { -155795306, "Images (*.png;*.jpg;*.gif)|*.png;*.jpg;*.gif|All files (*.*)|*.*" },
        { -155795272, "Select the Access database" },
        { -155795237, "Access databases (*.mdb)|*.mdb|All files (*.*)|*.*" },
        { -155795227, "Select the Excel workbook" },
        { -155795215, "Excel workbooks (*.xls)|*.xls|All files (*.*)|*.*" },
        { -155795171, "Preview failed: " },
        { -155795160, "<head><base href=\"" },
        { -155795145, "<head>" },
        { -155795131, "preview.htm" }, // preview template resource name
        { -155795115, "templates" }, // folder under help
        { -155795094, "~/" }, // template path relative to the program folder
        { -155795045, "Create this template file?" },
        { -155795016, "Select or name the message template" },
        { -155794988, "HTML files (*.htm;*.html)|*.htm;*.html|Text files (*.txt)|*.txt|All files (*.*)|*.*" },
        { -155794970, "Preview" },
        { -155794960, "The message preview failed: " },
        { -155794938, "Save the message body as" },
        { -155794910, "Text files (*.txt)|*.txt|HTML files (*.htm)|*.htm" },
        { -155794877, "Preview error: " },
        { -155794859, "No more messages" },
        { -155794843, "Next message" },
        { -155794804, "Save the settings as" },
        { -155794780, "Settings files (*.config)|*.config" },
        { -155794757, ".txt" },
        { -155794737, ".htm" },
        { -155794728, "</body></html>" },
        { -155794713, "<html><body>" },
        { -155794677, "Settings not saved" },
        { -155794641, "Some entries are missing or not valid; see the marked fields." },
        { -155794636, "Accept the licence terms to continue." },
        { -155794621, "Prompt text:" },
        { -155794599, "RichText" }, // Crystal export format
        { -155794582, "Database login" },
        { -155794575, "Report list" },
        { -155794546, "Cancel" },
        { -155794540, "Discard the changes and close the wizard?" },
        { -155794517, "Windows" },
        { -155794476, "https://example.com/norneRix" }, // product web page (unknown)
        { -155794459, "PreviewRows" }, // key: transient, removed before saving
        { -155794431, "_" },
        { -155794423, "Use the existing settings file?" },
        { -155794416, "Filters: " },
        { -155794400, "Help" },
        { -155794367, "Help could not be opened: " },
        { -155794349, "" }, // prefix of the help file / editor path that is started
        { -155794306, "xdg-open" }, // opens the help page, the product page and the body file (Mono on Linux)
        { -155794295, "*.config" },
        { -155794257, "New settings file" },
        { -155794244, "norneRix.config" }, // the default settings file
        { -155794230, "Copy settings" },
        { -155794222, "Select a saved settings file to copy." },
        { -155794172, "Text file: " },
        { -155794149, ".csv" },
        { -155794113, "Worksheets of the workbook" },
        { -155794105, "Excel workbook: select a worksheet." },
        { -155794086, "DSN" }, // provider kind: ODBC data source name
        { -155794079, "Text" }, // file connection kind
        { -155794065, "dBase" }, // file connection kind
        { -155794057, "Access" }, // file connection kind
        { -155794036, "" }, // help file name prefix: help/<step name>
        { -155794025, "No recipients were returned." },
        { -155793960, "Please wait..." },
        { -155793926, "Reading recipients..." },
        { -155793915, "Use a database password" },
        { -155793899, "Workbook file:" },
        { -155793885, "contacts.accdb" },
        { -155793878, "contacts.xls" },
        { -155793845, "Integrated security" },
        { -155793831, "Create this file?" },
        { -155793821, "Select or name the log file" },
        { -155793769, "Tables and views of the data source" },
        { -155793755, "/norneRix.config" }, // default settings file beside the program
        { -155793721, "Microsoft Access Driver (*.mdb)" },
        { -155793686, "Use the DSN's own login" },
        { -155793669, "Excel 8.0;HDR=YES" },
        { -155793622, "Word documents (*.doc;*.docx)|*.doc;*.docx|All files (*.*)|*.*" },
        { -155793585, "Select recipient list files" },
        { -155793582, "Recipient lists (*.txt;*.csv)|*.txt;*.csv|All files (*.*)|*.*" },
        { -155793543, "Select an image" },
        { -155793509, "Log files (*.log)|*.log|All files (*.*)|*.*" },
        { -155793481, "Select attachments" },
        { -155793469, "All files (*.*)|*.*" },
        { -155793432, "Select the document" },
        { -155793054, "Select the data source file." },
        { -155793040, "[" },
        { -155793032, "FILE" }, // data source kind: file
        { -155792906, ".xls" },
        { -155792877, "Serial" }, // delivery mode for oSerial
        { -155792867, "Share" }, // delivery mode for the remaining choice
        { -155792863, "." },
        { -155792760, " - " },
        { -155792735, "^\\[[^\\]]*\\]" }, // regex: [category] at the start of the description
        { -155792714, "||" }, // filter separator (operator||filter||filter)
        { -155792681, "HDR=YES" },
        { -155792375, "%2" },
        { -155792360, "WScript.Arguments(0)" },
        { -155792351, ".js" },
        { -155792341, "%1" },
        { -155792329, ".vbs" },
        { -155792291, "The converter file was not found." },
        { -155792282, "No conversion is selected; clear the converter path." },
        { -155792270, "The value is not valid." },
        { -155792189, "The report list was cleared." },
        { -155792149, "The converter does not use the expected arguments." },
        { -155792136, "WScript.Arguments(1)" },
        { -155792121, "Enter a port number." },
        { -155792103, "mailbody" }, // element id of the body in the preview HTML
        { -155792072, "Enter the message template (text or a file path)." },
        { -155792064, "Make a selection." },
        { -155792032, "Connect to the data source and refresh the table list." },
        { -155791976, "A report parameter has no value." },
        { -155791963, "] (no value)" },
        { -155791941, "Pm-" }, // linked subreport parameter prefix
        { -155791925, "Parameter" },
        { -155791913, ": " },
        { -155791906, "dbo." },
        { -155791880, "The report could not be opened: " },
        { -155791865, "help" }, // help folder beside the program
        { -155791830, "SERVER" }, // data source kind: server with login
        { -155791801, "Message,Body,Summary" }, // steps that keep the preview window
        { -155791742, "Enter a name for the settings file." },
        { -155791710, "no" },
        { -155791699, "TOP\\s+\\d+\\s+" }, // regex: the preview's row limit, removed from the saved query
        { -155791689, "dbUser" }, // key: data source user
        { -155791667, "Microsoft Excel" }, // provider kind prefix
        { -155791650, "SQLOLEDB" }, // provider kind prefix
        { -155791646, "Microsoft.Jet.OLEDB" }, // provider kind prefix
        { -155791633, "ODBC" }, // provider kind prefix
        { -155791632, "license.txt" }, // licence text in the help folder
        { -155791474, " * FROM " },
        { -155791469, "].[" },
        { -155791460, "SELECT TOP " },
        { -155791403, "TestingPassed" },
        { -155789012, "norneRix.Properties.Resources" }, // resource base name
        { -155788463, "value=\"" },
        { -155788449, " - created " },
        { -155788441, "Saved settings" },
        { -155788422, "General" }, // default category / tree root name
    };

    // an unknown id throws KeyNotFoundException
    internal static string Get(int id)
    {
        return values[id];
    }
}

internal static class o
{
    internal static string dx(int id) { return StringTable.Get(id); }
}

internal static class EncodedStrings
{
    internal static string Get(int id) { return StringTable.Get(id); }
}
