using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Utils.DataBase;

namespace PhoenixMoney.GUI
{
    /// <summary>
    /// Les rendez-vous passés que l'historique montre
    /// </summary>
    public enum FrameUse
    {
        /// <summary>
        /// Les rendez-vous non payés
        /// </summary>
        UnpayedMeetings,
        /// <summary>
        /// Les rendez-vous non prestés
        /// </summary>
        UncameMeetings
    }

    /// <summary>
    /// Historique des rendez-vous passés non payés, ou non prestés, selon FrameUse
    /// </summary>
    public class fr_HistoryNonCameMeeting : Form
    {
        /// <summary>
        /// La grille des rendez-vous
        /// </summary>
        public DataGridView dgv_History;
        /// <summary>
        /// Classe de gestion de la base de donnée
        /// </summary>
        private OleDbSql SqlManager = new OleDbSql(PhoenixDLL.Class.Options.Instance.Path);

        /// <summary>
        /// Construit la grille
        /// </summary>
        public fr_HistoryNonCameMeeting()
        {
            dgv_History = new DataGridView();
            dgv_History.Dock = DockStyle.Fill;
            dgv_History.AllowUserToAddRows = false;
            dgv_History.ReadOnly = true;
            dgv_History.RowHeadersVisible = false;
            dgv_History.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgv_History.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(dgv_History);
            ClientSize = new Size(520, 400);
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(Frame_Load);
        }

        /// <summary>
        /// Les rendez-vous que montre l'historique
        /// </summary>
        public FrameUse FrameUse { get; set; }

        /// <summary>
        /// Evènement du chargement : liste les rendez-vous passés selon FrameUse
        /// </summary>
        void Frame_Load(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            SqlManager.PrepareProcedure(FrameUse == FrameUse.UnpayedMeetings ? "SELECT_RendezVousNonPayes" : "SELECT_RendezVousNonPrestes");
            SqlManager.Parameters.Add("[_Date]", OleDbType.Date).Value = DateTime.Today;
            SqlManager.ExecuteSqlProcedure(ref ds);
            dgv_History.DataSource = ds.Tables[0];
            dgv_History.Columns["id_Rdv"].Visible = false;
            dgv_History.Columns["Prenom"].HeaderText = "Prénom";
            dgv_History.Columns["Debut"].HeaderText = "Début";
            dgv_History.Columns["Debut"].DefaultCellStyle.Format = "g";
            dgv_History.Columns["Fin"].DefaultCellStyle.Format = "t";
        }
    }
}
