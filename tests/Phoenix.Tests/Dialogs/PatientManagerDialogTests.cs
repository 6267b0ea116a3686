/*
 * Checks the patient dialog from the user's side: that it refuses a patient with no name or no
 * mutuelle, that doctors, reputation and mutuelle are picked through the seekers opened by the
 * grid's property editors (including ones added from inside those seekers), and that an update is
 * saved. PickDoctor builds the seeker callback shared by the doctor fields.
 */
using System;
using System.Windows.Forms;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers;
using Phoenix.Tests.PhoenixDLL;
using Xunit;

namespace Phoenix.Tests.Dialogs
{
    [Collection("Database")]
    public class PatientManagerDialogTests
    {
        [Fact]
        public void Add_RefusesAMissingNameOrMutuelle()
        {
            TestDatabase.Create();
            fr_PatientManager lDialog = new fr_PatientManager { Use = Use.Add, Manager = new PatientManager() };
            string lNoName = null, lNoMutuelle = null;
            // Each OK that is refused raises a message box, taken in order by the two
            // Gui.MessageBox callbacks: the first for the missing name, the second for the missing
            // mutuelle.
            Gui.Modal(() => lDialog.ShowDialog(), lForm =>
            {
                Gui.Click(lForm, "OK");
                lDialog.Manager.FamillyName = "Simon";
                lDialog.Manager.Surname = "Léa";
                Gui.Click(lForm, "OK");
                // After the second refusal the dialog is still open, so it is closed without
                // saving.
                lForm.Close();
            }, Gui.MessageBox(t => lNoName = t), Gui.MessageBox(t => lNoMutuelle = t));
            Assert.Equal("Un patient ne peut être sans nom ou sans prénom!", lNoName);
            Assert.Equal("Veuillez choisir une mutuelle car un patient ne peut être sans mutuelle!", lNoMutuelle);
            Assert.Equal(0, Convert.ToInt32(TestDatabase.Scalar("SELECT COUNT(*) FROM Patient")));
        }

        [Fact]
        public void Add_PicksDoctorsReputationAndMutuelleThroughTheEditors()
        {
            TestDatabase.Create();
            new DoctorManager { Nom = "Dupont", Prenom = "Jean", IsMedecin = true }.Add();
            // Durand is only a homeopath, so the "D" search below, limited to doctors, lists
            // Dupont alone.
            new DoctorManager { Nom = "Durand", Prenom = "Marc", IsHomeo = true }.Add();
            new MutuelleManager { Type = "MGEN" }.Add();
            fr_PatientManager lDialog = new fr_PatientManager { Use = Use.Add, Manager = new PatientManager { FamillyName = "Simon", Surname = "Léa" } };
            PropertyGrid lGrid = Gui.Field<PropertyGrid>(lDialog, "pg_PropertyGrid");

            Gui.Modal(() => lDialog.ShowDialog(), lForm =>
            {
                // PickDoctor's callback is given straight to Gui.Modal to handle the seeker opened
                // by the property.
                Gui.Modal(() => Gui.EditProperty(lGrid, "4.1- Médecin traitant"), PickDoctor("D", true, false, "DUPONT"));
                Gui.Modal(() => Gui.EditProperty(lGrid, "4.2- Homéopathe"), lSeeker =>
                {
                    // The first item of the results' context menu opens a doctor dialog in Add
                    // mode, handled by the nested callback.
                    Gui.Modal(() => ((fr_DoctorSeeker)lSeeker).dgv_Results.ContextMenuStrip.Items[0].PerformClick(), lAdd =>
                    {
                        fr_DoctorManager lManager = (fr_DoctorManager)lAdd;
                        Assert.Equal(Use.Add, lManager.Use);
                        lManager.Manager.Nom = "Hahn";
                        lManager.Manager.Prenom = "Anne";
                        lManager.Manager.IsHomeo = true;
                        Gui.Click(lManager, "OK");
                    });
                    // The seeker is already open here, so PickDoctor's callback is called directly
                    // to pick the doctor just added.
                    PickDoctor("Ha", false, true, "HAHN")(lSeeker);
                });
                Gui.Modal(() => Gui.EditProperty(lGrid, "4.3- Réputation"), lSeeker =>
                {
                    Gui.Modal(() => Gui.Click(lSeeker, "Ajouter..."), lAdd =>
                    {
                        ((fr_ReputationManager)lAdd).Manager.Label = "Fidèle";
                        Gui.Click(lAdd, "OK");
                    });
                    ComboBox lList = Gui.Field<ComboBox>(lSeeker, "cb_Reput");
                    // The reputation list holds only the one added through "Ajouter...".
                    Assert.Equal(1, lList.Items.Count);
                    lList.SelectedIndex = 0;
                    Gui.Click(lSeeker, "OK");
                });
                Gui.Modal(() => Gui.EditProperty(lGrid, "4.4- Mutuelle"), lSeeker =>
                {
                    fr_MutuelleSeeker lMutuelles = (fr_MutuelleSeeker)lSeeker;
                    Gui.Until(() => lMutuelles.dgv_Results.Rows.Count == 1);
                    Gui.DoubleClick(lMutuelles.dgv_Results);
                });
                Gui.Click(lForm, "OK");
            });

            // The dialog's add leaves the new ID on its manager, so the patient is reloaded from
            // the database by that ID.
            PatientManager lAdded = PatientManager.Create(lDialog.Manager.IDPatient);
            Assert.Equal("SIMON", lAdded.FamillyName);
            Assert.Equal("DUPONT", lAdded.MedecinTraitant.Nom);
            Assert.Equal("HAHN", lAdded.Homeopathe.Nom);
            Assert.Equal("Fidèle", lAdded.Reputation.Label);
            Assert.Equal("MGEN", lAdded.Mutuelle.Type);
        }

        /// <summary>
        /// Types a name prefix and a role into fr_DoctorSeeker and double-clicks the one doctor
        /// listed
        /// </summary>
        static Action<Form> PickDoctor(string _Name, bool _Medecin, bool _Homeo, string _Expected)
        {
            // Returning a callback lets the same steps either be passed to Gui.Modal or run on a
            // seeker that is already open.
            return lForm =>
            {
                fr_DoctorSeeker lSeeker = (fr_DoctorSeeker)lForm;
                lSeeker.cb_Medecin.Checked = _Medecin;
                lSeeker.cb_Homeo.Checked = _Homeo;
                lSeeker.tb_Name.Text = _Name;
                // The wait checks the name as well as the count, so a single row left over from an
                // earlier filter is not taken.
                Gui.Until(() => lSeeker.dgv_Results.Rows.Count == 1 && (string)lSeeker.dgv_Results.Rows[0].Cells["Nom"].Value == _Expected);
                Gui.DoubleClick(lSeeker.dgv_Results);
                // SelectedItem shows which doctor the double-click handed back to the dialog.
                Assert.Equal(_Expected, lSeeker.SelectedItem.Nom);
            };
        }

        [Fact]
        public void Update_SavesTheChanges()
        {
            TestDatabase.Create();
            PatientManager lPatient = PatientManagerTests.NewPatient("Garnier");
            fr_PatientManager lDialog = new fr_PatientManager { Use = Use.Update, Manager = PatientManager.Create(lPatient.IDPatient) };
            Gui.Modal(() => lDialog.ShowDialog(), lForm =>
            {
                lDialog.Manager.Mail = "garnier@phoenix.test";
                Gui.Click(lForm, "OK");
            });
            // The dialog closes itself with OK after a successful update.
            Assert.Equal(DialogResult.OK, lDialog.DialogResult);
            Assert.Equal("garnier@phoenix.test", PatientManager.Create(lPatient.IDPatient).Mail);
        }
    }
}
