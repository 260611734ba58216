namespace dk
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Xml;

    public sealed partial class h : Form
    {
        private IContainer components;
        private DataGridView dataGridView;
        private Button button1;
        private Button button2;
        private SaveFileDialog saveFileDialog;
        private XmlTextWriter xmlWriter;
        private string fileName = string.Empty;
        private static string assemblyName = Assembly.GetExecutingAssembly().GetName().Name.ToString();
        private static string dataDirectory = (AppDomain.CurrentDomain.BaseDirectory + ((Assembly.GetExecutingAssembly().GetName().Name == @"Packager") ? @"Source\" : @"") + assemblyName + @"\");

        public h()
        {
            this.InitializeComponent();
            this.Text = assemblyName + @" Data";
            this.LoadRows();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
