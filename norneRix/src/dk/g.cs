namespace dk
{
    using IScripting;
    using Microsoft.Win32;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows.Forms;

    public sealed partial class g : Form
    {
        internal ColumnHeader columnHeader1;
        internal Button button1;
        internal ColumnHeader columnHeader2;
        internal ListView listView;
        internal TextBox textBox;
        internal Button button2;
        private Container components;
        private IScript script;
        private int count;
        private an.av state = an.av.cu;

        public g()
        {
            this.InitializeComponent();
            this.Text = Assembly.GetExecutingAssembly().GetName().Name.ToString() + @" Log";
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
