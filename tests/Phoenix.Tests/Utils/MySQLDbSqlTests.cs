/*
 * Checks MySQLDbSql against a live server. Plain text queries, stored procedures with parameters
 * and connection opening are all tested. NewDb first connects to the mysql database to create
 * phoenix_test. It then drops and rebuilds the Person table and its two procedures, so each test
 * starts with an empty table whose ids begin at 1.
 */
using System;
using System.Data;
using MySql.Data.MySqlClient;
using Utils.DataBase;
using Xunit;

namespace Phoenix.Tests.Utils
{
    /// <summary>
    /// Runs against the MariaDB server that tests/run starts; PHOENIX_MYSQL_HOST and
    /// PHOENIX_MYSQL_PORT point at it.
    /// </summary>
    public class MySQLDbSqlTests
    {
        static string Server(string _Port)
        {
            // The port is appended to the host, so the server part of the connection string
            // carries both.
            return Environment.GetEnvironmentVariable("PHOENIX_MYSQL_HOST") + "; Port = " + _Port;
        }

        static string Port { get { return Environment.GetEnvironmentVariable("PHOENIX_MYSQL_PORT"); } }

        static MySQLDbSql NewDb()
        {
            MySQLDbSql lSetup = new MySQLDbSql("phoenix", "phoenix", Server(Port), "mysql");
            lSetup.ExecuteNonQuery("CREATE DATABASE IF NOT EXISTS phoenix_test");
            MySQLDbSql lDb = new MySQLDbSql("phoenix", "phoenix", Server(Port), "phoenix_test");
            lDb.ExecuteNonQuery("DROP TABLE IF EXISTS Person");
            lDb.ExecuteNonQuery("CREATE TABLE Person (id INT AUTO_INCREMENT PRIMARY KEY, Name VARCHAR(50))");
            lDb.ExecuteNonQuery("DROP PROCEDURE IF EXISTS INSERT_Person");
            lDb.ExecuteNonQuery("CREATE PROCEDURE INSERT_Person(IN _Name VARCHAR(50)) INSERT INTO Person (Name) VALUES (_Name)");
            lDb.ExecuteNonQuery("DROP PROCEDURE IF EXISTS SELECT_Person");
            lDb.ExecuteNonQuery("CREATE PROCEDURE SELECT_Person(IN _Name VARCHAR(50)) SELECT * FROM Person WHERE Name LIKE _Name");
            return lDb;
        }

        [Fact]
        public void TextQueries_RunOnTheServer()
        {
            MySQLDbSql lDb = NewDb();
            // A multi-row insert returns the number of affected rows, 2.
            Assert.Equal(2, lDb.ExecuteNonQuery("INSERT INTO Person (Name) VALUES ('Anne'), ('Paul')"));
            // COUNT(*) comes back as a 64-bit integer, so the value is converted before comparing.
            Assert.Equal(2L, Convert.ToInt64(lDb.ExecuteScalar("SELECT COUNT(*) FROM Person")));
            DataSet lDs = new DataSet();
            lDb.SqlQuery = "SELECT Name FROM Person ORDER BY Name";
            // ExecuteSql runs SqlQuery, fills the DataSet and returns its row count. Ordered by
            // name, Paul is the second row.
            Assert.Equal(2, lDb.ExecuteSql(ref lDs));
            Assert.Equal("Paul", lDs.Tables[0].Rows[1]["Name"]);
            // A query on a missing table lets the MySqlException through.
            Assert.Throws<MySqlException>(() => lDb.ExecuteScalar("SELECT * FROM Nothing"));
        }

        [Fact]
        public void Procedures_TakeParametersAndGiveTheNewId()
        {
            MySQLDbSql lDb = NewDb();
            // Running a procedure before PrepareProcedure throws ProcedureNonPreparedException.
            Assert.Throws<ProcedureNonPreparedException>(() => lDb.ExecuteNonQueryProcedure());

            lDb.PrepareProcedure("INSERT_Person");
            lDb.Parameters.AddWithValue("_Name", "Anne");
            object lId = null;
            // The call returns the affected rows and sets the ref argument to the new
            // auto-increment id, 1 for the first insert.
            Assert.Equal(1, lDb.ExecuteNonQueryProcedure(ref lId));
            Assert.Equal(1L, Convert.ToInt64(lId));

            // The prepared procedure runs again with new values
            lDb.Parameters.AddWithValue("_Name", "Paul");
            lDb.ExecuteNonQueryProcedure(ref lId);
            // The second run inserts Paul, who gets id 2.
            Assert.Equal(2L, Convert.ToInt64(lId));

            lDb.PrepareProcedure("SELECT_Person");
            lDb.Parameters.AddWithValue("_Name", "P%");
            DataSet lDs = new DataSet();
            // The pattern "P%" matches only Paul, so one row comes back with id 2.
            Assert.Equal(1, lDb.ExecuteSqlProcedure(ref lDs));
            Assert.Equal(2, Convert.ToInt32(lDs.Tables[0].Rows[0]["id"]));

            lDb.PrepareProcedure("SELECT_Person");
            lDb.Parameters.AddWithValue("_Name", "Anne");
            // ExecuteScalarProcedure gives the first column of the first row, Anne's id 1.
            Assert.Equal(1, Convert.ToInt32(lDb.ExecuteScalarProcedure()));
        }

        [Fact]
        public void Open_OnAnUnreachableServerGivesTheCauseOnce()
        {
            MySQLDbSql lGood = new MySQLDbSql("phoenix", "phoenix", Server(Port), "mysql");
            Assert.True(lGood.Open());
            Assert.Equal(ConnectionState.Open, lGood.ConnectionState);
            lGood.Close();
            Assert.Equal(ConnectionState.Closed, lGood.ConnectionState);

            // Port 1 is unreachable: Open returns false instead of throwing and keeps the cause in
            // OpenError.
            MySQLDbSql lDb = new MySQLDbSql("phoenix", "phoenix", Server("1"), "mysql");
            Assert.False(lDb.Open());
            Assert.IsType<MySqlException>(lDb.OpenError);
            // Reading OpenError a second time gives null, so the cause is handed out once.
            Assert.Null(lDb.OpenError);
        }
    }
}
