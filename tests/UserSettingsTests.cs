using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using emailBird;
using Xunit;

public class UserSettingsTests
{
    // a settings file from the default one with the given values, named with Windows separators as frmUserSettings names it
    private static string WriteSettings(string key, string value)
    {
        ConfigCollection settings = MergeTests.DefaultSettings();
        settings["Subject"] = "Hello from the test";
        settings["SMTPServer"] = "mail.example.org";
        settings[key] = value;
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        new dk.c().bs(Path.Combine(folder, "test.config"), settings);
        return folder + @"\test.config";
    }

    private static T Field<T>(frmUserSettings form, string name)
    {
        return (T)typeof(frmUserSettings).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
    }

    // the form as Main creates it, loaded from the settings file (Load runs when it is shown)
    private static frmUserSettings Open(string settingsFile)
    {
        frmUserSettings form = new frmUserSettings();
        typeof(frmUserSettings).GetField("sUserSettingsFile", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, settingsFile);
        form.Show();
        return form;
    }

    [Fact]
    public void TheFormShowsTheSettingsOfTheFile()
    {
        frmUserSettings form = Open(WriteSettings("ReplyTo", "replies@example.org"));
        try
        {
            Assert.Equal("Hello from the test", Field<TextBox>(form, "txtSubject").Text);
            Assert.Equal("mail.example.org", Field<TextBox>(form, "txtSMTPServer").Text);
            Assert.Equal("replies@example.org", Field<TextBox>(form, "txtReplyTo").Text);
            Assert.Equal("norneRix@example.com", Field<ComboBox>(form, "ddlSender").Text);
            Assert.Equal("Microsoft.Jet.OLEDB.4.0", Field<ComboBox>(form, "cbDataProvider").SelectedItem);
            Assert.Equal("example.db", Field<TextBox>(form, "tbDataPath").Text);
            Assert.Equal("Access", Field<ComboBox>(form, "cbDataSourceType").Text);
            // the free edition, and the items it removes
            Assert.StartsWith("Free ", Field<Label>(form, "lblLicense").Text);
            Assert.DoesNotContain("Excel", Field<ComboBox>(form, "cbDataSourceType").Items.Cast<object>());
            Assert.False(Field<RadioButton>(form, "rbAttachPDF").Visible);
        }
        finally
        {
            form.Close();
        }
    }

    [Fact]
    public void AFileSourceGetsTheExcelDriverStringAndItsTablesAreListed()
    {
        string database = MergeTests.MakeDatabase();
        frmUserSettings form = Open(WriteSettings("DataSourcePath", database));
        try
        {
            TextBox connection = Field<TextBox>(form, "tbDataSource");
            Assert.Equal("DRIVER={Microsoft Excel Driver (*.xls)}; READONLY=TRUE; dbq=" + database + ";", connection.Text);
            Field<Button>(form, "btnTestTables").Tag = "Testing";
            object tables = typeof(frmUserSettings).GetMethod("GetDataSourceTables", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { connection.Text });
            Assert.Contains("contacts", (System.Collections.Generic.List<string>)tables);
        }
        finally
        {
            form.Close();
        }
    }
}
