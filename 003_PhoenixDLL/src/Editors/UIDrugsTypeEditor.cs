using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Design;
using System.Windows.Forms;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Seekers.Root;
using Utils.DataBase;

namespace PhoenixDLL.Editors
{
    /// <summary>
    /// Éditeur du type d'un médicament : choix parmi les types de la base
    /// </summary>
    class UIDrugsTypeEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            int lID = PickRow("SELECT * FROM Type_Medicament ORDER BY Type", "id_Type", "Type", "Types de médicament");
            return lID > 0 ? DrugsTypeManager.Create(lID) : value;
        }

        /// <summary>
        /// Montre les lignes de la requête dans un fr_RootSeeker et donne l'identifiant de la ligne
        /// choisie par double-clic, ou -1
        /// </summary>
        internal static int PickRow(string _Sql, string _IDColumn, string _NameColumn, string _Title)
        {
            DataSet ds = new DataSet();
            new OleDbSql(Options.Instance.Path).ExecuteSql(_Sql, ref ds);
            fr_RootSeeker lSeeker = new fr_RootSeeker();
            lSeeker.Text = _Title;
            lSeeker.dgv_Results.DataSource = ds.Tables[0];
            lSeeker.Load += delegate
            {
                foreach (DataGridViewColumn lColumn in lSeeker.dgv_Results.Columns)
                    lColumn.Visible = lColumn.Name == _NameColumn;
            };
            if (lSeeker.ShowDialog() != DialogResult.OK)
                return -1;
            return (int)lSeeker.dgv_Results.SelectedRows[0].Cells[_IDColumn].Value;
        }
    }
}
