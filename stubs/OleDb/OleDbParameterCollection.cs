// Stand-in for the Microsoft Jet OLE DB provider: the parameters of a command, in the order they
// are bound.
using System.Collections.Generic;

namespace System.Data.OleDb
{
    public class OleDbParameterCollection : List<OleDbParameter>
    {
        public OleDbParameter Add(string _Name, OleDbType _Type)
        {
            return Add(_Name, _Type, 0);
        }

        public OleDbParameter Add(string _Name, OleDbType _Type, int _Size)
        {
            OleDbParameter lParameter = new OleDbParameter(_Type);
            Add(lParameter);
            return lParameter;
        }
    }
}
