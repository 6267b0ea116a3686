using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using PhoenixDLL.GUI.Seekers;

namespace PhoenixDLL.Editors
{
    /// <summary>
    /// Éditeur de la réputation d'un patient : ouvre fr_ReputationSeeker
    /// </summary>
    class UIReputationEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            fr_ReputationSeeker r_ReputationSeeker = new fr_ReputationSeeker();
            if (r_ReputationSeeker.ShowDialog() == DialogResult.OK)
                value = r_ReputationSeeker.SelectedItem;
            return value;
        }
    }
}
