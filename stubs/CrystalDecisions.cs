// Stand-in for the Crystal Reports engine (CrystalDecisions.CrystalReports.Engine and
// CrystalDecisions.Shared): only the members norneRix calls. No report is rendered; ReportDocument.Load
// reads a report's tables and parameters from a plain text file, one entry a line, fields split by "|",
// blank lines and lines starting with "#" skipped:
//     table|<name>|<location>|<connection type: a ConnectionInfoType name>[|server=<s>][|database=<d>][|user=<u>][|password=<p>][|integrated]
//     parameter|<name>|<value type: a ParameterValueKind name>[|default=<value>]...[|report=<subreport name>]
// For example:
//     table|Customers|Sales.dbo.Customers|SQL|server=db1|database=Sales|user=report|password=secret
//     parameter|@Region|StringParameter|default=North|default=South
// A table whose line names a server, database, user or password is reached (TestConnectivity) only
// when the logon info applied to it carries the same values (integrated security stands for user and
// password when the line says "integrated"); a table naming none needs no database. A missing file or
// a line that does not follow this format makes Load throw LoadSaveReportException.
namespace CrystalDecisions.Shared
{
    using System;
    using System.Collections.ObjectModel;

    public enum ConnectionInfoType
    {
        CRQE,
        SQL
    }

    public enum ParameterValueKind
    {
        StringParameter,
        NumberParameter,
        CurrencyParameter,
        BooleanParameter,
        DateParameter,
        DateTimeParameter,
        TimeParameter
    }

    public class ConnectionInfo
    {
        public ConnectionInfo()
        {
            ServerName = string.Empty;
            DatabaseName = string.Empty;
            UserID = string.Empty;
            Password = string.Empty;
        }

        public ConnectionInfoType Type { get; set; }

        public bool IntegratedSecurity { get; set; }

        public bool AllowCustomConnection { get; set; }

        public string ServerName { get; set; }

        public string DatabaseName { get; set; }

        public string UserID { get; set; }

        public string Password { get; set; }

        internal ConnectionInfo Copy()
        {
            return (ConnectionInfo)MemberwiseClone();
        }
    }

    public class TableLogOnInfo
    {
        public TableLogOnInfo()
        {
            ConnectionInfo = new ConnectionInfo();
        }

        public ConnectionInfo ConnectionInfo { get; set; }
    }

    public abstract class ParameterValue
    {
    }

    public class ParameterDiscreteValue : ParameterValue
    {
        public object Value { get; set; }
    }

    public class ParameterValues : Collection<ParameterValue>
    {
    }

    public class ParameterField
    {
        public ParameterField()
        {
            Name = string.Empty;
            ReportName = string.Empty;
            DefaultValues = new ParameterValues();
        }

        public string Name { get; set; }

        public ParameterValueKind ParameterValueType { get; set; }

        public ParameterValues DefaultValues { get; private set; }

        // The subreport the parameter belongs to; empty for the main report.
        public string ReportName { get; set; }
    }

    public class ParameterFields : Collection<ParameterField>
    {
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using CrystalDecisions.Shared;

    public class LoadSaveReportException : Exception
    {
        public LoadSaveReportException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class Table
    {
        private readonly Dictionary<string, string> needs;
        private TableLogOnInfo logOnInfo = new TableLogOnInfo();

        internal Table(string name, string location, ConnectionInfoType type, Dictionary<string, string> needs)
        {
            Name = name;
            Location = location;
            logOnInfo.ConnectionInfo.Type = type;
            this.needs = needs;
        }

        public string Name { get; private set; }

        public string Location { get; set; }

        // A copy: change it and hand it back through ApplyLogOnInfo.
        public TableLogOnInfo LogOnInfo
        {
            get
            {
                TableLogOnInfo copy = new TableLogOnInfo();
                copy.ConnectionInfo = logOnInfo.ConnectionInfo.Copy();
                return copy;
            }
        }

        public void ApplyLogOnInfo(TableLogOnInfo info)
        {
            logOnInfo = new TableLogOnInfo();
            logOnInfo.ConnectionInfo = info.ConnectionInfo.Copy();
        }

        public bool TestConnectivity()
        {
            ConnectionInfo c = logOnInfo.ConnectionInfo;
            bool integrated = c.IntegratedSecurity && needs.ContainsKey("integrated");
            return Matches("server", c.ServerName, StringComparison.OrdinalIgnoreCase)
                && Matches("database", c.DatabaseName, StringComparison.OrdinalIgnoreCase)
                && (integrated || Matches("user", c.UserID, StringComparison.Ordinal))
                && (integrated || Matches("password", c.Password, StringComparison.Ordinal));
        }

        private bool Matches(string key, string given, StringComparison comparison)
        {
            string wanted;
            return !needs.TryGetValue(key, out wanted) || string.Equals(wanted, given ?? string.Empty, comparison);
        }
    }

    public class Tables : Collection<Table>
    {
    }

    public class Database
    {
        internal Database()
        {
            Tables = new Tables();
        }

        public Tables Tables { get; private set; }
    }

    public class ReportDocument : IDisposable
    {
        public ReportDocument()
        {
            Database = new Database();
            ParameterFields = new ParameterFields();
        }

        public Database Database { get; private set; }

        public ParameterFields ParameterFields { get; private set; }

        public void Load(string filename)
        {
            string[] lines;
            try
            {
                lines = File.ReadAllLines(filename);
            }
            catch (Exception ex)
            {
                throw new LoadSaveReportException("Invalid report file path: " + filename, ex);
            }
            Database.Tables.Clear();
            ParameterFields.Clear();
            for (int i = 0; i < lines.Length; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                try
                {
                    ReadLine(line.Split('|'));
                }
                catch (Exception ex)
                {
                    throw new LoadSaveReportException("Load report failed: " + filename + " line " + (i + 1) + ": " + ex.Message, ex);
                }
            }
        }

        public void Dispose()
        {
            Database.Tables.Clear();
            ParameterFields.Clear();
        }

        private void ReadLine(string[] fields)
        {
            if (fields[0] == "table" && fields.Length >= 4)
            {
                Dictionary<string, string> needs = new Dictionary<string, string>();
                for (int f = 4; f < fields.Length; f++)
                {
                    int eq = fields[f].IndexOf('=');
                    string key = eq < 0 ? fields[f] : fields[f].Substring(0, eq);
                    if (Array.IndexOf(new string[] { "server", "database", "user", "password", "integrated" }, key) < 0)
                    {
                        throw new FormatException("unknown table field \"" + fields[f] + "\"");
                    }
                    needs[key] = eq < 0 ? string.Empty : fields[f].Substring(eq + 1);
                }
                Database.Tables.Add(new Table(fields[1], fields[2], Parse<ConnectionInfoType>(fields[3]), needs));
            }
            else if (fields[0] == "parameter" && fields.Length >= 3)
            {
                ParameterField field = new ParameterField();
                field.Name = fields[1];
                field.ParameterValueType = Parse<ParameterValueKind>(fields[2]);
                for (int f = 3; f < fields.Length; f++)
                {
                    if (fields[f].StartsWith("default="))
                    {
                        ParameterDiscreteValue value = new ParameterDiscreteValue();
                        value.Value = fields[f].Substring(8);
                        field.DefaultValues.Add(value);
                    }
                    else if (fields[f].StartsWith("report="))
                    {
                        field.ReportName = fields[f].Substring(7);
                    }
                    else
                    {
                        throw new FormatException("unknown parameter field \"" + fields[f] + "\"");
                    }
                }
                ParameterFields.Add(field);
            }
            else
            {
                throw new FormatException("not a table or parameter line");
            }
        }

        private static T Parse<T>(string name)
        {
            if (Array.IndexOf(Enum.GetNames(typeof(T)), name) < 0)
            {
                throw new FormatException("\"" + name + "\" is no " + typeof(T).Name);
            }
            return (T)Enum.Parse(typeof(T), name);
        }
    }
}
