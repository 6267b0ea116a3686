/*
 * Searches patients by one of five criteria and lets the user pick one. The radio buttons decide
 * which input sits in the search group: a text box for profession, zip code and birthplace, or a
 * date picker for birth date and last update. The unused input is undocked and moved out of view.
 * Click_Seek fetches a DataSet from PatientSeeker, binds its first table to the grid and hides
 * most columns. Clicking a row shows that patient in the read-only property grid. Double-clicking
 * stores the patient and closes the dialog, after which the caller reads SelectedItem and
 * CardsInfo; CardsInfo takes the record tab texts from the grid's selected row.
 */
using System;
using System.Windows.Forms;
using PhoenixDLL.Class;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers;

namespace PhoenixDLL.GUI
{
    /// <summary>
    /// Deep Patient Seeker
    /// </summary>
    public partial class fr_DeepPatientSeeker : Form
    {
        /// <summary>
        /// Private member of the visible location.
        /// </summary>
        private System.Drawing.Point vVisibleLocation;

        /// <summary>
        /// Private member of the invisible location.
        /// </summary>
        private System.Drawing.Point vInvisibleLocation = new System.Drawing.Point(9000, 9000);

        /// <summary>
        /// Private member of the PatientManager.
        /// </summary>
        private PatientManager vPatientManager = new PatientManager();
        
        /// <summary>
        /// Constructor of the form.
        /// </summary>
        public fr_DeepPatientSeeker()
        {
            // Both inputs share one spot in gb_Seek. The text box's designer position becomes the
            // visible spot, and the picker starts at vInvisibleLocation, a point far outside the
            // 831 by 566 client area, which matches the default Profession option.
            InitializeComponent();
            //
            vVisibleLocation = tb_Text.Location;
            tb_Text.Location = vVisibleLocation;
            tb_Text.Dock = DockStyle.Fill;
            //
            dtp_Date.Location = vInvisibleLocation;
            dtp_Date.Dock = DockStyle.None;
        }

        /// <summary>
        /// Private method to instantiate some gui component parameters when search.
        /// </summary>
        private void SetColumnsOfDgv()
        {
            // This must run after each binding, since the grid builds its columns from the bound
            // table. Every name here must exist in the result table; otherwise Columns[name] gives
            // null and the call throws, which Click_Seek's catch reports. Columns not named here
            // stay visible under their table names.
            dgv_Result.Columns["id_Patient"].Visible = false;
            //
            dgv_Result.Columns["Lieu_Naissance"].HeaderText = "Lieu de naissance";
            dgv_Result.Columns["Lieu_Naissance"].Visible = false;
            dgv_Result.Columns["DateNaissance"].HeaderText = "Date de naissance";
            dgv_Result.Columns["Code_Postal"].HeaderText = "Code postal";
            dgv_Result.Columns["Code_Postal"].Visible = false;
            dgv_Result.Columns["Telephone_Professionel"].HeaderText = "Tel. Pro.";
            dgv_Result.Columns["Telephone_Professionel"].Visible = false;
            dgv_Result.Columns["Telephone_Prive"].HeaderText = "Tel. privé";
            dgv_Result.Columns["Telephone_Prive"].Visible = false;
            dgv_Result.Columns["Derniere_MAJ"].HeaderText = "Dernière màj";
            dgv_Result.Columns["Derniere_MAJ"].Visible = false;
            dgv_Result.Columns["Motif_1"].HeaderText = "Motif 1";
            dgv_Result.Columns["Motif_1"].Visible = false;
            dgv_Result.Columns["Motif_2"].HeaderText = "Motif 2";
            dgv_Result.Columns["Motif_2"].Visible = false;
            dgv_Result.Columns["id_Reputation"].Visible = false;
            dgv_Result.Columns["id_Medecin"].Visible = false;
            dgv_Result.Columns["id_Homeopathe"].Visible = false;
            // Hidden columns still hold their values: id_Patient is read on clicks, and the record
            // tab columns are read by CardsInfo.
            dgv_Result.Columns["FicheMedicale"].Visible = false;
            dgv_Result.Columns["Biodynamics"].Visible = false;
            dgv_Result.Columns["HE"].Visible = false;
            dgv_Result.Columns["FICHE_SUPPL_1"].Visible = false;
            dgv_Result.Columns["FICHE_SUPPL_2"].Visible = false;
            dgv_Result.Columns["FICHE_SUPPL_3"].Visible = false;
            dgv_Result.Columns["FICHE_SUPPL_4"].Visible = false;
            dgv_Result.Columns["rdvRemarques"].Visible = false;
            dgv_Result.Columns["id_honoraire"].Visible = false;
            dgv_Result.Columns["Kinergetique"].Visible = false;
            dgv_Result.Columns["Mauvais_Payeur"].Visible = false;
            dgv_Result.Columns["Dette_Patient"].Visible = false;
            dgv_Result.Columns["Honoraire"].Visible = false;
            dgv_Result.Columns["Adresse"].Visible = false;
            dgv_Result.Columns["Profession"].Visible = false;
            dgv_Result.Columns["Ville"].Visible = false;
            dgv_Result.Columns["Sexe"].Visible = false;
            dgv_Result.Columns["Mail"].Visible = false;
            dgv_Result.Columns["Prem_Consult"].Visible = false;
        }

        #region EVENT

        /// <summary>
        /// When a RadioButton change of state.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void Event_rb_CheckedChanged(object sender, EventArgs e)
        {
            // All five buttons share this handler, and it reads only which button is now checked,
            // so repeated runs for one switch give the same layout. Both inputs are reset first so
            // a value entered for one criterion is not reused by another.
            dtp_Date.Value = DateTime.Today;
            tb_Text.Text = "";
            //
            if (rb_Profession.Checked)
            {
                // Undocking comes before the move because a Fill-docked control is placed by its
                // parent's layout, which would override Location. The control being shown gets its
                // spot first and is then docked to fill the group.
                dtp_Date.Dock = DockStyle.None;
                dtp_Date.Location = vInvisibleLocation;
                gb_Seek.Text = "Profession:";
                tb_Text.Location = vVisibleLocation;
                tb_Text.Dock = DockStyle.Fill;
            }
            else if (rb_DateOfBirth.Checked)
            {
                // For date criteria the text box is hidden and the picker takes its place.
                tb_Text.Dock = DockStyle.None;
                tb_Text.Location = vInvisibleLocation;
                gb_Seek.Text = "Date de naissance:";
                dtp_Date.Location = vVisibleLocation;
                dtp_Date.Dock = DockStyle.Fill;
            }
            else if (rb_ZipCode.Checked)
            {
                dtp_Date.Dock = DockStyle.None;
                dtp_Date.Location = vInvisibleLocation;
                gb_Seek.Text = "Code postal:";
                tb_Text.Location = vVisibleLocation;
                tb_Text.Dock = DockStyle.Fill;
            }
            else if (rb_LastUpdate.Checked)
            {
                tb_Text.Dock = DockStyle.None;
                tb_Text.Location = vInvisibleLocation;
                gb_Seek.Text = "Dernière mise à jour:";
                dtp_Date.Location = vVisibleLocation;
                dtp_Date.Dock = DockStyle.Fill;
            }
            else if (rb_BirthPlace.Checked)
            {
                dtp_Date.Dock = DockStyle.None;
                dtp_Date.Location = vInvisibleLocation;
                gb_Seek.Text = "Lieu de naissance:";
                tb_Text.Location = vVisibleLocation;
                tb_Text.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// When the button Seek is clicked.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void Click_Seek(object sender, EventArgs e)
        {
            try
            {
                // ds starts as an empty DataSet, and the branch for the checked criterion replaces
                // it with the search result.
                System.Data.DataSet ds = new System.Data.DataSet();
                if (rb_Profession.Checked)
                {
                    // The text is passed with % appended: typing 75 sends 75%, and an empty box
                    // sends % alone.
                    ds = PatientSeeker.SeekByProfession(tb_Text.Text + "%");
                }
                else if (rb_DateOfBirth.Checked)
                {
                    // Date criteria pass the picker's DateTime; the text box is not read.
                    ds = PatientSeeker.SeekByDateOfBirth(dtp_Date.Value);
                }
                else if (rb_ZipCode.Checked)
                {
                    ds = PatientSeeker.SeekByZipCode(tb_Text.Text + "%");
                }
                else if (rb_LastUpdate.Checked)
                {
                    ds = PatientSeeker.SeekByLastUpdate(dtp_Date.Value);
                }
                else if (rb_BirthPlace.Checked)
                {
                    ds = PatientSeeker.SeekByPlaceOfBirth(tb_Text.Text + "%");
                }
                //
                dgv_Result.DataSource = null;
                // Binding the first table makes the grid generate one column per table column,
                // which SetColumnsOfDgv then relabels and hides.
                dgv_Result.DataSource = ds.Tables[0];
                SetColumnsOfDgv();
                // An empty result still binds and leaves an empty grid, then tells the user
                // nothing matched.
                if (ds.Tables[0].Rows.Count <= 0)
                {
                    MessageBox.Show("Aucun résultat!");
                }
            }
            catch (Exception E)
            {
                // Any failure during the search or the column setup, such as a table lacking an
                // expected column, is shown in a message box, and the grid keeps whatever state it
                // had reached.
                MessageBox.Show(E.Message,
                                "ERROR",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// When the user double click one of results.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void DoubleClick_DataGridView(object sender, EventArgs e)
        {
            // Nothing happens when the grid has no rows.
            if (dgv_Result.Rows.Count <= 0)
            {
                return;
            }
            //
            vPatientManager = PatientManager.Create((int)dgv_Result.SelectedRows[0].Cells["id_Patient"].Value);
            // The patient was loaded from the selected row's id_Patient, whose cell must hold a
            // boxed int for the cast. Assigning DialogResult closes a form shown with ShowDialog,
            // and the caller then reads SelectedItem and CardsInfo.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// When we click on an item on menu for Options.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void MenuClick_Options(object sender, EventArgs e)
        {
            // Opens the options dialog modally; nothing from it is read back here.
            fr_Options Option = new fr_Options();
            Option.ShowDialog();
        }

        /// <summary>
        /// Modify a patient by a context menu.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void Menu_ModifyPatient(object sender, EventArgs e) 
        {
            // The command acts on the selected row, which Event_DGV_MouseDown has already moved to
            // the clicked row.
            if (dgv_Result.SelectedRows.Count <= 0)
            {
                return;
            }
            // The editor gets its own PatientManager. vPatientManager and the bound grid data are
            // not changed here, so the listed values stay as fetched until the next search.
            PatientManager manager = PatientManager.Create((int)dgv_Result.SelectedRows[0].Cells["id_Patient"].Value);
            fr_PatientManager frame = new fr_PatientManager();
            frame.Text = "Modification de patient";
            frame.Manager = manager;
            // Update mode opens the editor on this existing patient; the height is set to 600 and
            // the width is kept.
            frame.Use = Use.Update;
            frame.Size = new System.Drawing.Size(frame.Size.Width, 600);
            frame.ShowDialog();
        }

        /// <summary>
        /// Select the good row with a right click.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">MouseEventArgs</param>
        private void Event_DGV_MouseDown(object sender, MouseEventArgs e)
        {
            // This runs for any mouse button before the context menu opens, so a right click first
            // moves the selection to the row under the pointer.
            DataGridView.HitTestInfo hitTest = dgv_Result.HitTest(e.X, e.Y);
            // RowIndex is -1 on headers and empty grid space, where the selection and the property
            // grid are left unchanged.
            if (hitTest.RowIndex > -1)
            {
                dgv_Result.ClearSelection();
                dgv_Result.Rows[hitTest.RowIndex].Selected = true;
                // The property grid is disabled in the designer, so it only displays the patient.
                // A new PatientManager is built from id_Patient on every click.
                pg_Patient.SelectedObject = PatientManager.Create((int)dgv_Result.SelectedRows[0].Cells["id_Patient"].Value);
            }
        }
        #endregion


        #region PROPERTIES
        /// <summary>
        /// Public property to get the selected patient.
        /// </summary>
        public PatientManager SelectedItem
        {
            get
            {
                // Until a double-click replaces it, this is the manager created by the field
                // initializer.
                return vPatientManager;
            }
        }

        /// <summary>
        /// Public property to get an all tab value of a patient.
        /// </summary>
        public CardsInfo CardsInfo
        {
            get
            {
                CardsInfo retour;
                // A positive IDPatient is taken to mean a patient was chosen; otherwise only
                // IsFilled is set, to false.
                retour = new CardsInfo();
                //
                if (vPatientManager.IDPatient > 0)
                {
                    // Tab texts come from the grid's currently selected row, not from
                    // vPatientManager. Each DBNull cell becomes an empty string, so a patient with
                    // no FicheMedicale gets empty Cards. Non-null cells must hold strings for the
                    // casts.
                    if (!System.DBNull.Value.Equals(dgv_Result.SelectedRows[0].Cells["Biodynamics"].Value))
                    {
                        retour.Biodynamics = (string)dgv_Result.SelectedRows[0].Cells["Biodynamics"].Value;
                    }
                    else
                    {
                        retour.Biodynamics = "";
                    }
                    if (!System.DBNull.Value.Equals(dgv_Result.SelectedRows[0].Cells["FicheMedicale"].Value))
                    {
                        retour.Cards = (string)dgv_Result.SelectedRows[0].Cells["FicheMedicale"].Value;
                    }
                    else
                    {
                        retour.Cards = "";
                    }
                    if (!System.DBNull.Value.Equals(dgv_Result.SelectedRows[0].Cells["HE"].Value))
                    {
                        retour.HE = (string)dgv_Result.SelectedRows[0].Cells["HE"].Value;
                    }
                    else
                    {
                        retour.HE = "";
                    }
                    // IsFilled is set before the remaining tabs are read; if a later cast throws,
                    // the exception leaves the getter and no object is returned.
                    retour.IsFilled = true;
                    if (!System.DBNull.Value.Equals(dgv_Result.SelectedRows[0].Cells["Kinergetique"].Value))
                    {
                        retour.Kinergetique = (string)dgv_Result.SelectedRows[0].Cells["Kinergetique"].Value;
                    }
                    else
                    {
                        retour.Kinergetique = "";
                    }
                    // FICHE_SUPPL_1 to FICHE_SUPPL_4 fill Tab1 to Tab4 in the same way.
                    if (!System.DBNull.Value.Equals(dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_1"].Value))
                    {
                        retour.Tab1 = (string)dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_1"].Value;
                    }
                    else
                    {
                        retour.Tab1 = "";
                    }
                    if (!System.DBNull.Value.Equals(dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_2"].Value))
                    {
                        retour.Tab2 = (string)dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_2"].Value;
                    }
                    else
                    {
                        retour.Tab2 = "";
                    }
                    if (!System.DBNull.Value.Equals(dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_3"].Value))
                    {
                        retour.Tab3 = (string)dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_3"].Value;
                    }
                    else
                    {
                        retour.Tab3 = "";
                    }
                    if (!System.DBNull.Value.Equals(dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_4"].Value))
                    {
                        retour.Tab4 = (string)dgv_Result.SelectedRows[0].Cells["FICHE_SUPPL_4"].Value;
                    }
                    else
                    {
                        retour.Tab4 = "";
                    }
                    return retour;
                }
                else
                {
                    // With no positive IDPatient, the tab fields keep the defaults of a new
                    // CardsInfo.
                    retour.IsFilled = false;
                    return retour;
                }
            }
        }
        #endregion
    }
}
