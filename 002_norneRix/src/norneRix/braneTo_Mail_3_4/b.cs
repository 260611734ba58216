namespace dk
{
    using Microsoft.Win32;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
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
    }
}
