using System;
using System.Data;
using System.Windows.Forms;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers.Root;
using Utils.DataBase;

namespace PhoenixDLL.GUI.Seekers
{
    /// <summary>
    /// Liste des mutuelles, pour en choisir une
    /// </summary>
    public class fr_MutuelleSeeker : fr_RootSeeker
    {
        /// <summary>
        /// La mutuelle sélectionnée
        /// </summary>
        private MutuelleManager vMutuelleManager = new MutuelleManager();

        /// <summary>
        /// Crée une nouvelle fenêtre
        /// </summary>
        public fr_MutuelleSeeker()
        {
            Text = "Recherche de mutuelles";
            Load += new EventHandler(Event_Load);
        }

        /// <summary>
        /// Evènement du chargement : liste les mutuelles
        /// </summary>
        private void Event_Load(object sender, EventArgs e)
        {
            RefreshDGV();
        }

        /// <summary>
        /// Remplit la grille avec les mutuelles de la base
        /// </summary>
        protected override void RefreshDGV()
        {
            DataSet ds = new DataSet();
            new OleDbSql(Options.Instance.Path).ExecuteSql("SELECT * FROM Honoraire ORDER BY Type", ref ds);
            dgv_Results.DataSource = ds.Tables[0];
            dgv_Results.Columns["id_honoraire"].Visible = false;
            dgv_Results.Columns["Prix"].Visible = false;
            dgv_Results.Columns["Type"].HeaderText = "Mutuelle";
        }

        /// <summary>
        /// Double-clic : retient la mutuelle de la ligne choisie
        /// </summary>
        protected override void ExecuteDoubleClick()
        {
            base.ExecuteDoubleClick();
            if (dgv_Results.SelectedRows.Count != 0)
                vMutuelleManager = MutuelleManager.Create((int)dgv_Results.SelectedRows[0].Cells["id_honoraire"].Value);
        }

        /// <summary>
        /// Ajout d'une mutuelle, puis mise à jour de la liste
        /// </summary>
        protected override void ExecuteAdd()
        {
            fr_MutuelleManager frMutuelleManager = new fr_MutuelleManager();
            frMutuelleManager.Use = Use.Add;
            frMutuelleManager.Manager = new MutuelleManager();
            if (frMutuelleManager.ShowDialog() == DialogResult.OK)
                RefreshDGV();
        }

        /// <summary>
        /// La mutuelle sélectionnée
        /// </summary>
        public MutuelleManager SelectedItem
        {
            get { return vMutuelleManager; }
        }
    }
}
