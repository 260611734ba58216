using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Xunit;

// the Reporting Services stand-in (stubs/ReportServer.py) on a free 127.0.0.1 port, serving the example reports;
// the proxy's URL is the program's setting, pointed at it for this run
public sealed class ReportServerFixture : IDisposable
{
    private readonly Process server;

    public ReportServerFixture()
    {
        ProcessStartInfo start = new ProcessStartInfo("python3", "../../../../stubs/ReportServer.py 0 ../../../../norneRix/example/reports");
        start.UseShellExecute = false;
        start.RedirectStandardOutput = true;
        start.RedirectStandardError = true;
        server = Process.Start(start);
        server.ErrorDataReceived += delegate { };
        server.BeginErrorReadLine();
        string line = server.StandardOutput.ReadLine() ?? "the stand-in server did not start";
        Assert.StartsWith("listening on http://127.0.0.1:", line);
        Url = line.Substring("listening on ".Length);
        norneRix.Properties.Settings.Default["norneRix_ReportingService_ReportingService"] = Url;
    }

    public string Url { get; private set; }

    public void Dispose()
    {
        server.Kill();
        server.WaitForExit();
        server.Dispose();
    }
}

// one stand-in server for every class that reads reports, since its URL is a shared setting
[CollectionDefinition("report server")]
public class ReportServerCollection : ICollectionFixture<ReportServerFixture> { }

[Collection("report server")]
public class ReportTests
{
    private readonly ReportServerFixture fixture;

    public ReportTests(ReportServerFixture fixture)
    {
        this.fixture = fixture;
    }

    [Fact]
    public void ParametersListed()
    {
        Assert.Equal(fixture.Url, norneRix.Properties.Settings.Default.norneRix_ReportingService_ReportingService);
        ListBox fields = new ListBox();
        fields.Items.AddRange(new object[] { "Name", "Email", "City" });
        Assert.Equal(new List<string> { "Email [String]", "InvoiceNo [Integer] (no value)", "Copies [Integer] <default=\"2\">" },
            new dk.b().GetReportParameters("/Invoice", "Store", true, "report", "secret", string.Empty, fields));
        Assert.Equal(new List<string> { "Name [String]", "City [String]" },
            new dk.b().GetReportParameters("/Contacts", "Integrated", false, string.Empty, string.Empty, string.Empty, fields));
        fields.Items.Remove("City");
        Assert.Equal(new List<string> { "Name [String]", "City [String] <default=\"Oslo\">" },
            new dk.b().GetReportParameters("/Contacts", "Integrated", true, string.Empty, string.Empty, string.Empty, fields));
        Assert.Equal(new List<string> { "Name [String]", "City [String] (no value)" },
            new dk.b().GetReportParameters("/Contacts", "Integrated", false, string.Empty, string.Empty, string.Empty, fields));
    }

    [Fact]
    public void UnknownReportGivesNull()
    {
        Assert.NotNull(new dk.b().GetReportParameters("/Invoice", "Store", true, string.Empty, string.Empty, string.Empty, new ListBox()));
        Assert.Null(new dk.b().GetReportParameters("/Missing", "Store", true, string.Empty, string.Empty, string.Empty, new ListBox()));
        Assert.Null(new dk.b().GetReportParameters("Invoice", "Store", true, string.Empty, string.Empty, string.Empty, new ListBox()));
    }

    [Fact]
    public void ReportsListed()
    {
        Assert.Equal("/Contacts,/Invoice", new dk.b().ListReports("None", string.Empty, string.Empty, string.Empty));
        // the server's host and port, typed in the wizard, in place of the settings' ones
        string hostAndPort = new Uri(fixture.Url).Authority;
        Assert.Equal("/Contacts,/Invoice", new dk.b().ListReports("None", string.Empty, string.Empty, hostAndPort));
    }
}
