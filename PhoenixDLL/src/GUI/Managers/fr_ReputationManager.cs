/*
 * Dialog that edits one ReputationManager in the inherited property grid and applies the chosen
 * operation to it. Assigning Manager selects the object in the grid. ProcessOK calls Add, Delete
 * or Update according to vUse, reports and logs any exception, and closes the form whatever the
 * outcome.
 */
namespace PhoenixDLL.GUI.Managers
{
    using System;
    using System.ComponentModel;
    using PhoenixDLL.Class.Managers;
    using PhoenixDLL.GUI.Managers.Root;

    using Utils.Logs;
    using System.Windows.Forms;

    /// <summary>
    /// Formulaire de gestion des réputations.
    /// </summary>
    public class fr_ReputationManager : fr_RootManager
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

        #endregion

        #region Propriétés
        
        /// <summary>
        /// Default instance used until a caller assigns Manager.
        /// </summary>
        private ReputationManager vReputationManager = new ReputationManager();

        /// <summary>
        /// Donne ou onbtient le manager de la réputations
        /// </summary>
        public ReputationManager Manager
        {
            set
            {
                vReputationManager = value;
                // The grid edits this same object, so changes made there are on the object
                // ProcessOK then acts on.
                pg_PropertyGrid.SelectedObject = Manager;
            }
            get
            {
                return vReputationManager;
            }

        }
        #endregion
        #region Méthodes

        /// <summary>
        /// Constructeur d'un formulaire de gestion des réputations
        /// </summary>
        public fr_ReputationManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Traitement en fonction de la manipulation
        /// </summary>
        protected override void ProcessOK()
        {
            try
            {
                // Unlike the drug-type and mutuelle dialogs, no case sets DialogResult, so it
                // stays the same after success or failure.
                switch (vUse)
                {
                    case GUI.Managers.Use.Add:
                        vReputationManager.Add();
                        break;
                    case GUI.Managers.Use.Delete:
                        vReputationManager.Delete();
                        break;
                    case GUI.Managers.Use.Update:
                        vReputationManager.Update();
                        break;
                }
            }
            catch (Exception e)
            {
                // Delete errors get a warning phrased as a refused deletion and other errors a
                // generic error box; both are logged.
                if (vUse == GUI.Managers.Use.Delete)
                {
                    MessageBox.Show("Il est impossible d'effacer cette entrée...\r\n(" + e.Message + ")", "Asterisk", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Log.Instance.Write(e.Message, this, LogType.Error);
                }
                else
                {
                    MessageBox.Show("Une erreur est survenue (" + e.Message + ")", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.Instance.Write(e.Message, this, LogType.Error);
                }
            }
            finally
            {
                // Always closes, so an error ends the dialog as well.
                Close();
            }
        }

        #endregion
    }
}
