using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using PhoenixDLL.Class;
using Utils.DataBase;
using Xunit;

namespace Phoenix.Tests.Utils
{
    [Collection("Database")]
    public class OleDbSqlTests
    {
        [Fact]
        public void Procedures_RunTheSavedQueriesWithPositionalParameters()
        {
            OleDbSql lDb = new OleDbSql(TestDatabase.Create());
            Assert.Throws<ProcedureNonPreparedException>(() => lDb.ExecuteNonQueryProcedure());

            lDb.PrepareProcedure("INSERT_Honoraire");
            lDb.Parameters.Add("[_Prix]", OleDbType.Integer).Value = 45.6f;
            lDb.Parameters.Add("[_Type]", OleDbType.VarChar).Value = "MGEN";
            object lId = null;
            Assert.Equal(1, lDb.ExecuteNonQueryProcedure(ref lId));
            Assert.Equal(1, lId);

            lDb.PrepareProcedure("select_honoraire");
            lDb.Parameters.Add("[_ID]", OleDbType.Integer).Value = 1;
            lDb.Parameters.Add("[_Surplus]", OleDbType.Integer).Value = 99;
            DataSet lDs = new DataSet();
            Assert.Equal(1, lDb.ExecuteSqlProcedure(ref lDs));
            DataRow lRow = lDs.Tables[0].Rows[0];
            Assert.Equal(1, lRow["id_honoraire"]);
            Assert.Equal(46, lRow["Prix"]);
            Assert.Equal("MGEN", lRow["Type"]);

            lDb.PrepareProcedure("SELECT_AllReputation");
            Assert.Null(lDb.ExecuteScalarProcedure());
            lDb.PrepareProcedure("NO_SUCH_QUERY");
            Assert.Throws<OleDbException>(() => lDb.ExecuteNonQueryProcedure());
        }

        [Fact]
        public void TextQueries_TakeJetSql()
        {
            OleDbSql lDb = new OleDbSql(TestDatabase.Create());
            Assert.Equal(1, lDb.ExecuteNonQuery("INSERT INTO Patient (Nom, Prenom, DateNaissance) VALUES (\"Nom\", \"l'\"\"ami\"\"\", \"1980-02-03\")"));
            Assert.Equal(1, lDb.ExecuteScalar("SELECT COUNT(*) FROM Patient WHERE UCASE(Nom) LIKE \"NOM\" AND Prenom = \"l'\"\"ami\"\"\""));
            Assert.Equal(1, lDb.ExecuteScalar("SELECT COUNT(*) FROM Patient WHERE DateNaissance = FORMAT(\"1980/02/03\",\"yyyy/mm/dd\");"));
            DataSet lDs = new DataSet();
            lDb.SqlQuery = "SELECT * FROM Patient";
            lDb.ExecuteSql(ref lDs);
            Assert.IsType<int>(lDs.Tables[0].Rows[0]["id_Patient"]);
            Assert.IsType<bool>(lDs.Tables[0].Rows[0]["Mauvais_Payeur"]);
            Assert.Equal(new DateTime(1980, 2, 3), lDs.Tables[0].Rows[0]["DateNaissance"]);
            Assert.Equal(1, lDb.ExecuteNonQuery("DELETE * FROM Patient WHERE id_Patient = 1"));
            Assert.Throws<OleDbException>(() => lDb.ExecuteScalar("SELECT * FROM Nothing"));
        }

        [Fact]
        public void Open_OfAMissingFileFailsLikeJet()
        {
            OleDbSql lDb = new OleDbSql(TestDatabase.Create());
            Assert.True(lDb.Open());
            Assert.Equal(ConnectionState.Open, lDb.ConnectionState);
            lDb.Close();

            lDb.DbPath = Path.Combine(Path.GetTempPath(), "missing.mdb");
            Assert.False(lDb.Open());
            Assert.IsType<OleDbException>(lDb.OpenError);
            Assert.Null(lDb.OpenError);
            Assert.False(File.Exists(lDb.DbPath));
            Assert.Throws<OleDbException>(() => lDb.ExecuteScalar("SELECT 1"));
        }
    }
}
