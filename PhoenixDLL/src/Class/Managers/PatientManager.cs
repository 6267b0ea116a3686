/*
 * Holds one patient's record in memory, exposes it for editing through PropertyGrid attributes,
 * and reads and writes it through OleDb stored procedures and SQL text. A patient is usually
 * loaded with the static Create(int), which fills a fresh instance from the Patient row and loads
 * the linked doctor, homeopath, reputation and mutuelle objects by id. Add inserts the in-memory
 * values and stores the new id. After that, Update, Delete, UpdateDoctor, UpdateHomeopath and
 * UpdateDebt target that row by IDPatient. Each instance owns one OleDbSql helper that every
 * database method uses except Create, which opens its own. Setting the Debt property asks the user
 * to confirm, while copying, loading and the debt methods write the backing field directly.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data;
using System.Data.OleDb;

using PhoenixDLL.Editors;
using PhoenixDLL.Class.Interface;
using Utils.DataBase;
using Utils.Logs;

namespace PhoenixDLL.Class.Managers
{
    /// <summary>
    /// Classe liée aux patients
    /// </summary>
    public class PatientManager : IManager<PatientManager>
    {
        /// <summary>
        /// Zero until Add or Create sets it. UpdateDebt treats 0 and -1 as a patient not yet stored
        /// and refuses them.
        /// </summary>
        private int vIDPatient = 0;
        /// <summary>
        /// Held as a float, but it is loaded from an int column and set by int-valued methods. Only
        /// the Debt setter shows the confirmation dialog; Manager, Create, UpdateDebt, SubDebt and
        /// SetDebt write this field directly.
        /// </summary>
        private float vDette = 0f;
        private int vHonoraire = 0;
        private string vFamilyName = "";
        private string vName = "";
        private string vPlaceOfBirth = "";
        /// <summary>
        /// new DateTime() is DateTime.MinValue. It passes the "not in the future" check and is sent
        /// to the database as is if never set.
        /// </summary>
        private DateTime vDateOfBirth = new DateTime();
        /// <summary>
        /// Defaults to Femme. Update and Add store Femme as "F" and any other value as "M".
        /// </summary>
        private Sex vSex = Sex.Femme;
        private string vProfession = "";
        private string vPrivatePhone = "";
        private string vAddress = "";
        private string vCity = "";
        private string vZipCode = "";
        private string vProPhone = "";
        private string vMail = "";
        /// <summary>
        /// The four linked objects start as empty instances, not null, so the ID tests in Update
        /// and Add can read them on a new patient. Create may later set them to null when the
        /// matching column is DBNull.
        /// </summary>
        private DoctorManager vMedicManager = new DoctorManager();
        private DoctorManager vHomeoManager = new DoctorManager();
        private ReputationManager vReputation = new ReputationManager();
        private MutuelleManager vMutuelle = new MutuelleManager();
        private string vMotif1 = "";
        private string vMotif2 = "";
        /// <summary>
        /// The registration date is the day this instance was constructed, unless Create overwrites
        /// it from Prem_Consult.
        /// </summary>
        private DateTime vInscription = DateTime.Today;
        private DateTime vLastUpdate = new DateTime();
        /// <summary>
        /// Opened at construction on the database path held by the shared Options instance, and
        /// reused by every query and procedure call below except Create.
        /// </summary>
        private OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);

        #region constructors

        /// <summary>
        /// Constructeur vide
        /// </summary>
        public PatientManager()
        {
        }

        /// <summary>
        /// Constructeur par copie
        /// </summary>
        /// <param name="_value"></param>
        public PatientManager(PatientManager _value)
        {
            // Copies field by field through the Manager setter. The doctor, homeopath, reputation
            // and mutuelle objects are reference assignments, so the copy and the source share
            // them.
            Manager = _value;
        }

        #endregion

        #region properties

        /// <summary>
        /// ID du patient dans la DB
        /// </summary>
        [Browsable(false)]
        public int IDPatient
        {
            get { return vIDPatient; }
            set { vIDPatient = value; }
        }

        /// <summary>
        /// Category and DisplayName group and label the property in a PropertyGrid. The numeric
        /// prefixes make the grid's alphabetical sort match the intended order of sections and
        /// entries.
        /// </summary>
        [Description("Initialise la dette du paitent")]
        [Category("6- Données Sensibles"), DisplayName("6.1- Dette")]
        public float Debt
        {
            get { return vDette; }
            set
            {
                // Assigning the current value does nothing and shows no dialog; only a real change
                // asks the user.
                if (vDette != value)
                {
                    DialogResult rep = MessageBox.Show(
                        "Vous êtes sur le point de changer la dette du patient. Voulez-vous vraiment faire cela?",
                        "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                    // Any answer other than Yes returns silently. vDette stays unchanged and the
                    // caller gets no sign that the assignment was refused.
                    if (rep != DialogResult.Yes)
                        return;
                    vDette = value;
                }
            }
        }

        /// <summary>
        /// Nom du patient
        /// </summary>
        [Description("Initialise le nom de famille")]
        [Category("1- Données personnelles"), DisplayName("1.1- Nom de famille")]
        public string FamillyName
        {
            get { return vFamilyName; }
            set { vFamilyName = value; }
        }

        /// <summary>
        /// Prenom du patient
        /// </summary>
        [Description("Initialise le prénom")]
        [Category("1- Données personnelles"), DisplayName("1.2- Prénom")]
        public string Surname
        {
            get { return vName; }
            set { vName = value; }
        }

        /// <summary>
        /// Lieu de naissance du patient
        /// </summary>
        [Description("Initialise le lieu de naissance")]
        [Category("1- Données personnelles"), DisplayName("1.3- Lieu de naissance")]
        public string PlaceOfBirth
        {
            get { return vPlaceOfBirth; }
            set { vPlaceOfBirth = value; }
        }

        [Description("Initialise la date de naissance")]
        [Category("1- Données personnelles"), DisplayName("1.4- Date de naissance")]
        public DateTime DateOfBirth
        {
            get { return vDateOfBirth; }
            set
            {
                // Throws ArgumentException for any date after today. This also applies when
                // Manager copies or Create loads a stored future birth date, which stops that copy
                // or load partway.
                if (value > DateTime.Today)
                    throw new ArgumentException("La date de naissance ne peut pas être dans le futur");
                vDateOfBirth = value;
            }
        }

        [Description("Initialise le sexe")]
        [Category("1- Données personnelles"), DisplayName("1.5- Sexe")]
        public Sex Sex
        {
            get { return vSex; }
            set { vSex = value; }
        }

        [Description("Initialise la profession")]
        [Category("3- Données professionnelles"), DisplayName("3.1- Profession")]
        public string Profession
        {
            get { return vProfession; }
            set { vProfession = value; }
        }

        [Description("Initialise le numéro de tél professionel")]
        [Category("3- Données professionnelles"), DisplayName("3.2- Tél. professionel")]
        public string ProPhone
        {
            get { return vProPhone; }
            set { vProPhone = value; }
        }

        [Description("Initialise le numéro de tél privé")]
        [Category("2- Données privées"), DisplayName("2.3- Tél. privé")]
        public string PrivatePhone
        {
            get { return vPrivatePhone; }
            set { vPrivatePhone = value; }
        }

        [Description("Iitialise l'adresse")]
        [Category("2- Données privées"), DisplayName("2.1- Adresse")]
        public string Address
        {
            get { return vAddress; }
            set { vAddress = value; }
        }

        [Description("Initialise la ville")]
        [Category("2- Données privées"), DisplayName("2.2- Ville")]
        public string City
        {
            get { return vCity; }
            set { vCity = value; }
        }

        [Description("Iitialise le code postal")]
        [Category("2- Données privées"), DisplayName("2.3- Code postal")]
        public string ZipCode
        {
            get { return vZipCode; }
            set { vZipCode = value; }
        }

        [Description("Iitialise le mail")]
        [Category("2- Données privées"), DisplayName("2.4- Mail")]
        public string Mail
        {
            get { return vMail; }
            set { vMail = value; }
        }

        /// <summary>
        /// The Editor attribute makes the PropertyGrid use UIDoctorEditor as the editor for this
        /// value. Homeopathe uses the same editor type, and Reputation and Mutuelle use their own.
        /// </summary>
        [Description("Iitialise le médecin")]
        [Editor(typeof(UIDoctorEditor), typeof(UITypeEditor))]
        [Category("4- Données externes"), DisplayName("4.1- Médecin traitant")]
        public DoctorManager MedecinTraitant
        {
            get { return vMedicManager; }
            set { vMedicManager = value; }
        }

        [Description("Initialise l'homéopathe")]
        [Editor(typeof(UIDoctorEditor), typeof(UITypeEditor))]
        [Category("4- Données externes"), DisplayName("4.2- Homéopathe")]
        public DoctorManager Homeopathe
        {
            get { return vHomeoManager; }
            set { vHomeoManager = value; }
        }

        [Description("Initialise la réputation")]
        [Editor(typeof(UIReputationEditor), typeof(UITypeEditor))]
        [Category("4- Données externes"), DisplayName("4.3- Réputation")]
        public ReputationManager Reputation
        {
            get { return vReputation; }
            set { vReputation = value; }
        }

        [Description("Initialise la mutuelle du patient")]
        [Editor(typeof(UIMutuelleEditor), typeof(UITypeEditor))]
        [Category("4- Données externes"), DisplayName("4.4- Mutuelle")]
        public MutuelleManager Mutuelle
        {
            get { return vMutuelle; }
            set { vMutuelle = value; }
        }

        [Description("Initialise le motif 1")]
        [Category("5- Données diverses"), DisplayName("5.1- Motif 1")]
        public string Motif1
        {
            get { return vMotif1; }
            set { vMotif1 = value; }
        }

        [Description("Initialise le motif 2")]
        [Category("5- Données diverses"), DisplayName("5.2- Motif 2")]
        public string Motif2
        {
            get { return vMotif2; }
            set { vMotif2 = value; }
        }

        /// <summary>
        /// Stored as an int and passed to the database unchanged by both Update and Add.
        /// </summary>
        [Description("Initialise les honoraires pour ce patient")]
        [Category("5- Données diverses"), DisplayName("5.3- Honoraire")]
        public int Honoraire
        {
            get { return vHonoraire; }
            set { vHonoraire = value; }
        }

        [Description("Initialise la date d'inscription")]
        [Category("5- Données diverses"), DisplayName("5.4- Date d'inscription")]
        public DateTime DateInscription
        {
            get { return vInscription; }
            set { vInscription = value; }
        }

        /// <summary>
        /// Browsable(false) hides it from the grid despite its category. Update sends this value as
        /// held, while Add ignores it and sends today's date.
        /// </summary>
        [Description("Initialise la dernière mise à jour")]
        [Category("5- Données diverses"), DisplayName("5.5- Dernière mise à jour")]
        [Browsable(false)]
        public DateTime LastUpdate
        {
            get { return vLastUpdate; }
            set { vLastUpdate = value; }
        }

        #endregion

        /// <summary>
        /// Accesseur général
        /// </summary>
        [Browsable(false)]
        public PatientManager Manager
        {
            // Returns this very instance, not a copy, so changes made through it affect the
            // original.
            get => this;
            set
            {
                Address = value.Address;
                // Writes the field instead of the Debt property, so copying a patient never opens
                // the confirmation dialog.
                vDette = value.Debt;
                Honoraire = value.Honoraire;
                // Empty has a private setter but is reachable here because this is the same class.
                // A copy of a loaded patient is therefore also marked as not empty.
                Empty = value.Empty;
                City = value.City;
                DateInscription = value.DateInscription;
                // Goes through the DateOfBirth setter. A future date in value throws after
                // Address, debt, Honoraire, Empty, City and DateInscription have already been
                // copied.
                DateOfBirth = value.DateOfBirth;
                FamillyName = value.FamillyName;
                // Shares the source's linked objects instead of cloning them; a later change to
                // one of them shows through both patients.
                Homeopathe = value.Homeopathe;
                Mutuelle = value.Mutuelle;
                IDPatient = value.IDPatient;
                Mail = value.Mail;
                MedecinTraitant = value.MedecinTraitant;
                Motif1 = value.Motif1;
                Motif2 = value.Motif2;
                Surname = value.Surname;
                PlaceOfBirth = value.PlaceOfBirth;
                PrivatePhone = value.PrivatePhone;
                Profession = value.Profession;
                ProPhone = value.ProPhone;
                Reputation = value.Reputation;
                Sex = value.Sex;
                ZipCode = value.ZipCode;
                LastUpdate = value.LastUpdate;
            }
        }

        /// <summary>
        /// True for a new instance or a patient that was not found. Only Create sets it to false,
        /// when the row exists, and Manager copies it.
        /// </summary>
        [Browsable(false)]
        public bool Empty { get; private set; } = true;

        /// <summary>
        /// Retourne la réputation à partir de son ID
        /// </summary>
        /// <param name="_ID">ID de la réputation</param>
        public ReputationManager GetReputation(int _ID)
        {
            // Runs SELECT_Reputation with the given id on the shared helper. Both OleDb and
            // invalid-operation errors are logged before being rethrown.
            int count = 0;
            DataSet ds = new DataSet();
            try
            {
                SqlManager.PrepareProcedure("SELECT_Reputation");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = _ID;
                count = SqlManager.ExecuteSqlProcedure(ref ds);
            }
            catch (OleDbException ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
            catch (InvalidOperationException ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }

            // Only the first returned row is read. Label and ID_Reputation are cast without a
            // DBNull check, so a null column throws InvalidCastException.
            if (count > 0)
            {
                ReputationManager reputation = new ReputationManager();
                reputation.Label = (string)ds.Tables[0].Rows[0]["Label"];
                reputation.ID = (int)ds.Tables[0].Rows[0]["ID_Reputation"];
                return reputation;
            }
            // When no row matches, returns a fresh empty ReputationManager instead of null, so
            // callers can read it without a null test.
            return new ReputationManager();
        }

        /// <summary>
        /// Retourne le médecin à partir de son ID
        /// </summary>
        /// <param name="_ID">ID du médecin</param>
        public DoctorManager GetDoctor(int _ID)
        {
            // Unlike its sibling lookups, this method has no try/catch, so database errors reach
            // the caller without being logged.
            SqlManager.PrepareProcedure("SELECT_MedecinOnID");
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = _ID;
            DataSet ds = new DataSet();
            int count = SqlManager.ExecuteSqlProcedure(ref ds);
            if (count > 0)
            {
                // Each column is copied only when it is not DBNull. Null columns leave the
                // defaults of a new DoctorManager in place.
                DataRow row = ds.Tables[0].Rows[0];
                DoctorManager doctor = new DoctorManager();
                if (!row["Adresse"].Equals(DBNull.Value))
                    doctor.Adresse = (string)row["Adresse"];
                if (!row["CodePostal"].Equals(DBNull.Value))
                    doctor.CodePostal = (string)row["CodePostal"];
                if (!row["Fax"].Equals(DBNull.Value))
                    doctor.Fax = (string)row["Fax"];
                if (!row["id_medecin"].Equals(DBNull.Value))
                    doctor.ID = (int)row["id_medecin"];
                if (!row["Homeopathe"].Equals(DBNull.Value))
                    doctor.IsHomeo = (bool)row["Homeopathe"];
                if (!row["MedecinTraitant"].Equals(DBNull.Value))
                    doctor.IsMedecin = (bool)row["MedecinTraitant"];
                if (!row["Nom"].Equals(DBNull.Value))
                    doctor.Nom = (string)row["Nom"];
                if (!row["Prenom"].Equals(DBNull.Value))
                    doctor.Prenom = (string)row["Prenom"];
                if (!row["Telephone"].Equals(DBNull.Value))
                    doctor.Telephone = (string)row["Telephone"];
                if (!row["Ville"].Equals(DBNull.Value))
                    doctor.Ville = (string)row["Ville"];
                return doctor;
            }
            // When no doctor has that id, the result is an empty DoctorManager, not null.
            return new DoctorManager();
        }

        /// <summary>
        /// Retourne la mutuelle d'un patient depuis sa DB
        /// </summary>
        /// <param name="_ID">ID de la mutuelle</param>
        public MutuelleManager GetHonoraire(int _ID)
        {
            // Runs SELECT_Honoraire and builds a MutuelleManager from the Type and id_honoraire
            // columns of the first row. OleDbException is rethrown without logging, while
            // InvalidOperationException is logged first.
            int count = 0;
            DataSet ds = new DataSet();
            try
            {
                SqlManager.PrepareProcedure("SELECT_Honoraire");
                SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = _ID;
                count = SqlManager.ExecuteSqlProcedure(ref ds);
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (InvalidOperationException ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }

            if (count > 0)
            {
                MutuelleManager mutuelle = new MutuelleManager();
                mutuelle.Type = (string)ds.Tables[0].Rows[0]["Type"];
                mutuelle.ID = (int)ds.Tables[0].Rows[0]["id_honoraire"];
                return mutuelle;
            }
            // When no row matches, an empty MutuelleManager is returned rather than null.
            return new MutuelleManager();
        }

        /// <summary>
        /// Met à jour le médecin traitant du patient
        /// </summary>
        /// <param name="_IDDoctor">ID du médecin</param>
        public void UpdateDoctor(int _IDDoctor)
        {
            try
            {
                // Relies on IDPatient belonging to a stored patient, set by Add or Create. Only
                // the database link changes; MedecinTraitant in memory keeps its old object.
                SqlManager.PrepareProcedure("UPDATE_MedecinOfPatient");
                SqlManager.Parameters.Add("[_Med]", OleDbType.Integer).Value = _IDDoctor;
                SqlManager.Parameters.Add("[_Pat]", OleDbType.Integer).Value = IDPatient;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (InvalidOperationException ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Met à jour l'homéopathe du patient
        /// </summary>
        /// <param name="_IDDoctor">ID de l'homéopathe</param>
        public void UpdateHomeopath(int _IDDoctor)
        {
            try
            {
                // Same pattern as UpdateDoctor, using the homeopath procedure. The Homeopathe
                // property in memory is not changed.
                SqlManager.PrepareProcedure("UPDATE_HomeoOfPatient");
                SqlManager.Parameters.Add("[_Med]", OleDbType.Integer).Value = _IDDoctor;
                SqlManager.Parameters.Add("[_Pat]", OleDbType.Integer).Value = IDPatient;
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (InvalidOperationException ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Met à jour les données
        /// </summary>
        public void Update()
        {
            // Create sets links to null when their columns are DBNull. These checks put empty
            // instances back so the ID tests below can read them. The properties keep these new
            // objects after Update returns.
            if (Reputation == null)
                Reputation = new ReputationManager();
            if (Mutuelle == null)
                Mutuelle = new MutuelleManager();
            if (MedecinTraitant == null)
                MedecinTraitant = new DoctorManager();
            if (Homeopathe == null)
                Homeopathe = new DoctorManager();

            // OleDb matches procedure parameters by position, not by name. The order of these Add
            // calls must therefore follow UPDATE_Patient's parameter list exactly.
            SqlManager.PrepareProcedure("UPDATE_Patient");
            SqlManager.Parameters.Add("[_Id]", OleDbType.Integer).Value = IDPatient;
            // The family name is stored uppercase and the first name as entered. Add applies the
            // same rule, and the duplicate check there compares both in uppercase.
            SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar, 50).Value = FamillyName.ToUpper();
            SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar, 50).Value = Surname;
            SqlManager.Parameters.Add("[_LieuNaissance]", OleDbType.VarChar, 50).Value = PlaceOfBirth;
            SqlManager.Parameters.Add("[_DateNaissance]", OleDbType.Date).Value = DateOfBirth;
            SqlManager.Parameters.Add("[_Adresse]", OleDbType.VarChar, 100).Value = Address;
            SqlManager.Parameters.Add("[_CodePostal]", OleDbType.VarChar, 50).Value = ZipCode;
            SqlManager.Parameters.Add("[_Profession]", OleDbType.VarChar, 50).Value = Profession;
            SqlManager.Parameters.Add("[_Ville]", OleDbType.VarChar, 50).Value = City;
            SqlManager.Parameters.Add("[_TelephonePrive]", OleDbType.VarChar, 20).Value = PrivatePhone;
            SqlManager.Parameters.Add("[_TelephonePro]", OleDbType.VarChar, 20).Value = ProPhone;

            // Femme becomes "F" and anything else "M". Create reads "M" in any case back as Homme
            // and every other value as Femme, so the round trip keeps the sex.
            string sex = "M";
            if (this.Sex == Sex.Femme)
                sex = "F";
            SqlManager.Parameters.Add("[_Sexe]", OleDbType.Variant, 1).Value = sex;
            SqlManager.Parameters.Add("[_Mail]", OleDbType.VarChar, 50).Value = Mail;

            // The ids -1, 0 and Value.NULL all mean "no link" and are stored as DBNull; any other
            // id is stored as is. The homeopath and doctor below follow the same rule.
            if (Reputation.ID == -1 || Reputation.ID == 0 || Reputation.ID == Value.NULL)
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value = vReputation.ID;

            if (Homeopathe.ID == -1 || Homeopathe.ID == 0 || Homeopathe.ID == Value.NULL)
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value = Homeopathe.ID;

            if (MedecinTraitant.ID == -1 || MedecinTraitant.ID == 0 || MedecinTraitant.ID == Value.NULL)
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value = MedecinTraitant.ID;

            SqlManager.Parameters.Add("[_Motif1]", OleDbType.Variant).Value = Motif1;
            SqlManager.Parameters.Add("[_Motif2]", OleDbType.Variant).Value = Motif2;
            SqlManager.Parameters.Add("[INSC]", OleDbType.Date).Value = DateInscription;

            // For the mutuelle only -1 and 0 become DBNull, and the test reads the field directly.
            if (vMutuelle.ID == -1 || vMutuelle.ID == 0)
                SqlManager.Parameters.Add("[_idHO]", OleDbType.Integer).Value = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_idHO]", OleDbType.Integer).Value = vMutuelle.ID;

            // LastUpdate is sent as held, so Update does not stamp the current date itself.
            SqlManager.Parameters.Add("[_MAJ]", OleDbType.Date).Value = LastUpdate;
            SqlManager.Parameters.Add("[_Honoraire]", OleDbType.Integer).Value = Honoraire;
            // The float debt is bound to an Integer parameter.
            SqlManager.Parameters.Add("[_Dette]", OleDbType.Integer).Value = Debt;

            try
            {
                // Only the execution sits inside the try. Errors raised while building the
                // parameters above propagate without being logged.
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (InvalidOperationException ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Met à jour la dette dans la DB à partir de l'ID du patient
        /// </summary>
        /// <param name="_Sum">valeur de la dette</param>
        public void UpdateDebt(int _Sum)
        {
            // Rejects ids 0 and -1 with a plain Exception. Otherwise it sets vDette without the
            // dialog and writes the value as SQL text: for example, _Sum 120 and IDPatient 7 give
            // "UPDATE Patient SET dette_Patient = 120 WHERE id_Patient = 7".
            if (IDPatient != 0 && IDPatient != -1)
            {
                vDette = _Sum;
                SqlManager.ExecuteNonQuery("UPDATE Patient SET dette_Patient = " + _Sum + " WHERE id_Patient = " + IDPatient);
            }
            else
                throw new Exception("Erreur identifiant du patient incorrect");
        }

        /// <summary>
        /// Ajoute le patient courant dans la DB
        /// </summary>
        public void Add()
        {
            // Uppercases both names and doubles any embedded double quote so the value stays
            // inside the double-quoted literal. For example, A"B becomes A""B. With UCASE on the
            // columns, the match ignores case.
            string nom = FamillyName.ToUpper().Replace("\"", "\"\"");
            string prenom = Surname.ToUpper().Replace("\"", "\"\"");
            string query = "SELECT COUNT(*) FROM Patient WHERE UCASE(Nom) LIKE \"" + nom
                + "\" AND UCASE(Prenom) LIKE \"" + prenom + "\"";
            // Counts existing rows with the same family name and first name. The scalar result is
            // cast to int.
            int count = (int)SqlManager.ExecuteScalar(query);

            // Only a name clash asks the user. No returns without inserting and without an error,
            // leaving IDPatient unchanged; Yes continues with the insert.
            if (count > 0)
            {
                DialogResult rep = MessageBox.Show(
                "Un patient avec le même nom et prénom existe. Voulez-vous faire l'ajout malgré tout?",
                "Attention", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);

                if (DialogResult.No == rep)
                    return;
            }

            // The same positional parameter sequence as Update, minus the leading _Id. The order
            // must match INSERT_Patient's parameter list.
            SqlManager.PrepareProcedure("INSERT_Patient");
            SqlManager.Parameters.Add("[_Nom]", OleDbType.VarChar, 50).Value = FamillyName.ToUpper();
            SqlManager.Parameters.Add("[_Prenom]", OleDbType.VarChar, 50).Value = Surname;
            SqlManager.Parameters.Add("[_LieuNaissance]", OleDbType.VarChar, 50).Value = PlaceOfBirth;
            SqlManager.Parameters.Add("[_DateNaissance]", OleDbType.Date).Value = DateOfBirth;
            SqlManager.Parameters.Add("[_Adresse]", OleDbType.VarChar, 100).Value = Address;
            SqlManager.Parameters.Add("[_CodePostal]", OleDbType.VarChar, 50).Value = ZipCode;
            SqlManager.Parameters.Add("[_Profession]", OleDbType.VarChar, 50).Value = Profession;
            SqlManager.Parameters.Add("[_Ville]", OleDbType.VarChar, 50).Value = City;
            SqlManager.Parameters.Add("[_TelephonePrive]", OleDbType.VarChar, 20).Value = PrivatePhone;
            SqlManager.Parameters.Add("[_TelephonePro]", OleDbType.VarChar, 20).Value = ProPhone;

            string sex = "M";
            if (this.Sex == Sex.Femme)
                sex = "F";
            SqlManager.Parameters.Add("[_Sexe]", OleDbType.Variant, 1).Value = sex;
            SqlManager.Parameters.Add("[_Mail]", OleDbType.VarChar, 50).Value = Mail;

            // Unlike Update, there is no null replacement here. Reputation, Homeopathe,
            // MedecinTraitant and Mutuelle must be objects, or these reads throw
            // NullReferenceException; a new PatientManager already has them.
            if (Reputation.ID == -1 || Reputation.ID == 0 || Reputation.ID == Value.NULL)
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idr]", OleDbType.Integer).Value = vReputation.ID;

            if (Homeopathe.ID == -1 || Homeopathe.ID == 0 || Homeopathe.ID == Value.NULL)
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idh]", OleDbType.Integer).Value = Homeopathe.ID;

            if (MedecinTraitant.ID == -1 || MedecinTraitant.ID == 0 || MedecinTraitant.ID == Value.NULL)
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value = DBNull.Value;
            else
                SqlManager.Parameters.Add("[_Idm]", OleDbType.Integer).Value = MedecinTraitant.ID;

            SqlManager.Parameters.Add("[_Motif1]", OleDbType.Variant).Value = Motif1;
            SqlManager.Parameters.Add("[_Motif2]", OleDbType.Variant).Value = Motif2;
            SqlManager.Parameters.Add("[INSC]", OleDbType.Date).Value = DateInscription;
            // The mutuelle id is sent as held, with no mapping of -1 or 0 to DBNull.
            SqlManager.Parameters.Add("[_idho]", OleDbType.Integer).Value = Mutuelle.ID;
            // The last-update date is set to today, whatever LastUpdate holds.
            SqlManager.Parameters.Add("[_MAJ]", OleDbType.Date).Value = DateTime.Today;
            SqlManager.Parameters.Add("[_Honoraire]", OleDbType.Integer).Value = Honoraire;
            SqlManager.Parameters.Add("[_Dette]", OleDbType.Integer).Value = Debt;

            try
            {
                // The helper hands back the new row's id through id. The cast throws
                // InvalidCastException if anything other than an int comes back. Storing it lets
                // later Update, Delete and debt calls target the inserted row.
                object id = new object();
                SqlManager.ExecuteNonQueryProcedure(ref id);
                IDPatient = (int)id;
            }
            catch (OleDbException ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
            catch (InvalidOperationException ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Suprime le patient courant
        /// </summary>
        public void Delete()
        {
            // Deletes the row matching IDPatient. The in-memory object, including IDPatient and
            // Empty, is left unchanged.
            SqlManager.PrepareProcedure("DELETE_Patient");
            SqlManager.Parameters.Add("[_Id]", OleDbType.Integer).Value = IDPatient;
            try
            {
                SqlManager.ExecuteNonQueryProcedure();
            }
            catch (OleDbException)
            {
                throw;
            }
            catch (InvalidOperationException ex)
            {
                Log.Instance.Write(ex.Message, this, LogType.Error);
                throw;
            }
        }

        /// <summary>
        /// Genere un patient via un DataSet issu de la bd
        /// </summary>
        /// <returns>Un manager patient</returns>
        public PatientManager Create()
        {
            // Reads the row for vIDPatient with its own OleDbSql instead of SqlManager. It returns
            // a new PatientManager and leaves this instance untouched. The query text is built
            // from the integer id.
            DataSet ds = new DataSet();
            OleDbSql db = new OleDbSql(Options.GetInstance().Path);
            int count = db.ExecuteSql("SELECT * FROM Patient WHERE id_Patient = " + vIDPatient + ";", ref ds);

            if (count > 0)
            {
                DataRow r = ds.Tables[0].Rows[0];
                PatientManager retour = new PatientManager();
                // Marked as not empty only on this found path; the not-found result keeps Empty
                // true.
                retour.Empty = false;
                retour.IDPatient = (int)r["id_patient"];
                if (!r["DateNaissance"].Equals(DBNull.Value))
                    retour.DateOfBirth = (DateTime)r["DateNaissance"];
                if (!r["Nom"].Equals(DBNull.Value))
                    retour.FamillyName = (string)r["Nom"];
                if (!r["Prenom"].Equals(DBNull.Value))
                    retour.Surname = (string)r["Prenom"];
                if (!r["Lieu_Naissance"].Equals(DBNull.Value))
                    retour.PlaceOfBirth = (string)r["Lieu_Naissance"];
                if (!r["Adresse"].Equals(DBNull.Value))
                    retour.Address = (string)r["Adresse"];
                if (!r["Code_Postal"].Equals(DBNull.Value))
                    retour.ZipCode = (string)r["Code_Postal"];
                if (!r["Profession"].Equals(DBNull.Value))
                    retour.Profession = (string)r["Profession"];
                if (!r["Ville"].Equals(DBNull.Value))
                    retour.City = (string)r["Ville"];
                if (!r["Telephone_Professionel"].Equals(DBNull.Value))
                    retour.ProPhone = (string)r["Telephone_Professionel"];
                if (!r["Telephone_Prive"].Equals(DBNull.Value))
                    retour.PrivatePhone = (string)r["Telephone_Prive"];

                // A null Sexe, or any value other than "M" in any case, loads as Femme.
                Sex sexe = Sex.Femme;
                if (!r["Sexe"].Equals(DBNull.Value) && ((string)r["Sexe"]).ToUpper() == "M")
                    sexe = Sex.Homme;
                retour.Sex = sexe;
                if (!r["Mail"].Equals(DBNull.Value))
                    retour.Mail = (string)r["Mail"];

                // Linked objects are loaded by id through their own Create methods. A DBNull
                // column sets the property to null, which Update later replaces with an empty
                // object but Add does not.
                if (!r["id_Homeopathe"].Equals(DBNull.Value))
                    retour.Homeopathe = DoctorManager.Create((int)r["id_Homeopathe"]);
                else
                    retour.Homeopathe = null;

                if (!r["id_Medecin"].Equals(DBNull.Value))
                    retour.MedecinTraitant = DoctorManager.Create((int)r["id_Medecin"]);
                else
                    retour.MedecinTraitant = null;

                if (!r["id_Reputation"].Equals(DBNull.Value))
                    retour.Reputation = ReputationManager.Create((int)r["id_Reputation"]);
                else
                    retour.Reputation = null;

                if (!r["id_honoraire"].Equals(DBNull.Value))
                    retour.Mutuelle = MutuelleManager.Create((int)r["id_honoraire"]);
                else
                    retour.Mutuelle = null;

                // Prem_Consult, Dette_Patient and Honoraire are read without DBNull checks, so a
                // null in any of them throws InvalidCastException.
                retour.DateInscription = (DateTime)r["Prem_Consult"];

                if (!r["Motif_1"].Equals(DBNull.Value))
                    retour.Motif1 = (string)r["Motif_1"];
                if (!r["Motif_2"].Equals(DBNull.Value))
                    retour.Motif2 = (string)r["Motif_2"];
                if (!r["Derniere_MAJ"].Equals(DBNull.Value))
                    retour.LastUpdate = (DateTime)r["Derniere_MAJ"];

                // Writes the field to skip the Debt dialog during loading; the int value is
                // widened to float.
                retour.vDette = (int)r["Dette_Patient"];
                retour.Honoraire = (int)r["Honoraire"];

                return retour;
            }

            // When no row matches, the result is a fresh instance with Empty true and IDPatient 0,
            // not the requested id.
            return new PatientManager();
        }

        /// <summary>
        /// Génere un patient à partir de l'id du patient
        /// </summary>
        /// <param name="_ID">ID du patient</param>
        /// <returns>Un manager patient</returns>
        public static PatientManager Create(int _ID)
        {
            // The temporary instance only carries the id into the instance Create. The object
            // returned is a different one built from the row.
            PatientManager retour = new PatientManager();
            retour.IDPatient = _ID;
            return retour.Create();
        }

        /// <summary>
        /// Soustrait la dette au montant actuel de la dette du manager
        /// </summary>
        /// <param name="_Sum">montant de la dette à soustraire</param>
        public void SubDebt(int _Sum)
        {
            // Works in memory only and clamps at zero: a debt of 30 minus 50 gives -20, which
            // becomes 0. Nothing is written until UpdateDebt or Update runs.
            vDette -= _Sum;
            if (vDette < 0)
            {
                vDette = 0;
            }
        }

        /// <summary>
        /// Sets the in-memory debt directly, with no dialog and no database write.
        /// </summary>
        public void SetDebt(int _Debt)
        {
            vDette = _Debt;
        }

        /// <summary>
        /// Affichage
        /// </summary>
        /// <returns>nom prenom du patient</returns>
        public override string ToString()
        {
            // First name, then the uppercased family name: Surname "Anne" and FamillyName "Martin"
            // give "Anne MARTIN".
            return vName + " " + vFamilyName.ToUpper();
        }
    }
}
