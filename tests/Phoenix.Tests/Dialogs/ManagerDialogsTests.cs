/*
 * Drives the add, update and delete dialogs for doctors, drug types, drugs, mutuelles, reputations
 * and meetings as a user would, then checks what reached the database. Gui.Modal shows a dialog
 * and hands the open form to a callback, plus further callbacks for the dialogs or message boxes
 * opened from it. Run wraps that for the plain case: fill the property grid, then press OK. Each
 * test starts with TestDatabase.Create and reloads records by ID through the managers' Create or
 * raw SQL, so assertions test what was stored rather than the objects in memory.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Managers.Root;
using PhoenixDLL.GUI.Seekers;
using PhoenixDLL.GUI.Seekers.Root;
using Phoenix.Tests.PhoenixDLL;
using Xunit;

namespace Phoenix.Tests.Dialogs
{
    /// <summary>
    /// xUnit does not run tests of the same collection in parallel, which these need because they
    /// share one database file and Options.Instance.
    /// </summary>
    [Collection("Database")]
    public class ManagerDialogsTests
    {
        /// <summary>
        /// Shows the dialog, lets _Fill work on it, then presses OK
        /// </summary>
        static void Run(fr_RootManager _Dialog, Action<PropertyGrid> _Fill)
        {
            Gui.Modal(() => _Dialog.ShowDialog(), lForm =>
            {
                // The property grid is fetched by its field name before OK, so a callback can open
                // property editors in it first.
                _Fill(Gui.Field<PropertyGrid>(lForm, "pg_PropertyGrid"));
                Gui.Click(lForm, "OK");
            });
        }

        static int Count(string _Table)
        {
            // The table name is concatenated, not bound, so only the fixed names in these tests
            // are passed.
            return Convert.ToInt32(TestDatabase.Scalar("SELECT COUNT(*) FROM " + _Table));
        }

        [Fact]
        public void Doctor_AddUpdateDelete()
        {
            TestDatabase.Create();
            DoctorManager lDoctor = new DoctorManager { Nom = "Lemaire", Prenom = "Paul" };
            Run(new fr_DoctorManager { Use = Use.Add, Manager = lDoctor }, g => { });
            // Reloading by ID shows the save uppercased the family name, "Lemaire" being stored as
            // "LEMAIRE".
            lDoctor = DoctorManager.Create(lDoctor.ID);
            Assert.Equal("LEMAIRE", lDoctor.Nom);
            lDoctor.Ville = "Lille";
            Run(new fr_DoctorManager { Use = Use.Update, Manager = lDoctor }, g => { });
            Assert.Equal("Lille", DoctorManager.Create(lDoctor.ID).Ville);
            Run(new fr_DoctorManager { Use = Use.Delete, Manager = lDoctor }, g => { });
            // After the delete no doctor row is left in Medecin.
            Assert.Equal(0, Count("Medecin"));
        }

        [Fact]
        public void DrugsType_AddUpdateDeleteWithTheRemarkEditor()
        {
            TestDatabase.Create();
            DrugsTypeManager lType = new DrugsTypeManager { Type = "Granules" };
            Run(new fr_DrugsTypeManager { Use = Use.Add, Manager = lType }, lGrid =>
                Gui.Modal(() => Gui.EditProperty(lGrid, "Remarques"), lEditor =>
                {
                    // The remark holds a CR LF pair, so the assertion also checks that the line
                    // break survives the editor and the save.
                    lEditor.Controls.OfType<TextBox>().First().Text = "Trois fois\r\npar jour";
                    Gui.Click(lEditor, "OK");
                }));
            Assert.Equal("Trois fois\r\npar jour", DrugsTypeManager.Create(lType.ID).Remark);
            lType.Type = "Gouttes";
            Run(new fr_DrugsTypeManager { Use = Use.Update, Manager = lType }, g => { });
            Assert.Equal("Gouttes", DrugsTypeManager.Create(lType.ID).Type);
            Run(new fr_DrugsTypeManager { Use = Use.Delete, Manager = lType }, g => { });
            Assert.Equal(0, Count("Type_Medicament"));
        }

        [Fact]
        public void Drugs_RefusesNoTypeThenPicksOne()
        {
            TestDatabase.Create();
            DrugsTypeManager lType = new DrugsTypeManager { Type = "Granules" };
            // The type is stored directly, without a dialog, so that the drug dialog's type seeker
            // has one row to offer.
            lType.Add();
            DrugsManager lDrug = new DrugsManager { Name = "Arnica" };
            string lMessage = null;
            // The refusal leaves the dialog open, so that the type is picked in it and OK pressed again
            Gui.Modal(() => new fr_DrugsManager { Use = Use.Add, Manager = lDrug }.ShowDialog(), lForm =>
            {
                // This first OK has no type; the refusal comes as a message box taken by the
                // Gui.MessageBox callback, and nothing is written.
                Gui.Click(lForm, "OK");
                Assert.Equal(0, Count("Medicament"));
                Assert.True(lForm.Visible);
                // Editing the type property opens the seeker, which the last callback receives.
                Gui.EditProperty(Gui.Field<PropertyGrid>(lForm, "pg_PropertyGrid"), "Type de médicament");
                Gui.Click(lForm, "OK");
            }, Gui.MessageBox(t => lMessage = t), lSeeker =>
            {
                DataGridView lRows = ((fr_RootSeeker)lSeeker).dgv_Results;
                Assert.Equal("Granules", lRows.Rows[0].Cells["Type"].Value);
                // Double-clicking the only row picks "Granules"; the second OK then saves the
                // drug.
                Gui.DoubleClick(lRows);
            });
            Assert.Equal("Veuillez choisir un type pour ce médicament!", lMessage);
            Assert.Equal(lType.ID, lDrug.DrugsType.ID);
            // Checks the stored foreign key as well as the manager's DrugsType.
            Assert.Equal(lType.ID, Convert.ToInt32(TestDatabase.Scalar("SELECT id_Type FROM Medicament WHERE id_Medicament = @p1", lDrug.ID)));
            lDrug = DrugsManager.Create(lDrug.ID);
            lDrug.Name = "Arnica 9CH";
            Run(new fr_DrugsManager { Use = Use.Update, Manager = lDrug }, g => { });
            Assert.Equal("Arnica 9CH", DrugsManager.Create(lDrug.ID).Name);
            // After an update that changes only the name, the drug still has its type.
            Assert.Equal("Granules", DrugsManager.Create(lDrug.ID).DrugsType.Type);
            Run(new fr_DrugsManager { Use = Use.Delete, Manager = lDrug }, g => { });
            Assert.Equal(0, Count("Medicament"));
        }

        [Fact]
        public void MutuelleAndReputation_AddUpdateDelete()
        {
            TestDatabase.Create();
            MutuelleManager lMutuelle = new MutuelleManager { Type = "MAAF" };
            Run(new fr_MutuelleManager { Use = Use.Add, Manager = lMutuelle }, g => { });
            // Prix is set behind the dialog, in the Honoraire row with the mutuelle's ID, to check
            // that an update of the type leaves that column at 40.
            TestDatabase.Scalar("UPDATE Honoraire SET Prix = 40 WHERE id_honoraire = @p1", lMutuelle.ID);
            lMutuelle = MutuelleManager.Create(lMutuelle.ID);
            lMutuelle.Type = "MACIF";
            Run(new fr_MutuelleManager { Use = Use.Update, Manager = lMutuelle }, g => { });
            Assert.Equal("MACIF", MutuelleManager.Create(lMutuelle.ID).Type);
            Assert.Equal(40, Convert.ToInt32(TestDatabase.Scalar("SELECT Prix FROM Honoraire")));
            Run(new fr_MutuelleManager { Use = Use.Delete, Manager = lMutuelle }, g => { });
            Assert.Equal(0, Count("Honoraire"));

            ReputationManager lReputation = new ReputationManager { Label = "Ponctuel" };
            Run(new fr_ReputationManager { Use = Use.Add, Manager = lReputation }, g => { });
            // The reputation is updated from the object the add left, without a reload.
            lReputation.Label = "Bavard";
            Run(new fr_ReputationManager { Use = Use.Update, Manager = lReputation }, g => { });
            Assert.Equal("Bavard", ReputationManager.Create(lReputation.ID).Label);
            Run(new fr_ReputationManager { Use = Use.Delete, Manager = lReputation }, g => { });
            Assert.Equal(0, Count("Reputation"));
        }

        [Fact]
        public void Meeting_PicksItsPatientThenAddsUpdatesDeletes()
        {
            TestDatabase.Create();
            PatientManager lPatient = PatientManagerTests.NewPatient("Fabre");
            MeetingManager lMeeting = new MeetingManager { Start = new DateTime(2025, 2, 3, 9, 0, 0), End = new DateTime(2025, 2, 3, 10, 0, 0), Title = "Suivi" };
            // fr_MeetingManager takes its manager through MeetingManager, not Manager.
            Run(new fr_MeetingManager { Use = Use.Add, MeetingManager = lMeeting }, lGrid =>
                Gui.Modal(() => Gui.EditProperty(lGrid, "Patient"), lForm =>
                {
                    fr_PatientSeeker lSeeker = (fr_PatientSeeker)lForm;
                    lSeeker.tb_Name.Text = "Fab";
                    // The seeker fills its results after the name changes, so the test waits until
                    // the prefix "Fab" leaves exactly one row before double-clicking it.
                    Gui.Until(() => lSeeker.dgv_Results.Rows.Count == 1);
                    Gui.DoubleClick(lSeeker.dgv_Results);
                }));
            Assert.Equal(lPatient.IDPatient, lMeeting.Patient.IDPatient);
            // The meeting's ID is read from RendezVous by the patient's ID before it is updated.
            lMeeting.IDMeeting = Convert.ToInt32(TestDatabase.Scalar("SELECT id_Rdv FROM RendezVous WHERE id_Patient = @p1", lPatient.IDPatient));
            lMeeting.Title = "Contrôle";
            Run(new fr_MeetingManager { Use = Use.Update, MeetingManager = lMeeting }, g => { });
            Assert.Equal("Contrôle", MeetingManager.Create(lMeeting.IDMeeting).Title);
            Run(new fr_MeetingManager { Use = Use.Delete, MeetingManager = lMeeting }, g => { });
            Assert.Equal(0, Count("RendezVous"));
        }
    }
}
