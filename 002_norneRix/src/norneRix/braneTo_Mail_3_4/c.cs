namespace dk
{
    using ICSharpCode.SharpZipLib.GZip;
    using ICSharpCode.SharpZipLib.Zip;
    using IScripting;
    using Microsoft.Win32;
    using System;
    using System.Diagnostics;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Windows.Forms;

    internal sealed class c
    {
        private static string assemblyName = Assembly.GetExecutingAssembly().GetName().Name;
        private static string assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        private static bool isLoaded = false;
        private static Assembly loadedAssembly = null;
        private static string settingsPath = (Assembly.GetExecutingAssembly().GetName().Name + @"\Settings.xml");
        private static TraceSource traceSource = null;
        private static ASCIIEncoding asciiEncoding = new ASCIIEncoding();
    }
}
