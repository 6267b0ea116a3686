using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using Utils.DataBase;
using PhoenixDLL.GUI.Seekers.Root;
using PhoenixDLL.GUI.Managers;

namespace PhoenixDLL.GUI.Seekers
{
    /// <summary>
    /// Fenêtre de selection de réputation
    /// </summary>
    public class fr_ReputationSeeker : fr_RootComboBoxSeeker
    {
        /// <summary>
        /// La réputation sélectionnée
        /// </summary>
        public ReputationManager SelectedItem
        {
            get
            {
                return vReputationManager;
            }
        }

        #region FIELDS
        private IContainer components;
        ReputationManager vReputationManager = new ReputationManager();
        OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);
        #endregion

        #region DESIGNER
        /// <summary>
        /// Libère les ressources utilisées
        /// </summary>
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
        #endregion

        #region INTERFACE
        /// <summary>
        /// Crée une nouvelle fenêtre
        /// </summary>
        public fr_ReputationSeeker()
        {
            InitializeComponent();
            Text = "Gestion des réputations...";
        }

        /// <summary>
        /// Ajoute une réputation a la liste des réputations
        /// </summary>
        protected override void PerformAdd()
        {
            fr_ReputationManager dialog = new fr_ReputationManager();
            dialog.Use = Use.Add;
            dialog.Manager = vReputationManager;
            dialog.ShowDialog();
            dialog.Dispose();

            // on recharge la bd
            SqlManager.PrepareProcedure("SELECT_AllReputation");
            DataSet ds = new DataSet();
            SqlManager.ExecuteSqlProcedure(ref ds);
            cb_Reput.DataSource = ds.Tables[0];
            cb_Reput.DisplayMember = "Label";

            base.PerformAdd();
        }

        /// <summary>
        /// Les informations sur la réputation selectionnée sont remplies
        /// </summary>
        protected override void PerformSelect()
        {
            // on récupère la réputation sélectionnée
            DataRowView drv = (DataRowView)cb_Reput.SelectedItem;
            vReputationManager = new ReputationManager();
            vReputationManager.ID = (int)drv["id_Reputation"];
            vReputationManager.Label = (string)drv["Label"];

            base.PerformSelect();
        }

        /// <summary>
        /// Remplie la liste des réputations
        /// </summary>
        protected override void PerformFillComboBox()
        {
            SqlManager.PrepareProcedure("SELECT_AllReputation");
            DataSet ds = new DataSet();
            SqlManager.ExecuteSqlProcedure(ref ds);
            cb_Reput.DataSource = ds.Tables[0];
            cb_Reput.DisplayMember = "Label";
            
            base.PerformFillComboBox();
        }
        #endregion
    }
}
