using System;
using System.IO;

namespace Utils.Misc
{
    public class ApplicationPath
    {
        ///<summary>
        /// Return the folder of the application, as Log does
        ///</summary>
        public static string CommandPath
        {
            get
            {
                string lCmdLine = AppDomain.CurrentDomain.BaseDirectory;
                lCmdLine = lCmdLine.TrimEnd(Path.DirectorySeparatorChar);
                lCmdLine = lCmdLine.Trim('\"');

                return lCmdLine;
            }
        }
    }
}
