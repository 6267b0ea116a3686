/*
 * Holds one doctor record in memory and moves it to and from the Medecin table through an OleDbSql
 * helper pointed at the database path from Options. Create loads a row by ID through the
 * SELECT_MedecinOnID procedure into a fresh instance. Add and Update send every field to the
 * INSERT_Medecin and UPDATE_Medecin procedures, and Delete removes the row whose key is held in
 * vID. The Category and DisplayName attributes on the properties lay the fields out in a
 * PropertyGrid. ToString and an implicit string conversion render the doctor as first name then
 * last name.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.ComponentModel;
using System.Windows.Forms;
using PhoenixDLL.Class.Interface;
using PhoenixDLL.Editors;
using Utils.DataBase;
using Utils.Logs;

namespace PhoenixDLL.Class.Managers
{
    /// <summary>
    /// Classe qui gère les docteurs.
    /// </summary>
    public class DoctorManager : IManager<DoctorManager>
    {

        #region Champs de la classe

        /// <summary>
        /// Holds the database key. It is 0 until the caller sets it, Create copies it from the
        /// id_medecin column, or Add takes it from the value the insert procedure hands back.
        /// </summary>
        int vID;
        bool vIsHomeo = false;
        bool vIsMedecin = false;
        /// <summary>
        /// Text fields start as empty strings, so fields never set, and columns that were DBNull
        /// when Create ran, reach Add and Update as empty strings rather than null. Fax is the only
        /// field that Add turns into DBNull when empty.
        /// </summary>
        string vNom = "";
        string vPrenom = "";
        string vAdresse = "";
        string vVille = "";
        string vCodePostal = "";
        string vTelephone = "";
        string vFax = "";

        /// <summary>
        /// Shared by Add, Delete and Update. Each instance builds its own helper from the path that
        /// Options holds when the object is constructed.
        /// </summary>
        OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
        
        /// <summary>
        /// Stays true until Create reads a row. It is exposed read-only through Empty so callers
        /// can tell a loaded doctor from a blank one.
        /// </summary>
        bool vEmpty = true;

        #endregion Champs de la classe

        #region Constructeur

        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public DoctorManager()
        {
        }

        #endregion Constructeur

        #region Méthodes abstraites

        /// <summary>
        /// Builds the display text as first name, a space, then last name. For Prenom Jean and Nom
        /// MARTIN this gives Jean MARTIN, and with both blank it is a single space. Add, Delete and
        /// Update also pass this text to the log as the error source.
        /// </summary>
        public override string ToString()
        {
            return Prenom + " " + Nom;
        }

        /// <summary>
        /// Méthode de construction de l'objet DoctorManager.
        /// </summary>
        /// <param name="_ID">Identifiant du médcin à constuire.</param>
        /// <returns>Un médecin (permet de continuer les appels en chaîne).</returns>
        public static DoctorManager Create(int _ID)
        {
            // This temporary instance only carries the ID into the instance Create. That method
            // returns yet another new object, and the returned object is the one callers get.
            DoctorManager dm_DoctorManager = new DoctorManager();
            dm_DoctorManager.ID = _ID;
            return dm_DoctorManager.Create();
        }

        /// <summary>
        /// Méthode de construction de l'objet DoctorManager.
        /// </summary>
        /// <returns>Un médecin (permet de continuer les appels en chaîne).</returns>
        public DoctorManager Create()
        {
            // This local helper hides the SqlManager field, so loading uses its own OleDbSql
            // object and leaves the field's prepared procedure and parameters untouched.
            OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
            SqlManager.PrepareProcedure("SELECT_MedecinOnID");
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = vID;
            DataSet Ds_Medecin = new DataSet();
            int Result = SqlManager.ExecuteSqlProcedure(ref Ds_Medecin);
            // The result is always a new DoctorManager. The instance Create is called on is never
            // filled, so callers must use the return value.
            DoctorManager dm_Doctor = new DoctorManager();
            // Only a Result of exactly 1 reads the first row. Any other value returns the blank
            // object with Empty still true.
            if (Result == 1)
            {

                // Each column is copied only when it is not DBNull, so a null column keeps the
                // default: an empty string for text, false for the two flags and 0 for ID. The
                // casts expect string, int and bool values, and any other type throws
                // InvalidCastException.
                if (Ds_Medecin.Tables[0].Rows[0]["Adresse"] != DBNull.Value)
                    dm_Doctor.Adresse = (string)Ds_Medecin.Tables[0].Rows[0]["Adresse"];

                if (Ds_Medecin.Tables[0].Rows[0]["CodePostal"] != DBNull.Value)
                    dm_Doctor.CodePostal = (string)Ds_Medecin.Tables[0].Rows[0]["CodePostal"];

                if (Ds_Medecin.Tables[0].Rows[0]["Fax"] != DBNull.Value)
                    dm_Doctor.Fax = (string)Ds_Medecin.Tables[0].Rows[0]["Fax"];

                if (Ds_Medecin.Tables[0].Rows[0]["id_medecin"] != DBNull.Value)
                    dm_Doctor.ID = (int)Ds_Medecin.Tables[0].Rows[0]["id_medecin"];

                if (Ds_Medecin.Tables[0].Rows[0]["Homeopathe"] != DBNull.Value)
                    dm_Doctor.IsHomeo = (bool)Ds_Medecin.Tables[0].Rows[0]["Homeopathe"];

                if (Ds_Medecin.Tables[0].Rows[0]["MedecinTraitant"] != DBNull.Value)
                    dm_Doctor.IsMedecin = (bool)Ds_Medecin.Tables[0].Rows[0]["MedecinTraitant"];

                if (Ds_Medecin.Tables[0].Rows[0]["Nom"] != DBNull.Value)
                    dm_Doctor.Nom = (string)Ds_Medecin.Tables[0].Rows[0]["Nom"];

                if (Ds_Medecin.Tables[0].Rows[0]["Prenom"] != DBNull.Value)
                    dm_Doctor.Prenom = (string)Ds_Medecin.Tables[0].Rows[0]["Prenom"];

                if (Ds_Medecin.Tables[0].Rows[0]["Telephone"] != DBNull.Value)
                    dm_Doctor.Telephone = (string)Ds_Medecin.Tables[0].Rows[0]["Telephone"];

                if (Ds_Medecin.Tables[0].Rows[0]["Ville"] != DBNull.Value)
                    dm_Doctor.Ville = (string)Ds_Medecin.Tables[0].Rows[0]["Ville"];

                // Marks the object as loaded. This is the only place where Empty becomes false.
                dm_Doctor.vEmpty = false;
            }
            return dm_Doctor;
        }

        /// <summary>
        /// Méthode qui ajoute un nouveau docteur à la BD.
        /// </summary>
        public void Add()
        {

            // Errors from the duplicate check or the insert are logged with this doctor's display
            // name. The bare throw then rethrows them, so the caller gets the original exception
            // and stack trace.
            try
            {
                //Test existance de nom/prénom dans la bd
                string Query = "";
                Query += "SELECT COUNT(*) FROM Medecin WHERE ";
                // Compares the upper-cased names and doubles any double quote so the value stays
                // inside the quoted literal. For Nom Martin and Prenom Jean the condition reads
                // UCASE(Nom) LIKE "MARTIN" AND UCASE(Prenom) LIKE "JEAN".
                Query += "UCASE(Nom) LIKE \"" + Nom.ToUpper().Replace("\"", "\"\"") + "\" AND UCASE(Prenom) LIKE \"" + Prenom.ToUpper().Replace("\"", "\"\"") + "\";";
                int Trouvé = (int) SqlManager.ExecuteScalar(Query);
                // Any positive count means the same name pair is already stored.
                if (Trouvé > 0)
                {
                    // The question blocks until the user answers. No returns before anything is
                    // written, while Yes goes on to insert a second doctor with the same names.
                    DialogResult Resulat = MessageBox.Show("Un médecin avec le même nom et prénom existe. Voulez-vous faire l'ajout malgré tout?", "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                    if (DialogResult.No == Resulat)
                        return;
                }

                SqlManager.PrepareProcedure("INSERT_Medecin");
                // Nom is stored upper-cased while Prenom keeps its case, which matches the
                // upper-cased comparison used in the duplicate check.
                SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar).Value = vNom.ToUpper();
                SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar).Value = vPrenom;
                SqlManager.Parameters.Add("[_Adresse]", OleDbType.VarChar).Value = vAdresse;
                SqlManager.Parameters.Add("[_Ville]", OleDbType.VarChar).Value = vVille;
                SqlManager.Parameters.Add("[_CodePostal]", OleDbType.VarChar).Value = vCodePostal;
                SqlManager.Parameters.Add("[_Telephone]", OleDbType.VarChar).Value = vTelephone;
                // An empty fax is sent as DBNull so the column stays null. Any other text is
                // passed as VarChar.
                if (vFax == "")
                    SqlManager.Parameters.Add("[_Fax]", OleDbType.Integer).Value = DBNull.Value;
                else
                    SqlManager.Parameters.Add("[_Fax]", OleDbType.VarChar).Value = vFax;
                SqlManager.Parameters.Add("[_Homeopathe]", OleDbType.Boolean).Value = vIsHomeo;
                SqlManager.Parameters.Add("[_MedecinTraitant]", OleDbType.Boolean).Value = vIsMedecin;
                // ExecuteNonQueryProcedure fills ReturnedValue by reference. That value is cast to
                // int and becomes this doctor's ID, so a value that is not an int throws
                // InvalidCastException here.
                object ReturnedValue = new object();
                SqlManager.ExecuteNonQueryProcedure(ref ReturnedValue);
                this.ID = (int)ReturnedValue;
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this.ToString(), LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Méthode qui efface le docteur de la base de donnée.
        /// </summary>
        public void Delete()
        {
            try
            {
                // The row is chosen only by vID, so ID must already be set, by Create, Add or the
                // caller, before Delete is called.
                SqlManager.ExecuteNonQuery("DELETE * FROM Medecin WHERE id_Medecin = " + this.vID);
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this.ToString(), LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Méthode qui met à jour la base de donnée pour le docteur sélectionné.
        /// </summary>
        public void Update()
        {
            try
            {
                // Unlike Add, Update runs no duplicate-name check and always sends Fax as VarChar,
                // so an empty fax goes to the procedure as an empty string.
                SqlManager.PrepareProcedure("UPDATE_Medecin");
                SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar).Value = vNom.ToUpper();
                SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar).Value = vPrenom;
                SqlManager.Parameters.Add("[_Adresse]", OleDbType.VarChar).Value = vAdresse;
                SqlManager.Parameters.Add("[_Ville]", OleDbType.VarChar).Value = vVille;
                SqlManager.Parameters.Add("[_CodePostal]", OleDbType.VarChar).Value = vCodePostal;
                SqlManager.Parameters.Add("[_Telephone]", OleDbType.VarChar).Value = vTelephone;
                SqlManager.Parameters.Add("[_Fax]", OleDbType.VarChar).Value = vFax;
                SqlManager.Parameters.Add("[_Homeopathe]", OleDbType.Boolean).Value = vIsHomeo;
                SqlManager.Parameters.Add("[_MedecinTraitant]", OleDbType.Boolean).Value = vIsMedecin;
                // The key is added last, after the nine field values. ID must already be set so
                // the procedure knows which row to change.
                SqlManager.Parameters.Add("[id_medecin]", OleDbType.Integer).Value = vID;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception ex)
            {
                Log.Instance.Write(ex.Message, this.ToString(), LogType.Error);
                throw;
            }
        }

        #endregion Méthodes abstraites

        #region Méthodes d'accesseurs
 
        /// <summary>
        /// ID du médecin.
        /// </summary>
        [Browsable(false)]public int ID
        {
            // Browsable(false) keeps the key out of the PropertyGrid, so users edit only the named
            // fields.
            get
            {
                return vID;
            }
            set
            {
                vID = value;
            }
        }

        /// <summary>
        /// Nom du médecin.
        /// </summary>
        [Category("1- Données privés"),
        DisplayName("1.1- Nom"),
        Description("Nom du médecin")]
        public string Nom
        {
            get
            {
                return vNom;
            }
            set
            {
                vNom = value;
            }
        }


        /// <summary>
        /// The number prefixes in Category and DisplayName make the PropertyGrid's alphabetical
        /// sort list the groups 1 to 4 and their fields in numbered order.
        /// </summary>
        [Category("1- Données privés"),
        DisplayName("1.2- Prénom"),
        Description("Prénom du médecin")]
        public string Prenom
        {
            get
            {
                return vPrenom;
            }
            set
            {
                vPrenom = value;
            }
        }

        [Category("2- Adresse"),
        DisplayName("2.1- Rue et numéro"),
        Description("Rue et numéro")]
        public string Adresse
        {
            get
            {
                return vAdresse;
            }
            set
            {
                vAdresse = value;
            }
        }

        [Category("2- Adresse"),
        DisplayName("2.2- Ville"),
        Description("Ville")]
        public string Ville
        {
            get
            {
                return vVille;
            }
            set
            {
                vVille = value;
            }
        }

        [Category("2- Adresse"),
        DisplayName("2.3- Code postal"),
        Description("Code postal")]
        public string CodePostal
        {
            get
            {
                return vCodePostal;
            }
            set
            {
                vCodePostal = value;
            }
        }

        [Category("3- Téléphone Fax"),
        DisplayName("3.1- Téléphone"),
        Description("Téléphone")]
        public string Telephone
        {
            get
            {
                return vTelephone;
            }
            set
            {
                vTelephone = value;
            }
        }

        [Category("3- Téléphone Fax"),
        DisplayName("3.2- Fax"),
        Description("Fax")]
        public string Fax
        {
            get
            {
                return vFax;
            }
            set
            {
                vFax = value;
            }
        }

        [Category("4- Spécialité"),
        DisplayName("4.1- Homéopathe"),
        Description("Est-ce un homeopathe?")]
        public bool IsHomeo
        {
            get
            {
                return vIsHomeo;
            }
            set
            {
                vIsHomeo = value;
            }
        }

        [Category("4- Spécialité"),
        DisplayName("4.2- Médecin traitant"),
        Description("Est-ce un médecin traitant?")]
        public bool IsMedecin
        {
            get
            {
                return vIsMedecin;
            }
            set
            {
                vIsMedecin = value;
            }
        }
        /// <summary>
        /// Read-only and hidden from the PropertyGrid. It becomes false only when Create has loaded
        /// a row.
        /// </summary>
        [Browsable(false)]public bool Empty
        {
            get
            {
                return vEmpty;
            }
        }
        #endregion Méthodes d'accesseurs

        /// <summary>
        /// Lets a DoctorManager be used wherever a string is expected, giving the same text as
        /// ToString. Converting a null reference throws NullReferenceException because ToString is
        /// called on it.
        /// </summary>
        static public implicit operator string(DoctorManager _DoctorManager)
        {
            return _DoctorManager.ToString();
        }
    }
}
