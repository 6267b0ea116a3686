namespace PhoenixDLL.Class.Managers
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Data.OleDb;
    using System.Windows.Forms;

    using PhoenixDLL.Class.Interface;

    using Utils.DataBase;
    using Utils.Logs;


    /// <summary>
    /// Classe du manager de la mutuelle
    /// </summary>
    public class MutuelleManager : IManager<MutuelleManager>
    {
        #region Propriétés

        /// <summary>
        /// Dit si la classe est vide
        /// </summary>
        /// <returns>
        /// Vrai si elle est vide
        /// </returns>
        [Browsable(false)]
        public bool Empty
        {
            get
            {
                return vEmpty;
            }
        }

        private int vID = -1;

        /// <summary>
        /// Donne ou obtient l'id de la mutuelle
        /// </summary>
        [Browsable(false)]
        public int ID
        {
            get
            {
                return vID;
            }
            set
            {
                vID = value;
            }
        }

        private string vType = "";

        /// <summary>
        /// Donne ou obtient le nom de la mutuelle
        /// </summary>
        [DisplayName("Nom de la mutuelle")]
        [Description("Donne le nom de la mutuelle")]
        [Category("Mutuelle")]
        public string Type
        {
            get
            {
                return vType;
            }
            set
            {
                vType = value;
            }
        }

        #endregion

        #region Méthodes
        /// <summary>
        /// Mise à jours de l'entrée de la base de données sur la mutuelle
        /// </summary>
        public void Update()
        {
            try
            {
                SqlManager.PrepareProcedure("UPDATE_Honoraire");
                SqlManager.Parameters.Add("[_Prix]", OleDbType.Integer).Value = vPrix;
                SqlManager.Parameters.Add("[_Type]", OleDbType.VarChar).Value = vType;
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = vID;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception e)
            {

                Log.Instance.Write(e.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Ajoute sur la base de données l'entrée faite par l'utilisateur
        /// Si la mutuelle existe déjà il est possible de faire une duplication
        /// </summary>
        public void Add()
        {
            try
            {
                string sql = "SELECT COUNT(*) FROM Honoraire WHERE UCASE(Type) LIKE \"" + Type.ToUpper().Replace("\"", "\"\"") + "\"";
                int nb = (int)SqlManager.ExecuteScalar(sql);

                DialogResult dlg;
                if (nb > 0)
                {
                    dlg = MessageBox.Show("Une mutuelle avec le même nom existe. Voulez-vous faire l'ajout malgré tout?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (dlg == DialogResult.No)
                    {
                        return;
                    }
                }

                
                SqlManager.PrepareProcedure("INSERT_Honoraire");

                SqlManager.Parameters.Add("[_Prix]", OleDbType.Integer).Value = vPrix;
                SqlManager.Parameters.Add("[_Type]", OleDbType.VarChar).Value = vType;

                object retObject = new object();

                SqlManager.ExecuteNonQueryProcedure(ref retObject);

                ID = (int)retObject;
            }
            catch (Exception e)
            {
                Log.Instance.Write(e.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Supprime la mutuelle sélectionnée
        /// </summary>
        public void Delete()
        {
            try
            {
                SqlManager.PrepareProcedure("DELETE_Honoraire");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = vID;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception e)
            {

                Log.Instance.Write(e.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Crée un classe en allant m'informations dans la base de données
        /// </summary>
        /// <returns>
        /// MutuelleManager contenant les informations voulues
        /// </returns>
        public MutuelleManager Create()
        {
            try
            {
                var sql = new OleDbSql(Options.GetInstance().Path);
                var ds = new DataSet();

                int nbRow = sql.ExecuteSql("SELECT * FROM Honoraire WHERE id_honoraire =" + vID, ref ds);

                if (nbRow > 0)
                {
                    MutuelleManager man = new MutuelleManager();

                    man.vEmpty = false;
                    man.ID = (int)ds.Tables[0].Rows[0]["id_honoraire"];
                    man.Type = (string)ds.Tables[0].Rows[0]["Type"];
                    man.vPrix = (int)ds.Tables[0].Rows[0]["Prix"];
                    
                    return man;
                }

                return new MutuelleManager();
            }
            catch (Exception e)
            {
                Log.Instance.Write(e.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Crée la classe en allant m'informations dans la base de données
        /// </summary>
        /// <param name="_ID">Id de l'élèment à aller cherché</param>
        /// <returns>
        /// MutuelleManager contenant les informations voulues
        /// </returns>
        public static MutuelleManager Create(int _ID)
        {
            var man = new MutuelleManager();
            man.ID = _ID;
            return man.Create();
        }

        #endregion

        /// <summary>
        /// Retourne le nom de la mutuelle
        /// </summary>
        /// <returns>
        /// Nom de la mutuelle
        /// </returns>
        public override string ToString()
        {
            return vType;
        }
        
        #region Membres
        /// <summary>
        /// Classe de gestion de la base de donnée
        /// </summary>
        private OleDbSql SqlManager;

        /// <summary>
        /// Prix de la mutuelle
        /// </summary>
        private int vPrix;

        /// <summary>
        /// Dit si la classe est vide
        /// </summary>
        private bool vEmpty = true;
        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur pour le manager de la mutuelle
        /// </summary>
        public MutuelleManager()
        {
            SqlManager = new OleDbSql(Options.GetInstance().Path);
        }

        #endregion
    }
}
