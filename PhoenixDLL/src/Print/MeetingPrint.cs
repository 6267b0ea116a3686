/*
 * Prints a patient's meeting list, page by page, through the ProcessPrint hook of RootPrint. The
 * first page gets today's date aligned to the right, a bold heading with the patient's title and
 * name, and a gray rule. Every page then lists numbered meetings, two line heights apart, until
 * there is no room left. Index and vIsFirstPage carry the position from one page to the next.
 * MeetingSet and PatientManager must be assigned before printing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.Class.Exceptions;

using PhoenixDLL.Print.Root;

using Utils.Misc;

namespace PhoenixDLL.Print
{
    public class MeetingPrint : RootPrint
    {
        /// <summary>
        /// Indique l'index dans la liste des rendez-vous
        /// </summary>
        private int Index = 0;
        /// <summary>
        /// Permet d'implémnter la liste de rendez-vous de l'ordonnance de la classe qui possède l'instance MeetingPrint
        /// </summary>
        private MeetingSet vMeetingSet = new MeetingSet();
        /// <summary>
        /// Indique si la page courante est la premiere page du l'impresion
        /// </summary>
        private bool vIsFirstPage = true;

        private PatientManager vPatientManager = new PatientManager();

        public MeetingPrint()
        {
            // Chaque impression ou aperçu reprend au premier rendez-vous et à la première page
            Document.BeginPrint += delegate { Index = 0; vIsFirstPage = true; };
        }

        /// <summary>
        /// Représente les commandes nécessaire pour l'impression
        /// </summary>
        protected override void ProcessPrint(PrintPageEventArgs e)
        {
            // An empty set prints a blank page and leaves HasMorePages false.
            if (vMeetingSet.MeetingList.Count < 1)
            {
                return;
            }
            Font NotePad = new Font("Times New Roman", 12);
            PointF PositionActuel;
            try
            {
                if (vIsFirstPage)
                {
                    // The title is "madame" for any sex other than Sex.Homme.
                    string sexe = "madame ";
                    if (PatientManager.Sex == Sex.Homme)
                        sexe = "monsieur ";
                    string Entete = "Rendez-vous de " + sexe + " ";
                    PositionActuel = new PointF(e.PageSettings.Margins.Left, e.PageSettings.Margins.Top);
                    string DateText = TextManager.FirstUpper(DateTime.Today.ToLongDateString());
                    SizeF SiText = e.Graphics.MeasureString(DateText, NotePad);
                    e.Graphics.DrawString(
                        DateText,
                        NotePad,
                        new SolidBrush(Color.Black),
                        new PointF(e.PageBounds.Width - (e.PageSettings.Margins.Right + SiText.Width), PositionActuel.Y));
                    PositionActuel = new PointF(e.PageSettings.Margins.Left, PositionActuel.Y + NotePad.Height * 2);
                    NotePad = new Font(NotePad.Name, NotePad.SizeInPoints, FontStyle.Bold);
                    e.Graphics.DrawString(
                        Entete + PatientManager.ToString(),
                        NotePad,
                        new SolidBrush(Color.Black),
                        PositionActuel);
                    // The font goes back to regular after the bold heading, so the meeting lines
                    // use it.
                    NotePad = new Font(NotePad.Name, NotePad.SizeInPoints, FontStyle.Regular);
                    PositionActuel = new PointF(e.PageSettings.Margins.Left, PositionActuel.Y + 2 * NotePad.Height);
                    e.Graphics.DrawLine(new Pen(Color.Gray), PositionActuel, new PointF(e.MarginBounds.Right, PositionActuel.Y));
                    // Cleared so that later pages skip the header and start at the top margin.
                    vIsFirstPage = false;
                }
                else
                    PositionActuel = new PointF(e.PageSettings.Margins.Left, e.PageSettings.Margins.Top);

                while (Index < vMeetingSet.Count)
                {
                    PositionActuel = new PointF(e.PageSettings.Margins.Left, PositionActuel.Y + NotePad.Height * 2);

                    // When the line would not fit, HasMorePages asks for another page and Index is
                    // not advanced, so that meeting prints first on the next page; for example,
                    // with a height of 19 and a bottom of 1000, Y = 950 gives 1007 and breaks the
                    // page.
                    if (PositionActuel.Y + (NotePad.Height * 3) > e.MarginBounds.Bottom)
                    {
                        e.HasMorePages = true;
                        return;
                    }

                    // Numbering starts at 1, and each meeting uses the ToString of its row.
                    e.Graphics.DrawString((Index + 1) + "- " + vMeetingSet[Index].ToString(), NotePad, new SolidBrush(Color.Black), PositionActuel);
                    ++Index;
                }
            }
            catch (OutOfPageException ex)
            {
                // On OutOfPageException, the page is blanked and the message is shown to the user.
                e.Graphics.Clear(Color.White);
                MessageBox.Show(ex.Message, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Ensemble des rendez-vous qui sera utilisé pour l'impression
        /// </summary>
        public MeetingSet MeetingSet
        {
            get { return vMeetingSet; }
            set { vMeetingSet = value; }
        }

        public PatientManager PatientManager
        {
            get { return vPatientManager; }
            set { vPatientManager = value; }
        }
    }
}
