using System;
using System.IO;
using Mono.Data.Sqlite;
using PhoenixDLL.Class;

namespace Phoenix.Tests
{
    /// <summary>
    /// A new database made from Phoenix.sql in a temporary folder, named by Options.Instance.Path
    /// </summary>
    public static class TestDatabase
    {
        public static string Create()
        {
            string lFolder = Path.Combine(Path.GetTempPath(), "phoenix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(lFolder);
            string lPath = Path.Combine(lFolder, "Phoenix.mdb");
            using (SqliteConnection lConnection = new SqliteConnection("Data Source=" + lPath))
            {
                lConnection.Open();
                using (SqliteCommand lCommand = lConnection.CreateCommand())
                {
                    lCommand.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Phoenix.sql"));
                    lCommand.ExecuteNonQuery();
                }
            }
            Options.Instance.Path = lPath;
            return lPath;
        }

        /// <summary>
        /// Runs SQL on the test database directly, for checks and set-up; the values are bound to
        /// @p1, @p2, ...
        /// </summary>
        public static object Scalar(string _Sql, params object[] _Values)
        {
            using (SqliteConnection lConnection = new SqliteConnection("Data Source=" + Options.Instance.Path))
            {
                lConnection.Open();
                using (SqliteCommand lCommand = lConnection.CreateCommand())
                {
                    lCommand.CommandText = _Sql;
                    for (int i = 0; i < _Values.Length; i++)
                        lCommand.Parameters.AddWithValue("@p" + (i + 1), _Values[i]);
                    return lCommand.ExecuteScalar();
                }
            }
        }
    }
}
