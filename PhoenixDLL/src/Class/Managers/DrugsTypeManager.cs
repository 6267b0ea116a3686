using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

using Components.TypeEditors.GUI;
using Utils.DataBase;
using System.Data;

using PhoenixDLL.Class.Interface;

using Logs = Utils.Logs.Log;
using LogType = Utils.Logs.LogType;
namespace PhoenixDLL.Class.Managers
{
    public class DrugsTypeManager : IManager<DrugsTypeManager>
    {
        #region Variable
        private int vID = -1;
        private string vType = "";
        private string vRmq = "";
        OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
        private bool vEmpty = true;
        #endregion
        #region Particular
        /// <summary>
        /// ID du produit dans la base de donnée(Ne peux être changer directement)
        /// </summary>
        [Browsable(false)]
        public int ID
        {
            get { return vID; }
            set { vID = value; }
        }

        /// <summary>
        /// Nom du type du produit (Ex: Comprimé)
        /// </summary>
        [Category("Type de médicament")]
        [DisplayName("Nom du type")]
        [Description("Donne le nom du type de médicaments")]
        public string Type
        {
            get { return vType; }
            set { vType = value; }
        }
        /// <summary>
        /// Remarque sur le type du produit
        /// </summary>
        [DisplayName("Remarques")]
        [Category("Type de médicament")]
        [Description("Donne la remarque sur le type de médicaments")]
        [Editor(typeof(UILongTextEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string Remark
        {
            get { return vRmq; }
            set { vRmq = value; }
        }

        #endregion
        #region Common Methods

        /// <summary>
        /// Met à jour le type de médicament
        /// </summary>
        public void Update()
        {
            
            SqlManager.PrepareProcedure("UPDATE_TypeMedic");
            SqlManager.Parameters.Add("[_Type]", OleDbType.VarChar).Value = vType;
            SqlManager.Parameters.Add("[Rmq]", OleDbType.Variant).Value = vRmq;
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = ID;
            SqlManager.ExecuteNonQueryProcedure();
        }



        /// <summary>
        /// Méthode pour ajouter un type de médicament (remplace celle par défaut)
        /// </summary>
        public void Add()
        {
            string sql = "SELECT COUNT(*) FROM Type_Medicament WHERE UCASE(Type) LIKE \"" + Type.ToUpper().Replace("\"", "\"\"") + "\"";
            int intCount = (int)SqlManager.ExecuteScalar(sql);
            DialogResult Dr;
            if (intCount > 0)
            {
                Dr = MessageBox.Show("Un type de médicament avec le même nom existe. Voulez-vous faire l'ajout malgré tout?",
                "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                if (DialogResult.No == Dr)
                {
                    return;
                }
            }
            SqlManager.PrepareProcedure("INSERT_TypeMedic");
            SqlManager.Parameters.Add("[_Type]", OleDbType.VarChar).Value = vType;
            SqlManager.Parameters.Add("[_Rmq]", OleDbType.Variant).Value = Remark;
            object o = new object();
            SqlManager.ExecuteNonQueryProcedure(ref o);
            ID = (int)o;

        }

        /// <summary>
        /// Supprime le type de médicament courant de la base de donnée
        /// </summary>
        public void Delete()
        {
            SqlManager.PrepareProcedure("DELETE_TypeMedic");
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = vID;
            SqlManager.ExecuteNonQueryProcedure();

        }



        /// <summary>
        /// Permet de créer un produit à partir de cette instance (remplace celle par défaut)
        /// Soit depuis l'ID for exemple
        /// </summary>
        /// <returns></returns>
        public DrugsTypeManager Create()
        {
            try
            {
                OleDbSql SQLManager = new OleDbSql(Options.GetInstance().Path);
                DataSet ds = new DataSet();
                int i = SQLManager.ExecuteSql("SELECT * FROM Type_Medicament WHERE id_Type =" + vID, ref ds);
                if (i > 0)
                {
                    DrugsTypeManager vDrugsType = new DrugsTypeManager();
                    vDrugsType.vEmpty = false;
                    vDrugsType.ID = (int)ds.Tables[0].Rows[0]["id_Type"];
                    vDrugsType.Type = (string)ds.Tables[0].Rows[0]["Type"];
                    vDrugsType.Remark = (string)ds.Tables[0].Rows[0]["Rmq"];
                    return vDrugsType;
                }
                return new DrugsTypeManager();
            }
            catch (Exception e)
            {
                Logs.Instance.Write(e.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Créer un produit à partir de donner spécifique dès l'utilisation du constructeur
        /// </summary>
        /// <param name="_ID">Soit depuis l'ID</param>
        /// <returns></returns>
        public static DrugsTypeManager Create(int _ID)
        {
            DrugsTypeManager vDrugsTypeManager = new DrugsTypeManager();
            vDrugsTypeManager.ID = _ID;
            return vDrugsTypeManager.Create();
        }


        #endregion

        #region Overrides

        /// <summary>
        /// Retourne le type du type de médicament, uniquement implémenter pour la combobox
        /// </summary>
        public override string ToString()
        {
            return Type;
        }

        /// <summary>
        /// Implémentation de la méthode ToString() pour la conversion du type de médicament en string
        /// </summary>
        public static implicit operator string(DrugsTypeManager _drugs)
        {
            return _drugs.ToString();
        }
        /// <summary>
        /// Si faux, alors ce n'est pas un nouveau type de médicament
        /// Vrai, c'est un nouveau type de médicament
        /// </summary>
        [Browsable(false)]
        public bool Empty
        {
            get { return vEmpty; }
        }
        #endregion

    }
}
