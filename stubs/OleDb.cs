// Stand-in for System.Data.OleDb (Mono has no OLE DB): only the members norneRix calls, handed to System.Data.Odbc; the Jet provider opens its Data Source with the SQLite ODBC driver.
using System.Data.Common;
using System.Data.Odbc;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection
    {
        internal readonly OdbcConnection Odbc = new OdbcConnection();
        private readonly string provider;
        private readonly string dataSource;

        public OleDbConnection(string connectionString)
        {
            var keys = new DbConnectionStringBuilder { ConnectionString = connectionString };
            object value;
            provider = keys.TryGetValue("Provider", out value) ? Convert.ToString(value).Trim() : string.Empty;
            if (provider.Length == 0)
            {
                throw new ArgumentException("An OLE DB Provider was not specified in the ConnectionString.  An example would be, 'Provider=SQLOLEDB;'.");
            }
            dataSource = keys.TryGetValue("Data Source", out value) ? Convert.ToString(value) : string.Empty;
        }

        public ConnectionState State
        {
            get { return Odbc.State; }
        }

        public void Open()
        {
            if (!provider.Equals("Microsoft.Jet.OLEDB.4.0", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("The '" + provider + "' provider is not registered on the local machine.");
            }
            // NoCreat: like Jet, a missing file is an error, not a new empty database.
            Odbc.ConnectionString = "Driver=SQLite3;Database=" + dataSource + ";NoCreat=1";
            Odbc.Open();
        }

        public void Close()
        {
            Odbc.Close();
        }

        // Tables only (restrictions: catalog, schema, table name, table type), read from sqlite_master.
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            if (schema != OleDbSchemaGuid.Tables)
            {
                throw new NotSupportedException("Schema " + schema + " is not supported by this stand-in.");
            }
            var table = new DataTable("Tables");
            foreach (string column in new[] { "TABLE_CATALOG", "TABLE_SCHEMA", "TABLE_NAME", "TABLE_TYPE" })
            {
                table.Columns.Add(column, typeof(string));
            }
            using (var command = new OdbcCommand("SELECT name, type FROM sqlite_master WHERE type IN ('table', 'view') ORDER BY name", Odbc))
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    string name = reader.GetString(0);
                    string type = name.StartsWith("sqlite_", StringComparison.OrdinalIgnoreCase) ? "SYSTEM TABLE" : reader.GetString(1).ToUpperInvariant();
                    if (restrictions != null
                        && ((restrictions.Length > 2 && restrictions[2] != null && !name.Equals(restrictions[2].ToString(), StringComparison.OrdinalIgnoreCase))
                            || (restrictions.Length > 3 && restrictions[3] != null && !type.Equals(restrictions[3].ToString(), StringComparison.OrdinalIgnoreCase))))
                    {
                        continue;
                    }
                    table.Rows.Add(DBNull.Value, DBNull.Value, name, type);
                }
            }
            return table;
        }
    }

    public static class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }

    public sealed class OleDbCommand : IDisposable
    {
        internal readonly OdbcCommand Odbc;

        public OleDbCommand(string cmdText, OleDbConnection connection)
        {
            // Jet SQL that SQLite reads otherwise: "SELECT TOP n ..." and "[file].[table]"
            Odbc = new OdbcCommand(Regex.Replace(Regex.Replace(cmdText, @"\[[^\]]*\.\w+\]\.", ""), @"^\s*SELECT\s+TOP\s+(\d+)\s+(.*)$", "SELECT $2 LIMIT $1", RegexOptions.IgnoreCase | RegexOptions.Singleline), connection.Odbc);
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Odbc.ExecuteReader());
        }

        public void Dispose()
        {
            Odbc.Dispose();
        }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly OdbcDataReader odbc;

        internal OleDbDataReader(OdbcDataReader reader)
        {
            odbc = reader;
        }

        public object this[string name]
        {
            get { return odbc[name]; }
        }

        public bool HasRows
        {
            get { return odbc.HasRows; }
        }

        public int FieldCount
        {
            get { return odbc.FieldCount; }
        }

        public bool Read()
        {
            return odbc.Read();
        }

        public string GetString(int ordinal)
        {
            return odbc.GetString(ordinal);
        }

        public string GetName(int ordinal)
        {
            return odbc.GetName(ordinal);
        }

        public void Dispose()
        {
            odbc.Dispose();
        }
    }

    public sealed class OleDbDataAdapter : IDisposable
    {
        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataTable dataTable)
        {
            using (var adapter = new OdbcDataAdapter(SelectCommand.Odbc))
            {
                return adapter.Fill(dataTable);
            }
        }

        public void Dispose()
        {
        }
    }
}
