/*
 * Dialog that adds, updates or deletes a doctor through the DoctorManager shown in the inherited
 * property grid. The base form's OK button calls ProcessOK, which runs the manager action chosen
 * by vUse. DialogResult is set to OK only when that action returns; any exception is shown and
 * logged. The form closes in every case.
 */
namespace PhoenixDLL.GUI.Managers
{
    using System;
    using System.ComponentModel;

    using PhoenixDLL.Class.Managers;
    using PhoenixDLL.GUI.Managers.Root;

    using Utils.Logs;

    using PhoenixDLL.Class;
    using System.Windows.Forms;

    /// <summary>
    /// Calsse de gestion des manager de docteur
    /// </summary>
    public class fr_DoctorManager : fr_RootManager
    {
        #region Composants

        private IContainer components;

        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose call passes true; the container is left alone when
            // disposing is false.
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
        ///  Manager de docteur
        /// </summary> 
        private DoctorManager vDoctorManager = new DoctorManager();

        /// <summary>
        /// Constructeur de la classe
        /// </summary>
        public fr_DoctorManager()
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
                // If vUse matches none of the three cases, nothing runs and DialogResult stays
                // unchanged, yet the finally still closes the form.
                switch (vUse)
                {
                    case GUI.Managers.Use.Update:
                        vDoctorManager.Update();
                        DialogResult = DialogResult.OK;
                        break;
                    case GUI.Managers.Use.Delete:
                        vDoctorManager.Delete();
                        DialogResult = DialogResult.OK;
                        break;
                    case GUI.Managers.Use.Add:
                        vDoctorManager.Add();
                        DialogResult = DialogResult.OK;
                        break;
                }
            }
            catch (Exception e)
            {
                // A failed delete gets a warning box, while add and update get an error box; both
                // paths log the exception message.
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
            finally{

                // Runs after success and failure alike, so a failed action does not leave the
                // dialog open for another try.
                Close();
            }
        }

        /// <summary>
        /// Donne ou obtient le manager de docteur
        /// </summary>
        public DoctorManager Manager
        {
            // The grid shows nothing until this setter runs, since the constructor never assigns
            // SelectedObject. The DoctorManager created by the field initializer is what ProcessOK
            // uses when no manager is assigned.
            set
            {
                vDoctorManager = value;
                pg_PropertyGrid.SelectedObject = vDoctorManager;
            }
            get
            {
                return vDoctorManager;
            }
        }
    }
}
