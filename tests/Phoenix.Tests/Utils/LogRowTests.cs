/*
 * Checks how LogRow reads and writes one log line. A line has a date, a type, a title and a
 * message, each followed by a pipe. The tests build lines from the Date string, parse them with
 * Parse, TryParse, TryFill, Fill or the constructor, and check the fields or the exception raised.
 * They also write rows back to text and parse that text again, and they check that the two
 * comparers order rows by date and by ID.
 */
using System;
using System.Collections;
using Utils.Logs;
using Utils.Logs.Exceptions;
using Xunit;

namespace Phoenix.Tests.Utils
{
    public class LogRowTests
    {
        /// <summary>
        /// DateTime.ToString uses the current culture, so the lines below carry the date in
        /// whatever format this machine writes, and Parse has to read that same format back.
        /// </summary>
        static readonly string Date = new DateTime(2020, 3, 4, 10, 20, 30).ToString();

        [Fact]
        public void Parse_TakesFrenchAndEnglishTypeNames()
        {
            // The type cell takes both French and English names, and the padding spaces after
            // "Error" are trimmed before the type is matched.
            Assert.Equal(LogType.Error, LogRow.Parse(Date + "|Erreur|T|M|").Type);
            Assert.Equal(LogType.Error, LogRow.Parse(Date + "|Error   |T|M|").Type);
            Assert.Equal(LogType.Miscellaneous, LogRow.Parse(Date + "|Divers|T|M|").Type);
            Assert.Equal(LogType.Report, LogRow.Parse(Date + "|Report|T|M|").Type);
            Assert.Equal(LogType.Report, LogRow.Parse(Date + "|Rapport|T|M|").Type);
            // Title and message are trimmed too, and a line ending in CRLF is still read as four
            // cells.
            LogRow lRow = LogRow.Parse(Date + "|Debug|Titre   |Message  |\r\n");
            Assert.Equal(new DateTime(2020, 3, 4, 10, 20, 30), lRow.Date);
            Assert.Equal("Titre", lRow.Title);
            Assert.Equal("Message", lRow.Message);
        }

        [Fact]
        public void Parse_RefusesABadCellCountOrType()
        {
            // Parse needs exactly four cells: three cells throws, and so does an extra fifth cell.
            Assert.Throws<BadLogParseException>(() => LogRow.Parse(Date + "|Debug|T|"));
            Assert.Throws<BadLogParseException>(() => LogRow.Parse(Date + "|Debug|T|M|X|"));
            // "Warning" is no known type name, so the line is refused even though its cell count
            // is right.
            Assert.Throws<BadLogParseException>(() => LogRow.Parse(Date + "|Warning|T|M|"));
        }

        static string Written(LogType _Type)
        {
            // The string return relies on LogRow's implicit conversion to string, which writes the
            // row in its line format.
            return new LogRow { Date = new DateTime(2021, 5, 6, 7, 8, 9), Type = _Type, Title = "T", Message = "M" };
        }

        [Fact]
        public void TryParseTryFillAndFill_ReadWhatToStringWrites()
        {
            LogRow lRow = new LogRow();
            Assert.True(LogRow.TryParse(ref lRow, Written(LogType.Report)));
            Assert.Equal(LogType.Report, lRow.Type);
            Assert.Equal(new DateTime(2021, 5, 6, 7, 8, 9), lRow.Date);
            // The last pipe may be left off: "T|M" with no trailing pipe still parses, while "T|"
            // with one cell too few does not.
            Assert.True(LogRow.TryParse(ref lRow, Date + "|Rapport|T|M"));
            // TryParse reports an unknown type by returning false instead of throwing.
            Assert.False(LogRow.TryParse(ref lRow, Date + "|Warning|T|M|"));

            Assert.True(lRow.TryFill(Written(LogType.Miscellaneous)));
            Assert.Equal(LogType.Miscellaneous, lRow.Type);
            Assert.Equal("M", lRow.Message);
            Assert.False(lRow.TryFill(Date + "|Debug|T|"));

            lRow.Fill(Written(LogType.Error));
            Assert.Equal(LogType.Error, lRow.Type);
            lRow.Fill(Date + "|Error        |Titre   |Msg|\r\n");
            Assert.Equal("Titre", lRow.Title);
            // Fill and the string constructor throw BadLogParseException where TryFill would
            // return false.
            Assert.Throws<BadLogParseException>(() => lRow.Fill(Date + "|Error|T|M|X|"));
            Assert.Throws<BadLogParseException>(() => new LogRow(Date + "|Erreur|T"));
        }

        [Fact]
        public void ToString_ParsesBackToTheSameRow()
        {
            LogRow lRow = new LogRow { Date = new DateTime(2021, 5, 6, 7, 8, 9), Type = LogType.Information, Title = "T", Message = "M" };
            // The implicit conversion gives the full line, ending with the closing pipe and CRLF.
            string lLine = lRow;
            Assert.EndsWith("|\r\n", lLine);
            LogRow lBack = LogRow.Parse(lLine);
            Assert.Equal(lRow.Date, lBack.Date);
            Assert.Equal(lRow.Type, lBack.Type);
            Assert.Equal("T", lBack.Title);
            Assert.Equal("M", lBack.Message);

            // Empty title and message must survive the round trip as empty strings.
            lRow.Title = "";
            lRow.Message = "";
            lBack = LogRow.Parse(lRow);
            Assert.Equal("", lBack.Title);
            Assert.Equal("", lBack.Message);
        }

        [Fact]
        public void Comparers_OrderByDateAndByID()
        {
            LogRow lOld = new LogRow { Date = new DateTime(2020, 1, 1), ID = 5 };
            LogRow lNew = new LogRow { Date = new DateTime(2021, 1, 1), ID = 2 };
            ArrayList lList = new ArrayList { lNew, lOld };
            // The date comparer sorts ascending, so the 2020 row comes first; the ID comparer then
            // puts ID 2 before ID 5.
            lList.Sort(new LogRowDateComparer());
            Assert.Same(lOld, lList[0]);
            lList.Sort(new LogRowIDComparer());
            Assert.Same(lNew, lList[0]);
            Assert.Equal(0, new LogRowDateComparer().Compare(lOld, lOld));
            Assert.Equal(0, new LogRowIDComparer().Compare(lNew, lNew));
        }
    }
}
