/*
 * A dialog built on fr_RootManager that applies one operation to a MeetingManager when OK is
 * processed. The Use value selects Update, Add or Delete, and the grid edits the object assigned
 * through the MeetingManager property. The form closes after the operation whether it succeeded or
 * failed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PhoenixDLL.GUI.Managers.Root;
using PhoenixDLL.Class.Managers;
using Utils.Logs;

namespace PhoenixDLL.GUI.Managers
{
    public class fr_MeetingManager : fr_RootManager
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

        #endregion Composants

        #region Constructeur

        private MeetingManager vMeetingManager = new MeetingManager();
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public fr_MeetingManager()
        {
            InitializeComponent();
            // Keeps the base width plus 20 pixels and fixes the height at 350.
            this.Size = new System.Drawing.Size(this.Size.Width + 20, 350);
        }

        #endregion Constructeur

        #region Méthodes protégés surchargés

        /// <summary>
        /// Méthode surchargés de la classe, qui gère le bouton ok.
        /// </summary>
        protected override void ProcessOK()
        {
            try
            {
                // Each branch sets DialogResult to OK only after its call returns, so when the
                // call throws, this method never sets DialogResult.
                switch (this.Use)
                {
                    case Use.Update:
                        vMeetingManager.Update();
                        this.DialogResult = DialogResult.OK;
                        break;
                    case Use.Add:
                        vMeetingManager.Add();
                        this.DialogResult = DialogResult.OK;
                        break;
                    case Use.Delete:
                        vMeetingManager.Delete();
                        this.DialogResult = DialogResult.OK;
                        break;
                }

            }
            catch (Exception ex)
            {
                // Delete failures get their own message, and both branches log the error with this
                // form as the source.
                if (vUse == Use.Delete)
                {
                    MessageBox.Show("Il est impossible d'effacer cette entrée...\r\n(" + ex.Message + ")", "Asterisk", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Log.Instance.Write(ex.Message, this, LogType.Error);
                }
                else
                {
                    MessageBox.Show("Une erreur est survenue (" + ex.Message + ")", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    Log.Instance.Write(ex.Message, this, LogType.Error);
                }
            }
            finally
            {
                // Runs after success and after a caught error alike, so the form does not stay
                // open once OK is processed. A Use value outside the three cases closes it without
                // making any call.
                this.Close();
            }
        }
        #endregion Méthodes protégés surchargés

        #region Accesseurs

        /// <summary>
        /// Accesseur gestionnaire de réunion.
        /// </summary>
        public MeetingManager MeetingManager
        {
            get
            {
                return vMeetingManager;
            }
            set
            {
                vMeetingManager = value;
                // The grid is pointed at the new object so property edits go to the same instance
                // that ProcessOK will save.
                this.pg_PropertyGrid.SelectedObject = value;
            }
        }

        #endregion Accesseurs

    }
}
