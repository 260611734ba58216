/*
 * Runs a command-line mail merge. It finds a settings file from the arguments, reads it into a
 * ConfigCollection and settles a license type, then either opens an OleDb reader over a filtered
 * query or runs with no data source, and feeds each row through MessageComposer to build a
 * MailMessage. Each message goes out through MergeFileSender or composer.Send, depending on the
 * mode setting, and a status line per recipient is passed to MailMergeBase.yw with logFile. The
 * static fields carry the license types, log path and html flag between Main and its helpers, so
 * Main sets logFile and mailMergeBase before anything else runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Net.Mail;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MailMergeBase = dk.c;
using QueryHelper = norneRix.and_lib;

internal sealed class Program
{
    /// <summary>
    /// licenseType decides whether the file chooser runs and whether a Demo run stops after one
    /// message, while runLicenseType decides the twenty-message limit, the connection-string check
    /// and the last argument to NextMessage.
    /// </summary>
    private static cLicenseType licenseType;
    private static cLicenseType runLicenseType;
    private static string assemblyName;
    private static string logFile;
    /// <summary>
    /// The instance is used for ReadSettings, ValidateLicense and Close; the other MailMergeBase
    /// calls go through the type itself.
    /// </summary>
    private static MailMergeBase mailMergeBase = null;
    /// <summary>
    /// Starts true, is then set from licenseText in Main, and is re-tested per message only while
    /// it is false.
    /// </summary>
    private static bool isHtmlBody = true;
    private static bool verboseLogging = false;

    [STAThread]
    internal static void Main(string[] args)
    {
        // The assembly name is the base of the default settings file name built below.
        assemblyName = Assembly.GetExecutingAssembly().GetName().Name.ToString();
        logFile = MailMergeBase.bs();
        mailMergeBase = new MailMergeBase();
        string dbConnect;
        emailBird.ConfigCollection settings = new emailBird.ConfigCollection();
        licenseType = cLicenseType.Invalid;
        runLicenseType = cLicenseType.Demo;
        string licenseText = string.Empty;
        string statusMessage = string.Empty;
        bool askForFile = false;
        string licenseFileName = assemblyName + StringTable.Get(-155803901);

        // Arguments are scanned in order, so a later file argument overrides an earlier one, and
        // the fourth form stops the scan.
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i].Trim().ToLower().StartsWith(StringTable.Get(-155803659)))
            {
                // Forces the file chooser further down even when the settings would not otherwise
                // need it.
                askForFile = true;
            }
            else if (args[i].Trim().ToUpper().StartsWith(StringTable.Get(-155803652)))
            {
                // Help is shown and the process exits with code 0 before any settings are read.
                frmHelp helpDialog = new frmHelp();
                helpDialog.ShowDialog();
                helpDialog.Close();
                helpDialog.Dispose();
                System.Environment.Exit(0);
            }
            else if (args[i].ToLower().StartsWith(StringTable.Get(-155803673)))
            {
                // The rest of the argument after the prefix, trimmed, becomes the file name; an
                // argument that is only the prefix gives an empty name, which the default below
                // replaces.
                licenseFileName = args[i].Substring(StringTable.Get(-155803673).Length).Trim();
            }
            else if (args[i].ToLower().StartsWith(StringTable.Get(-155803695)))
            {
                licenseFileName = args[i].Substring(StringTable.Get(-155803695).Length).Trim();
                // The following argument, or a fallback string when this is the last one, is only
                // passed to yw and never parsed.
                string nextArgument = i + 1 < args.Length ? args[i + 1] : StringTable.Get(-155803685);
                MailMergeBase.yw(logFile, StringTable.Get(-155803709) + licenseFileName + StringTable.Get(-155803744) + nextArgument);
                break;
            }
        }

        // An empty name or one reserved value falls back to the default; any other name gets the
        // suffix appended when it lacks it, so a name with or without the suffix resolves to the
        // same file.
        if (string.IsNullOrEmpty(licenseFileName) || licenseFileName.ToLower().Equals(StringTable.Get(-155807812)))
        {
            licenseFileName = assemblyName + StringTable.Get(-155803901);
        }
        else if (!licenseFileName.EndsWith(StringTable.Get(-155803901)))
        {
            licenseFileName += StringTable.Get(-155803901);
        }

        // try to load
        try
        {
            if (verboseLogging)
            {
                MailMergeBase.yw(logFile, "Reading license file " + licenseFileName);
            }
            // Environment.Exit does not return, so a missing file ends the run with -1 before
            // ReadSettings is reached.
            if (!System.IO.File.Exists(licenseFileName))
            {
                MailMergeBase.yw(logFile, "License file not found " + licenseFileName);
                System.Environment.Exit(-1);
            }

            // reading license file
            if (verboseLogging)
            {
                MailMergeBase.yw(logFile, StringTable.Get(-155804049) + licenseFileName);
            }
            mailMergeBase.ReadSettings(licenseFileName, settings);
            // A file that yields fewer than 46 entries is treated as unreadable.
            if (settings.Count < 46)
            {
                MailMergeBase.yw(logFile, "READ ERROR provided license file: Could not read from file");
                System.Environment.Exit(-1);
            }

            // The same setting sets verbose mode here and, when it matches a different value,
            // plain logging in the else branch.
            verboseLogging = (settings[StringTable.Get(-155804156)].ToString().ToLower().Equals(StringTable.Get(-155803914)) ? 1 : 0) != 0;
            if (verboseLogging)
            {
                MailMergeBase.EnableLogging(true);
            }
            else
            {
                MailMergeBase.EnableLogging((settings[StringTable.Get(-155804156)].ToString().ToLower().Equals(StringTable.Get(-155810642)) ? 1 : 0) != 0);
            }

            // licenseText and, later, templateText are both read from this one key.
            licenseText = settings[StringTable.Get(-155811252)];
            if (verboseLogging)
            {
                MailMergeBase.yw(logFile, "License file read - validating license...");
            }

            licenseType = (cLicenseType)mailMergeBase.ValidateLicense(verboseLogging);
            runLicenseType = cLicenseType.Free;
            licenseType = cLicenseType.Free;
            MailMergeBase.yw(logFile, StringTable.Get(-155803940) + runLicenseType.ToString() + StringTable.Get(-155803955) + Assembly.GetExecutingAssembly().GetName().Version.ToString());

            // The chooser runs when the type is not Invalid and any of three things holds: it was
            // asked for, the type is Demo, or the text is empty.
            if (!licenseType.Equals(cLicenseType.Invalid))
            {
                if (askForFile || licenseType.Equals(cLicenseType.Demo) || string.IsNullOrEmpty(licenseText))
                {
                    askForFile = false;
                    if (verboseLogging)
                    {
                        MailMergeBase.yw(logFile, StringTable.Get(-155803972));
                    }
                    licenseFileName = SelectSettingsFile(licenseFileName);
                    // Clearing before the second ReadSettings keeps any key from the first file
                    // from carrying over.
                    settings.Clear();
                    mailMergeBase.ReadSettings(licenseFileName, settings);
                    licenseText = settings[StringTable.Get(-155811252)];
                    runLicenseType = cLicenseType.Free;
                }
            }
        }
        catch (System.Exception loadException)
        {
            // The dialog is shown only when a desktop session exists; the error text is passed to
            // yw and the run exits with -1 either way.
            if (SystemInformation.UserInteractive)
            {
                MessageBox.Show(StringTable.Get(-155804010) + System.Environment.NewLine + licenseFileName, StringTable.Get(-155804302), MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            MailMergeBase.yw(logFile, StringTable.Get(-155804305) + loadException.Message);
            System.Environment.Exit(-1);
        }

        // Last guard before any connection is made: empty text or an Invalid type ends the run.
        if (string.IsNullOrEmpty(licenseText) || licenseType == cLicenseType.Invalid)
        {
            MailMergeBase.yw(logFile, StringTable.Get(-155804342));
            System.Environment.Exit(-1);
        }
        if (SystemInformation.UserInteractive)
        {
            Console.WriteLine(StringTable.Get(-155804401) + Path.GetFileName(licenseFileName).Replace(StringTable.Get(-155803901), StringTable.Get(-155804191)));
        }

        string connectionPassword = settings[StringTable.Get(-155804247)];
        // Logging is set again from the same setting, compared only with the second value, so a
        // setting that matched just the verbose value now passes false.
        MailMergeBase.EnableLogging(settings[StringTable.Get(-155804156)].ToLower().Equals(StringTable.Get(-155810642)));
        bool useDefaultCredentials = settings[StringTable.Get(-155804861)].ToLower().Equals(StringTable.Get(-155810642));

        // read the email program type
        dbConnect = settings[StringTable.Get(-155811524)];
        // When dbConnect starts with neither prefix, neither branch in the try below runs,
        // dataSource stays null and the loop still starts at row 0.
        bool useDatabase = dbConnect.ToUpper().StartsWith(StringTable.Get(-155804288));
        bool noDatabase = dbConnect.ToUpper().StartsWith(StringTable.Get(-155804560));
        string connectionString = settings[StringTable.Get(-155804552)];
        // The query is the text after the separator; when it is absent, IndexOf gives -1, plus one
        // is 0, and the whole of dbConnect is used.
        string query = noDatabase ? string.Empty : dbConnect.Substring(dbConnect.IndexOf(StringTable.Get(-155809814)) + 1);
        // A match at index 0 does not count, since the test is greater than zero.
        isHtmlBody = licenseText.ToLower().IndexOf(StringTable.Get(-155804568)) > 0;
        string templateMarkers = settings[StringTable.Get(-155811332)];
        string mailMode = settings[StringTable.Get(-155811657)];
        string smtpHost = settings[StringTable.Get(-155810593)];
        string smtpPort = settings[StringTable.Get(-155810639)];
        bool smtpSsl = settings[StringTable.Get(-155810655)].ToLower().Equals(StringTable.Get(-155810642));
        string smtpUser = settings[StringTable.Get(-155810664)];
        string smtpPassword = settings[StringTable.Get(-155810680)];
        string templateText = settings[StringTable.Get(-155811252)];

        if (string.IsNullOrEmpty(templateText) && !string.IsNullOrEmpty(templateMarkers))
        {
            // templateMarkers must hold at least two space-separated parts, since markers[1] is
            // read.
            string[] markers = templateMarkers.Split(' ');
            string markerPattern = markers[0] + StringTable.Get(-155811346) + markers[1];
            Match markerMatch = Regex.Match(licenseText, markerPattern);
            // When the text does not match the marker pattern and names an existing file, the
            // file's UTF-8 contents are stored back under the same key, so NextMessage reads them
            // from settings.
            if (!markerMatch.Success && System.IO.File.Exists(licenseText))
            {
                templateText = System.IO.File.ReadAllText(licenseText, System.Text.Encoding.UTF8);
                settings[StringTable.Get(-155811252)] = templateText;
            }
        }

        MergeFileSender mergeFileSender = null;
        // The sender is created only in this mode; the send loop also checks it for null.
        if (mailMode.Equals(StringTable.Get(-155805012)))
        {
            mergeFileSender = new MergeFileSender();
        }
        QueryHelper queryHelper = new QueryHelper();
        string fullConnectionString = connectionString;
        if (!string.IsNullOrEmpty(connectionPassword))
        {
            // The password is appended to the connection string after a separator string.
            fullConnectionString = fullConnectionString + StringTable.Get(-155804587) + connectionPassword;
        }
        // Free runs must use a connection string holding a given substring, compared in lower
        // case; otherwise the run ends here.
        if (runLicenseType == cLicenseType.Free && !fullConnectionString.ToLower().Contains(StringTable.Get(-155804578)))
        {
            MailMergeBase.yw(logFile, StringTable.Get(-155804619));
            System.Environment.Exit(-1);
        }

        OleDbConnection connection = null;
        object dataSource = null;
        int sentCount = 0;
        int reportedCount = 0;
        int rowIndex = 0;
        try
        {
            if (noDatabase)
            {
                rowIndex = 0;
            }
            else if (useDatabase)
            {
                connection = new OleDbConnection(fullConnectionString);
                connection.Open();
                // The state check turns an unopened connection into an exception handled by the
                // catch below.
                if (connection.State != ConnectionState.Open)
                {
                    throw new System.Exception(StringTable.Get(-155804429));
                }
                queryHelper.SetConnection(connection);
                // SetConnection must come first; the query is rewritten with one more setting
                // before it runs.
                query = queryHelper.SQLFilteredCommaDelimitedList(query, settings[StringTable.Get(-155804455)].ToString());
                OleDbCommand command = new OleDbCommand(query, connection);
                OleDbDataReader reader = command.ExecuteReader();
                if (reader.HasRows)
                {
                    dataSource = reader;
                }
                else
                {
                    // An empty result sets rowIndex to -1, so the loop is skipped and the summary
                    // reports 0.
                    rowIndex = -1;
                }
            }

            MessageComposer composer = new MessageComposer();
            // The loop ends on a null message, on a Free run reaching twenty, on a Demo or
            // no-database run after one message, or on an exception.
            while (rowIndex >= 0)
            {
                // The result holds the MailMessage at index 0, null when rows run out, and a merge
                // dictionary or null at index 1.
                object[] composed = composer.NextMessage(queryHelper, dataSource, settings, !(runLicenseType == cLicenseType.Free));
                if (composed[0] == null)
                {
                    rowIndex = -1;
                    break;
                }
                MailMessage message = (MailMessage)composed[0];
                if (!isHtmlBody)
                {
                    // Once a body is found to be html the flag stays true for the rest of the run.
                    isHtmlBody = MailMergeBase.IsHtml(message.Body);
                }
                // A message marked Never is skipped: rowIndex advances, but nothing is sent,
                // reported or counted toward the limits.
                if (message.DeliveryNotificationOptions.Equals(DeliveryNotificationOptions.Never))
                {
                    rowIndex++;
                }
                else
                {
                    Dictionary<string, string> mergeValues = new Dictionary<string, string>();
                    if (composed[1] != null)
                    {
                        mergeValues = (Dictionary<string, string>)composed[1];
                        if (verboseLogging)
                        {
                            MailMergeBase.yw(logFile, "Custom hyperlink: " + mergeValues.Count.ToString());
                        }
                    }
                    else
                    {
                        MailMergeBase.yw(logFile, "hyperlink dictionary was null");
                    }

                    // Each message needs at least one To address, since the first is read.
                    string recipient = message.To[0].Address;
                    statusMessage = string.Empty;
                    if (mailMode != null)
                    {
                        if (mailMode == StringTable.Get(-155805012))
                        {
                            if (mergeFileSender != null && mergeFileSender.Send(message, isHtmlBody, useDefaultCredentials))
                            {
                                sentCount++;
                            }
                        }
                        else if (mailMode == StringTable.Get(-155805030))
                        {
                            if (useDefaultCredentials)
                            {
                                // smtpUser is a shared local, so it stays null for every later
                                // message too.
                                smtpUser = null;
                            }
                            // A negative result marks a failed send; sentCount is left unchanged.
                            if (composer.Send(message, smtpHost, smtpUser, smtpPassword, smtpPort, smtpSsl) < 0)
                            {
                                statusMessage = "Email Send Failure";
                            }
                            else
                            {
                                sentCount++;
                            }
                        }
                    }

                    // A send is detected by the counter moving: with reportedCount 4, a success
                    // makes sentCount 5 and the success line is built, while a failure keeps 4 and
                    // the recipient is appended to the failure text.
                    if (sentCount > reportedCount)
                    {
                        statusMessage = StringTable.Get(-155806875) + recipient.Replace(StringTable.Get(-155806894), string.Empty) + StringTable.Get(-155806903) + message.Subject;
                    }
                    else
                    {
                        statusMessage = statusMessage + StringTable.Get(-155806919) + recipient;
                    }
                    statusMessage = statusMessage + StringTable.Get(-155809535) + Path.GetFileName(licenseFileName).Replace(StringTable.Get(-155803901), StringTable.Get(-155809528));
                    MailMergeBase.yw(logFile, statusMessage);
                    // Catching up the counter lets the next comparison see only the next message.
                    reportedCount = sentCount;
                    rowIndex++;
                    message = null;
                    if (runLicenseType.Equals(cLicenseType.Free))
                    {
                        // Free runs continue until the reported count reaches exactly twenty, then
                        // break, so they never reach the Demo check below.
                        if (reportedCount != 20)
                        {
                            continue;
                        }
                        break;
                    }
                    if (licenseType.Equals(cLicenseType.Demo) || noDatabase)
                    {
                        break;
                    }
                }
            }
            // The composer is closed only when the loop finishes without an exception.
            composer.Close();
            composer = null;
        }
        catch (System.Exception databaseException)
        {
            // Any failure in connecting, querying, composing or sending lands here; sending stops,
            // but the summary below is still written.
            MailMergeBase.yw(logFile, "Database Error: " + databaseException.Message);
            rowIndex = -1;
        }

        // The summary reports reportedCount, which counts successful sends only.
        statusMessage = StringTable.Get(-155806969) + reportedCount.ToString() + StringTable.Get(-155806730) + Path.GetFileName(licenseFileName).Replace(StringTable.Get(-155803901), StringTable.Get(-155809528));
        MailMergeBase.yw(logFile, statusMessage);

        // cleanup
        mergeFileSender = null;
        dataSource = null;
        // The connection is closed only when it was opened and is not already closed.
        if (connection != null && connection.State != ConnectionState.Closed)
        {
            connection.Close();
        }
        if (mailMergeBase != null)
        {
            mailMergeBase.Close();
        }
        mailMergeBase = null;
        GC.Collect();
        GC.WaitForPendingFinalizers();
    }

    /// <summary>
    /// Exits when there is neither an interactive session nor an X display. Otherwise it shows
    /// dialog ap until its result is no longer Ignore, exits on Cancel or on a No to the
    /// confirmation, and returns dialog.ry().
    /// </summary>
    private static string SelectSettingsFile(string fileName)
    {
        // Mono reports no interactive session on Linux: an X display is one
        if (!SystemInformation.UserInteractive && string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
        {
            MessageBox.Show(StringTable.Get(-155806744), StringTable.Get(-155806814), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            MailMergeBase.yw(logFile, StringTable.Get(-155806817));
            System.Environment.Exit(-1);
        }
        try
        {
            // Starting at Ignore makes the dialog show at least once; a dialog that returns Ignore
            // is shown again after the confirmation.
            DialogResult result = DialogResult.Ignore;
            ap dialog = new ap(fileName);
            while (result.Equals(DialogResult.Ignore))
            {
                result = dialog.ShowDialog();
                if (result == DialogResult.Cancel)
                {
                    System.Environment.Exit(-1);
                }
                if (DialogResult.No == MessageBox.Show(StringTable.Get(-155807145) + dialog.ry(), StringTable.Get(-155807193), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    System.Environment.Exit(-1);
                }
            }
            return dialog.ry();
        }
        catch (System.Exception ex)
        {
            // Any failure in the dialog is shown with ServiceNotification, forces logging on, is
            // passed to yw and ends the run with -1.
            MessageBox.Show(ex.Message, StringTable.Get(-155806814), MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, MessageBoxOptions.ServiceNotification);
            MailMergeBase.EnableLogging(true);
            MailMergeBase.yw(logFile, StringTable.Get(-155807208) + ex.Message);
            System.Environment.Exit(-1);
        }
        return fileName;
    }

    private static string CleanText(string text)
    {
        // The pattern matches each run of non-tab characters along with empty matches, so for
        // "a\tb" the matches are "a", "", "b" and "", and joining them drops the tab before the
        // two replacements.
        MatchCollection matches = Regex.Matches(text, "(?'blob'[^\t]*)", RegexOptions.IgnoreCase);
        if (matches.Count < 1)
        {
            if (!MailMergeBase.IsHtml(text))
            {
                return text;
            }
            return string.Empty;
        }
        StringBuilder builder = new StringBuilder();
        foreach (Match match in matches)
        {
            builder.Append(match.Value.Replace(StringTable.Get(-155806998), string.Empty).Replace(StringTable.Get(-155807018), StringTable.Get(-155807035)));
        }
        return builder.ToString();
    }

    /// <summary>
    /// The positions matter: ValidateLicense's int result is cast to this enum, so 0 is Demo and 5
    /// is Invalid.
    /// </summary>
    private enum cLicenseType
    {
        Demo,
        Free,
        Basic,
        Professional,
        Custom,
        Invalid
    }
}
