extern alias program;
using System;
using System.Collections.Generic;
using System.Data.Odbc;
using System.IO;
using System.Linq;
using System.Net.Mail;
using emailBird;
using norneRix;
using Xunit;
using OleDbCommand = program::System.Data.OleDb.OleDbCommand;
using OleDbConnection = program::System.Data.OleDb.OleDbConnection;
using OleDbDataReader = program::System.Data.OleDb.OleDbDataReader;

public class MergeTests
{
    // a Jet data source (the SQLite file behind the OLE DB stand-in) with three contacts
    internal static string MakeDatabase()
    {
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db");
        using (OdbcConnection connection = new OdbcConnection("Driver=SQLite3;Database=" + file))
        {
            connection.Open();
            new OdbcCommand(File.ReadAllText("../../../../norneRix/example/contacts.sql"), connection).ExecuteNonQuery();
        }
        return file;
    }

    internal static ConfigCollection DefaultSettings()
    {
        ConfigCollection settings = new ConfigCollection();
        new dk.c().ReadSettings("norneRix.config", settings);
        return settings;
    }

    private static OleDbDataReader Query(string file, string sql)
    {
        OleDbConnection connection = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file);
        connection.Open();
        return new OleDbCommand(sql, connection).ExecuteReader();
    }

    [Fact]
    public void SettingsFileRoundTrips()
    {
        ConfigCollection settings = DefaultSettings();
        settings["Description"] = "[Group]" + dk.c.Encode("Spring letters");
        string file = Path.GetTempFileName();
        new dk.c().WriteSettings(file, settings);
        ConfigCollection read = new ConfigCollection();
        new dk.c().ReadSettings(file, read);
        Assert.Equal(settings.AllKeys.Select(key => key + "=" + settings[key]), read.AllKeys.Select(key => key + "=" + read[key]));
    }

    [Fact]
    public void RowsMergeIntoMessages()
    {
        string file = MakeDatabase();
        and_lib library = new and_lib();
        OleDbDataReader reader = Query(file, "SELECT * FROM contacts WHERE City = 'Oslo'");
        MessageComposer composer = new MessageComposer();
        List<MailMessage> messages = new List<MailMessage>();
        Dictionary<string, string> values = null;
        object[] composed;
        while ((composed = composer.NextMessage(library, reader, DefaultSettings(), false))[0] != null)
        {
            messages.Add((MailMessage)composed[0]);
            values = (Dictionary<string, string>)composed[1];
        }
        Assert.Equal(new[] { "ann@example.org", "kari@example.org" }, messages.Select(message => message.To[0].Address));
        Assert.Equal("Hello Kari Lund", messages[1].Subject);
        Assert.Equal("Dear Kari Lund, this message was merged for kari@example.org in Oslo.", messages[1].Body);
        Assert.Equal("Oslo", values["City"]);
    }

    [Fact]
    public void SavedFilterBecomesWhereClause()
    {
        string file = MakeDatabase();
        and_lib library = new and_lib();
        Func<string, List<string>> names = filter =>
        {
            List<string> found = new List<string>();
            OleDbDataReader reader = Query(file, library.SQLFilteredCommaDelimitedList("SELECT * FROM contacts", filter));
            while (reader.Read())
            {
                found.Add(library.strDbVal(reader, "Name"));
            }
            return found;
        };
        Assert.Equal(new[] { "Kari Lund" }, names("And||[City] LIKE 'Oslo%'||||[Name] LIKE 'K%'"));
        Assert.Equal(new[] { "Ann Berg", "Ola Dahl", "Kari Lund" }, names("Or||[City] LIKE 'Bergen%'||[City] LIKE 'Oslo%'"));
        Assert.Equal(3, names(string.Empty).Count);
        // a date the grid saves as #date# becomes a date string the data source reads
        Assert.Equal("SELECT * FROM contacts WHERE ([Born] = '2001-02-03')", library.SQLFilteredCommaDelimitedList("SELECT * FROM contacts", "And||[Born] = #2001-02-03#"));
    }

    [Fact]
    public void LibraryReadsEveryRowAndColumnKind()
    {
        string file = MakeDatabase();
        and_lib library = new and_lib();
        Assert.Equal(new[] { "Ann Berg    7  ", "Ola Dahl    7  ", "Kari Lund    7  " }, library.GetDataReaderNames(Query(file, "SELECT Name, NULL AS Town, 7 AS Visits FROM contacts")));
        Dictionary<string, string> values = new Dictionary<string, string>();
        library.DictionaryValues(Query(file, "SELECT Name FROM contacts"), values);
        Assert.Equal("Kari Lund", values["Name"]);
        Assert.Equal("Dear {{Town}}", library.SubstituteParamDictionaryValue(values, "Dear {{Town}}", "{{Town}}", "Town"));
    }

    [Fact]
    public void PickupFolderReceivesMessage()
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory + "mail";
        int before = Directory.Exists(folder) ? Directory.GetFiles(folder, "*.eml").Length : 0;
        Assert.True(new MergeFileSender().Send(new MailMessage("a@example.org", "b@example.org", "Hi", "<p>Hi</p>"), true, false));
        string[] files = Directory.GetFiles(folder, "*.eml");
        Assert.Equal(before + 1, files.Length);
        Assert.Contains("text/html", File.ReadAllText(files.OrderBy(File.GetLastWriteTime).Last()));
    }
}
