namespace PhoenixDLL.Print.Root
{
    using System.Drawing.Printing;
    using System.Windows.Forms;

    /// <summary>
    /// Defini le cadre pour l'impression sur papier
    /// </summary>
    public class RootPrint
    {
        /// <summary>
        /// Document utilisé pour le papier.
        /// </summary>
        PrintDocument vDocument = new PrintDocument();

        /// <summary>
        /// Contruction de base
        /// </summary>
        public RootPrint()
        {
            vDocument.PrintPage += new PrintPageEventHandler(Event_PrintPage);
        }

        /// <summary>
        /// Impression du document
        /// </summary>
        public void Print()
        {
            Document.Print();
        }

        /// <summary>
        /// Aperçu avant impression du document
        /// </summary>
        public void Preview()
        {
            // On cree un fentre d'apercu d'impression
            PrintPreviewDialog prntPrev = new PrintPreviewDialog();

            prntPrev.ShowIcon = false;
            prntPrev.Document = Document;
            prntPrev.Text = "Visualisation";

            // On affiche
            prntPrev.ShowDialog();
            prntPrev.Dispose();
        }
        
        /// <summary>
        /// Processus d'impression du document
        /// </summary>
        /// <param name="e">Arguments de la fonction d'impression</param>
        protected virtual void ProcessPrint(PrintPageEventArgs e)
        {
        }

        /// <summary>
        /// Evenemment d'impression
        /// </summary>
        /// <param name="sender">Objet contenant l'initiateur de l'impression</param>
        /// <param name="e">Arguments de l'impression</param>
        private void Event_PrintPage(object sender, PrintPageEventArgs e)
        {
            ProcessPrint(e);
        }

        #region Propriétés

        /// <summary>
        /// Donne ou obtient le document utilisé pour l'impression
        /// </summary>
        public PrintDocument Document
        {
            get { return vDocument; }
            set { vDocument = value; vDocument.PrintPage += new PrintPageEventHandler(Event_PrintPage); }
        }

        /// <summary>
        /// Donne ou obtient les options d'impresion
        /// </summary>
        public PageSettings PageSettings
        {
            get { return vDocument.DefaultPageSettings; }
            set { vDocument.DefaultPageSettings = value; }
        }
        #endregion
    }
}
