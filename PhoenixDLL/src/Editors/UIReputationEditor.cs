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
        /// <summary>
        /// L'éditeur ouvre une boîte modale
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// La valeur ne se dessine pas
        /// </summary>
        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        /// <summary>
        /// Ouvre la boîte et donne la valeur choisie, ou l'ancienne
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            fr_ReputationSeeker frReputationSeeker = new fr_ReputationSeeker();
            if (frReputationSeeker.ShowDialog() == DialogResult.OK)
                value = frReputationSeeker.SelectedItem;
            return value;
        }
    }
}
