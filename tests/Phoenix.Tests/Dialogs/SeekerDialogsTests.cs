/*
 * Exercises the two patient search dialogs against a fresh test database. The quick seeker filters
 * as its name box changes, and the deep seeker searches by a chosen criterion when its button is
 * clicked. Patients come from PatientManagerTests.NewPatient, and extra columns are written by raw
 * SQL. Modal forms that the dialogs open are answered through Gui.Modal. The quick seeker's grid
 * is awaited with Gui.Until, because its rows are not there at once, while the deep seeker's grid
 * is checked right after each click.
 */
using System;
using System.Windows.Forms;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI;
using PhoenixDLL.GUI.Managers;
using PhoenixDLL.GUI.Seekers;
using Phoenix.Tests.PhoenixDLL;
using Xunit;

namespace Phoenix.Tests.Dialogs
{
    [Collection("Database")]
    public class SeekerDialogsTests
    {
        [Fact]
        public void PatientSeeker_ListsPicksAndAdds()
        {
            TestDatabase.Create();
            PatientManager lMartin = PatientManagerTests.NewPatient("Martin");
            // Medical card and HE columns are set by SQL only for Martin, so that the picked
            // patient's CardsInfo can be checked against known text.
            TestDatabase.Scalar("UPDATE Patient SET FicheMedicale = 'Fiche de Paul', HE = 'Huiles' WHERE id_Patient = @p1", lMartin.IDPatient);
            PatientManagerTests.NewPatient("Dubois");
            fr_PatientSeeker lSeeker = new fr_PatientSeeker();
            lSeeker.Show();

            // "MAR" prefixes MARTIN but not DUBOIS, so exactly one row is expected.
            lSeeker.tb_Name.Text = "MAR";
            // Gui.Until pumps messages for up to ten seconds until the grid holds one row, and
            // throws TimeoutException if it never does.
            Gui.Until(() => lSeeker.dgv_Results.Rows.Count == 1);
            // Compares visible headers in grid order; the other columns stay hidden.
            Assert.Equal(new[] { "Nom", "Prénom", "Date de naissance" }, VisibleHeaders(lSeeker.dgv_Results));
            // The name was given as "Martin" and is expected back in upper case.
            Assert.Equal("MARTIN", lSeeker.dgv_Results.Rows[0].Cells["Nom"].Value);

            // The double-click picks the grid's current row and loads a full PatientManager with
            // its links, as the following assertions check.
            Gui.DoubleClick(lSeeker.dgv_Results);
            PatientManager lPicked = lSeeker.SelectedItem;
            Assert.Equal(lMartin.IDPatient, lPicked.IDPatient);
            Assert.Equal(new DateTime(1970, 5, 6), lPicked.DateOfBirth);
            Assert.Equal(Sex.Homme, lPicked.Sex);
            Assert.Equal("DOCTEUR MARTIN", lPicked.MedecinTraitant.Nom);
            Assert.Equal("HOMÉO MARTIN", lPicked.Homeopathe.Nom);
            Assert.Equal("Réputation de Martin", lPicked.Reputation.Label);
            Assert.Equal("Mutuelle de Martin", lPicked.Mutuelle.Type);
            // CardsInfo is expected to be filled from the columns written by SQL above.
            Assert.True(lSeeker.CardsInfo.IsFilled);
            Assert.Equal("Fiche de Paul", lSeeker.CardsInfo.Cards);
            Assert.Equal("Huiles", lSeeker.CardsInfo.HE);

            // No patient name contains "Z", so the grid is expected to empty before the add menu
            // is used.
            lSeeker.tb_Name.Text = "Z";
            Gui.Until(() => lSeeker.dgv_Results.Rows.Count == 0);
            // The first context-menu item opens fr_PatientManager modally in Add mode, and the
            // answer fills it and clicks OK.
            Gui.Modal(() => lSeeker.dgv_Results.ContextMenuStrip.Items[0].PerformClick(), lForm =>
            {
                fr_PatientManager lManager = (fr_PatientManager)lForm;
                Assert.Equal(Use.Add, lManager.Use);
                lManager.Manager.FamillyName = "Zola";
                lManager.Manager.Surname = "Emile";
                // Reuses Martin's mutuelle instead of creating one.
                lManager.Manager.Mutuelle = lMartin.Mutuelle;
                Gui.Click(lManager, "OK");
            });
            // After the add, the grid is expected to show the new patient, stored in upper case.
            Gui.Until(() => lSeeker.dgv_Results.Rows.Count == 1);
            Assert.Equal("ZOLA", lSeeker.dgv_Results.Rows[0].Cells["Nom"].Value);
            lSeeker.Close();
        }

        /// <summary>
        /// Keeps the grid's column order, unlike MainWindowTests.Visible, which sorts.
        /// </summary>
        static string[] VisibleHeaders(DataGridView _Grid)
        {
            System.Collections.Generic.List<string> lHeaders = new System.Collections.Generic.List<string>();
            foreach (DataGridViewColumn lColumn in _Grid.Columns)
                if (lColumn.Visible)
                    lHeaders.Add(lColumn.HeaderText);
            return lHeaders.ToArray();
        }

        /// <summary>
        /// Each radio button selects one criterion, and each search is expected to find the one
        /// patient NewPatient made.
        /// </summary>
        [Fact]
        public void DeepPatientSeeker_FindsByEachCriterion()
        {
            TestDatabase.Create();
            PatientManagerTests.NewPatient("Leroy");
            fr_DeepPatientSeeker lSeeker = new fr_DeepPatientSeeker();
            lSeeker.Show();
            // Gui.Field reads the dialog's private fields, walking up the base types.
            TextBox lText = Gui.Field<TextBox>(lSeeker, "tb_Text");
            DateTimePicker lDate = Gui.Field<DateTimePicker>(lSeeker, "dtp_Date");
            DataGridView lGrid = Gui.Field<DataGridView>(lSeeker, "dgv_Result");

            // "Boul" occurs among NewPatient's fields only in the profession "Boulanger".
            lText.Text = "Boul";
            Gui.Click(lSeeker, "Rechercher");
            Assert.Equal("LEROY", lGrid.Rows[0].Cells["Nom"].Value);
            Gui.Field<RadioButton>(lSeeker, "rb_ZipCode").Checked = true;
            // "690" is a prefix of the zip code "69001".
            lText.Text = "690";
            Gui.Click(lSeeker, "Rechercher");
            Assert.Equal(1, lGrid.Rows.Count);
            Gui.Field<RadioButton>(lSeeker, "rb_BirthPlace").Checked = true;
            // "Ni" is a prefix of the birthplace "Nice".
            lText.Text = "Ni";
            Gui.Click(lSeeker, "Rechercher");
            Assert.Equal(1, lGrid.Rows.Count);
            Gui.Field<RadioButton>(lSeeker, "rb_DateOfBirth").Checked = true;
            // The patient's birth date, so this search expects a match.
            lDate.Value = new DateTime(1970, 5, 6);
            Gui.Click(lSeeker, "Rechercher");
            Assert.Equal(1, lGrid.Rows.Count);
            // The date is left at 1970-05-06 for this search, and one row is still expected.
            Gui.Field<RadioButton>(lSeeker, "rb_LastUpdate").Checked = true;
            Gui.Click(lSeeker, "Rechercher");
            Assert.Equal(1, lGrid.Rows.Count);

            // With this date no row is expected: the dialog shows a message box, whose text
            // Gui.MessageBox reads from its msgbox_text field before closing it.
            lDate.Value = new DateTime(2001, 1, 1);
            string lMessage = null;
            Gui.Modal(() => Gui.Click(lSeeker, "Rechercher"), Gui.MessageBox(t => lMessage = t));
            Assert.Equal("Aucun résultat!", lMessage);
            // The grid is expected to be cleared, not left with the previous result.
            Assert.Equal(0, lGrid.Rows.Count);
            lSeeker.Close();
        }

        [Fact]
        public void DeepPatientSeeker_ShowsPicksAndModifies()
        {
            TestDatabase.Create();
            PatientManager lLeroy = PatientManagerTests.NewPatient("Leroy");
            // Kinergetique is set by SQL only, so CardsInfo must read it from the database.
            TestDatabase.Scalar("UPDATE Patient SET Kinergetique = 'Séances' WHERE id_Patient = @p1", lLeroy.IDPatient);
            fr_DeepPatientSeeker lSeeker = new fr_DeepPatientSeeker();
            lSeeker.Show();
            DataGridView lGrid = Gui.Field<DataGridView>(lSeeker, "dgv_Result");
            Gui.Field<TextBox>(lSeeker, "tb_Text").Text = "Boul";
            Gui.Click(lSeeker, "Rechercher");

            // Presses the left button 5 pixels inside row 0, at half its height, after clearing
            // the selection, so that the mouse-down handler alone chooses the row shown.
            System.Drawing.Rectangle lRow = lGrid.GetRowDisplayRectangle(0, false);
            lGrid.ClearSelection();
            Gui.MouseDown(lGrid, MouseButtons.Left, lRow.X + 5, lRow.Y + lRow.Height / 2);
            // The property grid is expected to hold the patient of the pressed row.
            PatientManager lShown = (PatientManager)Gui.Field<PropertyGrid>(lSeeker, "pg_Patient").SelectedObject;
            Assert.Equal("LEROY", lShown.FamillyName);

            // The modify menu opens fr_PatientManager in Update mode; the city change must reach
            // the database, as Create reads it back.
            Gui.Modal(() => Gui.Field<ToolStripMenuItem>(lSeeker, "tsmi_ModifyPatient").PerformClick(), lForm =>
            {
                fr_PatientManager lManager = (fr_PatientManager)lForm;
                Assert.Equal(Use.Update, lManager.Use);
                lManager.Manager.City = "Brest";
                Gui.Click(lManager, "OK");
            });
            Assert.Equal("Brest", PatientManager.Create(lLeroy.IDPatient).City);

            // The options menu opens fr_Options, which the answer cancels.
            Gui.Modal(() => Gui.Field<ToolStripMenuItem>(lSeeker, "tsmi_Options").PerformClick(), lForm =>
            {
                Assert.IsType<fr_Options>(lForm);
                Gui.Click(lForm, "Annuler");
            });

            // A double-click on the grid is expected to close the dialog with OK and expose the
            // chosen patient.
            Gui.DoubleClick(lGrid);
            Assert.Equal(DialogResult.OK, lSeeker.DialogResult);
            Assert.Equal(lLeroy.IDPatient, lSeeker.SelectedItem.IDPatient);
            Assert.Equal("Séances", lSeeker.CardsInfo.Kinergetique);
            // No medical card was set for this patient, so Cards is expected to be an empty string
            // rather than null.
            Assert.Equal("", lSeeker.CardsInfo.Cards);
            lSeeker.Close();
        }
    }
}
