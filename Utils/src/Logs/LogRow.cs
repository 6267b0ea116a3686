using System;
using System.Collections;

namespace Utils.Logs
{
    /// <summary>
    /// Row of all logs (the Row in Log)
    /// </summary>
    public class LogRow
    {
        /// <summary>
        /// Date of the log
        /// </summary>
        private DateTime    vDate;

        /// <summary>
        /// Type of the log
        /// </summary>
        private LogType     vType;

        /// <summary>
        /// Title of the log
        /// </summary>
        private string      vTitle;

        /// <summary>
        /// Message of the log
        /// </summary>
        private string      vMessage;

        /// <summary>
        /// ID of the log line in Log file the log file
        /// </summary>
        private int         vID = -1;

        /// <summary>
        /// Basic constructor
        /// </summary>
        public LogRow()   { }

        /// <summary>
        /// Constructor with filling
        /// </summary>
        /// <param name="_LogEntry">the file row</param>
        public LogRow(string _LogEntry)
        {
            try
            {
                Fill(_LogEntry);
            }
            catch(Utils.Logs.Exceptions.BadLogParseException)
            {
                throw;
            }
        }

        /// <summary>
        /// Get or Set the ID of log (id in log file)
        /// </summary>
        public int ID
        {
            set { vID = value; }
            get { return vID; }
        }

        /// <summary>
        /// Get or Set the date of the log
        /// </summary>
        public DateTime Date
        {
            set { vDate = value; }
            get { return vDate; }
        }

        /// <summary>
        /// Get the date formated from Date field
        /// </summary>
        public string ParsedDate
        {
            get { return vDate.ToString("dd/MM/yyyy [HH:mm:ss]"); }
        }

        /// <summary>
        /// Get or Set the log type
        /// </summary>
        public LogType Type
        {
            set { vType = value; }
            get { return vType; }
        }

        /// <summary>
        /// Get or Set the title of the log
        /// </summary>
        public string Title
        {
            set { vTitle = value; }
            get { return vTitle; }
        }

        /// <summary>
        /// Get or Set the message of the log
        /// </summary>
        public string Message
        {
            set { vMessage = value; }
            get { return vMessage; }
        }

        /// <summary>
        /// Get the Log row formated in a string table
        /// </summary>
        public String[] Entry
        {
            get
            {
                string lDate = this.Date.ToShortDateString() +"["+ this.Date.ToLongTimeString()+"]";

                string[] lEntry = new String[4]{lDate , this.Type.ToString() , this.Title , this.Message};

                return lEntry;
            }
        }

        /// <summary>
        /// Fill the log row with the string entry
        /// (File row format)
        /// </summary>
        /// <param name="_LogEntry">File row</param>
        /// <returns>Fill succeeded</returns>
        public bool TryFill(string _LogEntry)
        {
            _LogEntry = _LogEntry.Replace(Log.LineSeparator,"");
            // A written row ends with the cell separator
            if(_LogEntry.EndsWith(Log.CellSeparator)) _LogEntry = _LogEntry.Remove(_LogEntry.Length - Log.CellSeparator.Length);
            string[] lLogRow = _LogEntry.Split(new string[1]{Log.CellSeparator}, StringSplitOptions.None);

            if(lLogRow.Length != 4)
            {
                return false;
            }

            if(!DateTime.TryParse(lLogRow[0], out vDate)) return false;

            lLogRow[1] = lLogRow[1].Trim();
            if(      lLogRow[1] == "Divers" || lLogRow[1] == "Miscellaneous") Type = LogType.Miscellaneous;
            else if(lLogRow[1] == "Debug") Type = LogType.Debug;
            else if(lLogRow[1] == "Erreur" || lLogRow[1] == "Error") Type = LogType.Error;
            else if(lLogRow[1] == "Information") Type = LogType.Information;
            else if(lLogRow[1] == "Rapport" || lLogRow[1] == "Report") Type = LogType.Report;
            else return false;

            Title = lLogRow[2].TrimEnd(' ');
            Message = lLogRow[3].TrimEnd(' ');
            return true;
        }
        /// <summary>
        /// Fill the log row with the string entry
        /// (File row format)
        /// </summary>
        /// <param name="_LogEntry">File row</param>
        /// <exception cref="Utils.Logs.Exceptions.BadLogParseException">The line is invalid</exception>
        public void Fill(string _LogEntry)
        {
            _LogEntry = _LogEntry.Replace(Log.LineSeparator,"");
            // A written row ends with the cell separator
            if(_LogEntry.EndsWith(Log.CellSeparator)) _LogEntry = _LogEntry.Remove(_LogEntry.Length - Log.CellSeparator.Length);
            string[] lLogRow = _LogEntry.Split(new string[1]{Log.CellSeparator}, StringSplitOptions.None);

            if(lLogRow.Length != 4)
            {
                throw new Utils.Logs.Exceptions.BadLogParseException("Too much cells");
            }

            Date = DateTime.Parse(lLogRow[0]);

            lLogRow[1] = lLogRow[1].Trim();
            if(      lLogRow[1] == "Divers" || lLogRow[1] == "Miscellaneous") Type = LogType.Miscellaneous;
            else if(lLogRow[1] == "Debug") Type = LogType.Debug;
            else if(lLogRow[1] == "Erreur" || lLogRow[1] == "Error") Type = LogType.Error;
            else if(lLogRow[1] == "Information") Type = LogType.Information;
            else if(lLogRow[1] == "Rapport" || lLogRow[1] == "Report") Type = LogType.Report;
            else throw new Utils.Logs.Exceptions.BadLogParseException("Unknown type");

            Title = lLogRow[2].TrimEnd(' ');
            Message = lLogRow[3].TrimEnd(' ');
        }

        /// <summary>
        /// Try to fill the log row with the string entry
        /// (File row format)
        /// </summary>
        /// <param name="_LogRow">The log row to fill</param>
        /// <param name="_LogEntry">File row</param>
        /// <returns>Fill succeeded</returns>
        public static bool TryParse(ref LogRow _LogRow , string _LogEntry)
        {
            _LogEntry = _LogEntry.Replace(Log.LineSeparator,"");
            // A written row ends with the cell separator
            if(_LogEntry.EndsWith(Log.CellSeparator)) _LogEntry = _LogEntry.Remove(_LogEntry.Length - Log.CellSeparator.Length);
            string[] lLogRow = _LogEntry.Split(new string[1]{Log.CellSeparator}, StringSplitOptions.None);

            if(lLogRow.Length != 4)
            {
                return false;
            }

            if(!DateTime.TryParse(lLogRow[0], out _LogRow.vDate)) return false;

            lLogRow[1] = lLogRow[1].Trim();
            if(      lLogRow[1] == "Divers" || lLogRow[1] == "Miscellaneous") _LogRow.Type = LogType.Miscellaneous;
            else if(lLogRow[1] == "Debug") _LogRow.Type = LogType.Debug;
            else if(lLogRow[1] == "Erreur" || lLogRow[1] == "Error") _LogRow.Type = LogType.Error;
            else if(lLogRow[1] == "Information") _LogRow.Type = LogType.Information;
            else if(lLogRow[1] == "Rapport" || lLogRow[1] == "Report") _LogRow.Type = LogType.Report;
            else return false;

            _LogRow.Title = lLogRow[2].TrimEnd(' ');
            _LogRow.Message = lLogRow[3].TrimEnd(' ');
            return true;
        }
        /// <summary>
        /// Parse and create a log row with the string entry
        /// (File row format)
        /// </summary>
        /// <param name="_LogEntry">File row</param>
        /// <returns>The log row created</returns>
        /// <exception cref="Utils.Logs.Exceptions.BadLogParseException">The line is invalid</exception>
        public static LogRow Parse(string _LogEntry)
        {
            LogRow lLogRow = new LogRow();
            _LogEntry = _LogEntry.Replace(Log.LineSeparator,"");
            // A written row ends with the cell separator
            if(_LogEntry.EndsWith(Log.CellSeparator)) _LogEntry = _LogEntry.Remove(_LogEntry.Length - Log.CellSeparator.Length);
            string[] lStrCol = _LogEntry.Split(new string[1]{Log.CellSeparator},StringSplitOptions.None);

            if(lStrCol.Length != 4)
            {
                throw new Utils.Logs.Exceptions.BadLogParseException("Too much cells");
            }

            lLogRow.Date = DateTime.Parse(lStrCol[0]);

            // We split the cell with trim to prevent useless spaces
            lStrCol[1] = lStrCol[1].Trim();

            if(     lStrCol[1] == "Divers" || lStrCol[1] == "Miscellaneous") lLogRow.Type = LogType.Miscellaneous;
            else if(lStrCol[1] == "Debug")                                   lLogRow.Type = LogType.Debug;
            else if(lStrCol[1] == "Erreur" || lStrCol[1] == "Error")         lLogRow.Type = LogType.Error;
            else if(lStrCol[1] == "Information")                             lLogRow.Type = LogType.Information;
            else if(lStrCol[1] == "Rapport" || lStrCol[1] == "Report")       lLogRow.Type = LogType.Report;
            else throw new Utils.Logs.Exceptions.BadLogParseException("Unknown type");

            lLogRow.Title = lStrCol[2].TrimEnd(' ');
            lLogRow.Message = lStrCol[3].TrimEnd(' ');

            return lLogRow;
        }

        /// <summary>
        /// Convert the log in string (line row in log file)
        /// </summary>
        /// <returns>Line row</returns>
        public override string ToString()
        {
            string lStr =Date.ToString()
                + Log.CellSeparator
                + Type
                + Log.CellSeparator
                + Title
                + Log.CellSeparator
                + Message
                + Log.CellSeparator
                + Log.LineSeparator;

            return lStr;
        }

        /// <summary>
        /// Cast to string a log
        /// </summary>
        /// <param name="_LogRow">The log row to convert</param>
        /// <returns>Line row</returns>
        public static implicit operator string(LogRow _LogRow)
        {
            return _LogRow.ToString();
        }

    }

    /// <summary>
    /// Comparer system to use to sort according to the date
    /// </summary>
    public class LogRowDateComparer : IComparer
    {
        /// <summary>
        /// Compare function
        /// </summary>
        /// <param name="x">First log</param>
        /// <param name="y">Second log</param>
        /// <returns></returns>
        public int Compare(object x , object y)
        {
            DateTime lDateX = ((LogRow)x).Date;
            DateTime lDateY = ((LogRow)y).Date;

            if(lDateX.Ticks > lDateY.Ticks)
                {return 1;}
            else if(lDateX.Ticks == lDateY.Ticks)
                {return 0;}
            else
                {return -1;}
        }
    }

    /// <summary>
    /// Comparer system to use to sort according to the ID
    /// </summary>
    public class LogRowIDComparer : IComparer
    {
        /// <summary>
        /// Compare function
        /// </summary>
        /// <param name="x">First log</param>
        /// <param name="y">Second log</param>
        /// <returns></returns>
        public int Compare(object x , object y)
        {
            int lIDX = ((LogRow)x).ID;
            int lIDY = ((LogRow)y).ID;

            if(lIDX > lIDY)
                {return 1;}
            else if(lIDX == lIDY)
                {return 0;}
            else
                {return -1;}
        }
    }
}
