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

        // the parameters of a report on the Reporting Services server (ap.sb lists them; RecipientService.GetRecipients);
        // null when the server cannot be reached with the given login (integrated security when no user is given).
        // The parameter list itself comes from the server's web methods (reports issue): until then a reachable server gives none.
        internal List<string> bj(string report, string format, bool useDefaults, string user, string password, string server, ListBox fields)
        {
            if (reportingService == null)
            {
                reportingService = new norneRix.ReportingService.ReportingService();
            }
            reportingService.Credentials = string.IsNullOrEmpty(user) ? CredentialCache.DefaultCredentials : new NetworkCredential(user, password);
            if (string.IsNullOrEmpty(reportingService.Url))
            {
                return null;
            }
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(reportingService.Url);
                request.Credentials = reportingService.Credentials;
                request.Timeout = 10000;
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                {
                    return response.StatusCode == HttpStatusCode.OK ? new List<string>() : null;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        // the reports the server lists, joined by "," (RecipientService.GetRecipients); empty when it cannot be reached
        internal string bj(string credentials, string user, string password, string server)
        {
            List<string> reports = this.bj(string.Empty, credentials, true, user, password, server, null);
            return reports == null ? string.Empty : string.Join(",", reports.ToArray());
        }
    }
}
