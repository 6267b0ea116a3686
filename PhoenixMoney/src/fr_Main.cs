/*
 * Runs the main window of a payment tracker. It shows a grid of today's appointments and a grid of
 * patients who still owe money, and both are read through one OleDbSql instance built from the
 * options path. Double-clicking a today row copies that row's debt, fee, attendance, payment and
 * bad-payer flags into the lower panel and remembers the patient id, and the OK button then writes
 * them back through two stored procedures. Double-clicking a debt row remembers that patient's id
 * and balance, so the pay button can subtract the typed amount and store the result. Loading,
 * entering, refreshing, both writes and closing a history dialog re-query both grids, and
 * switching tabs re-queries the debt grid.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using Utils;
using Utils.DataBase;
using Utils.Logs;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.Class;
namespace PhoenixMoney.GUI
{
    public partial class fr_Main : Form
    {
        #region Variables

        /// <summary>
        /// Patient id taken from the last today row read successfully; -1 means none yet, and
        /// Click_OK does nothing while it holds -1.
        /// </summary>
        int vIDPatient = -1;
        /// <summary>
        /// Balance of the debt row last double-clicked; Click_Pay checks the typed amount against
        /// it and then lowers it.
        /// </summary>
        int vSelectedDebts;
        /// <summary>
        /// Patient id of the debt row last double-clicked, used as the id_Patient filter of the
        /// balance update; -1 until a row is chosen.
        /// </summary>
        int vSelectedDebtsSolder = -1;
        /// <summary>
        /// Shared by every query and procedure call in the form, and built once from
        /// Options.Instance.Path when the form is constructed.
        /// </summary>
        OleDbSql SqlManager = new OleDbSql(PhoenixDLL.Class.Options.Instance.Path);

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur.
        /// </summary>
        public fr_Main()
        {
            InitializeComponent();
            // The options entry is shown or hidden from the shared options at startup, not on each
            // menu opening.
            this.tsMenu_Options.Visible = PhoenixDLL.Class.Options.Instance.OptionsMenuVisible;
            // Any tab change re-queries the debt grid so balances changed from the other tab are
            // current.
            this.tc_General.SelectedIndexChanged += delegate { RefreshDettes(); };
        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Evènement du chargement de la fenêtre.
        /// </summary>
        void Frame_Load(object sender, System.EventArgs e)
        {
            // Fills both grids on first display; RefreshToday and RefreshDettes are independent,
            // so their order here is free.
            RefreshToday();
            RefreshDettes();
        }

        /// <summary>
        /// Evènement lorsqu'on entre dans le formulaire.
        /// </summary>
        void Frame_Enter(object sender, System.EventArgs e)
        {
            // Re-reads both grids whenever focus enters the form.
            RefreshDettes();
            RefreshToday();
        }

        /// <summary>
        /// Evènement de l'ouverture du formulaire options.
        /// </summary>
        void MenuClick_Options(object sender, System.EventArgs e) { using (PhoenixDLL.GUI.fr_Options FormOptions = new PhoenixDLL.GUI.fr_Options()) FormOptions.ShowDialog(); }

        /// <summary>
        /// Evènement du menu "A propos".
        /// </summary>
        void MenuClick_APropos(object sender, System.EventArgs e)
        {
            fr_About FormAbout = new fr_About();
            FormAbout.ShowDialog();
            FormAbout.Dispose();
        }

        /// <summary>
        /// Evènement de l'ouverture du form d'historique.
        /// </summary>
        void MenuClick_NonPayedHistory(object sender, System.EventArgs e)
        {
            // Same dialog class as the uncame history, switched to unpaid appointments through
            // FrameUse before it is shown.
            fr_HistoryNonCameMeeting FormHistory = new fr_HistoryNonCameMeeting();
            FormHistory.FrameUse = FrameUse.UnpayedMeetings;
            FormHistory.Text = "Rendez-vous non payés...";
            FormHistory.ShowDialog();
            FormHistory.Dispose();
            // Runs after the modal dialog closes, so both grids reflect any change made there.
            this.RefreshData();
        }

        /// <summary>
        /// Evènement de l'ouverture du formulaire d'historique de rendez-vous.
        /// </summary>
        void MenuClick_UncameHistory(object sender, System.EventArgs e)
        {
            fr_HistoryNonCameMeeting FormHistory = new fr_HistoryNonCameMeeting();
            // Same dialog as the unpaid history, here set to list appointments the patient did not
            // attend.
            FormHistory.FrameUse = FrameUse.UncameMeetings;
            FormHistory.Text = "Rendez-vous non prestés...";
            FormHistory.ShowDialog();
            FormHistory.Dispose();
            this.RefreshData();
        }

        /// <summary>
        /// Evènement si le patient à payé ça dette.
        /// </summary>
        void EventRadio_PayedYES(object sender, System.EventArgs e)
        {
            // The amount box is usable only while "paid" is checked.
            tb_APayer.Enabled = true;
        }

        /// <summary>
        /// Evènement si le patient n'a pas payé ça dette.
        /// </summary>
        void EventRadio_PayedNO(object sender, System.EventArgs e)
        {
            tb_APayer.Enabled = false;
        }

        /// <summary>
        /// Evènement du double click sur le datagridview.
        /// </summary>
        void EventDoubleClick_DGV_Today(object sender, System.EventArgs e)
        {
            // Without rows or a selection, SelectedRows[0] below would fail, so the panel is left
            // as it is.
            if (dgv_Today.Rows.Count < 1 || dgv_Today.SelectedRows.Count < 1)
                return;

            // A null fee id in the row skips the MutuelleManager call.
            if (!dgv_Today.SelectedRows[0].Cells["id_honoraire"].Value.Equals(DBNull.Value))
                MutuelleManager.Create((int)dgv_Today.SelectedRows[0].Cells["id_honoraire"].Value);

            // ArgumentOutOfRangeException is ignored silently. Any other failure, such as a cast
            // of a DBNull cell, is shown and logged, and the panel stays partly filled.
            try
            {
                // Enabled here and disabled again by Click_OK after a write, so OK works only
                // after a row has been read.
                btn_OK.Enabled = true;

                // Traitement des dettes
                int dette = (int)dgv_Today.SelectedRows[0].Cells["Dette_Patient"].Value;
                // Starts the label with the debt; the fee is appended further down, giving for
                // example "Dette: 50 € Hon: 30€".
                lbl_Sur.Text = "Dette: " + dette + " €";

                // Traitement du rendez-vous
                bool Came_To_rdv = (bool)dgv_Today.SelectedRows[0].Cells["came_To_rdv"].Value;
                // Both radios are set explicitly, so the pair always mirrors the stored flag,
                // whatever was checked before.
                rb_Came_Yes.Checked = Came_To_rdv;
                rb_Came_No.Checked = Came_To_rdv == false;

                // Si le patient n'a pas de dettes.
                if (dette == 0)
                {
                    // A zero debt forces "paid" and locks both radios and the amount box, so
                    // Click_OK subtracts nothing for this patient.
                    MessageBox.Show("Le patient n'a aucune dette. Il a déjà payé ses rendez-vous!", "Information", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Information);
                    rb_Payed_Yes.Checked = true;
                    rb_Payed_Yes.Enabled = false;
                    rb_Payed_No.Enabled = false;
                    tb_APayer.Enabled = false;
                }
                else
                {
                    // Serra utilisé si le patient a des dettes
                    rb_Payed_Yes.Enabled = true;
                    // The a_paye flag is read only when a debt remains; with zero debt "paid" is
                    // forced above instead.
                    rb_Payed_No.Enabled = true;
                    // Setting these radios fires EventRadio_PayedYES or EventRadio_PayedNO, which
                    // enables or disables the amount box.
                    bool Payed = (bool)dgv_Today.SelectedRows[0].Cells["a_paye"].Value;
                    rb_Payed_Yes.Checked = Payed;
                    rb_Payed_No.Checked = Payed == false;
                }

                // Honoraire
                object honoraire = dgv_Today.SelectedRows[0].Cells["Honoraire"].Value.ToString();
                lbl_Sur.Text += " Hon: " + honoraire + "€";

                // Shown as first name then last name.
                string nom_prenom = ((string)dgv_Today.SelectedRows[0].Cells["Prenom"].Value) + " " + ((string)dgv_Today.SelectedRows[0].Cells["Nom"].Value);
                lbl_Nom_Prenom.Text = "Gestion de " + nom_prenom;

                // The bad-payer pair is filled the same way as the attendance pair.
                bool bad_payeur = (bool)dgv_Today.SelectedRows[0].Cells["Mauvais_Payeur"].Value;
                rb_BadPayeur_Yes.Checked = bad_payeur;
                rb_BadPayeur_No.Checked = bad_payeur == false;

                // Assigned last, so if any earlier cell read throws, vIDPatient keeps the id of
                // the previous patient.
                vIDPatient = (int)dgv_Today.SelectedRows[0].Cells["id_patient"].Value;
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (Exception ex)
            {
                MessageBox.Show("Impossible de sélectionner ce patient!\r\n" + ex.Message, "Asterisk", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Log.Instance.Write(ex.Message, this, LogType.Error);
            }
        }

        /// <summary>
        /// Quitte l'application.
        /// </summary>
        void Click_Cancel(object sender, System.EventArgs e) { Close(); }

        /// <summary>
        /// Evènement du click du bouton OK
        /// </summary>
        void Click_OK(object sender, System.EventArgs e)
        {
            if (vIDPatient != -1)
            {
                // Four steps in all, two around each stored procedure, so the bar is full when
                // both have run.
                tspb_ProgressBar.Maximum = 4;
                tspb_ProgressBar.Minimum = 0;
                tspb_ProgressBar.Step = 1;
                    
                // Read from the grid's current selection at click time, not from a value saved by
                // the double-click.
                int Dette = (int)dgv_Today.SelectedRows[0].Cells["Dette_Patient"].Value;
                int A_Payer = 0;
                // On a failed parse A_Payer is 0, and the check below returns before anything is
                // written.
                bool TryParse = Int32.TryParse(tb_APayer.Text, out A_Payer);

                // Only a checked "paid" lowers the debt: 50 owed and 30 typed gives 20, while an
                // unchecked "paid" keeps 50.
                if (rb_Payed_Yes.Checked)
                    Dette -= A_Payer;
                // Overpaying floors at zero: 50 owed and 70 typed gives -20, stored as 0.
                Dette = Dette < 0 ? 0 : Dette;

                if (TryParse == false)
                {
                    MessageBox.Show("Veuillez n'entrer que des chiffre pour le payemenet de la dette!", "Attention", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }

                try
                {
                    tspb_ProgressBar.PerformStep();
                    // Parameters are added after PrepareProcedure and in the order the procedure
                    // reads them, since OleDb binds them by position.
                    SqlManager.PrepareProcedure("UPDATE_PatientRDV");
                    SqlManager.Parameters.Add("[_Dette]", OleDbType.Integer).Value = Dette;
                    SqlManager.Parameters.Add("[_mp]", OleDbType.Boolean).Value = rb_BadPayeur_Yes.Checked;
                    SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = vIDPatient;
                    SqlManager.ExecuteNonQueryProcedure();
                    tspb_ProgressBar.PerformStep();

                    tspb_ProgressBar.PerformStep();
                    // The second update is keyed on the appointment id of the selected row, while
                    // the first is keyed on the patient id.
                    SqlManager.PrepareProcedure("UPDATE_RendezVousPosteriori");
                    SqlManager.Parameters.Add("[_Came]", OleDbType.Boolean).Value = rb_Came_Yes.Checked;
                    SqlManager.Parameters.Add("[_Payed]", OleDbType.Boolean).Value = rb_Payed_Yes.Checked;
                    SqlManager.Parameters.Add("[_ID]", OleDbType.Integer).Value = (int)this.dgv_Today.SelectedRows[0].Cells["id_Rdv"].Value;
                    SqlManager.ExecuteNonQueryProcedure();
                    tspb_ProgressBar.PerformStep();

                    // Nettoyage
                    MessageBox.Show("Mise à jour effectuée!", "Information", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Resets the panel to the designer text and clears every radio once both
                    // updates have succeeded.
                    lbl_Sur.Text = "Dette: xx€  Hon: xx€";
                    rb_BadPayeur_No.Checked = false;
                    rb_BadPayeur_Yes.Checked = false;
                    rb_Came_No.Checked = false;
                    rb_Came_Yes.Checked = false;
                    rb_Payed_No.Checked = false;
                    rb_Payed_Yes.Checked = false;
                    lbl_Nom_Prenom.Text = "Gestion de ...";
                }
                catch (OleDbException ex)
                {
                    // On a database error the panel keeps its values so the user can retry, and
                    // the error is logged.
                    MessageBox.Show("Erreur au niveau de la base de données: " + ex.Message, "Erreur", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.Instance.Write(ex.Message, this, LogType.Error);
                }
                finally
                {
                    // Runs on success and on failure, so the bar never stays partly filled.
                    this.tspb_ProgressBar.Value = 0;
                }
                // Both grids are re-read even after a failed update.
                RefreshToday();
                RefreshDettes();

                // Affichage de la dette
                PatientManager p = PatientManager.Create(vIDPatient);
                // Reads the debt and fee back through PatientManager, so the label shows the
                // values now stored rather than the ones computed above.
                lbl_Sur.Text = "Dette: " + p.Debt + "€  Hon: " + p.Honoraire + "€";
                // Disabled until another today row is double-clicked.
                btn_OK.Enabled = false;
            }
        }

        /// <summary>
        /// Evènement du menu "actualiser".
        /// </summary>
        void MenuClick_Refresh(object sender, EventArgs e)
        {
            RefreshDettes();
            RefreshToday();
        }

        /// <summary>
        /// Evènement du double click sur le datagridview.
        /// </summary>
        void EventDoubleClick_DGV_Dette(object sender, System.EventArgs e)
        {
            try
            {
                // An empty selection throws ArgumentOutOfRangeException here; it is swallowed, so
                // the button stays disabled.
                btn_Pay.Text = (string)dgv_Dettes.SelectedRows[0].Cells["Prenom"].Value + " " + (string)dgv_Dettes.SelectedRows[0].Cells["Nom"].Value + " paye!";
                btn_Pay.Enabled = true;
                tb_DebtPayed.Enabled = true;
                // The balance is cached here; Click_Pay works from this copy, not from the grid.
                vSelectedDebts = (int)dgv_Dettes.SelectedRows[0].Cells["dette_patient"].Value;
                vSelectedDebtsSolder = (int)this.dgv_Dettes.SelectedRows[0].Cells["id_Patient"].Value;
            }
            catch (ArgumentOutOfRangeException)
            {
            }
        }

        /// <summary>
        /// Evènement du clique du boutton payement des dettes.
        /// </summary>
        void Click_Pay(object sender, System.EventArgs e)
        {
            string UpdateQry;
            int PayTmp;
            // A non-numeric amount stops the method before any write, and the typed text is kept.
            bool TryP = Int32.TryParse(tb_DebtPayed.Text, out PayTmp);
            if (TryP == false)
            {
                MessageBox.Show("Veuillez n'entrer que des chiffres dans la case de payement!", "Information", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            try
            {
                // Overpaying is refused: owing 40 and paying 50 gives -10, so a message is shown
                // and nothing is stored or reset.
                if (vSelectedDebts - PayTmp < 0)
                {
                    MessageBox.Show("Le patient paye plus qu'il ne doit.\r\nIl doit " + vSelectedDebts + "€ et il paye " + PayTmp + "€", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else
                {
                    // Owing 40 and paying 15 stores 25 for the patient remembered in
                    // vSelectedDebtsSolder.
                    vSelectedDebts = vSelectedDebts - PayTmp;
                    UpdateQry = "UPDATE PATIENT SET Dette_Patient = " + vSelectedDebts + " WHERE id_Patient = " + vSelectedDebtsSolder + ";";
                    SqlManager.ExecuteNonQuery(UpdateQry);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Une erreur est intervenue pendant la mise à jour.\r\n" + ex.Message, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Instance.Write(ex.Message, "PhoenixMoney.GUI.fr_Main.btn_Pay_Click()", LogType.Error);
            }
            // Reached after a success or a caught error, but not after the overpay return, and it
            // resets the pay controls until the next double-click.
            tb_DebtPayed.Text = "";
            tb_DebtPayed.Enabled = false;
            btn_Pay.Text = "Accepter";
            btn_Pay.Enabled = false;
            RefreshDettes();
            RefreshToday();
        }

        /// <summary>
        /// Rafraichi les datagridview contenant les rendez-vous du jours.
        /// </summary>
        void RefreshToday()
        {
            DataSet ds = new DataSet();
            // The date parameter is DateTime.Today, so the procedure receives today's date at
            // midnight.
            this.SqlManager.PrepareProcedure("SELECT_RendezVousOnDate");
            this.SqlManager.Parameters.Add("[_Date]", OleDbType.Date).Value = DateTime.Today;
            try
            {
                this.SqlManager.ExecuteSqlProcedure(ref ds);
                // Re-binding rebuilds the columns from the table, so they are hidden again after
                // each bind.
                dgv_Today.DataSource = ds.Tables[0];
                for (int i = 0; i < this.dgv_Today.Columns.Count; i++)
                    this.dgv_Today.Columns[i].Visible = false;

                // These column names must exist in the procedure's result, since the indexer is
                // used without a check.
                dgv_Today.Columns["Nom"].Visible = true;
                dgv_Today.Columns["Nom"].HeaderText = "Nom";
                dgv_Today.Columns["Prenom"].Visible = true;
                dgv_Today.Columns["Prenom"].HeaderText = "Prénom";
                dgv_Today.Columns["Debut"].Visible = true;
                dgv_Today.Columns["Debut"].HeaderText = "Début";
                dgv_Today.Columns["Fin"].Visible = true;
                dgv_Today.Columns["Fin"].HeaderText = "Fin";
            }
            catch (OleDbException ex)
            {
                // Only OleDb errors are caught here; the grid keeps its earlier contents.
                MessageBox.Show("Erreur au niveau de la base de données: " + ex.Message, "Erreur", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rafraichi le datagridview contenant les dettes.
        /// </summary>
        void RefreshDettes()
        {
            DataSet ds = new DataSet();
            try
            {
                // Lists only patients whose balance is above zero, so a patient fully paid through
                // Click_Pay drops off after the refresh.
                this.SqlManager.ExecuteSql("SELECT * FROM Patient WHERE dette_patient > 0;", ref ds);
                dgv_Dettes.DataSource = ds.Tables[0];
                for (int i = 0; i < this.dgv_Dettes.Columns.Count; i++)
                    this.dgv_Dettes.Columns[i].Visible = false;

                // Only name, first name and balance stay visible; the hidden id_Patient and
                // dette_patient cells are still read by the double-click handler.
                dgv_Dettes.Columns["Nom"].Visible = true;
                dgv_Dettes.Columns["Nom"].HeaderText = "Nom";
                dgv_Dettes.Columns["Prenom"].Visible = true;
                dgv_Dettes.Columns["Prenom"].HeaderText = "Prénom";
                dgv_Dettes.Columns["Dette_Patient"].Visible = true;
                dgv_Dettes.Columns["Dette_Patient"].HeaderText = "Dette";
            }
            catch (OleDbException ex)
            {
                MessageBox.Show("Erreur au niveau de la base de données: " + ex.Message, "Erreur", System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rafraichi toutes les listes.
        /// </summary>
        void RefreshData()
        {
            // Used after the history dialogs close; it re-reads today's appointments first, then
            // the debts.
            RefreshToday();
            RefreshDettes();
        }

        #endregion
    }
}
