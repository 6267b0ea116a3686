/*
 * Drives the PhoenixMoney main window over a seeded database. It checks today's meetings, the
 * debtors list, the state shown for a chosen meeting, payments taken off debts from both tabs, and
 * the menu dialogs. OpenWindow writes three patients and four meetings by SQL, so ids 1 to 3 stand
 * for MARTIN, MOREAU and PETIT, and meeting 1 is MARTIN's meeting today. Grid rows are chosen
 * through DoubleClickRow, and message boxes are answered and read through Gui.Modal with
 * Gui.MessageBox.
 */
using System;
using System.Windows.Forms;
using PhoenixDLL.Class.Managers;
using PhoenixDLL.GUI;
using PhoenixMoney.GUI;
using Xunit;

namespace Phoenix.Tests.PhoenixMoney
{
    [Collection("Database")]
    public class MainWindowTests
    {
        /// <summary>
        /// MARTIN (debt 60, fee 40) and MOREAU (no debt) have a meeting today, PETIT (debt 25, a
        /// bad payer) had one in January; the window is then opened.
        /// </summary>
        static fr_Main OpenWindow()
        {
            // Seeds one mutuelle; the patients MARTIN (fee 40, debt 60), MOREAU (fee 50, no debt)
            // and PETIT (fee 45, debt 25, bad payer); and four meetings. Today at 09:00 is
            // MARTIN's, neither attended nor paid; today at 11:00 is MOREAU's, attended and paid.
            // PETIT's on 10 January 2025 was not attended. MARTIN's on 10 February 2025 was
            // attended but not paid.
            TestDatabase.Create();
            // Today's date in the database's text form, joined to the times by || in the SQL.
            string lToday = DateTime.Today.ToString("yyyy-MM-dd");
            TestDatabase.Scalar("INSERT INTO Honoraire (Type) VALUES ('MGEN');"
                + "INSERT INTO Patient (Nom, Prenom, id_honoraire, Honoraire, Dette_Patient, Mauvais_Payeur) VALUES"
                + " ('MARTIN', 'Paul', 1, 40, 60, 0), ('MOREAU', 'Eve', 1, 50, 0, 0), ('PETIT', 'Luc', 1, 45, 25, 1);"
                + "INSERT INTO RendezVous (id_Patient, Debut, Fin, came_to_rdv, a_paye) VALUES"
                + " (1, @p1 || ' 09:00:00', @p1 || ' 10:00:00', 0, 0), (2, @p1 || ' 11:00:00', @p1 || ' 12:00:00', 1, 1),"
                + " (3, '2025-01-10 14:00:00', '2025-01-10 15:00:00', 0, 0), (1, '2025-02-10 14:00:00', '2025-02-10 15:00:00', 1, 0)", lToday);
            fr_Main lMain = new fr_Main();
            lMain.Show();
            // Gives the window 100 ms of message pumping to finish loading.
            Gui.Pump(100);
            return lMain;
        }

        static DataGridView Grid(fr_Main _Main, string _Name)
        {
            return Gui.Field<DataGridView>(_Main, _Name);
        }

        /// <summary>
        /// Sets the current cell and the selection before the double-click, so the handler works on
        /// that row.
        /// </summary>
        static void DoubleClickRow(DataGridView _Grid, int _Row)
        {
            _Grid.CurrentCell = _Grid.Rows[_Row].Cells["Nom"];
            _Grid.Rows[_Row].Selected = true;
            Gui.DoubleClick(_Grid);
        }

        /// <summary>
        /// Sorted, so the comparison ignores column order.
        /// </summary>
        static string[] Visible(DataGridView _Grid)
        {
            System.Collections.Generic.List<string> lHeaders = new System.Collections.Generic.List<string>();
            foreach (DataGridViewColumn lColumn in _Grid.Columns)
                if (lColumn.Visible)
                    lHeaders.Add(lColumn.HeaderText);
            lHeaders.Sort();
            return lHeaders.ToArray();
        }

        [Fact]
        public void Start_ListsTodaysMeetingsAndTheDebtors()
        {
            fr_Main lMain = OpenWindow();
            Assert.Equal("Aujourd'hui", Gui.Field<TabControl>(lMain, "tc_General").SelectedTab.Text);
            DataGridView lToday = Grid(lMain, "dgv_Today");
            // Only today's two meetings are listed, MARTIN's first.
            Assert.Equal(2, lToday.Rows.Count);
            Assert.Equal(new[] { "Début", "Fin", "Nom", "Prénom" }, Visible(lToday));
            Assert.Equal("MARTIN", lToday.Rows[0].Cells["Nom"].Value);
            Gui.Field<TabControl>(lMain, "tc_General").SelectedIndex = 1;
            Gui.Pump(100);
            DataGridView lDebts = Grid(lMain, "dgv_Dettes");
            // The debtors are MARTIN and PETIT; MOREAU, with no debt, is left out.
            Assert.Equal(2, lDebts.Rows.Count);
            Assert.Equal(new[] { "Dette", "Nom", "Prénom" }, Visible(lDebts));
            lMain.Close();
        }

        [Fact]
        public void Start_OnAFileThatIsNoDatabase_SaysSo()
        {
            string lPath = TestDatabase.Create();
            System.IO.File.WriteAllText(lPath, "Ceci n'est pas une base de données.");
            fr_Main lMain = new fr_Main();
            string lMessage = null;
            // The first new form is the window itself, left as it is; then the error message box
            // is read and a second message box is closed.
            Gui.Modal(() => lMain.Show(), lItself => { }, Gui.MessageBox(t => lMessage = t), Gui.MessageBox(t => { }));
            Assert.StartsWith("Erreur au niveau de la base de données: ", lMessage);
            lMain.Close();
        }

        [Fact]
        public void DoubleClickOnAMeeting_ShowsThePatientsState()
        {
            fr_Main lMain = OpenWindow();
            DoubleClickRow(Grid(lMain, "dgv_Today"), 0);
            // Row 0 is MARTIN, whose meeting today was neither attended nor paid.
            Assert.Equal("Gestion de Paul MARTIN", Gui.Field<Label>(lMain, "lbl_Nom_Prenom").Text);
            Assert.Equal("Dette: 60 € Hon: 40€", Gui.Field<Label>(lMain, "lbl_Sur").Text);
            Assert.True(Gui.Field<RadioButton>(lMain, "rb_Came_No").Checked);
            Assert.True(Gui.Field<RadioButton>(lMain, "rb_Payed_No").Checked);
            Assert.True(Gui.Field<RadioButton>(lMain, "rb_BadPayeur_No").Checked);
            Assert.True(Gui.Field<RadioButton>(lMain, "rb_Payed_Yes").Enabled);

            string lMessage = null;
            // Row 1 is MOREAU, with no debt and a paid meeting, so a message says so and the
            // payment radios are locked on Yes.
            Gui.Modal(() => DoubleClickRow(Grid(lMain, "dgv_Today"), 1), Gui.MessageBox(t => lMessage = t));
            Assert.Equal("Le patient n'a aucune dette. Il a déjà payé ses rendez-vous!", lMessage);
            Assert.True(Gui.Field<RadioButton>(lMain, "rb_Payed_Yes").Checked);
            Assert.False(Gui.Field<RadioButton>(lMain, "rb_Payed_Yes").Enabled);
            Assert.False(Gui.Field<RadioButton>(lMain, "rb_Payed_No").Enabled);
            Assert.True(Gui.Field<RadioButton>(lMain, "rb_Came_Yes").Checked);
            lMain.Close();
        }

        [Fact]
        public void TabChange_KeepsTheChosenMeeting()
        {
            fr_Main lMain = OpenWindow();
            // Chooses MOREAU, then changes tab away and back; the update must still apply to his
            // meeting, leaving MARTIN's debt and meeting as they were.
            Gui.Modal(() => DoubleClickRow(Grid(lMain, "dgv_Today"), 1), Gui.MessageBox(t => { }));
            Gui.Field<TabControl>(lMain, "tc_General").SelectedIndex = 1;
            Gui.Field<TabControl>(lMain, "tc_General").SelectedIndex = 0;
            Gui.Field<TextBox>(lMain, "tb_APayer").Text = "0";
            Gui.Modal(() => Gui.Click(lMain, "Effectuer les modifications"), Gui.MessageBox(t => { }));
            Assert.Equal(0, PatientManager.Create(2).Debt);
            Assert.Equal(60, PatientManager.Create(1).Debt);
            Assert.False(MeetingManager.Create(1).Came);
            lMain.Close();
        }

        [Fact]
        public void Modifications_TakeThePaymentOffTheDebt()
        {
            fr_Main lMain = OpenWindow();
            TextBox lPaid = Gui.Field<TextBox>(lMain, "tb_APayer");
            DoubleClickRow(Grid(lMain, "dgv_Today"), 0);
            Gui.Field<RadioButton>(lMain, "rb_Payed_Yes").Checked = true;
            Gui.Field<RadioButton>(lMain, "rb_Came_Yes").Checked = true;
            Gui.Field<RadioButton>(lMain, "rb_BadPayeur_Yes").Checked = true;
            Assert.True(lPaid.Enabled);

            string lRefused = null;
            // A non-numeric payment is refused with a message.
            lPaid.Text = "vingt";
            Gui.Modal(() => Gui.Click(lMain, "Effectuer les modifications"), Gui.MessageBox(t => lRefused = t));
            Assert.Equal("Veuillez n'entrer que des chiffre pour le payemenet de la dette!", lRefused);

            // Gives MOREAU a debt of 50 and an unpaid meeting, for his step below.
            TestDatabase.Scalar("UPDATE Patient SET Dette_Patient = 50 WHERE id_Patient = 2; UPDATE RendezVous SET a_paye = 0 WHERE id_Rdv = 2");
            // A payment of 25 on MARTIN's debt of 60 is expected to leave 35 and to store the
            // attended, paid and bad-payer choices.
            lPaid.Text = "25";
            string lDone = null;
            Gui.Modal(() => Gui.Click(lMain, "Effectuer les modifications"), Gui.MessageBox(t => lDone = t));
            Assert.Equal("Mise à jour effectuée!", lDone);
            PatientManager lMartin = PatientManager.Create(1);
            Assert.Equal(35, lMartin.Debt);
            Assert.Equal("Dette: 35€  Hon: 40€", Gui.Field<Label>(lMain, "lbl_Sur").Text);
            Assert.Equal(true, TestDatabase.Scalar("SELECT Mauvais_Payeur FROM Patient WHERE id_Patient = 1"));
            MeetingManager lMeeting = MeetingManager.Create(1);
            Assert.True(lMeeting.Came);
            Assert.True(lMeeting.Payed);

            // MOREAU has not paid: the 25 still in the box is not taken off his debt
            DoubleClickRow(Grid(lMain, "dgv_Today"), 1);
            Assert.True(Gui.Field<RadioButton>(lMain, "rb_Payed_No").Checked);
            Gui.Modal(() => Gui.Click(lMain, "Effectuer les modifications"), Gui.MessageBox(t => { }));
            Assert.Equal(50, PatientManager.Create(2).Debt);

            // 100 paid against a debt of 35 is expected to leave 0, not a negative debt.
            DoubleClickRow(Grid(lMain, "dgv_Today"), 0);
            lPaid.Text = "100";
            Gui.Modal(() => Gui.Click(lMain, "Effectuer les modifications"), Gui.MessageBox(t => { }));
            Assert.Equal(0, PatientManager.Create(1).Debt);
            lMain.Close();
        }

        [Fact]
        public void Debts_ArePaidFromTheSecondTab()
        {
            fr_Main lMain = OpenWindow();
            Gui.Field<TabControl>(lMain, "tc_General").SelectedIndex = 1;
            DataGridView lDebts = Grid(lMain, "dgv_Dettes");
            // Row 1 of the debtors grid is PETIT, whose name the pay button then shows.
            DoubleClickRow(lDebts, 1);
            Button lPay = Gui.Field<Button>(lMain, "btn_Pay");
            TextBox lAmount = Gui.Field<TextBox>(lMain, "tb_DebtPayed");
            Assert.Equal("Luc PETIT paye!", lPay.Text);

            string lMessage = null;
            lAmount.Text = "dix";
            // Non-numeric text and 30, which exceeds PETIT's debt of 25, are both refused, and the
            // debt stays 25.
            Gui.Modal(() => lPay.PerformClick(), Gui.MessageBox(t => lMessage = t));
            Assert.Equal("Veuillez n'entrer que des chiffres dans la case de payement!", lMessage);
            lAmount.Text = "30";
            Gui.Modal(() => lPay.PerformClick(), Gui.MessageBox(t => lMessage = t));
            Assert.Equal("Le patient paye plus qu'il ne doit.\r\nIl doit 25€ et il paye 30€", lMessage);
            Assert.Equal(25, PatientManager.Create(3).Debt);

            lAmount.Text = "10";
            // No Modal here: a valid payment of 10 is expected to show no message box, leave a
            // debt of 15, reset the button and update the grid cell.
            lPay.PerformClick();
            Assert.Equal(15, PatientManager.Create(3).Debt);
            Assert.Equal("Accepter", lPay.Text);
            Assert.False(lPay.Enabled);
            Assert.Equal(15, lDebts.Rows[1].Cells["Dette_Patient"].Value);
            lMain.Close();
        }

        [Fact]
        public void MenuHandlers_RefreshAndOpenTheirDialogs()
        {
            fr_Main lMain = OpenWindow();
            // Gives MOREAU a debt of 5, so the refreshed debtors grid is expected to hold all
            // three patients.
            TestDatabase.Scalar("UPDATE Patient SET Dette_Patient = 5 WHERE id_Patient = 2");
            Gui.Field<ToolStripMenuItem>(lMain, "tsMenu_Refresh").PerformClick();
            Assert.Equal(3, Grid(lMain, "dgv_Dettes").Rows.Count);

            int lUnpaid = 0, lUncame = 0;
            // The unpaid-meetings history is expected to hold two rows.
            Gui.Modal(() => Gui.Field<ToolStripMenuItem>(lMain, "tsMenu_NonPayedHistory").PerformClick(), lForm =>
            {
                Assert.Equal("Rendez-vous non payés...", lForm.Text);
                lUnpaid = ((fr_HistoryNonCameMeeting)lForm).dgv_History.Rows.Count;
                lForm.Close();
            });
            // The not-attended history is expected to hold only PETIT's January meeting.
            Gui.Modal(() => Gui.Field<ToolStripMenuItem>(lMain, "tsMenu_Uncame").PerformClick(), lForm =>
            {
                DataGridView lRows = ((fr_HistoryNonCameMeeting)lForm).dgv_History;
                lUncame = lRows.Rows.Count;
                Assert.Equal("PETIT", lRows.Rows[0].Cells["Nom"].Value);
                Assert.Equal(new DateTime(2025, 1, 10, 14, 0, 0), lRows.Rows[0].Cells["Debut"].Value);
                lForm.Close();
            });
            Assert.Equal(2, lUnpaid);
            Assert.Equal(1, lUncame);

            Gui.Modal(() => Gui.Field<ToolStripMenuItem>(lMain, "tsMenu_Options").PerformClick(), lForm =>
            {
                Assert.IsType<fr_Options>(lForm);
                Gui.Click(lForm, "Annuler");
            });
            Gui.Modal(() => Gui.Field<ToolStripMenuItem>(lMain, "tsMenu_About").PerformClick(), lForm =>
            {
                // Find throws when no label has that text, so this line acts as an assertion on
                // the About box.
                Gui.Find<Label>(lForm, "PhoenixMoney\r\nVersion 1.0.0.0");
                Gui.Click(lForm, "OK");
            });
            lMain.Close();
        }
    }
}
