/*
 * Represents one drug row of the Medicament table and reads and writes it through stored
 * procedures on an OleDbSql connection built from the database path in Options. Its attributes let
 * a property grid edit the drug, with the type picked through UIDrugsTypeEditor and the remark
 * through a long-text editor. Create() does not fill the current object: it looks the drug up by
 * this ID and returns a new instance, and static Create(int) wraps that lookup. Add warns the user
 * about a duplicate name before inserting, then takes the new key as ID so later Update or Delete
 * act on the inserted row. Errors are logged and rethrown to the caller.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;

using Components.TypeEditors.GUI;
using Utils.DataBase;
using System.Data;
using PhoenixDLL.Editors;

using Logs = Utils.Logs.Log;
using LogType = Utils.Logs.LogType;
using PhoenixDLL.Class.Interface;

namespace PhoenixDLL.Class.Managers
{
    public class DrugsManager : IManager<DrugsManager>
    {
        #region Variable
        private string vNom;
        /// <summary>
        /// -1 marks an instance that has not been saved or loaded; Add and Create(int) give it a
        /// real value.
        /// </summary>
        private int vIDMedic = -1;
        private string vRemark = "";
        /// <summary>
        /// The default type has ID -1, so saving a drug before a type is chosen sends -1 as
        /// _IDType.
        /// </summary>
        private DrugsTypeManager vDrugTypeManager = new DrugsTypeManager();
        /// <summary>
        /// The database path is read once, when the instance is built.
        /// </summary>
        OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
        /// <summary>
        /// Stays true on objects made with the constructor; only the copy returned by Create()
        /// after finding a row sets it to false.
        /// </summary>
        private bool vEmpty = true;

        #endregion

        public DrugsManager() { }

        #region Common Methods
        public void Update()
        {
            try
            {
                // OLE DB binds these parameters by position, so they must be added in the order
                // UPDATE_Medicament declares them, with the ID last.
                SqlManager.PrepareProcedure("UPDATE_Medicament");
                SqlManager.Parameters.Add("[_IDType]", OleDbType.Integer).Value = DrugsType.ID;
                SqlManager.Parameters.Add("[_Rmq]", OleDbType.VarChar).Value = Remark;
                SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar).Value = Name;
                SqlManager.Parameters.Add("[__ID]", OleDbType.Integer).Value = ID;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception e)
            {
                Logs.Instance.Write(e.Message, this, LogType.Error);
                throw;
            }

        }

        /// <summary>
        /// Méthode pour ajouter du médicament (Remplace celle par défaut)
        /// </summary>
        public void Add()
        {
            try
            {
                // A null Name counts as an empty string, and each double quote is doubled so the
                // name stays inside the SQL literal; for example, Aspirin "forte" becomes Aspirin
                // ""forte"".
                string sql = "SELECT COUNT(*) FROM Medicament WHERE Nom LIKE \"" + (Name ?? "").Replace("\"", "\"\"") + "\";";
                int iCount = (int)SqlManager.ExecuteScalar(sql);
                DialogResult Dr;
                // When the name already exists and the user answers No, the method returns before
                // inserting, so ID keeps its old value.
                if (iCount > 0)
                {
                    Dr = MessageBox.Show("Une médicament portant ce nom existe déjà. Faut-il l'ajouter malgré tout?",
                    "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (Dr == DialogResult.No)
                    {
                        return;
                    }
                }
                SqlManager.PrepareProcedure("INSERT_Medicament");
                SqlManager.Parameters.Add("[_IDType]", OleDbType.Integer).Value = DrugsType.ID;
                SqlManager.Parameters.Add("[_Rmq]", OleDbType.VarChar).Value = Remark;
                SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar).Value = Name;
                // The procedure writes the generated key into o through the ref argument; it
                // becomes this drug's ID.
                object o = new object();
                SqlManager.ExecuteNonQueryProcedure(ref o);
                ID = (int)o;

            }
            catch (Exception e)
            {
                Logs.Instance.Write(e.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Supprime le médicament courant de la base de donnée
        /// </summary>
        public void Delete()
        {
            try
            {

                // Only the row is deleted; this object keeps its ID and values after the call.
                SqlManager.PrepareProcedure("DELETE_Medicament");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = ID;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (OleDbException e)
            {
                Logs.Instance.Write(e.Message, this, LogType.Error);
                throw;
            }
            catch (Exception e)
            {
                Logs.Instance.Write(e.Message, this, LogType.Error);
                throw;
            }
        }



        /// <summary>
        /// Créer un médicament à partir de cette instance (remplace celle par défaut)
        /// Soit depuis l'ID for exemple
        /// </summary>
        /// <returns></returns>
        public DrugsManager Create()
        {
            try
            {
                SqlManager.PrepareProcedure("SELECT_MedicamentOnID");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = ID;
                DataSet ds = new DataSet();
                // i is the number of rows returned; only the first row is read when several match.
                int i = SqlManager.ExecuteSqlProcedure(ref ds);
                if (i > 0)
                {
                    DrugsManager dm = new DrugsManager();
                    dm.vEmpty = false;
                    dm.ID = (int)ds.Tables[0].Rows[0]["id_Medicament"];
                    // Direct casts fail when Nom or Rmq is NULL; that exception is logged and
                    // rethrown by the catch below.
                    dm.Name = (string)ds.Tables[0].Rows[0]["Nom"];
                    dm.Remark = (string)ds.Tables[0].Rows[0]["Rmq"];
                    // The drug type is loaded through its own query on id_Type, and gets a new
                    // connection.
                    dm.DrugsType = DrugsTypeManager.Create((int)ds.Tables[0].Rows[0]["id_Type"]);
                    return dm;
                }

                // When no row matches, the result is a blank instance with ID -1, not one that
                // keeps the requested ID.
                return new DrugsManager();
            }
            catch (Exception e)
            {
                Logs.Instance.Write(e.Message, "DrugManager.Update()", LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Créer un médicament à partir de donner spécifique dès l'utilisation du constructeur
        /// </summary>
        /// <param name="_ID">Soit depuis l'ID</param>
        /// <returns></returns>
        public static DrugsManager Create(int _ID)
        {
            DrugsManager vDrugsManager = new DrugsManager();
            vDrugsManager.ID = _ID;
            // The temporary object only carries the ID into the lookup; the caller gets the new
            // instance that Create() returns.
            return vDrugsManager.Create();
        }


        #endregion

        #region Particular
        /// <summary>
        /// ID du médicament, référence unique dans la base de donnée (Ne peux être changer)
        /// </summary>
        [Browsable(false)]
        public int ID
        {
            get { return vIDMedic; }
            set { vIDMedic = value; }
        }

        /// <summary>
        /// Information complémentaire sur le médicament
        /// </summary>
        [Description("Donne une remarque sur de médicaments")]
        [Editor(typeof(UILongTextEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [Category("Médicament")]
        [DisplayName("Remarque")]
        public string Remark
        {
            get { return vRemark; }
            set { vRemark = value; }
        }

        /// <summary>
        /// Le nom du médicament
        /// </summary>
        [Category("Médicament")]
        [DisplayName("Nom")]
        [Description("Donne le nom du médicaments")]
        public string Name
        {
            get { return vNom; }
            set { vNom = value; }
        }

        /// <summary>
        /// Le type de médicament
        /// </summary>
        [Category("Médicament")]
        [Description("Donne le type du médicaments")]
        [DisplayName("Type de médicament")]
        [Editor(typeof(UIDrugsTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public DrugsTypeManager DrugsType
        {
            get { return vDrugTypeManager; }
            set { vDrugTypeManager = value; }
        }

        /// <summary>
        /// Si faux, alors ce n'est pas un nouveau médicament
        /// Vrai, c'est un nouveau médicament
        /// </summary>
        [Browsable(false)]
        public bool Empty
        {
            // There is no setter, so only Create() can mark an instance as loaded.
            get { return vEmpty; }
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Retourne le nom du médicament, uniquement implémenté pour combo
        /// </summary>
        public override string ToString()
        {
            // Returns null for a new drug whose name has not been set.
            return Name;
        }

        /// <summary>
        /// Conversion du médicament en string, utile pour les combos
        /// </summary>
        public static implicit operator string(DrugsManager _Value)
        {
            // Lets a drug be used wherever a string is expected, such as a combo item; this throws
            // when _Value is null.
            return _Value.ToString();
        }
        #endregion
    }
}
