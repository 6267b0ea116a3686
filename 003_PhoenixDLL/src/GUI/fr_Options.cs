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
        private SavedOptions vSavedOptions = new SavedOptions();

        public fr_Options()
        {
            pg_PropertyGrid.SelectedObject = Options.Instance;
            Size = new System.Drawing.Size(Size.Width, 600);
            Text = "Options";
        }

        protected override void ProcessOK()
        {
            Options.Instance.Save();
            DialogResult = DialogResult.OK;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
                vSavedOptions.Undo();
            base.OnFormClosed(e);
        }
    }
}
