/*
 * Searches doctors and homeopaths by family name and first name, then shows the result in a
 * fr_DoctorSeeker. The constructor captures the criteria and the form. ProcessOnName runs the
 * SELECT_Medecin procedure through this instance's OleDbSql manager. It then hands the DataSet to
 * FillDataGridView through the form's Invoke, so all grid changes happen on the form's UI thread.
 */
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using Utils.DataBase;
using Utils.Logs;
using PhoenixDLL.Class;

namespace PhoenixDLL.GUI.Seekers
{
    /// <summary>
    /// Personnalized class of Thread for Doctor.
    /// </summary>
    class ThreadDoctor
    {
        private bool vIsMedecin;
        private bool vIsHomeopathe;
        private string vNom;
        private string vPrenom;
        private fr_DoctorSeeker vDoctorSeeker;

        private delegate void UpdateGuiHandler(DataSet _ds);
        private UpdateGuiHandler UpdateGui;

        /// <summary>
        /// The path is read from Options once, when the instance is built, so a later path change
        /// affects only new instances.
        /// </summary>
        protected OleDbSql SqlManager = new OleDbSql(Options.GetInstance().Path);

        /// <summary>
        /// Constructor of the thread.
        /// </summary>
        /// <param name="_FamilyName">string</param>
        /// <param name="_Name">string</param>
        /// <param name="_IsDoctor">bool</param>
        /// <param name="_IsHomeopath">bool</param>
        /// <param name="_frame">fr_DoctorSeeker</param>
        public ThreadDoctor(string _FamilyName,
                            string _Name,
                            bool _IsDoctor,
                            bool _IsHomeopath,
                            fr_DoctorSeeker _frame)
        {
            vNom = _FamilyName;
            vPrenom = _Name;
            vIsMedecin = _IsDoctor;
            vIsHomeopathe = _IsHomeopath;
            vDoctorSeeker = _frame;
        }

        /// <summary>
        /// Process and launch the thread.
        /// </summary>
        public void ProcessOnName()
        {
            // Both names get a trailing %: a family name Du with an empty first name sends Du% and
            // %.
            string nom = vNom + "%";
            string prenom = vPrenom + "%";
            //
            SqlManager.PrepareProcedure("SELECT_Medecin");
            // OLE DB binds command parameters by position, so they must be added in the order the
            // procedure declares them.
            SqlManager.Parameters.Add("[_Name]", OleDbType.Variant).Value = nom;
            SqlManager.Parameters.Add("[_Surname]", OleDbType.Variant).Value = prenom;
            SqlManager.Parameters.Add("[_Med]", OleDbType.Boolean).Value = vIsMedecin;
            SqlManager.Parameters.Add("[_Homeo]", OleDbType.Boolean).Value = vIsHomeopathe;
            //
            try
            {
                DataSet ds = new DataSet();
                // Only the execution and the GUI hand-off sit in this try. An OleDbException is
                // shown in a message box from this thread and logged.
                SqlManager.ExecuteSqlProcedure(ref ds);
                //
                UpdateGui = FillDataGridView;
                try
                {
                    // Invoke waits until FillDataGridView has run on the form's thread. If the
                    // form is closed or has no window handle, Invoke throws
                    // InvalidOperationException, which is only logged.
                    vDoctorSeeker.Invoke(UpdateGui, new object[] { ds });
                }
                catch (System.InvalidOperationException E)
                {
                    Log.Instance.Write(E.Message, this, LogType.Error);
                }
            }
            catch (OleDbException E)
            {
                MessageBox.Show(E.Message,
                                "Erreur",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                Log.Instance.Write(E.Message, this, LogType.Error);
            }
        }

        /// <summary>
        /// Private method for filling the dataGridView.
        /// </summary>
        /// <param name="_ds">DataSet</param>
        private void FillDataGridView(DataSet _ds)
        {
            try
            {
                // This runs on the form's thread. Every generated column is hidden first, then
                // only Nom, Prenom, Homeopathe and MedecinTraitant are shown with French headers.
                vDoctorSeeker.dgv_Results.DataSource = _ds.Tables[0];
                for (int i = 0; i < vDoctorSeeker.dgv_Results.Columns.Count; ++i)
                {
                    vDoctorSeeker.dgv_Results.Columns[i].Visible = false;
                }
                vDoctorSeeker.dgv_Results.Columns["Nom"].Visible = true;
                vDoctorSeeker.dgv_Results.Columns["Nom"].HeaderText = "Nom";
                vDoctorSeeker.dgv_Results.Columns["Prenom"].Visible = true;
                vDoctorSeeker.dgv_Results.Columns["Prenom"].HeaderText = "Prénom";
                vDoctorSeeker.dgv_Results.Columns["Homeopathe"].Visible = true;
                vDoctorSeeker.dgv_Results.Columns["Homeopathe"].HeaderText = "Homéopathe";
                vDoctorSeeker.dgv_Results.Columns["MedecinTraitant"].Visible = true;
                vDoctorSeeker.dgv_Results.Columns["MedecinTraitant"].HeaderText = "Médecin traitant";
                // The progress bar returns to Blocks style once results are shown. An error before
                // this point, such as a missing column, is only logged and leaves the bar as it
                // was.
                vDoctorSeeker.tsPB_ProgressBar.Style = ProgressBarStyle.Blocks;
            }
            catch (System.Exception E)
            {
                Log.Instance.Write(E.Message, this, LogType.Error);
            }
        }
    }
}
