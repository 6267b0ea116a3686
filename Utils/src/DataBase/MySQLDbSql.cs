/*
 * Wraps a MySQL connection behind the DbSql query API. Text queries run through ExecuteSql (which
 * fills a DataSet), ExecuteScalar or ExecuteNonQuery. Stored procedures take two steps:
 * PrepareProcedure, then one of the Execute...Procedure methods. Every call shares the same
 * connection, command and adapter fields, so each new command replaces the previous one. With the
 * managed flag true, a call builds a fresh connection from vFullString and opens and closes it
 * itself; with false it runs on the existing connection, which the caller opens with Open and
 * releases with Close.
 */
using System;
using System.Data;

using MySql.Data.MySqlClient;

namespace Utils.DataBase
{
    public sealed class MySQLDbSql : DbSql
    {
        /// <summary>
        /// Starts as an unconfigured connection so ConnectionState and Close can read it before
        /// Open or any managed call replaces it.
        /// </summary>
        MySqlConnection oConn = new MySqlConnection();
        /// <summary>
        /// Command of the most recent call; Parameters and the Execute...Procedure methods act on
        /// whatever this currently holds.
        /// </summary>
        MySqlCommand    oCom;
        MySqlDataAdapter oDa;

        /// <summary>
        /// Set by PrepareProcedure; the Execute...Procedure methods throw
        /// ProcedureNonPreparedException while it is false.
        /// </summary>
        private bool vIsPreparedProcedure;
        /// <summary>
        /// Holds the exception caught by a failed Open until OpenError reads it.
        /// </summary>
        private Exception vOpenError;

        /// <summary>
        /// Builds a key=value connection string, e.g. server "db1" and database "app" give "Server
        /// = db1; Database = app; Uid = ...; Pwd = ...".
        /// </summary>
        public MySQLDbSql(string _Id, string _Password, string _Server, string _Database)
        {
            this.vConnectionString = "Server = " + _Server + "; Database = " + _Database +
                "; Uid = " + _Id +
                "; Pwd = " + _Password;
            // Appends to vFullString rather than assigning, so any text already there stays in
            // front; every connection in this class is built from vFullString.
            this.vFullString += this.vConnectionString;
        }

        /// <summary>
        /// Reads the last identity generated on this connection's session, so it sees the insert
        /// made by the preceding command on oConn; it opens and closes the connection only if it
        /// found it closed, leaving an open one as it was.
        /// </summary>
        protected override object LastID()
        {
            try
            {
                MySqlCommand lCom = new MySqlCommand("SELECT @@IDENTITY", this.oConn);
                lCom.CommandType = CommandType.Text;

                bool lWasClosed = this.oConn.State == ConnectionState.Closed;
                if (lWasClosed)
                {
                    this.oConn.Open();
                }
                object lValue = lCom.ExecuteScalar();
                if (lWasClosed)
                {
                    this.oConn.Close();
                }

                return lValue;
            }
            catch (MySqlException)
            {
                throw;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
        }

        public override int ExecuteSql(string _SqlQuery, ref DataSet _ds, bool _IsManagedConnection)
        {
            try
            {
                this.vSqlQuery = _SqlQuery;

                // Managed mode replaces oConn with a new connection without opening it, because
                // DataAdapter.Fill opens a closed connection itself and closes it again
                // afterwards.
                if (_IsManagedConnection)
                {
                    this.oConn = new MySqlConnection(this.vFullString);
                }

                this.oCom = new MySqlCommand(this.vSqlQuery, this.oConn);
                this.oCom.CommandType = CommandType.Text;

                this.oDa = new MySqlDataAdapter(this.oCom);
                // Fill returns the number of rows added or refreshed in the DataSet.
                int lValue = this.oDa.Fill(_ds);

                return lValue;
            }
            catch (MySqlException)
            {
                throw;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
        }

        public override int ExecuteSql(string _SqlQuery, ref DataSet _ds)
        {
            // Defaults to a managed connection.
            return this.ExecuteSql(_SqlQuery, ref _ds, true);
        }

        public override int ExecuteSql(ref DataSet _ds)
        {
            // Only the empty string is rejected; the query reused here is whatever the last call
            // or the SqlQuery setter stored.
            if (this.vSqlQuery == "")
            {
                throw new ArgumentException("The SQL query is empty!", "vSqlQuery");
            }

            return this.ExecuteSql(this.vSqlQuery, ref _ds, true);
        }

        public override object ExecuteScalar(string _SqlQuery, bool _IsManagedConnection)
        {
            try
            {
                this.vSqlQuery = _SqlQuery;

                if (_IsManagedConnection)
                {
                    this.oConn = new MySqlConnection(this.vFullString);
                }

                this.oCom = new MySqlCommand(this.vSqlQuery, this.oConn);
                this.oCom.CommandType = CommandType.Text;

                // Unlike Fill, ExecuteScalar needs an open connection, so managed mode opens it
                // here; in unmanaged mode oConn must already be open.
                if (_IsManagedConnection)
                {
                    this.oConn.Open();
                }

                // Returns the first column of the first row, or null when the query yields no
                // rows.
                object lValue = this.oCom.ExecuteScalar();

                return lValue;
            }
            catch (MySqlException)
            {
                throw;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            finally
            {
                // Runs in finally so a managed connection is released even when the query throws;
                // an unmanaged connection stays open for the caller.
                if (_IsManagedConnection)
                {
                    this.oConn.Close();
                }
            }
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
            try
            {
                this.vSqlQuery = _SqlQuery;

                if (_IsManagedConnection)
                {
                    this.oConn = new MySqlConnection(this.vFullString);
                }

                this.oCom = new MySqlCommand(this.vSqlQuery, this.oConn);
                this.oCom.CommandType = CommandType.Text;

                if (_IsManagedConnection)
                {
                    this.oConn.Open();
                }

                // Returns the number of rows affected by the statement.
                int lValue = this.oCom.ExecuteNonQuery();

                return lValue;
            }
            catch (MySqlException)
            {
                throw;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            finally
            {
                if (_IsManagedConnection)
                {
                    this.oConn.Close();
                }
            }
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

        /// <summary>
        /// Parameters belong to the current command, so add them after PrepareProcedure and before
        /// the Execute...Procedure call, which clears them on success.
        /// </summary>
        public MySqlParameterCollection Parameters
        {
            get { return this.oCom.Parameters; }
        }

        /// <summary>
        /// Remembers PrepareProcedure's managed flag for the later Execute...Procedure call, which
        /// takes no flag of its own.
        /// </summary>
        bool vIsManagedPrepared = true;
        /// <summary>
        /// Only builds the command: nothing runs and the connection is not opened until an
        /// Execute...Procedure call.
        /// </summary>
        public override void PrepareProcedure(string _ProcedureName, bool _IsManagedConnection)
        {
            this.vIsManagedPrepared = _IsManagedConnection;

            try
            {
                this.vSqlQuery = _ProcedureName;

                if (_IsManagedConnection)
                {
                    this.oConn = new MySqlConnection(this.vFullString);
                }

                this.oCom = new MySqlCommand(this.vSqlQuery, this.oConn);
                // With StoredProcedure, the command text is taken as a procedure name, not as SQL.
                this.oCom.CommandType = CommandType.StoredProcedure;

                this.vIsPreparedProcedure = true;
            }
            catch (MySqlException)
            {
                throw;
            }
            catch (ArgumentException)
            {
                throw;
            }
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

            try
            {
                this.oDa = new MySqlDataAdapter(this.oCom);
                int lValue = this.oDa.Fill(_ds);

                // Clears parameters after success so the next run of the prepared command starts
                // empty; when execution throws this is skipped and the parameters remain.
                this.oCom.Parameters.Clear();

                return lValue;
            }
            catch (MySqlException)
            {
                throw;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
        }

        public override object ExecuteScalarProcedure()
        {
            if (!this.vIsPreparedProcedure)
            {
                throw new ProcedureNonPreparedException();
            }

            try
            {
                // Opens here because PrepareProcedure left the managed connection unopened.
                if (this.vIsManagedPrepared)
                {
                    this.oConn.Open();
                }
                object lValue = this.oCom.ExecuteScalar();

                this.oCom.Parameters.Clear();

                return lValue;
            }
            catch (MySqlException)
            {
                throw;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            finally
            {
                if (this.vIsManagedPrepared)
                {
                    this.oConn.Close();
                }
            }
        }

        public override int ExecuteNonQueryProcedure()
        {
            if (!this.vIsPreparedProcedure)
            {
                throw new ProcedureNonPreparedException();
            }

            try
            {
                if (this.vIsManagedPrepared)
                {
                    this.oConn.Open();
                }
                int lValue = this.oCom.ExecuteNonQuery();

                this.oCom.Parameters.Clear();

                return lValue;
            }
            catch (MySqlException)
            {
                throw;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            finally
            {
                if (this.vIsManagedPrepared)
                {
                    this.oConn.Close();
                }
            }
        }

        public override int ExecuteNonQueryProcedure(ref object _LastID)
        {
            if (!this.vIsPreparedProcedure)
            {
                throw new ProcedureNonPreparedException();
            }

            try
            {
                if (this.vIsManagedPrepared)
                {
                    this.oConn.Open();
                }
                int lValue = this.oCom.ExecuteNonQuery();
                // Called while the connection is still open, so LastID neither reopens nor closes
                // it and queries the same session that ran the procedure.
                _LastID = this.LastID();

                this.oCom.Parameters.Clear();

                return lValue;
            }
            catch (MySqlException)
            {
                throw;
            }
            catch (InvalidOperationException)
            {
                throw;
            }
            finally
            {
                if (this.vIsManagedPrepared)
                {
                    this.oConn.Close();
                }
            }
        }

        /// <summary>
        /// Returns false instead of throwing, either when vFullString is empty or when opening
        /// fails, in which case the exception is kept for OpenError; each success replaces oConn
        /// with a new open connection.
        /// </summary>
        public override bool Open()
        {
            if (vFullString != "")
            {
                try
                {
                    oConn = new MySqlConnection(vFullString);
                    oConn.Open();

                    return true;
                }
                catch (Exception ex)
                {
                    this.vOpenError = ex;
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        public override void Close()
        {
            if (this.oConn.State != ConnectionState.Closed)
                this.oConn.Close();
        }

        public override ConnectionState ConnectionState
        {
            get
            {
                return this.oConn.State;
            }
        }

        /// <summary>
        /// Read-once: returns the stored exception and clears it, so a second read after one
        /// failure gives null.
        /// </summary>
        public override Exception OpenError
        {
            get
            {
                Exception lEx = vOpenError;
                vOpenError = null;

                return lEx;
            }
        }

        /// <summary>
        /// The parameterless Execute overloads run the text set here; every other call overwrites
        /// it with its own query or procedure name.
        /// </summary>
        public override string SqlQuery
        {
            set
            {
                this.vSqlQuery = value;
            }

            get
            {
                return this.vSqlQuery;
            }
        }
    }
}
