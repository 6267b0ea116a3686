/*
 * Lets a PropertyGrid pick a mutuelle from a search dialog instead of typing it. GetEditStyle asks
 * for a modal editor, so the grid shows a button that calls EditValue. EditValue opens
 * fr_MutuelleSeeker and returns its selected item on OK, or the unchanged value otherwise.
 */
using System;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;


namespace PhoenixDLL.Editors
{
    /// <summary>
    /// Editeur de mutuelles.
    /// </summary>
    class UIMutuelleEditor : UITypeEditor
    {
        #region Champs

        PhoenixDLL.Class.Managers.MutuelleManager vHonoraire = new PhoenixDLL.Class.Managers.MutuelleManager();

        #endregion Champs

        #region Constructeur

        /// <summary>
        /// Constructeur.
        /// </summary>
        public UIMutuelleEditor()
        {

        }

        #endregion Constructeur

        #region Méthodes surchargés

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }
        public override Object EditValue(ITypeDescriptorContext context, IServiceProvider provider, Object value)
        {
            // Without a provider or an editor service, no dialog is shown and the incoming value
            // is returned as is.
            if (provider != null)
            {
                IWindowsFormsEditorService r_WindowsFormsEditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (r_WindowsFormsEditorService != null)
                {
                    PhoenixDLL.GUI.Seekers.fr_MutuelleSeeker r_MutuelleSeeker = new PhoenixDLL.GUI.Seekers.fr_MutuelleSeeker();
                    // The dialog is shown with its own ShowDialog. The editor service is only
                    // checked for presence.
                    DialogResult itemResult = r_MutuelleSeeker.ShowDialog();
                    if (itemResult == DialogResult.OK)
                    {

                        value = r_MutuelleSeeker.SelectedItem;
                        this.vHonoraire = r_MutuelleSeeker.SelectedItem;
                    }
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here, after SelectedItem has been read.
                    r_MutuelleSeeker.Dispose();
                }
            }
            return value;
        }
        public override string  ToString()
        {
            throw new Exception("A implémenter");
        }
        #endregion Méthodes surchargés
    }
}
