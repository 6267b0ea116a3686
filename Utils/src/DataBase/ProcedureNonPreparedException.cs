/*
 * Thrown by OleDbSql when a procedure runs before PrepareProcedure is called.
 */
using System;

namespace Utils.DataBase
{
    public class ProcedureNonPreparedException : Exception
    {
        public ProcedureNonPreparedException()
            :base("The procedure must be prepared before its execution")
        {}
    }
}
