namespace dk
{
    using ICSharpCode.SharpZipLib.GZip;
    using ICSharpCode.SharpZipLib.Zip;
    using IScripting;
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.Xml;
    using LicenseType = global::ap.ax;

    internal sealed class c
    {
        private static string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
        private static string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        private static bool isLoaded = false;
        private static Assembly loadedAssembly = null;
        private static string settingsPath = (Assembly.GetExecutingAssembly().GetName().Name + @"\Settings.xml");
        private static TraceSource traceSource = null;
        private static ASCIIEncoding asciiEncoding = new ASCIIEncoding();
        private static bool loggingEnabled = true;
        private emailBird.ConfigCollection current;
        private static bool useCurrentOutlook = false;

        // the log file beside the program
        internal static string bs()
        {
            return AppDomain.CurrentDomain.BaseDirectory + assemblyName + ".log";
        }

        internal static void yw(string logFile, string text)
        {
            if (loggingEnabled)
            {
                File.AppendAllText(logFile, DateTime.Now.ToString("s") + " " + text + Environment.NewLine);
            }
        }

        internal static void EnableLogging(bool enabled)
        {
            loggingEnabled = enabled;
        }

        // reads the appSettings of a settings file into config
        internal void ReadSettings(string file, emailBird.ConfigCollection config)
        {
            XmlDocument document = new XmlDocument();
            document.Load(file);
            foreach (XmlElement add in document.SelectNodes("/configuration/appSettings/add"))
            {
                config[add.GetAttribute("key")] = add.GetAttribute("value");
            }
            this.current = config;
        }

        // writes config as the appSettings of a settings file, one key a line
        internal void WriteSettings(string file, emailBird.ConfigCollection config)
        {
            this.current = config;
            XmlWriterSettings writerSettings = new XmlWriterSettings();
            writerSettings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(file, writerSettings))
            {
                writer.WriteStartElement("configuration");
                writer.WriteStartElement("appSettings");
                foreach (string key in config.AllKeys)
                {
                    writer.WriteStartElement("add");
                    writer.WriteAttributeString("key", key);
                    writer.WriteAttributeString("value", config[key]);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        // decodes a description written by Encode
        internal static string Decode(string text)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(text));
        }

        internal static string Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        internal static bool PathExists(string path)
        {
            return File.Exists(path) || Directory.Exists(path);
        }

        internal static bool IsFullPath(string path)
        {
            return !string.IsNullOrEmpty(path) && path.IndexOfAny(Path.GetInvalidPathChars()) < 0 && Path.IsPathRooted(path);
        }

        internal static bool IsHtml(string text)
        {
            return Regex.IsMatch(text, @"<\s*(html|body|p|br|div|table|span|a)\b", RegexOptions.IgnoreCase);
        }

        // no licence key is issued: every run is the free edition (Program's cLicenseType.Free)
        internal int ValidateLicense(bool verbose)
        {
            if (verbose)
            {
                yw(bs(), "No licence key: free edition");
            }
            return 1;
        }

        // frmUserSettings: the licence level, from the same validation as Program's (no key: free edition)
        internal LicenseType GetLicenseType(bool verbose)
        {
            return (LicenseType)ValidateLicense(verbose);
        }

        // frmUserSettings: no service code is issued with the free edition, so none is valid
        internal static bool IsValidCode(string code)
        {
            return false;
        }

        // frmUserSettings: reads a settings file named with Windows separators; a missing file reads no keys
        internal void getConfigFileAppSettings(string file, emailBird.ConfigCollection config)
        {
            file = file.Replace('\\', Path.DirectorySeparatorChar);
            if (File.Exists(file))
            {
                ReadSettings(file, config);
            }
        }

        // frmUserSettings: whether the current Outlook session is used (settings key UseCurrentOutlook)
        internal static void flipSetting(bool useCurrent)
        {
            useCurrentOutlook = useCurrent;
        }

        // frmUserSettings: the client-side culling rules of ClientSideExclussions, one a line, without markup
        internal static string GetCullingText(string text)
        {
            return Regex.Replace(text, @"<[^>]*>|\{", string.Empty).Trim();
        }

        internal static string ReadTemplate(string file)
        {
            return File.ReadAllText(file);
        }

        internal static void ShowStatus(Control control, string text)
        {
            control.Text = text;
            control.Refresh();
        }

        internal void Close()
        {
            isLoaded = false;
            loadedAssembly = null;
        }

        // the data folder that window h reads and writes, made before h opens; the log trace flushed
        internal void PrepareDataWindow()
        {
            h.ShownSettings = this.current;
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + assemblyName);
            if (traceSource != null)
            {
                traceSource.Flush();
            }
        }
    }
}
