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
                return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            }
        }
    }
}
