namespace dk
{
    using System.ComponentModel;
    using System.Web.Services;
    using System.Windows.Forms;

    public sealed class f : Form
    {
        private IContainer components;
        private ListBox listBox;
        private Label label;
        private ToolTip toolTip;
        private string firstText;
        private string secondText;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                createParams.ClassStyle |= 0x200;
                return createParams;
            }
        }
    }
}
