using System;
using System.IO;
using System.Diagnostics;

namespace Utils.Logs
{
    public class Log
    {
        ///<summary>
        /// Internal singleton instance
        ///</summary>
        private static readonly Log refLog = new Log();

        ///<summary>
        /// FileInfo of the currrent Log File
        ///</summary>
        private FileInfo vFileToLog;

        ///<summary>
        /// Constructor
        ///</summary>
        protected Log()
        {
        }

        ///<summary>
        /// To avoid instancing, expose a static Instance property
        ///</summary>
        public static Log GetInstance()
        {
            lock(refLog) refLog.TestFile();
            return refLog;
        }

        ///<summary>
        /// Write a message in the Log file as miscellaneous
        ///
        /// <param name="_Msg">Message to log</param>
        ///</summary>
        public void Write(string _Msg)
        {
            try
            {
                Write(_Msg, "", LogType.Miscellaneous);
            }
            catch(Exception)
            {
                throw;
            }
        }

        ///<summary>
        /// Write a message in the Log file as miscellaneous
        ///
        /// <param name="_Msg">Message to log</param>
        /// <param name="_Title">Title of the message</param>
        ///</summary>
        public void Write(string _Msg, string _Title)
        {
            try
            {
                Write(_Msg, _Title, LogType.Miscellaneous);
            }
            catch(Exception)
            {
                throw;
            }
        }

        ///<summary>
        /// Write a message in the Log file
        ///
        /// <param name="_Msg">Message to log</param>
        /// <param name="_Sender">The sender classe</param>
        /// <param name="_Type">Type of the message</param>
        ///</summary>
        public void Write(string _Msg, object _Sender, LogType _Type)
        {
            StackFrame lStackFrame = new StackFrame(1,false);

            string lTitle = "["+ _Sender.GetType() + "] " + lStackFrame.GetMethod();

            Write(_Msg, lTitle, _Type);
        }

        ///<summary>
        /// Write the specified exception
        ///
        /// <param name="_Ex">Exception to log</param>
        /// <param name="_Sender">The sender classe</param>
        /// <param name="_Type">Type of the message</param>
        ///</summary>
        public void Write(Exception _Ex, object _Sender, LogType _Type)
        {
            Write(_Ex.Message , _Sender , _Type);
        }

        ///<summary>
        /// Write a message in the Log file
        ///
        /// <param name="_Msg">Message to log</param>
        /// <param name="_ClassType">The sender classe type</param>
        /// <param name="_Type">Type of the message</param>
        ///</summary>
        public void Write(string _Msg, System.Type _ClassType, LogType _Type)
        {
            StackFrame lStackFrame = new StackFrame(2,false);

            string lTitle = "["+ _ClassType + "] " + lStackFrame.GetMethod();

            Write(_Msg, lTitle, _Type);
        }

        ///<summary>
        /// Write the specified exception
        ///
        /// <param name="_Ex">Exception to log</param>
        /// <param name="_ClassType">The sender classe type</param>
        /// <param name="_Type">Type of the message</param>
        ///</summary>
        public void Write(Exception _Ex , System.Type _ClassType , LogType _Type)
        {
            Write(_Ex.Message , _ClassType , _Type);
        }

        ///<summary>
        /// Write in the log file a message
        ///
        /// <param name="_Msg">Message to log</param>
        /// <param name="_Title">Title of the log</param>
        /// <param name="_Type">Type of log</param>
        ///</summary>
        public void Write(string _Msg,string _Title,LogType _Type)
        {
            lock(this)
            {
                // First, concert the type of log into string
                string lType = _Type.ToString();

                // Calculate the number of caracters to insert between type separator
                int lNbCaractereAInserer = LogType.Miscellaneous.ToString().Length - lType.Length;

                string lStrCar ="";
                int i;

                // Fill with caracters
                for(i = 0; i<lNbCaractereAInserer;i++)
                {
                    lStrCar+= " " ;
                }

                // Format the type
                lType += lStrCar ;
                lStrCar ="";

                // Calculate the number of caracters to insert between type title
                lNbCaractereAInserer = 50- _Title.Length;

                for(int j = 0; j<lNbCaractereAInserer;j++)
                {
                    lStrCar+= " ";
                }

                // Format the title
                _Title += lStrCar;

                _Msg = _Msg.Replace(CellSeparator, " ");
                _Msg = _Msg.Replace(LineSeparator, " ");

                // Construct our log row
                string lLogMsg = DateTime.Now.ToString() + CellSeparator
                    + lType + CellSeparator
                    + _Title + CellSeparator
                    + _Msg + CellSeparator;

                try
                {
                    // Log it !
                    StreamWriter lSw = vFileToLog.AppendText();
                    lSw.NewLine = LineSeparator;
                    lSw.WriteLine(lLogMsg);
                    lSw.Close();
                }
                catch(System.Threading.ThreadStateException ex)
                {
                    Instance.Write(ex.Message, this, LogType.Error);
                }
                catch(System.Threading.ThreadAbortException)
                {
                }
                catch(Exception ex)
                {
                    throw new Exception("Erreur dans l'écriture des logs" + ex.Message);
                }
            }
        }

        ///<summary>
        /// Write in the log file the specified exception
        ///
        /// <param name="_Ex">Exception to log</param>
        /// <param name="_Title">Title of the log</param>
        /// <param name="_Type">Type of log</param>
        ///</summary>
        public void Write(Exception _Ex , string _Title , LogType _Type)
        {
            Write(_Ex.Message , _Title , _Type);
        }

        /// <summary>
        /// Test if the log file is correct, correct the file if bad (create a
        /// new and correct file if nothing exists)
        /// </summary>
        private void TestFile()
        {
            // check the log folder and create it if it doesn't exist!
            try
            {
                if(!Directory.Exists(CommandPath + "\\Log"))
                {
                    string lPath = CommandPath + "\\Log";
                    Console.WriteLine(lPath);
                    Directory.CreateDirectory(lPath);
                }

                // If there are logs, last log in vFileToLog. Else create log file.
                if(Directory.GetFiles(CommandPath+"\\Log\\").Length!=0)
                {
                    string[] lLogCol = Directory.GetFiles(CommandPath+"\\Log\\");
                    // Log.wlg, Log_1.wlg, ... Log_10.wlg: the shorter name comes first
                    Array.Sort(lLogCol, (_A, _B) => _A.Length != _B.Length ? _A.Length.CompareTo(_B.Length) : string.CompareOrdinal(_A, _B));
                    FileInfo lLog = new FileInfo(lLogCol[lLogCol.Length-1]);
                    if(lLog.Length > 250000)
                    {
                        string lName = CommandPath +"\\Log\\Log_"+lLogCol.Length+".wlg";
                        FileInfo lLog2 = new FileInfo(lName);
                        lLog2.Create().Close();
                        StreamWriter lSw = lLog2.AppendText();
                        lSw.NewLine = LineSeparator;
                        lSw.WriteLine(WLogTag);
                        lSw.Close();

                        vFileToLog = lLog2;
                    }
                    else
                    {
                        vFileToLog = lLog;
                    }
                }
                else
                {
                    string lStrFi;

                    lStrFi=CommandPath+"\\Log\\Log.wlg";
                    FileInfo lLog = new FileInfo(lStrFi);

                    lLog.Create().Close();
                    StreamWriter lSw = lLog.AppendText();
                    lSw.NewLine = LineSeparator;
                    lSw.WriteLine(WLogTag);

                    string lMsg = DateTime.Now.ToString() +  CellSeparator
                                + LogType.Information +  CellSeparator
                                + "First Log" + CellSeparator
                                + "First Log" +  CellSeparator;

                    lSw.WriteLine(lMsg);
                    lSw.Close();

                    vFileToLog = lLog;
                }
            }
            catch(Exception)
            {
                throw;
            }
        }

        ///<summary>
        /// Return the command line
        ///</summary>
        private string CommandLine
        {
            get
            {
                return Environment.CommandLine;
            }
        }

        ///<summary>
        /// Return the path of the application
        ///</summary>
        private string CommandPath
        {
            get
            {
                string lCmdLine = AppDomain.CurrentDomain.BaseDirectory;
                lCmdLine = lCmdLine.TrimEnd(Path.DirectorySeparatorChar);
                lCmdLine = lCmdLine.Trim('\"');

                return lCmdLine;
            }
        }

        ///<summary>
        /// Return the separator used to separate the log in "cell"
        ///</summary>
        public static string CellSeparator
        {
            get
            {
                return "|";
            }
        }

        ///<summary>
        /// Return the line separator
        ///</summary>
        public static string LineSeparator
        {
            get
            {
                return "\r\n";
            }
        }

        ///<summary>
        /// Return the WLog tag for the first line in the Log file
        ///</summary>
        public static string WLogTag
        {
            get
            {
                return "<WLoG File>";
            }
        }

        ///<summary>
        /// Return the full sting path of the actual log file
        ///</summary>
        public string FileToLog
        {
            get
            {
                return vFileToLog.FullName;
            }
        }

        public static Log Instance
        {
            get
            {
                return GetInstance();
            }
        }
    }

    public enum LogType
    {
        Miscellaneous = 0x00000000,
        Debug = 0x00000001,
        Error = 0x00000002,
        Information = 0x00000003,
        Report = 0x00000004
    }

    [Obsolete("Use LogType in state of FrLogType")]
    public enum FrLogType
    {
        Divers = 0x00000000,
        Debug = 0x00000001,
        Erreur = 0x00000002,
        Information = 0x00000003,
        Rapport = 0x00000004
    }
}
