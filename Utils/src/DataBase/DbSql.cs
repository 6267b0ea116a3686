/*
 * Abstract contract for the database wrappers: text queries, scalar and non-query commands, and
 * stored procedures, each in overloads that take query text with a connection flag, query text
 * alone, or no text. Derived classes fill the protected strings and hold the connection and
 * command.
 */
using System;
using System.Data;

namespace Utils.DataBase
{
    /// <summary>
    /// Base of the database wrappers (MySQLDbSql, OleDbSql)
    /// </summary>
    public abstract class DbSql
    {
        /// <summary>
        /// In OleDbSql, connections are built from vFullString, and vSqlQuery holds the last query
        /// text, which the parameterless overloads run again.
        /// </summary>
        protected string vConnectionString = "";
        protected string vFullString = "";
        protected string vSqlQuery = "";

        /// <summary>
        /// In OleDbSql, this is read by ExecuteNonQueryProcedure(ref object) right after the
        /// insert.
        /// </summary>
        protected abstract object LastID();

        public abstract int ExecuteSql(string _SqlQuery, ref DataSet _ds, bool _IsManagedConnection);
        public abstract int ExecuteSql(string _SqlQuery, ref DataSet _ds);
        public abstract int ExecuteSql(ref DataSet _ds);

        public abstract object ExecuteScalar(string _SqlQuery, bool _IsManagedConnection);
        public abstract object ExecuteScalar(string _SqlQuery);
        public abstract object ExecuteScalar();

        public abstract int ExecuteNonQuery(string _SqlQuery, bool _IsManagedConnection);
        public abstract int ExecuteNonQuery(string _SqlQuery);
        public abstract int ExecuteNonQuery();

        /// <summary>
        /// The procedure execute methods need this call first.
        /// </summary>
        public abstract void PrepareProcedure(string _ProcedureName, bool _IsManagedConnection);
        public abstract void PrepareProcedure(string _ProcedureName);
        public abstract int ExecuteSqlProcedure(ref DataSet _ds);
        public abstract object ExecuteScalarProcedure();
        public abstract int ExecuteNonQueryProcedure();
        public abstract int ExecuteNonQueryProcedure(ref object _LastID);

        public abstract bool Open();
        public abstract void Close();
        public abstract ConnectionState ConnectionState { get; }
        /// <summary>
        /// Holds the exception from the last failed Open.
        /// </summary>
        public abstract Exception OpenError { get; }
        public abstract string SqlQuery { get; set; }
    }
}
