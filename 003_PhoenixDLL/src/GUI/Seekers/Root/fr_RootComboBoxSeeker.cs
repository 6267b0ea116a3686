using System;
using System.Drawing;
using System.Windows.Forms;

namespace PhoenixDLL.GUI.Seekers.Root
{
    /// <summary>
    /// Base des recherches par liste déroulante : la liste se remplit au chargement, Ajouter et OK
    /// passent la main aux classes dérivées
    /// </summary>
    public class fr_RootComboBoxSeeker : Form
    {
        protected ComboBox cb_Reput;
        private Button bt_Add;
        private Button bt_OK;
        private Button bt_Cancel;

        public fr_RootComboBoxSeeker()
        {
            cb_Reput = new ComboBox();
            cb_Reput.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_Reput.Location = new Point(12, 12);
            cb_Reput.Width = 260;
            bt_Add = new Button();
            bt_Add.Text = "Ajouter...";
            bt_Add.Location = new Point(12, 45);
            bt_Add.Click += new EventHandler(Click_Add);
            bt_OK = new Button();
            bt_OK.Text = "OK";
            bt_OK.Location = new Point(116, 45);
            bt_OK.Click += new EventHandler(Click_OK);
            bt_Cancel = new Button();
            bt_Cancel.Text = "Annuler";
            bt_Cancel.Location = new Point(197, 45);
            bt_Cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { cb_Reput, bt_Add, bt_OK, bt_Cancel });
            CancelButton = bt_Cancel;
            ClientSize = new Size(284, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(Event_Load);
        }

        private void Event_Load(object sender, EventArgs e)
        {
            PerformFillComboBox();
        }

        private void Click_Add(object sender, EventArgs e)
        {
            PerformAdd();
        }

        private void Click_OK(object sender, EventArgs e)
        {
            PerformSelect();
        }

        protected virtual void PerformFillComboBox()
        {
        }

        protected virtual void PerformAdd()
        {
        }

        protected virtual void PerformSelect()
        {
            DialogResult = DialogResult.OK;
        }
    }
}
