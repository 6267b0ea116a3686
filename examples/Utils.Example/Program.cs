using System;
using Utils.Logs;

namespace Utils.Example
{
    /// <summary>
    /// Writes a few rows through Log.Instance, reads the log back with LogSet and prints the
    /// rows of one type (Error by default, or the type named on the command line).
    /// </summary>
    class Program
    {
        static void Main(string[] args)
        {
            LogType lType = args.Length > 0 ? (LogType)Enum.Parse(typeof(LogType), args[0]) : LogType.Error;

            Log.Instance.Write("Démarrage de l'exemple", "Exemple", LogType.Information);
            Log.Instance.Write("Une erreur pour l'exemple", "Exemple", LogType.Error);
            Log.Instance.Write("Fin de l'exemple", "Exemple", LogType.Report);

            LogSet lSet = new LogSet(Log.Instance.FileToLog);
            lSet.Fill();
            Console.WriteLine(lSet.Count + " rows in " + lSet.FilePath);
            foreach (LogRow lRow in lSet.Search(lType))
            {
                Console.WriteLine(lRow.ParsedDate + " " + lRow.Type + " " + lRow.Title + " : " + lRow.Message);
            }
            lSet.Dispose();
        }
    }
}
