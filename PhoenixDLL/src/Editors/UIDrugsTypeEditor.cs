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
            int id = PickRow("SELECT * FROM Type_Medicament ORDER BY Type", "id_Type", "Type", "Types de médicament");
            return id > 0 ? DrugsTypeManager.Create(id) : value;
        }

        /// <summary>
        /// Montre les lignes de la requête dans un fr_RootSeeker et donne l'identifiant de la ligne
        /// choisie par double-clic, ou -1
        /// </summary>
        internal static int PickRow(string _Sql, string _IDColumn, string _NameColumn, string _Title)
        {
            DataSet ds = new DataSet();
            new OleDbSql(Options.Instance.Path).ExecuteSql(_Sql, ref ds);
            fr_RootSeeker frSeeker = new fr_RootSeeker();
            frSeeker.Text = _Title;
            frSeeker.dgv_Results.DataSource = ds.Tables[0];
            frSeeker.Load += delegate
            {
                foreach (DataGridViewColumn column in frSeeker.dgv_Results.Columns)
                    column.Visible = column.Name == _NameColumn;
            };
            if (frSeeker.ShowDialog() != DialogResult.OK)
                return -1;
            return (int)frSeeker.dgv_Results.SelectedRows[0].Cells[_IDColumn].Value;
        }
    }
}
