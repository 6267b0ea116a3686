/*
 * Lets a property grid pick a patient through a modal search window and returns that patient as
 * the new property value. If there is no provider, no editor service, or the dialog is not closed
 * with OK, the incoming value is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using System.Security.Permissions;

using PhoenixDLL.GUI.Seekers;

namespace PhoenixDLL.Editors
{
    /// <summary>
    /// Éditeur permettant de sélectionner un patient
    /// </summary>
    internal class UIPatientEditor : UITypeEditor
    {
        /// <summary>
        /// Holds the patient from the last OK selection; stays unset until then.
        /// </summary>
        protected Class.Managers.PatientManager dm;

        #region UITypeEditor Members

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal style makes the grid show an ellipsis button that calls EditValue.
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
                //Get the editor service to show the form
                IWindowsFormsEditorService editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (editorService != null)
                {
                    fr_PatientSeeker f = new fr_PatientSeeker();
                    
                    // The editor service is only checked for presence; the form opens its own
                    // dialog.
                    DialogResult dr = f.ShowDialog();
                    if(dr == DialogResult.OK)
                    {
                        value = f.SelectedItem;
                        this.dm = f.SelectedItem;
                    }
                    // Disposed only after SelectedItem has been read.
                    f.Dispose();
                }
            }

            return value;
        }

        public override string ToString()
        {
            // Formats as surname, a space, then family name.
            return dm.Surname + " " + dm.FamillyName;
        }

        #endregion
    }
}
