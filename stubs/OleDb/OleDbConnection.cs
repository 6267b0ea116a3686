// Stand-in for the Microsoft Jet OLE DB provider (System.Data.OleDb), which does not exist under
// Mono: the connection opens the database file named by Data Source through SQLite
// (Mono.Data.Sqlite) and, like Jet, raises an OleDbException when that file does not exist or
// is no database.
using System.Data;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        private string vConnectionString;
        internal SqliteConnection Sqlite;

        public OleDbConnection()
            : this("")
        {
        }

        public OleDbConnection(string _ConnectionString)
        {
            vConnectionString = _ConnectionString;
        }

        /// <summary>
        /// The file named by Data Source, quoted or not
        /// </summary>
        internal string DataSource
        {
            get
            {
                Match lMatch = Regex.Match(vConnectionString, "Data Source\\s*=\\s*(\"([^\"]*)\"|([^;]*))", RegexOptions.IgnoreCase);
                return lMatch.Groups[2].Success ? lMatch.Groups[2].Value : lMatch.Groups[3].Value.Trim();
            }
        }

        public ConnectionState State
        {
            get { return Sqlite == null ? ConnectionState.Closed : Sqlite.State; }
        }

        public void Open()
        {
            string lPath = DataSource.Replace('\\', Path.DirectorySeparatorChar);
            if (!File.Exists(lPath))
                throw Error("Could not find file '" + lPath + "'.");
            Sqlite = new SqliteConnection("Data Source=" + lPath);
            try
            {
                Sqlite.Open();
            }
            catch (SqliteException ex)
            {
                throw Error(ex.Message);
            }
        }

        public void Close()
        {
            if (Sqlite != null)
            {
                Sqlite.Close();
                Sqlite = null;
            }
        }

        /// <summary>
        /// Mono's OleDbException has no public constructor: it is made empty and given the
        /// engine's message.
        /// </summary>
        internal static OleDbException Error(string _Message)
        {
            OleDbException lEx = (OleDbException)FormatterServices.GetUninitializedObject(typeof(OleDbException));
            typeof(Exception).GetField("_message", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(lEx, _Message);
            return lEx;
        }
    }
}
