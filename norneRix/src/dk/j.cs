namespace dk
{
    using System;
    using System.Windows.Forms;

    internal static class j
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Program.Main(args);
        }
    }
}
