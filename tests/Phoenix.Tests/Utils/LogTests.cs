/*
 * Checks the Log singleton, which appends rows to files in a Log folder under
 * ApplicationPath.CommandPath. Each test deletes that folder first, so its first write starts a
 * fresh file. The tests cover the rows a write produces and the move to a new numbered file once
 * the current one passes its size limit. They also run an example program that logs beside itself,
 * and read the written file back through LogSet.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Utils.Logs;
using Utils.Logs.Exceptions;
using Utils.Misc;
using Xunit;

namespace Phoenix.Tests.Utils
{
    /// <summary>
    /// The xUnit collection keeps these tests from running in parallel, since they share the
    /// singleton and its folder.
    /// </summary>
    [Collection("Log")]
    public class LogTests
    {
        static string LogFolder { get { return Path.GetFullPath(Path.Combine(ApplicationPath.CommandPath, "Log")); } }

        static void ClearLogs()
        {
            if (Directory.Exists(LogFolder))
                Directory.Delete(LogFolder, true);
        }

        [Fact]
        public void Write_CreatesTheFileAndAppendsRows()
        {
            ClearLogs();
            Log.Instance.Write("un message", "Titre", LogType.Report);
            Log.Instance.Write("par l'objet", this, LogType.Debug);
            Log.Instance.Write(new Exception("exception"), typeof(LogTests), LogType.Error);

            string lFile = Path.Combine(LogFolder, "Log.wlg");
            Assert.Equal(lFile, Log.Instance.FileToLog);
            string[] lLines = File.ReadAllText(lFile).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal("<WLoG File>", lLines[0]);
            // A new file opens with the header and an Information "First Log" row, so three writes
            // give five lines.
            Assert.Contains("|Information|First Log|First Log|", lLines[1]);
            Assert.Equal(5, lLines.Length);
            // The type and title cells are padded with spaces and the message is not.
            Assert.Matches(@"\|Report +\|Titre +\|un message\|$", lLines[2]);
            // A write given an object puts its type's full name in brackets into the row.
            Assert.Contains("[Phoenix.Tests.Utils.LogTests]", lLines[3]);
            Assert.EndsWith("|par l'objet|", lLines[3]);
            Assert.Contains("|Error        |", lLines[4]);
            Assert.EndsWith("|exception|", lLines[4]);
        }

        [Fact]
        public void Write_StartsANewFilePastTheSizeLimit()
        {
            ClearLogs();
            Log.Instance.Write("premier", "Titre", LogType.Information);
            // The 250001 extra characters push the file over its size limit, so the next write
            // rolls on to Log_1.wlg, which starts with its own header.
            File.AppendAllText(Log.Instance.FileToLog, new string('x', 250001));
            Log.Instance.Write("second", "Titre", LogType.Information);

            string lNew = Path.Combine(LogFolder, "Log_1.wlg");
            Assert.Equal(lNew, Log.Instance.FileToLog);
            string lText = File.ReadAllText(lNew);
            Assert.StartsWith("<WLoG File>\r\n", lText);
            Assert.Contains("|second|", lText);

            // Log_2 to Log_9 are full and Log_10 is the last one: the rows go on in Log_10
            for (int i = 2; i <= 10; i++)
                File.WriteAllText(Path.Combine(LogFolder, "Log_" + i + ".wlg"), i < 10 ? new string('x', 250001) : "<WLoG File>\r\n");
            Log.Instance.Write("dixième", "Titre", LogType.Information);
            // Log_10 must be taken as the last file, which requires the numeric suffix to decide,
            // not the text order, where "Log_10" sorts before "Log_2".
            Assert.Equal(Path.Combine(LogFolder, "Log_10.wlg"), Log.Instance.FileToLog);
        }

        [Fact]
        public void Write_LogsBesideTheProgramWhateverItsArguments()
        {
            ClearLogs();
            string lExample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Utils.Example.exe");
            // Runs the example executable, copied beside the test assembly, under mono with extra
            // arguments. Its output must name the log file in this folder whatever the arguments
            // are.
            string lOutput = Dialogs.MeetingsViewerTests.Run("mono", "\"" + lExample + "\" Error a/b");
            Assert.Contains(" rows in " + Path.Combine(LogFolder, "Log.wlg"), lOutput);
        }

        [Fact]
        public void LogSet_FillReadsWhatLogWrote()
        {
            ClearLogs();
            Log.Instance.Write("court", "T", LogType.Error);
            Log.Instance.Write("un message bien plus long", "Un titre plus long", LogType.Report);

            LogSet lSet = new LogSet(Log.Instance.FileToLog);
            lSet.Fill();
            // Three rows: the "First Log" row plus the two writes, with IDs 0 to 2.
            Assert.Equal(3, lSet.Count);
            Assert.Equal(new[] { 0, 1, 2 }, Enumerable.Range(0, 3).Select(i => lSet[i].ID));
            Assert.Equal(LogType.Error, lSet[1].Type);
            Assert.Equal("court", lSet[1].Message);
            Assert.Equal("Un titre plus long", lSet[2].Title);
            // ColumnsSize records the index and text of the longest message and of the longest
            // type: "Information" at row 0 is longer than "Error" and "Report".
            Assert.Equal(2, lSet.ColumnsSize.MessageIndex);
            Assert.Equal("un message bien plus long", lSet.ColumnsSize.MessageValue);
            Assert.Equal(0, lSet.ColumnsSize.TypeIndex);
            Assert.Equal("Information", lSet.ColumnsSize.TypeValue);
            // FileSize is the file length in kilobytes, bytes divided by 1024 as a float.
            Assert.Equal(new FileInfo(Log.Instance.FileToLog).Length / 1024f, lSet.FileSize);
        }

        [Fact]
        public void LogSet_FillOfABadRowThrowsLogException()
        {
            string lFile = Path.GetTempFileName();
            File.WriteAllText(lFile, "<WLoG File>\r\n01/01/2020 10:00:00|Inconnu|T|M|\r\n");
            // An unknown type name, and below it a missing cell, both surface from Fill as
            // LogException.
            Assert.Throws<LogException>(() => new LogSet(lFile).Fill());
            File.WriteAllText(lFile, "<WLoG File>\r\n01/01/2020 10:00:00|Error|T|\r\n");
            Assert.Throws<LogException>(() => new LogSet(lFile).Fill());
        }
    }
}
