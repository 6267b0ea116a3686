/*
 * Checks the patient search against awkward input: text with quotes and a percent sign must return
 * an empty result, not an error. A search aborted at any moment must end its own thread without
 * raising anything but ThreadAbortException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Threading;
using PhoenixDLL.Class;
using Utils.DataBase;
using Xunit;

namespace Phoenix.Tests.PhoenixDLL
{
    [Collection("Database")]
    public class PatientSeekerTests
    {
        [Fact]
        public void Search_OfATextWithQuotesFindsNothing()
        {
            TestDatabase.Create();
            PatientManagerTests.NewPatient("Leroy");
            // Double quote, single quote and % in one value, which must still yield zero rows.
            Assert.Equal(0, PatientSeeker.SeekByProfession("Pilote \"d'essai\"%").Tables[0].Rows.Count);
        }

        /// <summary>
        /// The patient seekers abort their running search at each key (fr_PatientSeeker's
        /// ProcessOnName): wherever the abort lands in the search, it ends the thread quietly.
        /// </summary>
        [Fact]
        public void AnAbortedSearch_EndsOnlyItsThread()
        {
            TestDatabase.Create();
            // Inserts 300 DUPONT rows so that each search has enough work to be caught part-way.
            TestDatabase.Scalar("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 300)"
                + " INSERT INTO Patient (Nom, Prenom, DateNaissance) SELECT 'DUPONT', 'Paul', '1970-05-06 00:00:00' FROM n");
            List<Exception> lFailures = new List<Exception>();
            // A fixed seed makes the abort delays, 0 to 19 ms, repeat from run to run.
            Random lRandom = new Random(1);
            for (int i = 0; i < 400; i++)
            {
                // Each thread opens its own connection and runs the SELECT_Patient procedure with
                // "DU%" for the name and "%" for the first name.
                Thread lSearch = new Thread(() =>
                {
                    try
                    {
                        OleDbSql lSql = new OleDbSql(Options.Instance.Path);
                        lSql.PrepareProcedure("SELECT_Patient");
                        lSql.Parameters.Add("[_Nom]", OleDbType.VarChar).Value = "DU%";
                        lSql.Parameters.Add("[_Prenom]", OleDbType.VarChar).Value = "%";
                        DataSet lData = new DataSet();
                        lSql.ExecuteSqlProcedure(ref lData);
                    }
                    catch (ThreadAbortException)
                    {
                    }
                    catch (Exception ex)
                    {
                        // Failures come from many threads, so the shared list is locked.
                        lock (lFailures)
                            lFailures.Add(ex);
                    }
                });
                lSearch.Start();
                Thread.Sleep(lRandom.Next(20));
                lSearch.Abort();
                // Join before the next round, so that at most one search runs at a time.
                lSearch.Join();
            }
            Assert.Empty(lFailures);
        }
    }
}
