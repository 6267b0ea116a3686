/*
 * Provides a modal property-grid editor for a doctor. It opens the doctor seeker form, and when
 * the user confirms, it returns the chosen doctor and keeps it in dm. When the user cancels, the
 * incoming value is returned unchanged. ToString then shows the first and last name of the last
 * doctor picked.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.Editors
{
    class UIDoctorEditor : UITypeEditor
    {
        protected DoctorManager dm;
        /// <summary>
        /// Overrides GetEditStyle.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the grid show a button that opens the dialog in EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (provider != null)
            {
                IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    PhoenixDLL.GUI.Seekers.fr_DoctorSeeker Fm = new PhoenixDLL.GUI.Seekers.fr_DoctorSeeker();
                    DialogResult TheResult = Fm.ShowDialog();
                    if (TheResult == DialogResult.OK)
                    {

                        // Both the returned value and dm are set only on OK.
                        value = Fm.SelectedItem;
                        dm = Fm.SelectedItem;
                    }
                    // The form is disposed whether or not a doctor was chosen.
                    Fm.Dispose();
                }
                 

                
            }
            return value;
        }
        public override string ToString()
        {
            // Uses dm, which is null until a doctor has been picked.
            return dm.Prenom + " " + dm.Nom;
        }
    }
}
