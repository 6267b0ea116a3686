/*
 * Maps one row of the Prescription table to an object that a property grid can edit, and writes it
 * back through stored procedures. Add, Update and Delete each prepare a named procedure on the
 * instance's own OleDbSql, add parameters in a fixed order and execute it. Add then stores the key
 * it gets back in IDPrescription. Create reads the row whose id matches IDPrescription and loads
 * the related patient and drug managers, so IDPrescription must be set before it is called. Errors
 * in the write methods and in the static Create are logged and rethrown.
 */
using System;
using System.Data;
using System.ComponentModel;
using System.Data.OleDb;
using System.Drawing.Design;
using Utils.DataBase;
using Utils.Logs;

namespace PhoenixDLL.Class.Managers
{
    public class PrescriptionManager : Interface.IManager<PrescriptionManager>
    {

        #region Variables

        [Browsable(false)]
        public int IDPatient
        {
            get { return vIDPatient; }
            set { vIDPatient = value; }
        }
        [Browsable(false)]
        public int IDDrug
        {
            get { return vIDMedic; }
            set { vIDMedic = value; }
        }
        [Browsable(false)]
        public int IDPrescription
        {
            get { return vIDPrescription; }
            set { vIDPrescription = value; }
        }

        [Category("Prescription"), DisplayName("Patient"),
        Description("Donne le nom du patient")]
        public PatientManager PatientManager
        {
            get { return vPatientManager; }
            // Setting the patient also copies its IDPatient into vIDPatient, so the key that Add
            // and Update send follows the patient chosen in the grid.
            set { this.vPatientManager = value; this.vIDPatient = vPatientManager.IDPatient; }
        }

        [Category("Prescription"),
        Description("Donne le nom du médicament"),
        DisplayName("Médicament"),
        Editor(typeof(PhoenixDLL.Editors.UIDrugsEditor), typeof(UITypeEditor))]
        public DrugsManager DrugsManager
        {
            get { return vDrugsManager; }
            // Like the patient setter, this copies the drug's ID into vIDMedic, which is what
            // IDDrug and the procedures use.
            set { this.vDrugsManager = value; this.vIDMedic = vDrugsManager.ID; }
        }

        [DisplayName("Remarque"),
        Editor(typeof(Components.TypeEditors.GUI.UILongTextEditor), typeof(UITypeEditor)), 
        Category("Prescription"), Description("Donne une remarque sur la prescription de ce médicament")]
        public string Remark
        {
            get { return vRmq; }
            set { vRmq = value; }
        }

        [DisplayName("Date de la prescription"),
        Category("Prescription"), Description("Donne la date de la prescription")]
        public DateTime Date
        {
            get { return vDate; }
            set { vDate = value; }
        }

        /// <summary>
        /// vEmpty starts true and only Create clears it, and only on the instance it returns when a
        /// row was found; a new manager or a failed lookup stays Empty.
        /// </summary>
        [Browsable(false)]
        public bool Empty
        {
            get
            {
                return vEmpty;
            }
        }

        #endregion

        #region Methodes personalisées public

        public void Update()
        {
            ///<summary>Cette fonction met à jour l'enregistrement qui a le même identiifant dans la BDD</summary>
            try
            {
                // The parameters repeat Add's four fields, and _IDPR, added last, carries the key
                // of the row to change.
                this.SqlManager.PrepareProcedure("UPDATE_Prescription");
                SqlManager.Parameters.Add("_IDP", OleDbType.Integer).Value = this.IDPatient;
                SqlManager.Parameters.Add("_IDM", OleDbType.Integer).Value = this.IDDrug;
                SqlManager.Parameters.Add("_RMQ", OleDbType.VarChar).Value = this.Remark;
                SqlManager.Parameters.Add("_Date", OleDbType.Date).Value = this.Date;
                SqlManager.Parameters.Add("_IDPR", OleDbType.Integer).Value = this.IDPrescription;
                // The scalar result is not used; the call only runs the update.
                this.SqlManager.ExecuteScalarProcedure();

            }
            catch (Exception E)
            {
                Log.Instance.Write(E.Message, this, LogType.Error);
                throw;
            }

        }

        public void Add()
        {
            ///<summary>Cette fonction ajoute dans la BDD pour ce médicament</summary>
            try
            {
                this.SqlManager.PrepareProcedure("INSERT_Prescription");
                SqlManager.Parameters.Add("_IDP", OleDbType.Integer).Value = this.IDPatient;
                SqlManager.Parameters.Add("_IDM", OleDbType.Integer).Value = this.IDDrug;
                SqlManager.Parameters.Add("_RMQ", OleDbType.VarChar).Value = this.Remark;
                SqlManager.Parameters.Add("_DP", OleDbType.Date).Value = this.Date;
                // obj is filled through ref by ExecuteNonQueryProcedure; the cast to int needs a
                // boxed int, and any other value throws here and is logged below.
                object obj = new object();
                this.SqlManager.ExecuteNonQueryProcedure(ref obj);
                this.IDPrescription = (int)obj;
            }
            catch (Exception E)
            {
                Log.Instance.Write(E.Message, this, LogType.Error);
                throw;
            }

        }

        public void Delete()
        {
            ///<summary>Cette fonction efface l'enregistrement ayant le même identifiant dans la BDD</summary>
            try
            {
                this.SqlManager.PrepareProcedure("DELETE_Prescription");
                // Only IDPrescription is sent, so the other fields do not affect which row is
                // removed.
                SqlManager.Parameters.Add("_ID", OleDbType.Integer).Value = this.IDPrescription;
                this.SqlManager.ExecuteNonQueryProcedure();
            }
            catch (Exception E)
            {
                Log.Instance.Write(E.Message, this, LogType.Error);
                throw;
            }

        }

        public PrescriptionManager Create()
        {
            ///<summary>Cette fonction créée une prescription à partir de l'enregistrement dont l'identifant est le même que celui de cette prescription</summary>
            PrescriptionManager Prescription = new PrescriptionManager();
            DataSet Data = new DataSet();
            // nbr is the row count from the query on the integer id; zero rows leads to the empty
            // result below.
            int nbr = SqlManager.ExecuteSql("SELECT * FROM Prescription WHERE  id_prescription = " + this.IDPrescription, ref Data);
            if (nbr < 1)
            {
                // A fresh instance is returned, not this one, so callers must test Empty on the
                // result.
                return new PrescriptionManager();
            }

            Prescription.vEmpty = false;
            // The direct casts need non-null values; a DBNull in any of these columns, Rmq
            // included, makes its cast throw.
            Prescription.Date = (DateTime)Data.Tables[0].Rows[0]["Date_P"];
            Prescription.IDPrescription = (int)Data.Tables[0].Rows[0]["id_Prescription"];
            Prescription.IDDrug = (int)Data.Tables[0].Rows[0]["Id_Medicament"];
            Prescription.IDPatient = (int)Data.Tables[0].Rows[0]["Id_patient"];
            Prescription.Remark = (string)Data.Tables[0].Rows[0]["Rmq"];
            // Assigning through the properties copies IDPatient and IDDrug again from whatever
            // managers these calls return.
            Prescription.PatientManager = PatientManager.Create(Prescription.IDPatient);
            Prescription.DrugsManager = DrugsManager.Create(Prescription.IDDrug);

            return Prescription;
        }

        /// <summary>
        /// Builds a temporary instance that carries only the id and delegates to the instance
        /// Create; it logs under the type because there is no instance to report.
        /// </summary>
        public static PrescriptionManager Create(int _ID)
        {
            ///<summary>Cette fonction créée une prescription en partant d'un identifiant donnée</summary>
            PrescriptionManager obj = new PrescriptionManager();
            try
            {
                obj.IDPrescription = _ID;
                return obj.Create();
            }
            catch (Exception E)
            {
                Log.Instance.Write(E.Message, typeof(PrescriptionManager), LogType.Error);
                throw;
            }
        }

        #endregion

        #region Funcion reprise de l'interface

        public override string ToString()
        {
            // Uses the drug name and the patient's ToString; if Date was never set it is
            // DateTime.MinValue, shown in the current culture's short format.
            return "Prescription de " + this.DrugsManager.Name + " pour " + this.PatientManager.ToString() + " le " + this.Date.ToShortDateString();
        }

        /// <summary>
        /// The implicit conversion lets a prescription be used wherever a string is expected; a
        /// null reference throws inside ToString.
        /// </summary>
        public static implicit operator string(PrescriptionManager _value)
        {
            return _value.ToString();
        }

        #endregion

        #region Donnée Membres

        /// <summary>
        /// Ids start at -1 until they are assigned or loaded.
        /// </summary>
        private int vIDPrescription = -1;
        private int vIDPatient = -1;
        private PatientManager vPatientManager = new PatientManager();
        private int vIDMedic = -1;
        private DrugsManager vDrugsManager = new DrugsManager();
        private string vRmq = "";
        private DateTime vDate = new DateTime();
        /// <summary>
        /// Each instance builds its own OleDbSql from the Options path at construction, so Options
        /// must be usable before any manager is created.
        /// </summary>
        private OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
        private bool vEmpty = true;

        #endregion
    }
}
