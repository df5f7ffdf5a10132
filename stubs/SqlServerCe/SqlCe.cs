// Stand-in for SQL Server Compact (System.Data.SqlServerCe), whose engine runs only on Windows: the classes the
// program calls, handing the work on to SQLite (System.Data.SQLite), so a .sdf file is an SQLite database here.
// SQL Server syntax that SQLite lacks (N'..' literals) is translated before a statement runs.
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace System.Data.SqlServerCe
{
    public class SqlCeException : DbException
    {
        public SqlCeException(string message) : base(message) { }
    }

    public class SqlCeConnection : IDisposable
    {
        internal readonly SQLiteConnection Inner;
        private readonly string _file;

        /// <summary>Takes a SQL CE connection string; only its Data Source (the .sdf file) is used.</summary>
        public SqlCeConnection(string connectionString)
        {
            DbConnectionStringBuilder cs = new DbConnectionStringBuilder { ConnectionString = connectionString };
            _file = cs.ContainsKey("Data Source") ? cs["Data Source"].ToString() : "";
            if (Path.DirectorySeparatorChar == '/')
                _file = _file.Replace('\\', '/');
            Inner = new SQLiteConnection(new SQLiteConnectionStringBuilder { DataSource = _file, FailIfMissing = true }.ToString());
        }

        public ConnectionState State => Inner.State;

        public void Open()
        {
            // SQL CE never creates a database on Open; it reports the missing file with these words.
            if (!File.Exists(_file))
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + _file + " ]");
            Inner.Open();
        }

        public void Close() => Inner.Close();

        public void Dispose() => Inner.Dispose();

        public SqlCeTransaction BeginTransaction() => new SqlCeTransaction(Inner.BeginTransaction());
    }

    public class SqlCeTransaction
    {
        private readonly SQLiteTransaction _inner;

        internal SqlCeTransaction(SQLiteTransaction inner) { _inner = inner; }

        public void Commit() => _inner.Commit();
    }

    public class SqlCeParameterCollection
    {
        private readonly SQLiteParameterCollection _inner;

        internal SqlCeParameterCollection(SQLiteParameterCollection inner) { _inner = inner; }

        public DbParameter AddWithValue(string parameterName, object value) => _inner.AddWithValue(parameterName, value);
    }

    public class SqlCeCommand : IDisposable
    {
        private readonly SQLiteCommand _inner = new SQLiteCommand();

        public SqlCeCommand() { Parameters = new SqlCeParameterCollection(_inner.Parameters); }

        public SqlCeCommand(string commandText) : this() { CommandText = commandText; }

        public SqlCeCommand(string commandText, SqlCeConnection connection) : this(commandText) { Connection = connection; }

        public string CommandText { get; set; }

        public SqlCeConnection Connection { get; set; }

        public SqlCeParameterCollection Parameters { get; }

        internal SQLiteCommand Prepared()
        {
            _inner.CommandText = Translate(CommandText);
            _inner.Connection = Connection?.Inner;
            return _inner;
        }

        public int ExecuteNonQuery() => Prepared().ExecuteNonQuery();

        /// <summary>
        /// A SQL CE reader holds no lock, while an SQLite one left open (the program seldom closes them) keeps
        /// other connections from writing; so the rows are read at once and the statement is finished.
        /// </summary>
        public SqlCeDataReader ExecuteReader()
        {
            DataTable rows = new DataTable();
            using (SQLiteDataReader reader = Prepared().ExecuteReader())
                rows.Load(reader);
            return new SqlCeDataReader(rows.CreateDataReader());
        }

        public void Dispose() => _inner.Dispose();

        /// <summary>N'..' (a Unicode literal in SQL Server) becomes '..': SQLite text is always Unicode.</summary>
        internal static string Translate(string sql)
        {
            StringBuilder sb = new StringBuilder(sql.Length);
            bool inText = false;
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'')
                    inText = !inText;
                else if (!inText && (c == 'N' || c == 'n') && i + 1 < sql.Length && sql[i + 1] == '\''
                         && (i == 0 || !(char.IsLetterOrDigit(sql[i - 1]) || sql[i - 1] == '_')))
                    continue;
                sb.Append(c);
            }
            return sb.ToString();
        }
    }

    public class SqlCeDataReader : IDisposable
    {
        private readonly DataTableReader _inner;

        internal SqlCeDataReader(DataTableReader inner) { _inner = inner; }

        public object this[string name] => _inner[name];

        public object this[int ordinal] => _inner[ordinal];

        public bool Read() => _inner.Read();

        public void Close() => _inner.Close();

        public void Dispose() => _inner.Dispose();
    }

    public class SqlCeDataAdapter : IDisposable
    {
        private readonly SQLiteDataAdapter _inner = new SQLiteDataAdapter();

        public SqlCeDataAdapter() { }

        public SqlCeDataAdapter(SqlCeCommand selectCommand) { SelectCommand = selectCommand; }

        public SqlCeCommand SelectCommand { get; set; }

        /// <summary>Like SQL CE, opens a closed connection for the fill and leaves it as it found it.</summary>
        public int Fill(DataTable dataTable)
        {
            _inner.SelectCommand = SelectCommand.Prepared();
            return _inner.Fill(dataTable);
        }

        public void Dispose() => _inner.Dispose();
    }
}
