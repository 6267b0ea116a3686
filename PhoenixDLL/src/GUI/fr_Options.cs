using System.Windows.Forms;
using PhoenixDLL.Class;
using PhoenixDLL.GUI.Managers.Root;

namespace PhoenixDLL.GUI
{
    /// <summary>
    /// Boîte de dialogue des options : OK les enregistre, Annuler remet les valeurs d'avant
    /// </summary>
    public class fr_Options : fr_RootManager
    {
        /// <summary>
        /// Les valeurs des options à l'ouverture
        /// </summary>
        private SavedOptions vSavedOptions = new SavedOptions();

        /// <summary>
        /// Crée la boîte sur les options courantes
        /// </summary>
        public fr_Options()
        {
            pg_PropertyGrid.SelectedObject = Options.Instance;
            Size = new System.Drawing.Size(Size.Width, 600);
            Text = "Options";
        }

        /// <summary>
        /// Enregistre les options
        /// </summary>
        protected override void ProcessOK()
        {
            Options.Instance.Save();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// A la fermeture sans OK, remet les valeurs d'avant
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                vSavedOptions.Undo();
            base.OnFormClosed(e);
        }
    }
}
