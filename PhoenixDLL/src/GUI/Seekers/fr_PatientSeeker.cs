/*
 * Searches patients by family name and first name. Each edit of either text box restarts a
 * background ThreadPatient, which runs a database procedure with prefix parameters and passes the
 * resulting DataSet back to the UI thread through Invoke. There the data fills the grid, with only
 * the name, first name and birth date columns visible. Confirming a row copies its hidden columns
 * into a PatientManager exposed by SelectedItem, and CardsInfo reads card text columns from the
 * same selected row. Add and Delete open the patient manager dialog modally and search again only
 * when it returns OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;

using PhoenixDLL.Class;
using PhoenixDLL.GUI.Seekers.Root;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.Class.Managers;

using Utils.Logs;
using Utils.DataBase;
using System.Threading;

namespace PhoenixDLL.GUI.Seekers
{
    /// <summary>
    /// Frame de recherche de patients.
    /// </summary>
    public class fr_PatientSeeker : fr_RootSeeker
    {
        #region Variables

        /// <summary>
        /// Contrôle du patient.
        /// </summary>
        PatientManager vPatientManager = new PatientManager();
        #endregion
        #region Constructeur

        /// <summary>
        /// Constructeur par défaut de la classe.
        /// </summary>
        public fr_PatientSeeker()
        {
            // The base constructor has already built the grid and set the result to Cancel. This
            // call adds the two search boxes above the grid.
            InitializeComponent();
        }
        #endregion
        #region Events

        /// <summary>
        /// Evènement TextChanged sur les TextBox de recherche.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Event_TextChanged(object sender, EventArgs e)
        {
            // Every keystroke in either box starts a new query with the current text of both
            // boxes.
            RefreshDGV();
        }
	    /// <summary>
	    /// Evènement Load du formulaire.
	    /// </summary>
	    /// <param name="sender"></param>
	    /// <param name="e"></param>
        private void Event_LoadFrame(object sender, EventArgs e)
        {
            // Focus goes to the name box on load, so typing can start at once and each character
            // triggers a search.
            tb_Name.Focus();
        }
        #endregion
        #region Méthodes
        
        /// <summary>
        /// Méthode exécutant le double clic
        /// </summary>
        protected override void ExecuteDoubleClick()
        {
            // The base method sets OK when a row is selected. The same condition below also fills
            // the manager from that row.
            base.ExecuteDoubleClick();

            if (dgv_Results.SelectedRows.Count != 0)
            {
                DialogResult = DialogResult.OK;
                try
                {
                    // Each cell is compared with DBNull before its cast, so a null column leaves
                    // the manager property unchanged. A missing column or a type that does not
                    // match the cast throws, and the catch then returns the form to Cancel.
                    vPatientManager.IDPatient = (int)dgv_Results.SelectedRows[0].Cells["Id_Patient"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Adresse"].Value.Equals(DBNull.Value)))
                        vPatientManager.Address = (string)dgv_Results.SelectedRows[0].Cells["Adresse"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Ville"].Value.Equals(DBNull.Value)))
                        vPatientManager.City = (string)dgv_Results.SelectedRows[0].Cells["Ville"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["DateNaissance"].Value.Equals(DBNull.Value)))
                        vPatientManager.DateOfBirth = (DateTime)dgv_Results.SelectedRows[0].Cells["DateNaissance"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Nom"].Value.Equals(DBNull.Value)))
                        vPatientManager.FamillyName = (string)dgv_Results.SelectedRows[0].Cells["Nom"].Value;

                    if(!(dgv_Results.SelectedRows[0].Cells["ID_Homeopathe"].Value.Equals(DBNull.Value)))
                    {
                        // The ID is written onto the existing object, and that object is then
                        // replaced by what GetDoctor returns for the ID. The same pattern is used
                        // for the attending doctor, reputation and mutuelle.
                        vPatientManager.Homeopathe.ID = (int)dgv_Results.SelectedRows[0].Cells["ID_Homeopathe"].Value;
                        vPatientManager.Homeopathe = vPatientManager.GetDoctor(vPatientManager.Homeopathe.ID);
                    }

                    if (!(dgv_Results.SelectedRows[0].Cells["id_medecin"].Value.Equals(DBNull.Value)))
                    {
                        vPatientManager.MedecinTraitant.ID = (int)dgv_Results.SelectedRows[0].Cells["id_medecin"].Value;
                        vPatientManager.MedecinTraitant = vPatientManager.GetDoctor(vPatientManager.MedecinTraitant.ID);
                    }

                    if (!(dgv_Results.SelectedRows[0].Cells["id_Reputation"].Value.Equals(DBNull.Value)))
                    {
                        vPatientManager.Reputation.ID = (int)dgv_Results.SelectedRows[0].Cells["id_Reputation"].Value;
                        vPatientManager.Reputation = vPatientManager.GetReputation(vPatientManager.Reputation.ID);                        
                    }

                    if (!(dgv_Results.SelectedRows[0].Cells["Motif_1"].Value.Equals(DBNull.Value)))
                        vPatientManager.Motif1 = (string)dgv_Results.SelectedRows[0].Cells["Motif_1"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Motif_2"].Value.Equals(DBNull.Value)))
                        vPatientManager.Motif2 = (string)dgv_Results.SelectedRows[0].Cells["Motif_2"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Prenom"].Value.Equals(DBNull.Value)))
                        vPatientManager.Surname = (string)dgv_Results.SelectedRows[0].Cells["Prenom"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Lieu_Naissance"].Value.Equals(DBNull.Value)))
                        vPatientManager.PlaceOfBirth = (string)dgv_Results.SelectedRows[0].Cells["Lieu_Naissance"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Telephone_prive"].Value.Equals(DBNull.Value)))
                        vPatientManager.PrivatePhone = (string)dgv_Results.SelectedRows[0].Cells["Telephone_prive"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Profession"].Value.Equals(DBNull.Value)))
                        vPatientManager.Profession = (string)dgv_Results.SelectedRows[0].Cells["Profession"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Telephone_professionel"].Value.Equals(DBNull.Value)))
                        vPatientManager.ProPhone = (string)dgv_Results.SelectedRows[0].Cells["Telephone_professionel"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Mail"].Value.Equals(DBNull.Value)))
                        vPatientManager.Mail = (string)dgv_Results.SelectedRows[0].Cells["Mail"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Code_Postal"].Value.Equals(DBNull.Value)))
                        vPatientManager.ZipCode = (string)dgv_Results.SelectedRows[0].Cells["Code_Postal"].Value;


                    if (!(dgv_Results.SelectedRows[0].Cells["id_Honoraire"].Value.Equals(DBNull.Value)))
                    {
                        vPatientManager.Mutuelle.ID = (int)dgv_Results.SelectedRows[0].Cells["id_Honoraire"].Value;
                        vPatientManager.Mutuelle = vPatientManager.GetHonoraire(vPatientManager.Mutuelle.ID);
                    }
                    // A null sex defaults to Femme. Only "m" in either case maps to Homme: "M"
                    // becomes "m" after ToLower and gives Homme, while "F" or any other text gives
                    // Femme.
                    if (dgv_Results.SelectedRows[0].Cells["Sexe"].Value.Equals(DBNull.Value))
                        vPatientManager.Sex = Sex.Femme;
                    else
                    {
                        if (((string)dgv_Results.SelectedRows[0].Cells["Sexe"].Value).ToLower() == "m")
                            vPatientManager.Sex = Sex.Homme;
                        else
                            vPatientManager.Sex = Sex.Femme;
                    }
                    if (!(dgv_Results.SelectedRows[0].Cells["derniere_MAJ"].Value.Equals(DBNull.Value)))
                        vPatientManager.LastUpdate = (DateTime)dgv_Results.SelectedRows[0].Cells["derniere_MAJ"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Honoraire"].Value.Equals(DBNull.Value)))
                        vPatientManager.Honoraire = (int)dgv_Results.SelectedRows[0].Cells["Honoraire"].Value;

                    if (!(dgv_Results.SelectedRows[0].Cells["Dette_Patient"].Value.Equals(DBNull.Value)))
                    {
                        int debt = (int)dgv_Results.SelectedRows[0].Cells["Dette_Patient"].Value;
                        // The debt goes through UpdateDebt instead of a property setter.
                        vPatientManager.UpdateDebt(debt);
                    }

                    if (!(dgv_Results.SelectedRows[0].Cells["Prem_Consult"].Value.Equals(DBNull.Value)))
                        vPatientManager.DateInscription = (DateTime)dgv_Results.SelectedRows[0].Cells["Prem_Consult"].Value;
                }
                catch(Exception ex)
                {
                    // The caller sees no selection even though some fields may already have been
                    // copied before the failure.
                    DialogResult = DialogResult.Cancel;
                    MessageBox.Show("Impossible de remplir les informations sur le patient.\r\n(" + ex.Message + ")", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.Instance.Write(ex.Message, this, LogType.Error);
                }
            }
        }
        /// <summary>
        /// Méthode exécutant l'ajout d'un objet ou une mise à jour.
        /// </summary>
        protected override void ExecuteAdd()
        {
            // The dialog gets a fresh PatientManager, not the selected one, and its height is
            // forced to 600.
            fr_PatientManager frPatientManager = new fr_PatientManager();
            frPatientManager.Use = Use.Add;
            frPatientManager.Manager = new PatientManager();
            frPatientManager.Size = new Size(frPatientManager.Size.Width, 600);
            DialogResult _DialogResult = frPatientManager.ShowDialog();

            if (_DialogResult != DialogResult.OK)
                return;

            // The grid is queried again only when the manager dialog returns OK.
            RefreshDGV();
        }
        /// <summary>
        /// Méthode exécutant la suppresion d'un objet.
        /// </summary>
        protected override void ExecuteDel()
        {

            // Mirrors ExecuteAdd with Use.Delete. The grid is requeried only on OK.
            fr_PatientManager frPatientManager = new fr_PatientManager();
            frPatientManager.Use = Use.Delete;
            frPatientManager.Manager = new PatientManager();
            frPatientManager.Size = new Size(frPatientManager.Size.Width,600);
            DialogResult _DialogResult = frPatientManager.ShowDialog();

            if (_DialogResult != DialogResult.OK)
                return;

            RefreshDGV();
        }
        /// <summary>
        /// Méthode de mise à jour du DataGridView.
        /// </summary>
        protected override void RefreshDGV()
        {
            try
            {
                // The marquee shows that a search is running. FillDataGridView sets it back to
                // Blocks once results arrive.
                tsPB_ProgressBar.Style = ProgressBarStyle.Marquee;
                // Both branches start a new ThreadPatient built from the current text. If a search
                // is still running, it is aborted first. On the first search th_Seeker is null, so
                // the else branch runs with no abort.
                if (th_Seeker != null && !th_Seeker.IsAlive)
                {
                    ThreadPatient threadSeeker = new ThreadPatient(tb_Name.Text, tb_Surname.Text, this);
                    th_Seeker = new Thread(new ThreadStart(threadSeeker.ProcessOnName));
                    // The name lets this thread be identified among the threads of the process.
                    th_Seeker.Name = "DataBase Thread";
                    th_Seeker.Start();
                }
                else
                {
                    if (th_Seeker != null)
                        th_Seeker.Abort();

                    ThreadPatient threadSeeker = new ThreadPatient(tb_Name.Text, tb_Surname.Text, this);
                    th_Seeker = new Thread(new ThreadStart(threadSeeker.ProcessOnName));
                    th_Seeker.Name = "DataBase Thread";
                    th_Seeker.Start();
                }

            }
            catch (Exception ex)
            {
                // On failure the message is shown and logged, and any running search thread is
                // aborted.
                MessageBox.Show(ex.Message,"Attention",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
                Log.Instance.Write(ex.Message, this, LogType.Error);
                if (th_Seeker != null)
                    th_Seeker.Abort();
            }
        }

        #endregion
        #region Accesseurs

        /// <summary>
        /// Accesseur permettant de récupérer le patient selectionné.
        /// </summary>
        public PatientManager SelectedItem
        {
            get
            {
                // Returns the single instance that ExecuteDoubleClick fills. Before any
                // confirmation its fields hold their defaults.
                return vPatientManager;
            }
        }

        /// <summary>
        /// Propriété permettant de connaître les informations à propos des cartes de savoirs du patient.
        /// </summary>
        public CardsInfo CardsInfo
        {
            get
            {
                CardsInfo cardsInfo = new CardsInfo();

                // Si le patient n'est pas validée, on retourne "non rempli"
                if (vPatientManager.IDPatient <= 0)
                {
                    // An IDPatient of 0 or less means no row has been confirmed, so no grid row is
                    // read and IsFilled stays false.
                    cardsInfo.IsFilled = false;
                    return cardsInfo;
                }

                // On remplit les données
                if(!(dgv_Results.SelectedRows[0].Cells["Biodynamics"].Value.Equals(DBNull.Value)))
                    cardsInfo.Biodynamics = (string)dgv_Results.SelectedRows[0].Cells["Biodynamics"].Value;
                else
                    cardsInfo.Biodynamics = "";

                // Each card column comes from the selected grid row. A null value becomes an empty
                // string, so callers never receive DBNull.
                if (!(dgv_Results.SelectedRows[0].Cells["FicheMedicale"].Value.Equals(DBNull.Value)))
                    cardsInfo.Cards = (string)dgv_Results.SelectedRows[0].Cells["FicheMedicale"].Value;
                else
                    cardsInfo.Cards = "";

                if (!(dgv_Results.SelectedRows[0].Cells["HE"].Value.Equals(DBNull.Value)))
                    cardsInfo.HE = (string)dgv_Results.SelectedRows[0].Cells["HE"].Value;
                else
                    cardsInfo.HE = "";

                // IsFilled depends only on a positive patient ID, not on whether any card column
                // holds text.
                cardsInfo.IsFilled = true;

                if (!(dgv_Results.SelectedRows[0].Cells["Kinergetique"].Value.Equals(DBNull.Value)))
                    cardsInfo.Kinergetique = (string)dgv_Results.SelectedRows[0].Cells["Kinergetique"].Value;
                else
                    cardsInfo.Kinergetique = "";

                if (!(dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_1"].Value.Equals(DBNull.Value)))
                    cardsInfo.Tab1 = (string)dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_1"].Value;
                else
                    cardsInfo.Tab1 = "";

                if (!(dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_2"].Value.Equals(DBNull.Value)))
                    cardsInfo.Tab2 = (string)dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_2"].Value;
                else
                    cardsInfo.Tab2 = "";

                if (!(dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_3"].Value.Equals(DBNull.Value)))
                    cardsInfo.Tab3 = (string)dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_3"].Value;
                else
                    cardsInfo.Tab3 = "";

                if (!(dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_4"].Value.Equals(DBNull.Value)))
                    cardsInfo.Tab4 = (string)dgv_Results.SelectedRows[0].Cells["FICHE_SUPPL_4"].Value;
                else
                    cardsInfo.Tab4 = "";
                return cardsInfo;
            }
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tlp_General;
        private System.Windows.Forms.GroupBox gb_Nom;
        private System.Windows.Forms.GroupBox gb_Prenom;
        public System.Windows.Forms.TextBox tb_Name;
        public System.Windows.Forms.TextBox tb_Surname;

        /// <summary>
        /// Releases this form's designer container, then lets the base form dispose the grid and
        /// its own container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A two-row table 88 pixels high is docked to the top, which fits the band left above the
        /// base grid at y = 94. Both text boxes share Event_TextChanged. SetChildIndex 0 brings the
        /// table to the front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
            this.tlp_General = new System.Windows.Forms.TableLayoutPanel();
            this.gb_Nom = new System.Windows.Forms.GroupBox();
            this.tb_Name = new System.Windows.Forms.TextBox();
            this.gb_Prenom = new System.Windows.Forms.GroupBox();
            this.tb_Surname = new System.Windows.Forms.TextBox();
            this.tlp_General.SuspendLayout();
            this.gb_Nom.SuspendLayout();
            this.gb_Prenom.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlp_General
            // 
            this.tlp_General.ColumnCount = 1;
            this.tlp_General.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_General.Controls.Add(this.gb_Nom, 0, 0);
            this.tlp_General.Controls.Add(this.gb_Prenom, 0, 1);
            this.tlp_General.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlp_General.Location = new System.Drawing.Point(0, 0);
            this.tlp_General.Name = "tableLayoutPanel1";
            this.tlp_General.RowCount = 2;
            this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_General.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlp_General.Size = new System.Drawing.Size(517, 88);
            this.tlp_General.TabIndex = 0;
            // 
            // gb_Nom
            // 
            this.gb_Nom.Controls.Add(this.tb_Name);
            this.gb_Nom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Nom.Location = new System.Drawing.Point(3, 3);
            this.gb_Nom.Name = "gb_Nom";
            this.gb_Nom.Size = new System.Drawing.Size(511, 38);
            this.gb_Nom.TabIndex = 0;
            this.gb_Nom.TabStop = false;
            this.gb_Nom.Text = "Nom";
            // 
            // tb_Name
            // 
            this.tb_Name.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_Name.Location = new System.Drawing.Point(3, 16);
            this.tb_Name.Name = "tb_Name";
            this.tb_Name.Size = new System.Drawing.Size(505, 20);
            this.tb_Name.TabIndex = 0;
            this.tb_Name.TextChanged += new System.EventHandler(this.Event_TextChanged);
            // 
            // gb_Prenom
            // 
            this.gb_Prenom.Controls.Add(this.tb_Surname);
            this.gb_Prenom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gb_Prenom.Location = new System.Drawing.Point(3, 47);
            this.gb_Prenom.Name = "gb_Prenom";
            this.gb_Prenom.Size = new System.Drawing.Size(511, 38);
            this.gb_Prenom.TabIndex = 1;
            this.gb_Prenom.TabStop = false;
            this.gb_Prenom.Text = "Prénom";
            // 
            // tb_Surname
            // 
            this.tb_Surname.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_Surname.Location = new System.Drawing.Point(3, 16);
            this.tb_Surname.Name = "tb_Surname";
            this.tb_Surname.Size = new System.Drawing.Size(505, 20);
            this.tb_Surname.TabIndex = 0;
            this.tb_Surname.TextChanged += new System.EventHandler(this.Event_TextChanged);
            // 
            // fr_PatientSeeker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(517, 712);
            this.Controls.Add(this.tlp_General);
            this.Name = "fr_PatientSeeker";
            this.Text = "Recherche de patients";
            this.Load += new System.EventHandler(this.Event_LoadFrame);
            this.Controls.SetChildIndex(this.tlp_General, 0);
            this.tlp_General.ResumeLayout(false);
            this.gb_Nom.ResumeLayout(false);
            this.gb_Nom.PerformLayout();
            this.gb_Prenom.ResumeLayout(false);
            this.gb_Prenom.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

    /// <summary>
    /// Runs one patient query off the UI thread. A constructor captures the search values and the
    /// form. ProcessOnName or ProcessOnID is the thread entry point, and it hands the DataSet to
    /// FillDataGridView through Invoke on the grid. Each search creates a new instance, so the
    /// parameters added to SqlManager are not reused.
    /// </summary>
    class ThreadPatient
    {
        #region Délégates

        /// <summary>
        /// Matches the signature of FillDataGridView so Invoke can pass the DataSet across threads.
        /// </summary>
        protected delegate void UpdateGuiHandler(DataSet _ds);

        #endregion

        #region Variables

        /// <summary>
        /// ID du patient
        /// </summary>
        protected int vID;

        /// <summary>
        /// Nom de recherche
        /// </summary>
        protected string vNom;

        /// <summary>
        /// Prénom de recherche.
        /// </summary>
        protected string vPrenom;

        /// <summary>
        /// Gestion de la mise à jour de l'IHM.
        /// </summary>
        protected UpdateGuiHandler UpdateGui;

        /// <summary>
        /// Formulaire associé.
        /// </summary>
        protected fr_PatientSeeker vFrame;

        /// <summary>
        /// Gestionnaire de base de données.
        /// </summary>
        protected OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);

        #endregion


        /// <summary>
        /// Leaves every field at its default, including the form reference that the Process methods
        /// use.
        /// </summary>
        public ThreadPatient()
        {

        }
        /// <summary>
        /// Constructeur de la classe renseignant l'ID du patient recherché.
        /// </summary>
        /// <param name="_ID"></param>
        public ThreadPatient(int _ID, fr_PatientSeeker _frame)
        {
            // Used with ProcessOnID, which reads only vID and vFrame.
            vID = _ID;
            vFrame = _frame;
            vFrame.tsPB_ProgressBar = _frame.tsPB_ProgressBar;
            vFrame.dgv_Results = _frame.dgv_Results;
        }
        /// <summary>
        /// Constructeur de la classe renseignant le nom et le prénom de recherche
        /// </summary>
        /// <param name="_Nom"></param>
        /// <param name="_Prenom"></param>
        public ThreadPatient(string _Nom, string _Prenom, fr_PatientSeeker _frame)
        {
            // The values are stored as typed. The wildcard is appended only when the query is
            // built.
            vNom = _Nom;
            vPrenom = _Prenom;
            vFrame = _frame;
        }

        public void ProcessOnName()
        {
            // Each parameter gets "%" appended, which is the SQL LIKE wildcard. For example, "Dup"
            // is sent as "Dup%", and an empty box is sent as "%" alone.
            SqlManager.PrepareProcedure("SELECT_Patient");
            SqlManager.Parameters.Add("[_Nom]", System.Data.OleDb.OleDbType.VarChar).Value = vNom + "%";
            SqlManager.Parameters.Add("[_Prenom]", System.Data.OleDb.OleDbType.VarChar).Value = vPrenom + "%";

            try
            {
                DataSet ds = new DataSet();
                SqlManager.ExecuteSqlProcedure(ref ds);
                UpdateGui = new UpdateGuiHandler(FillDataGridView);

                try
                {
                    // Invoke runs FillDataGridView on the thread that owns the grid and waits for
                    // it to finish. It throws InvalidOperationException if the grid has no window
                    // handle, and that exception is only logged.
                    vFrame.dgv_Results.Invoke(UpdateGui, ds);
                }
                catch (InvalidOperationException ex)
                {
                    Log.Instance.Write(ex.Message, "ThreadHandle.ProcessOnName()", LogType.Error);
                }
            }
            catch (OleDbException ex)
            {
                // Database errors from the worker thread are shown in a message box. Other
                // exception types are not caught here.
                MessageBox.Show(ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        public void ProcessOnID()
        {
            // Same flow as ProcessOnName, but with an integer ID parameter and no catch around the
            // query itself.
            SqlManager.PrepareProcedure("SELECT_PatientOnID");
            SqlManager.Parameters.Add("[_ID]", System.Data.OleDb.OleDbType.Integer).Value = vID;
            System.Data.DataSet ds = new DataSet();
            SqlManager.ExecuteSqlProcedure(ref ds);
            UpdateGui = new UpdateGuiHandler(FillDataGridView);

            try
            {
                vFrame.dgv_Results.Invoke(UpdateGui, ds);
            }
            catch (InvalidOperationException ex)
            {
                Log.Instance.Write(ex.Message, "ThreadHandle.ProcessOnName()", LogType.Error);
            }
        }
        private void FillDataGridView(DataSet _ds)
        {
            // When both boxes are empty and the query returns exactly one row, the boxes are
            // filled from that row. Setting Text raises TextChanged, which calls RefreshDGV and
            // starts another search with those values.
            if (vFrame.tb_Name.Text == "" && vFrame.tb_Surname.Text == "" && _ds.Tables[0].Rows.Count == 1)
            {
                vFrame.tb_Name.Text = (string)_ds.Tables[0].Rows[0]["Nom"];
                vFrame.tb_Surname.Text = (string)_ds.Tables[0].Rows[0]["Prenom"];
            }
            // Binding the table creates one column per field. All columns are hidden and then
            // three are shown. Hidden columns stay readable through Cells by name, which is how
            // ExecuteDoubleClick and CardsInfo get their values.
            vFrame.dgv_Results.DataSource = _ds.Tables[0];
            for (int i = 0; i < vFrame.dgv_Results.Columns.Count; i++)
                vFrame.dgv_Results.Columns[i].Visible = false;

            vFrame.dgv_Results.Columns["Nom"].Visible = true;
            vFrame.dgv_Results.Columns["Nom"].HeaderText = "Nom";
            vFrame.dgv_Results.Columns["Prenom"].Visible = true;
            vFrame.dgv_Results.Columns["Prenom"].HeaderText = "Prénom";
            vFrame.dgv_Results.Columns["DateNaissance"].Visible = true;
            vFrame.dgv_Results.Columns["DateNaissance"].HeaderText = "Date de naissance";

            // Ends the marquee that RefreshDGV started.
            vFrame.tsPB_ProgressBar.Style = ProgressBarStyle.Blocks;
        }
        #region Accesseurs

        /// <summary>
        /// Accesseur de la variable vNom
        /// </summary>
        public string Nom
        {
            set
            {
                vNom = value;
            }
            get
            {
                return vNom;
            }
        }
        /// <summary>
        /// Accesseur de la variable vPrenom
        /// </summary>
        public string Prenom
        {
            set
            {
                vPrenom = value;
            }
            get
            {
                return vPrenom;
            }
        }

        /// <summary>
        /// Accesseur de la variable vID
        /// </summary>
        public int ID
        {
            set
            {
                vID = value;
            }
            get
            {
                return vID;
            }
        }
        /// <summary>
        /// Accesseur du formulaire associé.
        /// </summary>
        public fr_PatientSeeker Frame
        {
            protected set
            {
                // Only derived classes can change the form. Others can only read it.
                vFrame = value;
            }
            get
            {
                return vFrame;
            }
        }
        #endregion

    }
}
