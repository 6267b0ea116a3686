/*
 * Checks LogSet, a list of log rows tied to a log file. SavedSet writes four rows to a new
 * temporary file, so each test works on its own data. The tests then read the file back and search
 * it by day, by type and by list of types. They also move a Next/Previous cursor that foreach
 * leaves alone, remove rows, and watch the file for outside changes until the set is disposed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Utils.Logs;
using Xunit;

namespace Phoenix.Tests.Utils
{
    public class LogSetTests
    {
        static LogRow Row(int _Day, int _Hour, LogType _Type, string _Msg)
        {
            return new LogRow { Date = new DateTime(2020, 1, _Day, _Hour, 0, 0), Type = _Type, Title = "T", Message = _Msg };
        }

        static LogSet SavedSet()
        {
            // GetTempFileName creates a new empty file, so each call writes to its own file.
            LogSet lSet = new LogSet(Path.GetTempFileName());
            lSet.Add(Row(1, 9, LogType.Error, "a"));
            lSet.Add(Row(1, 17, LogType.Report, "b"));
            lSet.Add(Row(2, 9, LogType.Error, "c"));
            lSet.Add(Row(3, 9, LogType.Debug, "d"));
            lSet.Save();
            return lSet;
        }

        [Fact]
        public void SaveThenFill_GivesTheRowsBack()
        {
            // A second LogSet on the same path proves that the rows come from the file and not
            // from memory.
            LogSet lSet = new LogSet(SavedSet().FilePath);
            lSet.Fill();
            Assert.Equal(4, lSet.Count);
            Assert.Equal("c", lSet[2].Message);
            // Fill numbers the rows by position from 0, so the fourth row has ID 3.
            Assert.Equal(3, lSet[3].ID);
            // Save writes a header line before the rows.
            Assert.StartsWith("<WLoG File>\r\n", File.ReadAllText(lSet.FilePath));
        }

        [Fact]
        public void Search_ByDateTypeAndTypes()
        {
            LogSet lSet = SavedSet();
            // The search matches the calendar day and ignores the hour: 23:00 on 1 January finds
            // both the 9:00 and the 17:00 rows of that day. The result keeps the source file path.
            LogSet lDay = lSet.Search(new DateTime(2020, 1, 1, 23, 0, 0));
            Assert.Equal(2, lDay.Count);
            Assert.Equal(lSet.FilePath, lDay.FilePath);
            Assert.Equal(new[] { "a", "c" }, Messages(lSet.Search(LogType.Error)));
            // Rows come back grouped in the order of the type list, so Debug's "d" comes before
            // Error's "a" and "c", not in file order.
            Assert.Equal(new[] { "d", "a", "c" }, Messages(lSet.Search(new List<LogType> { LogType.Debug, LogType.Error })));
            // ListOfDates gives each distinct day once, at midnight, in ascending order.
            Assert.Equal(new[] { new DateTime(2020, 1, 1), new DateTime(2020, 1, 2), new DateTime(2020, 1, 3) }, lSet.ListOfDates);
        }

        static List<string> Messages(LogSet _Set)
        {
            List<string> lList = new List<string>();
            foreach (LogRow lRow in _Set)
                lList.Add(lRow.Message);
            return lList;
        }

        [Fact]
        public void NextPrevious_MoveOneIndexThatForeachLeavesAlone()
        {
            LogSet lSet = SavedSet();
            // The cursor starts before the first row, so the first Next returns row 0.
            Assert.Equal("a", lSet.Next().Message);
            Assert.Equal("b", lSet.Next().Message);
            Assert.Equal("a", lSet.Previous().Message);
            // At row 0 TryPrevious returns null, while Previous throws.
            Assert.Null(lSet.TryPrevious());
            Assert.Throws<ArgumentOutOfRangeException>(() => lSet.Previous());
            lSet.Reset();
            lSet.Next();
            // Reset then Next puts the cursor on "a". The two foreach passes list every row and
            // leave the cursor there, so TryNext then gives "b".
            Assert.Equal(new[] { "a", "b", "c", "d" }, Messages(lSet));
            Assert.Equal(new[] { "a", "b", "c", "d" }, Messages(lSet));
            Assert.Equal("b", lSet.TryNext().Message);
            lSet.Next();
            lSet.Next();
            // Past "d" TryNext returns null, while the indexer throws IndexOutOfRangeException.
            Assert.Null(lSet.TryNext());
            lSet.Reset();
            Assert.Equal("a", lSet.TryNext().Message);
            Assert.Throws<IndexOutOfRangeException>(() => lSet[4]);
        }

        [Fact]
        public void RemoveAt_OutOfRangeSaysWhere()
        {
            LogSet lSet = SavedSet();
            lSet.RemoveAt(0);
            Assert.Equal("b", lSet[0].Message);
            ArgumentOutOfRangeException lEx = Assert.Throws<ArgumentOutOfRangeException>(() => lSet.RemoveAt(7));
            // The exception message gives the position that was asked for.
            Assert.Contains("position 7", lEx.Message);
        }

        [Fact]
        public void StartGuard_RaisesFileChangedUntilDisposed()
        {
            LogSet lSet = SavedSet();
            // The write time is moved five minutes back, so the later touch counts as a change
            // against what the guard saw at start.
            File.SetLastWriteTime(lSet.FilePath, DateTime.Now.AddMinutes(-5));
            int lRaised = 0;
            // Interlocked keeps the count right if the event is raised off the test thread.
            lSet.FileChanged += (s, e) => Interlocked.Increment(ref lRaised);
            lSet.StartGuard();
            new LogSet().AddRange(lSet);
            File.SetLastWriteTime(lSet.FilePath, DateTime.Now);
            // Polls for up to about five seconds, 50 times 100 ms, for the guard to notice the
            // change.
            for (int i = 0; i < 50 && lRaised == 0; i++)
                Thread.Sleep(100);
            Assert.Equal(1, lRaised);

            // After Dispose a new change must raise nothing, even after a 1.5 s wait.
            lSet.Dispose();
            File.SetLastWriteTime(lSet.FilePath, DateTime.Now.AddMinutes(1));
            Thread.Sleep(1500);
            Assert.Equal(1, lRaised);
        }
    }
}
