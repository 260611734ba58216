namespace dk
{
    using System;
    using System.Windows.Forms;
    using Outlook = Microsoft.Office.Interop.Outlook;

    public sealed class i
    {
        private Outlook.Application outlookApplication;
        private Outlook._NameSpace mapiNamespace;
        private Outlook.MAPIFolder outboxFolder;

        public i()
        {
            try
            {
                this.outlookApplication = new Outlook.ApplicationClass();
                this.mapiNamespace = this.outlookApplication.GetNamespace("MAPI");
                this.mapiNamespace.Logon("OUTLOOK", string.Empty, false, false);
                this.outboxFolder = this.mapiNamespace.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderOutbox);
            }
            catch (Exception exception)
            {
                c.yw(c.bs(), "OutNotes: " + exception.Message);
            }
        }
    }
}
