using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The settings wizard as Program creates it (new ap(file)), its steps moved by the wizard's Next.
[Collection("report server")]
public class WizardTests
{
    private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    private static T Field<T>(ap wizard, string name)
    {
        return (T)typeof(ap).GetField(name, Private).GetValue(wizard);
    }

    private static string Next(ap wizard)
    {
        WizardBase.WizardControl steps = Field<WizardBase.WizardControl>(wizard, "mj");
        typeof(WizardBase.WizardControl).GetMethod("Go", Private).Invoke(steps, new object[] { 1 });
        return steps.WizardSteps[steps.CurrentStepIndex].Name;
    }

    // the wizard shown, its template (full path) and CC filled in as the Message step requires
    private static ap OpenWithMessage(string folder)
    {
        ap wizard = new ap(Path.Combine(folder, "wizard.config"));
        wizard.Show(); // the preview box shows the message only on a shown window
        Field<TextBox>(wizard, "nd").Text = Path.Combine(folder, "message.txt");
        typeof(ap).GetMethod("loadBody", Private).Invoke(wizard, new object[] { Field<TextBox>(wizard, "nd"), EventArgs.Empty }); // leaving the box loads the body
        Field<TextBox>(wizard, "ip").Text = "office@example.org";
        return wizard;
    }

    // Next until the named step shows, at most 12 times
    private static string NextTo(ap wizard, string name)
    {
        string step = null;
        for (int i = 0; i < 12 && step != name; i++)
        {
            step = Next(wizard);
        }
        return step;
    }

    // the example settings and database in a folder of their own
    private static string MakeFolder()
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        File.Copy(MergeTests.MakeDatabase(), Path.Combine(folder, "example.db"));
        File.Copy("../../../../norneRix/example/example.config", Path.Combine(folder, "wizard.config"));
        File.Copy("../../../../norneRix/example/message.txt", Path.Combine(folder, "message.txt"));
        return folder;
    }

    [Fact]
    public void SettingsStepWithoutANameDoesNotAdvance()
    {
        ap wizard = new ap(Path.Combine(MakeFolder(), "wizard.config"));
        Field<TextBox>(wizard, "ok").Text = string.Empty;
        Assert.Equal("Start", Next(wizard));
        Assert.Equal("Enter a name for the settings file.", Field<ErrorProvider>(wizard, "nx").GetError(Field<TextBox>(wizard, "ok")));
    }

    [Fact]
    public void DataStepListsTheTablesOfAnAccessFile()
    {
        string folder = MakeFolder();
        File.Copy(Path.Combine(folder, "example.db"), Path.Combine(folder, "example.mdb"));
        ap wizard = new ap(Path.Combine(folder, "wizard.config"));
        ((Button)typeof(ap).GetProperty("btn_refresh", Private).GetValue(wizard)).Tag = string.Empty; // the table list alone, no rows
        object tables = typeof(ap).GetMethod("getTableNames", Private).Invoke(wizard, new object[] { "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Path.Combine(folder, "example.mdb") });
        Assert.Equal(new[] { "contacts" }, (System.Collections.Generic.List<string>)tables);
    }

    [Fact]
    public void DraggingFromTheFieldListWithNoFieldChosenDoesNothing()
    {
        ap wizard = new ap(Path.Combine(MakeFolder(), "wizard.config"));
        ListBox fields = Field<ListBox>(wizard, "pe");
        Assert.Null(fields.SelectedItem);
        typeof(Control).GetMethod("OnMouseMove", Private).Invoke(fields, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 5, 5, 0) });
    }

    [Fact]
    public void DeliveryStepWritesTheSmtpServer()
    {
        string file = Path.Combine(MakeFolder(), "wizard.config");
        ap wizard = new ap(file);
        Field<ComboBox>(wizard, "kh").SelectedIndex = 0;
        Field<TextBox>(wizard, "kk").Text = "127.0.0.1";
        Field<TextBox>(wizard, "kl").Text = "2525";
        Field<RadioButton>(wizard, "pq").Checked = true;
        typeof(ap).GetMethod("si", Private).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
        string settings = File.ReadAllText(file);
        Assert.Contains("<add key=\"SendMode\" value=\"SMTP\" />", settings);
        Assert.Contains("<add key=\"SMTPServer\" value=\"127.0.0.1\" />", settings);
        Assert.Contains("<add key=\"SMTPPort\" value=\"2525\" />", settings);
    }

    [Fact]
    public void SummaryPreviewsTheFirstFilteredMessage()
    {
        string folder = MakeFolder(), current = Environment.CurrentDirectory;
        Environment.CurrentDirectory = folder;
        try
        {
            ap wizard = OpenWithMessage(folder);
            Assert.Equal("Summary", NextTo(wizard, "Summary"));
            Assert.Contains("Dear Ann Berg,", Field<RichTextBox>(wizard, "oa").Text);
            Assert.Contains("merged for ann@example.org in Oslo.", Field<RichTextBox>(wizard, "oa").Text);
            typeof(ap).GetMethod("sp", Private).Invoke(wizard, new object[] { Field<Button>(wizard, "kz"), EventArgs.Empty });
            Assert.Contains("Dear Kari Lund", Field<RichTextBox>(wizard, "oa").Text);
            wizard.Close();
        }
        finally
        {
            Environment.CurrentDirectory = current;
        }
    }

    [Fact]
    public void DataWindowShowsTheRowsFilteredOnScreen()
    {
        string folder = MakeFolder(), current = Environment.CurrentDirectory, title = null;
        Environment.CurrentDirectory = folder;
        try
        {
            ap wizard = new ap(Path.Combine(folder, "wizard.config"));
            wizard.Show();
            Next(wizard);
            Assert.Equal("DataFilter", Next(wizard));
            // the saved filter keeps the two rows in Oslo; "Berg" typed over it in the box above City keeps one
            Panel filterBoxes = Field<GridViewExtensions.FilterableDataGrid>(wizard, "pn").Controls.OfType<Panel>().Single();
            filterBoxes.Controls[2].Text = "Berg";
            Timer closer = new Timer { Interval = 200 };
            closer.Tick += delegate
            {
                foreach (dk.h window in Application.OpenForms.OfType<dk.h>().ToArray())
                {
                    title = window.Text;
                    window.Close();
                }
            };
            closer.Start();
            Field<Button>(wizard, "ou").PerformClick();
            closer.Stop();
            Assert.EndsWith("Data: 1 rows", title);
            wizard.Close();
        }
        finally
        {
            Environment.CurrentDirectory = current;
        }
    }

    [Fact]
    public void ReadParametersListsTheParametersOfEachCheckedReport()
    {
        string folder = MakeFolder(), current = Environment.CurrentDirectory;
        Environment.CurrentDirectory = folder;
        try
        {
            ap wizard = OpenWithMessage(folder);
            Field<CheckBox>(wizard, "od").Checked = true; // Attach reports to the messages
            Field<RadioButton>(wizard, "rq").Checked = true; // Reporting Services server
            Field<RadioButton>(wizard, "qn").Checked = true; // login: None
            Assert.Equal("ReportParameters", NextTo(wizard, "ReportParameters"));
            typeof(ap).GetMethod("listReports", Private).Invoke(wizard, new object[] { Field<Button>(wizard, "kx"), EventArgs.Empty }); // Add...
            PresentationControls.CheckBoxComboBox reports = Field<PresentationControls.CheckBoxComboBox>(wizard, "pc");
            reports.CheckBoxItems[0].Checked = true;
            reports.CheckBoxItems[1].Checked = true;
            Button read = Field<GroupBox>(wizard, "ox").Controls.OfType<Button>().Single(b => b.Text == "Read parameters");
            typeof(ap).GetMethod("readReportParameters", Private).Invoke(wizard, new object[] { read, EventArgs.Empty });
            Assert.Equal(new object[] { "1: Name [String]", "1: City [String]", "2: Email [String]", "2: InvoiceNo [Integer] (no value)", "2: Copies [Integer] (no value)" },
                Field<ListBox>(wizard, "qi").Items.Cast<object>().ToArray());
            Assert.True(read.Enabled);
            wizard.Close();
        }
        finally
        {
            Environment.CurrentDirectory = current;
        }
    }
}
