// Stand-in for the Microsoft Jet OLE DB provider: a command parameter. Jet binds parameters by
// position, so its name is not kept.
namespace System.Data.OleDb
{
    public class OleDbParameter
    {
        public OleDbParameter(OleDbType _Type)
        {
            OleDbType = _Type;
        }

        public OleDbType OleDbType { get; set; }
        public object Value { get; set; }

        /// <summary>
        /// The value as Jet stores it for the parameter's type
        /// </summary>
        internal object TypedValue
        {
            get
            {
                if (Value == null || Value is DBNull)
                    return DBNull.Value;
                switch (OleDbType)
                {
                    case OleDbType.Integer:
                        return Convert.ToInt32(Value);
                    case OleDbType.Boolean:
                        return Convert.ToBoolean(Value) ? 1 : 0;
                    case OleDbType.Date:
                        return Convert.ToDateTime(Value).ToString("yyyy-MM-dd HH:mm:ss");
                    case OleDbType.VarChar:
                        return Convert.ToString(Value);
                    default:
                        return Value is DateTime ? ((DateTime)Value).ToString("yyyy-MM-dd HH:mm:ss") : Value;
                }
            }
        }
    }
}
