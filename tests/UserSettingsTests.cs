using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using emailBird;
using Xunit;

public class UserSettingsTests
{
    // a settings file from the default one with the given keys and values, named with Windows separators as frmUserSettings names it
    private static string WriteSettings(params string[] keysAndValues)
    {
        ConfigCollection settings = MergeTests.DefaultSettings();
        settings["Subject"] = "Hello from the test";
        settings["SMTPServer"] = "mail.example.org";
        for (int i = 0; i < keysAndValues.Length; i += 2)
        {
            settings[keysAndValues[i]] = keysAndValues[i + 1];
        }
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        new dk.c().WriteSettings(Path.Combine(folder, "test.config"), settings);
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

    [Fact]
    public void AFileTheWizardSavedOpensAndListsItsTables()
    {
        string database = MergeTests.MakeDatabase();
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        File.WriteAllText(Path.Combine(folder, "wizard.config"), File.ReadAllText("../../../../norneRix/example/example.config")
            .Replace("1,Microsoft.Jet.OLEDB.4.0,,example.db,contacts", "1,Microsoft Access Driver (*.mdb),," + database + ",contacts"));
        ap wizard = new ap(Path.Combine(folder, "wizard.config"));
        ((RadioButton)typeof(ap).GetField("pq", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard)).Checked = true;
        typeof(ap).GetMethod("si", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
        frmUserSettings form = Open(folder + @"\wizard.config");
        try
        {
            Assert.Equal(database, Field<TextBox>(form, "tbDataPath").Text);
            Field<Button>(form, "btnTestTables").Tag = "Testing";
            object tables = typeof(frmUserSettings).GetMethod("GetDataSourceTables", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { Field<TextBox>(form, "tbDataSource").Text });
            Assert.Contains("contacts", (System.Collections.Generic.List<string>)tables);
        }
        finally
        {
            form.Close();
        }
    }

    [Fact]
    public void SaveWritesTheFormIntoTheFileNamedAndKeepsTheRest()
    {
        string settingsFile = WriteSettings("SMTPPort", "SSL: 465");
        string folder = settingsFile.Substring(0, settingsFile.IndexOf(@"\"));
        frmUserSettings form = Open(settingsFile);
        try
        {
            Field<TextBox>(form, "txtSubject").Text = "Changed subject";
            Field<RadioButton>(form, "rbPublicPort").Checked = true;
            Field<TextBox>(form, "txtSettingsFile").Text = Path.Combine(folder, "copy");
            Field<Button>(form, "btnSave").PerformClick();
        }
        finally
        {
            form.Close();
        }
        ConfigCollection before = new ConfigCollection(), saved = new ConfigCollection();
        new dk.c().ReadSettings(Path.Combine(folder, "test.config"), before);
        new dk.c().ReadSettings(Path.Combine(folder, "copy.config"), saved);
        Assert.Equal("Hello from the test", before["Subject"]);
        Assert.Equal("Changed subject", saved["Subject"]);
        Assert.Equal("PL: 465", saved["SMTPPort"]);
        foreach (string key in before.AllKeys.Where(key => key != "Subject" && key != "SMTPPort"))
        {
            Assert.True(before[key] == saved[key], key + ": " + before[key] + " saved as " + saved[key]);
        }
    }

    [Fact]
    public void TheFirstEmailIsTheFirstFilteredRowOrSaysWhyNot()
    {
        string connection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + MergeTests.MakeDatabase();
        frmUserSettings form = Open(WriteSettings("DataConnect", connection, "Filter", "And||||||[City] LIKE 'Berg%'"));
        try
        {
            MethodInfo firstMessage = typeof(frmUserSettings).GetMethod("FirstMessage", BindingFlags.NonPublic | BindingFlags.Instance);
            string text = (string)firstMessage.Invoke(form, null);
            Assert.StartsWith("To: ola@example.org" + Environment.NewLine + "Subject: Hello from the test", text);
            Assert.EndsWith("Dear Ola Dahl, this message was merged for ola@example.org in Bergen.", text);
            Field<TextBox>(form, "txtDataConnect").Text = connection + ".missing";
            Assert.StartsWith("The data source could not be opened:", (string)firstMessage.Invoke(form, null));
        }
        finally
        {
            form.Close();
        }
    }
}
