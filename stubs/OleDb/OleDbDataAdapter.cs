// Stand-in for the Microsoft Jet OLE DB provider: fills a DataSet from a command, giving integer
// columns as Int32 (Jet's Long) where SQLite gives Int64.
namespace System.Data.OleDb
{
    public class OleDbDataAdapter
    {
        private OleDbCommand vCommand;

        public OleDbDataAdapter(OleDbCommand _Command)
        {
            vCommand = _Command;
        }

        public int Fill(DataSet _ds)
        {
            DataTable lTable = _ds.Tables.Contains("Table") ? _ds.Tables["Table"] : _ds.Tables.Add("Table");
            return vCommand.Run(lCommand =>
            {
                using (IDataReader lReader = lCommand.ExecuteReader())
                {
                    for (int i = 0; i < lReader.FieldCount; i++)
                    {
                        // A column name that appears twice in a result fills one column here,
                        // where the .NET adapter adds a second one with a number after the name.
                        if (!lTable.Columns.Contains(lReader.GetName(i)))
                            lTable.Columns.Add(lReader.GetName(i), OleDbCommand.JetType(lReader.GetFieldType(i)));
                    }
                    int lCount = 0;
                    while (lReader.Read())
                    {
                        DataRow lRow = lTable.NewRow();
                        for (int i = 0; i < lReader.FieldCount; i++)
                        {
                            DataColumn lColumn = lTable.Columns[lReader.GetName(i)];
                            object lValue = lReader.GetValue(i);
                            lRow[lColumn] = lValue is DBNull ? lValue : Convert.ChangeType(lValue, lColumn.DataType);
                        }
                        lTable.Rows.Add(lRow);
                        lCount++;
                    }
                    return lCount;
                }
            });
        }
    }
}
