/*
 * Dialog that edits one MutuelleManager in the inherited property grid and then writes it to the
 * Honoraire table. The grid shows only Type, since ID and Empty are marked Browsable(false) and
 * the price is a private field. ProcessOK dispatches on vUse to Update, Delete or Add and sets
 * DialogResult to OK when the call returns. It shows and logs any exception, and always closes the
 * form.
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
    /// Interface de gestion des mutuelles.
    /// </summary>
    public class fr_MutuelleManager : fr_RootManager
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
        /// Default instance, with ID -1, used until a caller assigns Manager.
        /// </summary>
        private MutuelleManager vMutuelleManager = new MutuelleManager();

        /// <summary>
        /// Donne ou obtient le manager de mutuelle
        /// </summary>
        public MutuelleManager Manager
        {
            set
            {
                vMutuelleManager = value;
                // Selecting the object in the grid means edits to the mutuelle name go straight
                // into this instance before ProcessOK saves it.
                pg_PropertyGrid.SelectedObject = Manager;
            }
            get
            {
                return vMutuelleManager;
            }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public fr_MutuelleManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Traitement en fonction de la fonction voulue
        /// </summary>
        protected override void ProcessOK()
        {
            try
            {
                switch (vUse)
                {
                    case GUI.Managers.Use.Update:
                        vMutuelleManager.Update();
                        this.DialogResult = DialogResult.OK;
                        break;
                    case GUI.Managers.Use.Delete:
                        vMutuelleManager.Delete();
                        this.DialogResult = DialogResult.OK;
                        break;
                    case GUI.Managers.Use.Add:
                        // Add can return without inserting when the user declines the
                        // duplicate-name prompt; it still returns normally, so DialogResult
                        // becomes OK here as well.
                        vMutuelleManager.Add();
                        this.DialogResult = DialogResult.OK;
                        break;
                }
            }
            catch (Exception e)
            {
                // The manager methods already log and rethrow, so a failure is logged once there
                // and again below.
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
                // Closes after success and failure alike.
                Close();
            }
        }

        #endregion
    }
}
