// Stand-in for the Microsoft Jet OLE DB provider: runs a command through SQLite. It does Jet's
// part: a StoredProcedure command runs the saved query of that name, kept in the database file's
// MSysQueries table (names match without regard to case); parameters bind by position, a surplus
// one left unused; the Jet SQL of a Text command is put in SQLite's words; integers come back as
// Int32; an engine error is raised as an OleDbException.
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbCommand
    {
        private OleDbParameterCollection vParameters = new OleDbParameterCollection();

        public OleDbCommand()
        {
            CommandType = CommandType.Text;
        }

        public OleDbCommand(string _CommandText, OleDbConnection _Connection)
            : this()
        {
            CommandText = _CommandText;
            Connection = _Connection;
        }

        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public OleDbConnection Connection { get; set; }

        public OleDbParameterCollection Parameters
        {
            get { return vParameters; }
        }

        public int ExecuteNonQuery()
        {
            return Run(lCommand => lCommand.ExecuteNonQuery());
        }

        public object ExecuteScalar()
        {
            object lValue = Run(lCommand => lCommand.ExecuteScalar());
            return lValue is long ? Convert.ToInt32(lValue) : lValue;
        }

        /// <summary>
        /// Jet's Long is Int32: SQLite's Int64 columns are given as Int32
        /// </summary>
        internal static Type JetType(Type _Type)
        {
            return _Type == typeof(long) ? typeof(int) : _Type;
        }

        /// <summary>
        /// Runs the work in a finally block: Jet works in native code, where a Thread.Abort (the
        /// seekers' way to drop a search) waits until the engine returns, and Mono too defers an
        /// abort there; elsewhere Mono.Data.Sqlite and DataTable wrap it into other exceptions.
        /// </summary>
        internal T Run<T>(Func<SqliteCommand, T> _Action)
        {
            T lResult = default(T);
            try
            {
            }
            finally
            {
                lResult = RunNow(_Action);
            }
            return lResult;
        }

        /// <summary>
        /// Opens the connection when it is closed, runs the command in SQLite's words and closes
        /// what it opened; an engine error becomes an OleDbException.
        /// </summary>
        private T RunNow<T>(Func<SqliteCommand, T> _Action)
        {
            bool lWasClosed = Connection.State != ConnectionState.Open;
            if (lWasClosed)
                Connection.Open();
            try
            {
                using (SqliteCommand lCommand = Connection.Sqlite.CreateCommand())
                {
                    lCommand.CommandText = CommandType == CommandType.StoredProcedure ? SavedQuery(lCommand) : Translate(CommandText);
                    for (int i = 0; i < vParameters.Count; i++)
                    {
                        if (Regex.IsMatch(lCommand.CommandText, "@p" + (i + 1) + "\\b"))
                            lCommand.Parameters.Add(new SqliteParameter("@p" + (i + 1), vParameters[i].TypedValue));
                    }
                    return _Action(lCommand);
                }
            }
            catch (SqliteException ex)
            {
                throw OleDbConnection.Error(ex.Message);
            }
            finally
            {
                if (lWasClosed)
                    Connection.Close();
            }
        }

        private string SavedQuery(SqliteCommand _Command)
        {
            _Command.CommandText = "SELECT SQL FROM MSysQueries WHERE Name = @name COLLATE NOCASE";
            _Command.Parameters.Add(new SqliteParameter("@name", CommandText));
            object lBody = _Command.ExecuteScalar();
            _Command.Parameters.Clear();
            if (lBody == null)
                throw OleDbConnection.Error("The Microsoft Jet database engine cannot find the input table or query '" + CommandText + "'.");
            return (string)lBody;
        }

        /// <summary>
        /// Jet SQL to SQLite: "..." string literals, UCASE, DELETE * FROM, @@IDENTITY and a date
        /// column compared with FORMAT("yyyy/mm/dd","yyyy/mm/dd")
        /// </summary>
        internal static string Translate(string _Sql)
        {
            StringBuilder lSql = new StringBuilder();
            for (int i = 0; i < _Sql.Length; i++)
            {
                char c = _Sql[i];
                if (c != '"' && c != '\'')
                {
                    lSql.Append(c);
                    continue;
                }
                StringBuilder lText = new StringBuilder();
                for (i++; i < _Sql.Length; i++)
                {
                    if (_Sql[i] == c && (i + 1 >= _Sql.Length || _Sql[i + 1] != c))
                        break;
                    if (_Sql[i] == c)
                        i++;
                    lText.Append(_Sql[i]);
                }
                lSql.Append('\'').Append(lText.ToString().Replace("'", "''")).Append('\'');
            }
            string lResult = lSql.ToString();
            lResult = Regex.Replace(lResult, @"\bUCASE\s*\(", "UPPER(", RegexOptions.IgnoreCase);
            lResult = Regex.Replace(lResult, @"\bDELETE\s+\*\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
            lResult = Regex.Replace(lResult, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
            lResult = Regex.Replace(lResult, @"(\[?\w+\]?)\s*=\s*FORMAT\(\s*'([^']*)'\s*,\s*'yyyy/mm/dd'\s*\)",
                "date($1) = date(replace('$2', '/', '-'))", RegexOptions.IgnoreCase);
            return lResult;
        }
    }
}
