namespace dk
{
    using Microsoft.Win32;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Net;
    using System.Resources;
    using System.Security.Cryptography;
    using System.Web.Services;
    using System.Windows.Forms;
    using System.Xml.Serialization;
    using System.Xml.Serialization.Advanced;

    internal sealed class b
    {
        private static norneRix.ReportingService.ReportingService reportingService;
        private byte[][] renderedPages;
        private Graphics.EnumerateMetafileProc metafileCallback;
        private MemoryStream metafileStream;
        private Metafile metafile;
        private int currentPage;
        private int pageCount;
        private int pageIndex;

        // the parameters of a report on the Reporting Services server (the wizard's report parameters step lists them),
        // one line each as the wizard lists a Crystal report's: "name [type]" when the name is a merge field in fields,
        // else with the report's first default value (useDefaults) or marked as having none;
        // null when the report cannot be had (no server, a refused login, an unknown report: a SOAP fault).
        internal List<string> GetReportParameters(string report, string format, bool useDefaults, string user, string password, string server, ListBox fields)
        {
            try
            {
                List<string> lines = new List<string>();
                foreach (norneRix.ReportingService.ReportParameter parameter in Connect(format, user, password, server).GetReportParameters(report, null, false) ?? new norneRix.ReportingService.ReportParameter[0])
                {
                    string line = parameter.Name + o.dx(-155809535) + parameter.Type;
                    if (fields != null && (fields.Items.Contains(parameter.Name) || fields.Items.Contains(parameter.Name.Replace(o.dx(-155809511), string.Empty))))
                    {
                        lines.Add(line + o.dx(-155809528));
                    }
                    else if (!useDefaults || parameter.DefaultValues == null || parameter.DefaultValues.Length == 0)
                    {
                        lines.Add(line + o.dx(-155791963));
                    }
                    else
                    {
                        lines.Add(line + o.dx(-155809305) + parameter.DefaultValues[0] + o.dx(-155809327));
                    }
                }
                return lines;
            }
            catch (Exception)
            {
                return null;
            }
        }

        // the reports the server lists (their paths), joined by ","; empty when it cannot be reached
        internal string ListReports(string credentials, string user, string password, string server)
        {
            List<string> reports = new List<string>();
            try
            {
                foreach (norneRix.ReportingService.CatalogItem item in Connect(credentials, user, password, server).ListChildren(o.dx(-155809574), true) ?? new norneRix.ReportingService.CatalogItem[0])
                {
                    if (item.Type == norneRix.ReportingService.ItemTypeEnum.Report)
                    {
                        reports.Add(item.Path);
                    }
                }
            }
            catch (Exception)
            {
                reports.Clear();
            }
            return string.Join(o.dx(-155809557), reports.ToArray());
        }

        // the proxy at the settings' URL, or at server (host or host:port) when one is given, logged on with user and
        // password unless the credentials are "Integrated" or no user is given (then as the program's user)
        private static norneRix.ReportingService.ReportingService Connect(string credentials, string user, string password, string server)
        {
            if (reportingService == null)
            {
                reportingService = new norneRix.ReportingService.ReportingService();
            }
            UriBuilder url = new UriBuilder(norneRix.Properties.Settings.Default.norneRix_ReportingService_ReportingService);
            if (!string.IsNullOrEmpty(server))
            {
                Uri host = new Uri(Uri.UriSchemeHttp + Uri.SchemeDelimiter + server.Trim());
                url.Host = host.Host;
                url.Port = host.IsDefaultPort ? url.Port : host.Port;
            }
            reportingService.Url = url.Uri.AbsoluteUri;
            reportingService.Credentials = string.IsNullOrEmpty(user) || o.dx(-155809472).Equals(credentials) ? CredentialCache.DefaultCredentials : new NetworkCredential(user, password);
            reportingService.Timeout = 10000;
            return reportingService;
        }
    }
}
