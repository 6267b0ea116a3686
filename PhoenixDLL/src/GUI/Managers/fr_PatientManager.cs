/*
 * A patient dialog built on fr_RootManager that loads a patient into a PatientManager shown in the
 * PropertyGrid and saves it when OK is processed. Setting IdPatient runs the SELECT_PatientOnID
 * procedure and copies each non-null column into vPatient. It calls GetDoctor, GetReputation and
 * GetHonoraire to turn stored keys into full doctor, reputation and mutuelle objects through the
 * shared SqlManager. ProcessOK then updates the patient, or adds it after checking the names and
 * the mutuelle. The form starts in Update mode, and the Manager property can swap in another
 * patient object and rebind the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using Utils.DataBase;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Interface;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers.Root;
using PhoenixDLL.GUI.Seekers;
using PhoenixDLL.Editors;
using Utils.Logs;


namespace PhoenixDLL.GUI.Managers
{
    public class fr_PatientManager : fr_RootManager
    {
        #region Composants

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }

        #endregion Composants

        #region Champs de la boîte de dialogue

        /// <summary>
        /// The one patient object the grid edits and ProcessOK saves. IdPatient fills this same
        /// instance instead of creating a new one.
        /// </summary>
        protected PatientManager vPatient = new PatientManager();
        /// <summary>
        /// Stays at minus one until IdPatient is set.
        /// </summary>
        protected int vIDPatient = -1;
        /// <summary>
        /// Shared by the three lookup methods, which run one after another while IdPatient loads.
        /// Each one prepares its own procedure before adding its parameter.
        /// </summary>
        protected OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);

        #endregion Champs de la boîte de dialogue

        #region Constructeur par défaut

        public fr_PatientManager()
        {
            InitializeComponent();
            // Binds the grid to the initial patient and sets Update as the default mode, so unless
            // the mode is changed, OK saves an existing patient.
            pg_PropertyGrid.SelectedObject = vPatient;
            vUse = Use.Update;
        }

        #endregion Constructeur par défaut

        #region Méthodes propres au patient

        /// <summary>
        /// Méthode qui trouve le nom d'une réputation.
        /// </summary>
        /// <param name="_ID">Identifiant de la réputation.</param>
        /// <returns>Réputation.</returns>
        private ReputationManager GetReputation(int _ID)
        {
            SqlManager.PrepareProcedure("SELECT_Reputation");
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = _ID;
            DataSet Ds_Reputation = new DataSet();
            int Result = SqlManager.ExecuteSqlProcedure(ref Ds_Reputation);
            // Only the first row is read when Result is positive; otherwise a blank
            // ReputationManager comes back, so callers always get an object. Label and ID are cast
            // without a DBNull check, so a null in either column throws InvalidCastException.
            if (Result > 0)
            {
                ReputationManager rm_Reputation = new ReputationManager();
                rm_Reputation.Label = (string)Ds_Reputation.Tables[0].Rows[0]["Label"];
                rm_Reputation.ID = (int)Ds_Reputation.Tables[0].Rows[0]["ID_Reputation"];
                return rm_Reputation;
            }
            return new ReputationManager();
        }

        /// <summary>
        /// Méthode qui trouve un docteur d'après un identifant.
        /// </summary>
        /// <param name="_ID">Identifiant.</param>
        /// <returns>Docteur.</returns>
        private DoctorManager GetDoctor(int _ID)
        {
            SqlManager.PrepareProcedure("SELECT_MedecinOnID");
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = _ID;
            DataSet Ds_Medecin = new DataSet();
            int Result = SqlManager.ExecuteSqlProcedure(ref Ds_Medecin);
            // Uses the same column mapping as DoctorManager.Create but accepts any positive
            // Result. Empty on the returned doctor stays true, because only DoctorManager itself
            // can clear that flag.
            if (Result > 0)
            {
                DoctorManager dm_Doctor = new DoctorManager();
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
                return dm_Doctor;
            }
            else
                return new DoctorManager();
        }

        /// <summary>
        /// Méthode qui trouve  la mutuelle d'après un identifiant.
        /// </summary>
        /// <param name="_ID">Identifiant.</param>
        /// <returns>Mutuelle.</returns>
        private MutuelleManager GetHonoraire(int _ID)
        {
            SqlManager.PrepareProcedure("SELECT_Honoraire");
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = _ID;
            DataSet Ds_Honoraire = new DataSet();
            int Result = SqlManager.ExecuteSqlProcedure(ref Ds_Honoraire);
            // As in GetReputation, Type and id_honoraire are cast directly, and when no row
            // matches, a blank MutuelleManager is returned.
            if (Result > 0)
            {
                MutuelleManager mm_Mutuelle = new MutuelleManager();
                mm_Mutuelle.Type = (string)Ds_Honoraire.Tables[0].Rows[0]["Type"];
                mm_Mutuelle.ID = (int)Ds_Honoraire.Tables[0].Rows[0]["id_honoraire"];
                return mm_Mutuelle;
            }
            else
                return new MutuelleManager();


        }

        #endregion Méthodes propres au patient

        #region Accesseurs propres au patient

        [Browsable(false)]
        public int IdPatient
        {
            get
            {
                return vIDPatient;
            }
            set
            {
                vIDPatient = value;
                // Builds its own Jet 4.0 connection string around the database path, wrapped in
                // double quotes, instead of going through SqlManager.
                string cnnStr = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=""" + Options.GetInstance().Path + @"""";
                OleDbConnection cnn = new OleDbConnection(cnnStr);
                OleDbCommand cmd = new OleDbCommand("SELECT_PatientOnID", cnn);
                cmd.CommandType = CommandType.StoredProcedure;
                OleDbDataAdapter oleda = new OleDbDataAdapter(cmd);
                cmd.Parameters.Add("[_ID]", OleDbType.Integer).Value = value;
                DataSet Ds_Patients = new DataSet();
                // Fill opens the connection if it is closed and closes it again afterwards, so no
                // explicit Open or Close is needed.
                oleda.Fill(Ds_Patients);
                // Rows[0] is read with no row check, so the ID must belong to an existing patient.
                // Otherwise this throws IndexOutOfRangeException, with vIDPatient already holding
                // the new ID and vPatient still holding its earlier values.
                vPatient.IDPatient = (int)Ds_Patients.Tables[0].Rows[0]["Id_Patient"];
                // Columns that are DBNull are skipped, so the matching property keeps whatever
                // vPatient held before. Loading a second patient into the same form can therefore
                // leave values from the first.
                if (Ds_Patients.Tables[0].Rows[0]["Adresse"] != DBNull.Value)
                    vPatient.Address = (string)Ds_Patients.Tables[0].Rows[0]["Adresse"];
                if (Ds_Patients.Tables[0].Rows[0]["Ville"] != DBNull.Value)
                    vPatient.City = (string)Ds_Patients.Tables[0].Rows[0]["Ville"];
                if (Ds_Patients.Tables[0].Rows[0]["DateNaissance"] != DBNull.Value)
                    vPatient.DateOfBirth = (DateTime)Ds_Patients.Tables[0].Rows[0]["DateNaissance"];
                if (Ds_Patients.Tables[0].Rows[0]["Nom"] != DBNull.Value)
                    vPatient.FamillyName = (string)Ds_Patients.Tables[0].Rows[0]["Nom"];
                if (Ds_Patients.Tables[0].Rows[0]["ID_Homeopathe"] != DBNull.Value)
                {
                    // The ID is stored on the current doctor, and then the whole doctor is
                    // replaced by GetDoctor's result. If no doctor row matches, say for ID 12, the
                    // patient gets a blank DoctorManager whose ID is 0.
                    vPatient.Homeopathe.ID = (int)Ds_Patients.Tables[0].Rows[0]["ID_Homeopathe"];
                    vPatient.Homeopathe = GetDoctor(vPatient.Homeopathe.ID);
                }
                if (Ds_Patients.Tables[0].Rows[0]["id_medecin"] != DBNull.Value)
                {
                    vPatient.MedecinTraitant.ID = (int)Ds_Patients.Tables[0].Rows[0]["id_medecin"];
                    vPatient.MedecinTraitant = GetDoctor(vPatient.MedecinTraitant.ID);
                }
                if (Ds_Patients.Tables[0].Rows[0]["id_Reputation"] != DBNull.Value)
                {
                    vPatient.Reputation.ID = (int)Ds_Patients.Tables[0].Rows[0]["id_Reputation"];
                    vPatient.Reputation = GetReputation(vPatient.Reputation.ID);
                }
                if (Ds_Patients.Tables[0].Rows[0]["Motif_1"] != DBNull.Value)
                    vPatient.Motif1 = (string)Ds_Patients.Tables[0].Rows[0]["Motif_1"];
                if (Ds_Patients.Tables[0].Rows[0]["Motif_2"] != DBNull.Value)
                    vPatient.Motif2 = (string)Ds_Patients.Tables[0].Rows[0]["Motif_2"];
                if (Ds_Patients.Tables[0].Rows[0]["Prenom"] != DBNull.Value)
                    vPatient.Surname = (string)Ds_Patients.Tables[0].Rows[0]["Prenom"];
                if (Ds_Patients.Tables[0].Rows[0]["Lieu_Naissance"] != DBNull.Value)
                    vPatient.PlaceOfBirth = (string)Ds_Patients.Tables[0].Rows[0]["Lieu_Naissance"];
                if (Ds_Patients.Tables[0].Rows[0]["Telephone_prive"] != DBNull.Value)
                    vPatient.PrivatePhone = (string)Ds_Patients.Tables[0].Rows[0]["Telephone_prive"];
                if (Ds_Patients.Tables[0].Rows[0]["Profession"] != DBNull.Value)
                    vPatient.Profession = (string)Ds_Patients.Tables[0].Rows[0]["Profession"];
                if (Ds_Patients.Tables[0].Rows[0]["Telephone_professionel"] != DBNull.Value)
                    vPatient.ProPhone = (string)Ds_Patients.Tables[0].Rows[0]["Telephone_professionel"];
                if (Ds_Patients.Tables[0].Rows[0]["Mail"] != DBNull.Value)
                    vPatient.Mail = (string)Ds_Patients.Tables[0].Rows[0]["Mail"];
                if (Ds_Patients.Tables[0].Rows[0]["Code_Postal"] != DBNull.Value)
                    vPatient.ZipCode = (string)Ds_Patients.Tables[0].Rows[0]["Code_Postal"];
                if (Ds_Patients.Tables[0].Rows[0]["id_Honoraire"] != DBNull.Value)
                {
                    vPatient.Mutuelle.ID = (int)Ds_Patients.Tables[0].Rows[0]["id_Honoraire"];
                    vPatient.Mutuelle = GetHonoraire(vPatient.Mutuelle.ID);
                }
                // A null Sexe counts as Femme. Only m or M gives Homme, and any other text, such
                // as f or x, also gives Femme.
                if (Ds_Patients.Tables[0].Rows[0]["Sexe"] == DBNull.Value)
                {
                    vPatient.Sex = Sex.Femme;
                }
                else
                {
                    if ((string)Ds_Patients.Tables[0].Rows[0]["Sexe"] == "m" || (string)Ds_Patients.Tables[0].Rows[0]["Sexe"] == "M")
                        vPatient.Sex = Sex.Homme;
                    else
                    {
                        vPatient.Sex = Sex.Femme;
                    }
                }

            }
        }

        [Browsable(false)]
        public PatientManager Manager
        {
            get
            {
                return vPatient;
            }
            set
            {
                // Replacing the patient also rebinds the grid so edits go to the new object.
                // vIDPatient is not changed.
                vPatient = value;
                pg_PropertyGrid.SelectedObject = value;
            }
        }

        #endregion Accesseurs propres au patient
                              

        #region Gestion des évènements de la bar outils

        protected override void ProcessOK()
        {
            // This flag lets a failed check keep the form open. A return inside try still runs
            // finally, which closes the form only while close is true.
            bool close = true;
            try
            {
                if (vUse == Use.Update)
                {
                    // Update mode saves without the name and mutuelle checks that Add applies.
                    vPatient.Update();
                    DialogResult = DialogResult.OK;

                }
                if (vUse == Use.Add)
                {
                    // For example, a patient with FamillyName set but Surname empty gets the
                    // message, and the form stays open for correction.
                    if (vPatient.FamillyName == "" || vPatient.Surname == "")
                    {
                        MessageBox.Show("Un patient ne peut être sans nom ou sans prénom!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        close = false;
                        return;
                    }
                    // A mutuelle ID below 1 counts as no mutuelle chosen.
                    if (this.vPatient.Mutuelle.ID < 1)
                    {
                        MessageBox.Show("Veuillez choisir une mutuelle car un patient ne peut être sans mutuelle!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        close = false;
                        return;
                    }
                    vPatient.Add();
                    DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // close stays true when an exception is caught, so after the message and the log
                // entry the form still closes.
                if (vUse == Use.Delete)
                {
                    MessageBox.Show("Il est impossible d'effacer cette entrée...\r\n(" + ex.Message + ")", "Asterisk", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Log.Instance.Write(ex.Message, this, LogType.Error);
                }
                else
                {
                    MessageBox.Show("Une erreur est survenue (" + ex.Message + ")", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Log.Instance.Write(ex.Message, this, LogType.Error);
                }


            }
            finally
            {
                if (close)
                    this.Close();
            }
        }

        #endregion Gestion des évènements de la bar outils
    }
}
