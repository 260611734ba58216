using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BatchTests
{
    private static readonly string ProgramFolder = AppDomain.CurrentDomain.BaseDirectory;
    private static readonly string Log = Path.Combine(ProgramFolder, "norneRix.log");
    private static readonly string Mail = Path.Combine(ProgramFolder, "mail");

    // a folder holding the example database with the given number of rows
    private static string MakeFolder(int rows)
    {
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(folder);
        File.Copy(MergeTests.MakeDatabase(), Path.Combine(folder, "example.db"));
        for (int i = 3; i < rows; i++)
        {
            Odbc(folder, "INSERT INTO contacts VALUES ('Guest " + i + "', 'guest" + i + "@example.org', 'Oslo')");
        }
        return folder;
    }

    // runs norneRix.exe as a user does, in the folder, on its Batch.config (the name as typed); returns what it logged
    private static string Run(string folder)
    {
        long logLength = File.Exists(Log) ? new FileInfo(Log).Length : 0;
        Process process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(ProgramFolder, "norneRix.exe") + "\" /config:Batch")
        {
            WorkingDirectory = folder,
            UseShellExecute = false
        });
        process.WaitForExit();
        return File.ReadAllText(Log).Substring((int)logLength);
    }

    private static string Run(string settings, int rows)
    {
        string folder = MakeFolder(rows);
        File.WriteAllText(Path.Combine(folder, "Batch.config"), settings);
        return Run(folder);
    }

    private static void Odbc(string folder, string sql)
    {
        using (System.Data.Odbc.OdbcConnection connection = new System.Data.Odbc.OdbcConnection("Driver=SQLite3;Database=" + Path.Combine(folder, "example.db")))
        {
            connection.Open();
            new System.Data.Odbc.OdbcCommand(sql, connection).ExecuteNonQuery();
        }
    }

    private static int MailCount()
    {
        return Directory.Exists(Mail) ? Directory.GetFiles(Mail, "*.eml").Length : 0;
    }

    [Fact]
    public void ExampleMergesFilteredRowsIntoPickupFolder()
    {
        int before = MailCount();
        string log = Run(File.ReadAllText("../../../../norneRix/example/example.config"), 3);
        Assert.Equal(before + 2, MailCount());
        Assert.Contains("Sent to kari@example.org, subject: Hello Kari Lund", log);
        Assert.Contains("Merge finished: 2 messages [Batch]", log);
    }

    [Fact]
    public void FreeEditionStopsAtTwentyMessages()
    {
        int before = MailCount();
        string log = Run(File.ReadAllText("norneRix.config"), 25);
        Assert.Equal(before + 20, MailCount());
        Assert.Contains("Merge finished: 20 messages [Batch]", log);
    }

    [Fact]
    public void FreeEditionRefusesOtherDataSources()
    {
        int before = MailCount();
        string log = Run(File.ReadAllText("norneRix.config").Replace("Microsoft.Jet.OLEDB.4.0;", "SQLOLEDB;"), 3);
        Assert.Equal(before, MailCount());
        Assert.Contains("The Free edition reads only Microsoft Jet data sources", log);
    }

    [Fact]
    public void WizardSavesSettingsThatTheBatchMerges()
    {
        string folder = MakeFolder(3);
        string file = Path.Combine(folder, "Batch.config");
        File.Copy("norneRix.config", file);
        ap wizard = new ap(file);
        ((System.Windows.Forms.RadioButton)typeof(ap).GetField("pq", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wizard)).Checked = true;
        typeof(ap).GetMethod("si", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, new object[] { wizard, EventArgs.Empty });
        Assert.Equal(System.Windows.Forms.DialogResult.OK, wizard.DialogResult);
        Assert.Equal(file, wizard.ry());
        int before = MailCount();
        Assert.Contains("Merge finished: 3 messages [Batch]", Run(folder));
        Assert.Equal(before + 3, MailCount());
    }
}
