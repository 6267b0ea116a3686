/*
 * Checks the meetings viewer: its list, its print preview, its printed output and the printer
 * settings kept in the options. Preview counts the pages the document draws while the viewer's
 * menu shows a preview. The print test waits for a PDF file in the folder named by
 * PHOENIX_PDF_FOLDER and reads its text back with pdftotext. This lets it compare the printed
 * heading, the first and last meeting and the page count with the list and the preview.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Drawing.Printing;
using System.Windows.Forms;
using Components.Agenda.Management.StructsEnums;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI;
using PhoenixDLL.Print;
using Phoenix.Tests.PhoenixDLL;
using Xunit;

namespace Phoenix.Tests.Dialogs
{
    [Collection("Database")]
    public class MeetingsViewerTests
    {
        /// <summary>
        /// A patient with _Count meetings, entered latest first
        /// </summary>
        static PatientManager PatientWithMeetings(int _Count)
        {
            TestDatabase.Create();
            PatientManager lPatient = PatientManagerTests.NewPatient("Morel");
            // The loop counts down, so the rows are stored latest first: for 45, the first is at
            // 9:00 on 14 February 2025 and the last on 1 January. A viewer that kept the stored
            // order would fail the test's first-row check.
            for (int i = _Count - 1; i >= 0; i--)
            {
                DateTime lStart = new DateTime(2025, 1, 1, 9, 0, 0).AddDays(i);
                TestDatabase.Scalar("INSERT INTO RendezVous (id_Patient, Debut, Fin) VALUES (@p1, @p2, @p3)",
                    lPatient.IDPatient, lStart.ToString("yyyy-MM-dd HH:mm:ss"), lStart.AddHours(1).ToString("yyyy-MM-dd HH:mm:ss"));
            }
            return PatientManager.Create(lPatient.IDPatient);
        }

        /// <summary>
        /// Previews the viewer's document through its menu and returns the pages drawn
        /// </summary>
        static int Preview(fr_MeetingsViewer _Viewer, MeetingPrint _Print)
        {
            int lPages = 0;
            // Starts true so the wait below cannot end before the first page is drawn.
            bool lMore = true;
            PrintPageEventHandler lCount = (s, e) => { lPages++; lMore = e.HasMorePages; };
            _Print.Document.PrintPage += lCount;
            Gui.Modal(() => Gui.Field<ToolStripMenuItem>(_Viewer, "imprimerToolStripMenuItem").PerformClick(), lPreview =>
            {
                Assert.IsType<PrintPreviewDialog>(lPreview);
                // The preview draws its pages asynchronously, so the dialog is closed only once a
                // page reports no more pages.
                Gui.Until(() => !lMore);
                lPreview.Close();
            });
            // The handler is removed so a later preview counts its pages from zero.
            _Print.Document.PrintPage -= lCount;
            return lPages;
        }

        [Fact]
        public void Viewer_ListsInDateOrderPreviewsAndPrintsEveryMeeting()
        {
            PatientManager lPatient = PatientWithMeetings(45);
            fr_MeetingsViewer lViewer = new fr_MeetingsViewer();
            lViewer.PatientManager = lPatient;
            lViewer.Show();
            Assert.Equal(45, lViewer.dgv_Results.Rows.Count);
            MeetingRow lFirst = new MeetingRow { StartDate = new DateTime(2025, 1, 1, 9, 0, 0), EndDate = new DateTime(2025, 1, 1, 10, 0, 0) };
            // Row 0 being the 1 January meeting shows the list is sorted by date rather than by
            // insertion.
            Assert.Equal(lFirst.ToString(), lViewer.dgv_Results.Rows[0].Cells[0].Value);

            MeetingPrint lPrint = Gui.Field<MeetingPrint>(lViewer, "vMeetingPrint");
            int lPages = Preview(lViewer, lPrint);
            Assert.True(lPages > 1);

            // What the preview's Print button does; Mono's preview leaves its controller on the document
            lPrint.Document.PrintController = new StandardPrintController();
            string lFolder = Environment.GetEnvironmentVariable("PHOENIX_PDF_FOLDER");
            // One second is taken off so that a file time stored with coarse precision still
            // counts as written after the print.
            DateTime lBefore = DateTime.Now.AddSeconds(-1);
            lPrint.Print();

            string lPdf = null;
            Stopwatch lWatch = Stopwatch.StartNew();
            // Looks for the PDF every 200 ms for at most 30 seconds.
            while (lPdf == null && lWatch.ElapsedMilliseconds < 30000)
            {
                System.Threading.Thread.Sleep(200);
                lPdf = Directory.Exists(lFolder) ? Directory.GetFiles(lFolder, "*.pdf").FirstOrDefault(f => File.GetLastWriteTime(f) >= lBefore) : null;
            }
            Assert.NotNull(lPdf);
            System.Threading.Thread.Sleep(500);
            // With "-" as output, pdftotext writes the text to standard output, which Run returns.
            string lText = Run("pdftotext", "-layout \"" + lPdf + "\" -");
            MeetingSet lSet = Gui.Field<MeetingSet>(lViewer, "ms");
            // Only the first word of today's long date is checked, which is the weekday name in
            // cultures that write it first.
            Assert.Contains(DateTime.Today.ToLongDateString().Split(',', ' ')[0], lText);
            Assert.Matches(@"Rendez-vous de monsieur\s+Paul MOREL", lText);
            Assert.Contains("1- " + lSet[0], lText);
            Assert.Contains("45- " + lSet[44], lText);
            // pdftotext ends each page with a form feed, so after trimming the last one, splitting
            // gives one piece per page, which must match the preview.
            Assert.Equal(lPages, lText.TrimEnd('\f').Split('\f').Length);

            // A second preview must give the same count, so the document restarts from its first
            // meeting on each run.
            Assert.Equal(lPages, Preview(lViewer, lPrint));
            lViewer.Close();
        }

        [Fact]
        public void PrinterSetup_IsKeptInTheOptions()
        {
            fr_MeetingsViewer lViewer = new fr_MeetingsViewer();
            lViewer.Show();
            Gui.Modal(() => Gui.Field<ToolStripMenuItem>(lViewer, "configurerLimprimanteToolStripMenuItem").PerformClick(), lDialog =>
            {
                Gui.Find<NumericUpDown>(lDialog, "1").Value = 3;
                Gui.Click(lDialog, "OK");
            });
            Assert.Equal(3, Options.Instance.PrinterSettingsMeetings.Copies);
            Assert.Equal(3, Gui.Field<MeetingPrint>(lViewer, "vMeetingPrint").Document.PrinterSettings.Copies);
            // Options.Instance outlives the test, so the copy count is put back to 1 for other
            // tests.
            Options.Instance.PrinterSettingsMeetings.Copies = 1;
            lViewer.Close();
        }

        internal static string Run(string _File, string _Arguments)
        {
            ProcessStartInfo lInfo = new ProcessStartInfo(_File, _Arguments) { RedirectStandardOutput = true, UseShellExecute = false };
            using (Process lProcess = Process.Start(lInfo))
            {
                // All output is read before WaitForExit; waiting first can block for good once the
                // output pipe fills.
                string lOutput = lProcess.StandardOutput.ReadToEnd();
                lProcess.WaitForExit();
                return lOutput;
            }
        }
    }
}
