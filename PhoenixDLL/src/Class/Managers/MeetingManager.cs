using System;
using System.ComponentModel;
using System.Drawing.Design;

using System.Data.OleDb;
using System.Data;
using Utils.DataBase;
using PhoenixDLL.Class.Interface;
using PhoenixDLL.Editors;

namespace PhoenixDLL.Class.Managers
{
    /// <summary>
    /// Représente un rendez-vous d'un patient
    /// </summary>
    public class MeetingManager : IManager<MeetingManager>
    {
        #region Field
        int vIDRdv = -1;
        DateTime vStart = new DateTime();
        DateTime vEnd = new DateTime();
        string vTitle = "";
        string vMessage = "";
        bool vEmpty = true;
        protected OleDbSql SqlManager = new OleDbSql(Options.Instance.Path);
        PatientManager vPatientManager = new PatientManager();
        bool vCame = false;
        bool vPayed = false;
        #endregion

        #region Function
        /// <summary>
        /// Met à jour le rdv en BD
        /// </summary>
        public void Update()
        {
            SqlManager.PrepareProcedure("UPDATE_RendezVous");
            SqlManager.Parameters.Add("[_Debut]", OleDbType.Date).Value = this.Start;
            SqlManager.Parameters.Add("[_Fin]", OleDbType.Date).Value = this.End;
            SqlManager.Parameters.Add("[Message]", OleDbType.VarChar).Value = this.Message;
            SqlManager.Parameters.Add("[_Titre]", OleDbType.VarChar).Value = this.Title;
            SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = this.IDMeeting;
            SqlManager.Parameters.Add("[_Came]", OleDbType.Boolean).Value = this.Came;
            SqlManager.Parameters.Add("[_Payed]", OleDbType.Boolean).Value = this.Payed;
            SqlManager.ExecuteNonQueryProcedure();
        }

        /// <summary>
        /// Ajoute un nouveau rdv en BD
        /// </summary>
        public void Add()
        {
            SqlManager.PrepareProcedure("INSERT_RendezVous");
            SqlManager.Parameters.Add("[_IDPatient]", OleDbType.Integer).Value = this.Patient.IDPatient;
            SqlManager.Parameters.Add("[_Debut]", OleDbType.Date).Value = this.Start;
            SqlManager.Parameters.Add("[_Fin]", OleDbType.Date).Value = this.End;
            SqlManager.Parameters.Add("[_Titre]", OleDbType.VarChar).Value = this.Title;
            SqlManager.Parameters.Add("[Msg]", OleDbType.VarChar).Value = this.Message;

            SqlManager.ExecuteNonQueryProcedure();
        }

        /// <summary>
        /// Supprime un rendez-vous en BD
        /// </summary>
        public void Delete()
        {
            string sSql = "DELETE * FROM RendezVous WHERE id_Rdv = " + this.IDMeeting;
            SqlManager.ExecuteNonQuery(sSql);
        }

        /// <summary>
        /// Permet de créer une instance de l'objet en utilisant
        /// l'ID_RDV déjà présent en mémoire
        /// </summary>
        /// <returns></returns>
        public MeetingManager Create()
        {
            string sSql = "SELECT * FROM RendezVous WHERE id_rdv = " + vIDRdv;
            DataSet ds = new DataSet();
            int nResult = SqlManager.ExecuteSql(sSql, ref ds);

            if (nResult < 1)
            {
                throw new Exception("Aucun rendez-vous n'existe pour cet identifiant!");
            }

            MeetingManager dm = new MeetingManager();
            dm.vEmpty = false;
            dm.IDMeeting = (int)ds.Tables[0].Rows[0]["id_Rdv"];
            dm.Patient = PatientManager.Create((int)ds.Tables[0].Rows[0]["id_Patient"]);
            dm.Came = (bool)ds.Tables[0].Rows[0]["came_to_rdv"];
            dm.Payed = (bool)ds.Tables[0].Rows[0]["a_paye"];
            dm.Start = (DateTime)ds.Tables[0].Rows[0]["Debut"];
            dm.End = (DateTime)ds.Tables[0].Rows[0]["Fin"];
            dm.Title = (string)ds.Tables[0].Rows[0]["Titre"];
            dm.Message = (string)ds.Tables[0].Rows[0]["Message"];

            return dm;
        }

        /// <summary>
        /// Créer une instance d'objet a partir d'un ID_RDV
        /// </summary>
        /// <param name="_ID">Numero d'identifiant du rdv</param>
        /// <returns>L'objet créé</returns>
        public static MeetingManager Create(int _ID)
        {
            MeetingManager dm = new MeetingManager();
            dm.IDMeeting = _ID;
            return dm.Create();
        }
        #endregion

        #region Property
        /// <summary>
        /// Le rendez-vous est vide (pas de rdv en base pour <code>IDMeeting</code>)
        /// </summary>
        [Browsable(false)]
        public bool Empty
        {
            get { return vEmpty; }
        }

        /// <summary>
        /// Numero d'identifiant du rendez-vous
        /// </summary>
        [Browsable(false)]
        public int IDMeeting
        {
            get { return vIDRdv; }
            set
            {
                vIDRdv = value;
            }
        }

        /// <summary>
        /// Patient du rendez-vous
        /// </summary>
        [Category("1- Patient"), Description("Selectionne le patient du rendez-vous"),
        Editor(typeof(PhoenixDLL.Editors.UIPatientEditor), typeof(UITypeEditor)),
        DisplayName("Patient")]
        public PatientManager Patient
        {
            get
            {
                return vPatientManager;
            }
            set
            {
                vPatientManager = value;
            }
        }

        /// <summary>
        /// Date de début du rendez-vous
        /// </summary>
        [Category("2- Dates"), Description("Indique la date de début du rendez-vous"),
        DisplayName("Début du rendez-vous")]
        public DateTime Start
        {
            get { return vStart; }
            set { vStart = value; }
        }

        /// <summary>
        /// Date de fin du rendez-vous
        /// </summary>
        [Category("2- Dates"), Description("Indique la date de fin du rendez-vous"),
        DisplayName("Fin du rendez-vous")]
        public DateTime End
        {
            get { return vEnd; }
            set { vEnd = value; }
        }

        /// <summary>
        /// Titre du rendez-vous
        /// </summary>
        [Category("3- Texte"), Description("Indique le titre du rendez-vous"),
        DisplayName("Titre du rendez-vous")]
        public String Title
        {
            get { return vTitle; }
            set { vTitle = value; }
        }

        /// <summary>
        /// Message du rendez-vous
        /// </summary>
        [Category("3- Texte"), Description("Indique le message du rendez-vous"),
        DisplayName("Message du rendez-vous")]
        public String Message
        {
            get { return vMessage; }
            set { vMessage = value; }
        }

        /// <summary>
        /// Indique si le patient est venu au rendez-vous
        /// </summary>
        [Category("4- Binaire"), Description("Indique si le patient est venu à ce rendez-vous"),
        DisplayName("Est venu à ce rendez-vous")]
        public bool Came
        {
            get { return vCame; }
            set { vCame = value; }
        }

        /// <summary>
        /// Indique si le patient a payé le rendez-vous
        /// </summary>
        [Category("4- Binaire"), Description("Indique si le patient a payé ce rendez-vous"),
        DisplayName("A payé ce rendez-vous")]
        public bool Payed
        {
            get { return vPayed; }
            set { vPayed = value; }
        }
        #endregion
    }

    /// <summary>
    /// Variante de MeetingManager en partielle lecture seule (IDMeeting peut-être modifié)
    /// </summary>
    public class PartialMeetingManager : MeetingManager
    {
        /// <summary>
        /// Permet de créer une instance de l'objet en utilisant
        /// l'ID_RDV déjà présent en mémoire
        /// </summary>
        /// <returns>L'objet créé</returns>
        public new PartialMeetingManager Create()
        {
            string sSql = "SELECT * FROM RendezVous WHERE id_rdv = " + IDMeeting;
            DataSet ds = new DataSet();
            int nResult = SqlManager.ExecuteSql(sSql, ref ds);

            if (nResult < 1)
            {
                throw new Exception("Aucun rendez-vous n'existe pour cet identifiant!");
            }

            PartialMeetingManager dm = new PartialMeetingManager();
            dm.IDMeeting = (int)ds.Tables[0].Rows[0]["id_Rdv"];
            dm.Patient = PatientManager.Create((int)ds.Tables[0].Rows[0]["id_Patient"]);
            dm.Came = (bool)ds.Tables[0].Rows[0]["came_to_rdv"];
            dm.Payed = (bool)ds.Tables[0].Rows[0]["a_paye"];
            dm.Start = (DateTime)ds.Tables[0].Rows[0]["Debut"];
            dm.End = (DateTime)ds.Tables[0].Rows[0]["Fin"];
            dm.Title = (string)ds.Tables[0].Rows[0]["Titre"];
            dm.Message = (string)ds.Tables[0].Rows[0]["Message"];

            return dm;
        }

        /// <summary>
        /// Créer une instance de l'objet a partir d'un ID_RDV
        /// </summary>
        /// <param name="_ID">Numero d'identifiant</param>
        /// <returns>L'objet créé</returns>
        public new static PartialMeetingManager Create(int _ID)
        {
            PartialMeetingManager dm = new PartialMeetingManager();
            dm.IDMeeting = _ID;
            return dm.Create();
        }
        /// <summary>
        /// Patient du rendez-vous
        /// </summary>
        [Category("1- Patient"), Description("Selectionne le patient du rendez-vous"),
        DisplayName("Patient"), ReadOnly(true)]
        public PatientManager vPatient
        {
            get
            {
                return base.Patient;
            }
            private set
            {
                base.Patient = value;
            }
        }

        /// <summary>
        /// Patient du rendez-vous
        /// </summary>
        [Browsable(false)]
        public new PatientManager Patient
        {
            get { return vPatient; }
            set { vPatient = value; }
        }

        /// <summary>
        /// Date de début du rendez-vous
        /// </summary>
        [Category("2- Dates"), Description("Indique la date de début du rendez-vous"),
        DisplayName("Début du rendez-vous"), ReadOnly(true)]
        public new DateTime Start
        {
            get { return base.Start; }
            set { base.Start = value; }
        }

        /// <summary>
        /// Date de fin du rendez-vous
        /// </summary>
        [Category("2- Dates"), Description("Indique la date de fin du rendez-vous"),
        DisplayName("Fin du rendez-vous"), ReadOnly(true)]
        public new DateTime End
        {
            get { return base.End; }
            set { base.End = value; }
        }

        /// <summary>
        /// Titre du rendez-vous
        /// </summary>
        [Category("3- Texte"), Description("Indique le titre du rendez-vous"),
        DisplayName("Titre du rendez-vous"), ReadOnly(true)]
        public new String Title
        {
            get { return base.Title; }
            set { base.Title = value; }
        }

        /// <summary>
        /// Message du rendez-vous
        /// </summary>
        [Category("3- Texte"), Description("Indique le message du rendez-vous"),
        DisplayName("Message du rendez-vous"), ReadOnly(true)]
        public new String Message
        {
            get { return base.Message; }
            set { base.Message = value; }
        }
    }
}
