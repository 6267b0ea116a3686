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
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            int lID = UIDrugsTypeEditor.PickRow("SELECT * FROM Medicament ORDER BY Nom", "id_Medicament", "Nom", "Médicaments");
            return lID > 0 ? DrugsManager.Create(lID) : value;
        }
    }
}
