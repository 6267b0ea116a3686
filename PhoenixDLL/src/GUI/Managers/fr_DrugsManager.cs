/*
 * Dialog that adds, updates or deletes a drug through the DrugsManager shown in the inherited
 * property grid. ProcessOK runs the action chosen by vUse. An add is refused while the drug has no
 * type, and the form then stays open; otherwise the form closes after the action or its error
 * message.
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
    /// Classe de gestion de l'interface de mangagement des médicaments.
    /// </summary>
    public class fr_DrugsManager : fr_RootManager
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

        /// <summary>
        ///  Manager de médicaments
        /// </summary> 
        private DrugsManager vDrugsManager = new DrugsManager();

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public fr_DrugsManager()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Traitement en fonction de la fonction voulue
        /// </summary>
        protected override void ProcessOK()
        {
            // Cleared only by the missing-type check; the finally reads it to decide whether to
            // close.
            bool close = true;
            try
            {
                switch (vUse)
                {
                    case GUI.Managers.Use.Update:
                        vDrugsManager.Update();
                        this.DialogResult = DialogResult.OK;
                        break;
                    case GUI.Managers.Use.Delete:
                        vDrugsManager.Delete();
                        this.DialogResult = DialogResult.OK;
                        break;
                    case GUI.Managers.Use.Add:

                        // Any ID below 1 counts as no type. Example: with DrugsType.ID at 0 the
                        // message shows, close becomes false and the return skips Add. The finally
                        // still runs but leaves the form open with the grid still editable.
                        if (vDrugsManager.DrugsType.ID < 1)
                        {
                            MessageBox.Show("Veuillez choisir un type pour ce médicament!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            close = false;
                            return;
                        }

                        vDrugsManager.Add();
                        this.DialogResult = DialogResult.OK;
                        break;
                }
            }
            catch (Exception e)
            {
                // Only non-delete failures are written to the log here; a failed delete shows its
                // warning box alone.
                if (vUse == GUI.Managers.Use.Delete)
                {
                    MessageBox.Show("Il est impossible d'effacer cette entrée...\r\n(" + e.Message + ")", "Asterisk", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    MessageBox.Show("Une erreur est survenue (" + e.Message + ")", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Log.Instance.Write(e.Message, this, LogType.Error);
                }
            }
            finally
            {
                // Closes after success, after any caught exception, and when vUse matches none of
                // the cases; only the missing-type return keeps the form open.
                if (close)
                    Close();
            }
        }

        /// <summary>
        /// Donne ou obtient le manager de médicaments
        /// </summary>
         public DrugsManager Manager
        {
            // Assigning a manager is what binds it to the grid; the constructor never sets
            // SelectedObject.
            set
            {
                vDrugsManager = value;
                pg_PropertyGrid.SelectedObject = vDrugsManager;
            }
            get
            {
                return vDrugsManager;
            }
        }
    }
}
