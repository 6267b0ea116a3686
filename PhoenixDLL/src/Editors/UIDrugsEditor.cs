using System;
using System.ComponentModel;
using System.Drawing.Design;
using PhoenixDLL.Class.Managers;

namespace PhoenixDLL.Editors
{
    /// <summary>
    /// Éditeur du médicament d'une prescription : choix parmi les médicaments de la base
    /// </summary>
    class UIDrugsEditor : UITypeEditor
    {
        /// <summary>
        /// L'éditeur ouvre une boîte modale
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Ouvre la boîte et donne la valeur choisie, ou l'ancienne
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            int id = UIDrugsTypeEditor.PickRow("SELECT * FROM Medicament ORDER BY Nom", "id_Medicament", "Nom", "Médicaments");
            return id > 0 ? DrugsManager.Create(id) : value;
        }
    }
}
