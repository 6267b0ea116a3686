/*
 * Runs SQL text and stored procedures against a Jet OLE DB database file, through one connection
 * field and one command field that each call replaces or reuses. Every query builds a new command
 * through NewCommand. With a managed connection, the call also gets a fresh connection built from
 * the path; otherwise it keeps the current connection, such as one made by Open. A procedure call
 * needs PrepareProcedure first, then parameters added to Parameters, then one execute call, which
 * clears those parameters. The last query text is kept, so the parameterless overloads can run it
 * again.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace Utils.DataBase
{
    /// <summary>
    /// Database wrapper over OLE DB, for the Microsoft Access (Jet) file of the given path
    /// </summary>
    public sealed class OleDbSql : DbSql
    {
        /// <summary>
        /// Replaced by Open and by managed calls; LastID must run on the same connection as the
        /// insert it follows.
        /// </summary>
        OleDbConnection oConn = new OleDbConnection();
        OleDbCommand oCom = new OleDbCommand();
        OleDbDataAdapter oDa;

        /// <summary>
        /// Set by PrepareProcedure; until then, the procedure execute methods throw
        /// ProcedureNonPreparedException.
        /// </summary>
        private bool vIsPreparedProcedure;
        /// <summary>
        /// Failure of the last Open, handed out once by OpenError.
        /// </summary>
        private Exception vOpenError;
        private string vDbPath;

        public OleDbSql(string _DbPath)
        {
            this.DbPath = _DbPath;
        }

        /// <summary>
        /// Path of the database file
        /// </summary>
        public string DbPath
        {
            get { return this.vDbPath; }
            set
            {
                this.vDbPath = value;
                // For example, a DbPath of base.mdb gives Provider=Microsoft.Jet.OLEDB.4.0;Data
                // Source="base.mdb"; the quotes keep a path that contains spaces or semicolons as
                // one value.
                this.vConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=\"" + value + "\"";
                this.vFullString = this.vConnectionString;
            }
        }

        /// <summary>
        /// These belong to the current command, so parameters must be added after PrepareProcedure,
        /// which replaces the command, and before the execute call.
        /// </summary>
        public OleDbParameterCollection Parameters
        {
            get { return this.oCom.Parameters; }
        }

        protected override object LastID()
        {
            this.vSqlQuery = "SELECT @@IDENTITY";
            this.oCom = new OleDbCommand(this.vSqlQuery, this.oConn);
            return this.oCom.ExecuteScalar();
        }

        /// <summary>
        /// A new command of the given type, on a new connection when the connection is managed
        /// </summary>
        private void NewCommand(string _SqlQuery, bool _IsManagedConnection, CommandType _Type)
        {
            this.vSqlQuery = _SqlQuery;
            // A managed call gets a new, closed connection for itself alone; an unmanaged call
            // keeps the current connection.
            if (_IsManagedConnection)
            {
                this.oConn = new OleDbConnection(this.vFullString);
            }
            this.oCom = new OleDbCommand(this.vSqlQuery, this.oConn);
            this.oCom.CommandType = _Type;
        }

        public override int ExecuteSql(string _SqlQuery, ref DataSet _ds, bool _IsManagedConnection)
        {
            this.NewCommand(_SqlQuery, _IsManagedConnection, CommandType.Text);
            // Fill opens a closed connection itself and closes it afterwards; the result is the
            // number of rows added to _ds.
            this.oDa = new OleDbDataAdapter(this.oCom);
            return this.oDa.Fill(_ds);
        }

        public override int ExecuteSql(string _SqlQuery, ref DataSet _ds)
        {
            return this.ExecuteSql(_SqlQuery, ref _ds, true);
        }

        public override int ExecuteSql(ref DataSet _ds)
        {
            // Reruns the last query text, whether it was set through SqlQuery or by a previous
            // call, on a new connection; empty text throws here instead.
            if (this.vSqlQuery == "")
            {
                throw new ArgumentException("The SQL query is empty!", "vSqlQuery");
            }

            return this.ExecuteSql(this.vSqlQuery, ref _ds, true);
        }

        public override object ExecuteScalar(string _SqlQuery, bool _IsManagedConnection)
        {
            this.NewCommand(_SqlQuery, _IsManagedConnection, CommandType.Text);
            // Returns the first column of the first row, or null when there is no row.
            return this.oCom.ExecuteScalar();
        }

        public override object ExecuteScalar(string _SqlQuery)
        {
            return this.ExecuteScalar(_SqlQuery, true);
        }

        public override object ExecuteScalar()
        {
            if (this.vSqlQuery == "")
            {
                throw new ArgumentException("The SQL query is empty!", "vSqlQuery");
            }

            return this.ExecuteScalar(this.vSqlQuery, true);
        }

        public override int ExecuteNonQuery(string _SqlQuery, bool _IsManagedConnection)
        {
            this.NewCommand(_SqlQuery, _IsManagedConnection, CommandType.Text);
            // Returns the number of affected rows.
            return this.oCom.ExecuteNonQuery();
        }

        public override int ExecuteNonQuery(string _SqlQuery)
        {
            return this.ExecuteNonQuery(_SqlQuery, true);
        }

        public override int ExecuteNonQuery()
        {
            if (this.vSqlQuery == "")
            {
                throw new ArgumentException("The SQL query is empty!", "vSqlQuery");
            }

            return this.ExecuteNonQuery(this.vSqlQuery, true);
        }

        public override void PrepareProcedure(string _ProcedureName, bool _IsManagedConnection)
        {
            this.NewCommand(_ProcedureName, _IsManagedConnection, CommandType.StoredProcedure);
            // The flag stays set, so later procedure execute methods no longer throw.
            this.vIsPreparedProcedure = true;
        }

        public override void PrepareProcedure(string _ProcedureName)
        {
            this.PrepareProcedure(_ProcedureName, true);
        }

        public override int ExecuteSqlProcedure(ref DataSet _ds)
        {
            if (!this.vIsPreparedProcedure)
            {
                throw new ProcedureNonPreparedException();
            }

            this.oDa = new OleDbDataAdapter(this.oCom);
            int lValue = this.oDa.Fill(_ds);
            // Parameters are cleared only after Fill succeeds, so a failing call leaves them on
            // the command.
            this.oCom.Parameters.Clear();

            return lValue;
        }

        public override object ExecuteScalarProcedure()
        {
            if (!this.vIsPreparedProcedure)
            {
                throw new ProcedureNonPreparedException();
            }

            object lValue = this.oCom.ExecuteScalar();
            this.oCom.Parameters.Clear();

            return lValue;
        }

        public override int ExecuteNonQueryProcedure()
        {
            if (!this.vIsPreparedProcedure)
            {
                throw new ProcedureNonPreparedException();
            }

            int lValue = this.oCom.ExecuteNonQuery();
            this.oCom.Parameters.Clear();

            return lValue;
        }

        public override int ExecuteNonQueryProcedure(ref object _LastID)
        {
            if (!this.vIsPreparedProcedure)
            {
                throw new ProcedureNonPreparedException();
            }

            // The identity query needs the insert's connection open, so a closed connection is
            // opened here and closed in the finally block only if this method opened it; a
            // connection left open by Open stays open.
            bool lWasClosed = this.oConn.State == ConnectionState.Closed;
            if (lWasClosed)
            {
                this.oConn.Open();
            }
            try
            {
                int lValue = this.oCom.ExecuteNonQuery();
                // Cleared before LastID, because LastID replaces the command.
                this.oCom.Parameters.Clear();
                _LastID = this.LastID();

                return lValue;
            }
            finally
            {
                if (lWasClosed)
                {
                    this.oConn.Close();
                }
            }
        }

        public override bool Open()
        {
            try
            {
                // Each call makes a new connection; any failure is stored for OpenError and
                // reported as false instead of thrown.
                this.oConn = new OleDbConnection(this.vFullString);
                this.oConn.Open();

                return true;
            }
            catch (Exception ex)
            {
                this.vOpenError = ex;
                return false;
            }
        }

        public override void Close()
        {
            // Does nothing if the connection is already closed.
            if (this.oConn.State != ConnectionState.Closed)
                this.oConn.Close();
        }

        public override ConnectionState ConnectionState
        {
            get { return this.oConn.State; }
        }

        public override Exception OpenError
        {
            get
            {
                // Read-once: returns the stored failure and resets it, so a second read gives null
                // until Open fails again.
                Exception lEx = this.vOpenError;
                this.vOpenError = null;

                return lEx;
            }
        }

        public override string SqlQuery
        {
            // Text set here is what the parameterless Execute overloads run.
            set { this.vSqlQuery = value; }
            get { return this.vSqlQuery; }
        }
    }
}
