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
        /// <summary>
        /// La liste déroulante des choix
        /// </summary>
        protected ComboBox cb_Reput;
        /// <summary>
        /// Bouton d'ajout
        /// </summary>
        private Button btn_Add;
        /// <summary>
        /// Bouton de validation
        /// </summary>
        private Button btn_OK;
        /// <summary>
        /// Bouton d'annulation
        /// </summary>
        private Button btn_Cancel;

        /// <summary>
        /// Construit la liste et les boutons
        /// </summary>
        public fr_RootComboBoxSeeker()
        {
            cb_Reput = new ComboBox();
            cb_Reput.DropDownStyle = ComboBoxStyle.DropDownList;
            cb_Reput.Location = new Point(12, 12);
            cb_Reput.Width = 260;
            btn_Add = new Button();
            btn_Add.Text = "Ajouter...";
            btn_Add.Location = new Point(12, 45);
            btn_Add.Click += new EventHandler(Click_Add);
            btn_OK = new Button();
            btn_OK.Text = "OK";
            btn_OK.Location = new Point(116, 45);
            btn_OK.Click += new EventHandler(Click_OK);
            btn_Cancel = new Button();
            btn_Cancel.Text = "Annuler";
            btn_Cancel.Location = new Point(197, 45);
            btn_Cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { cb_Reput, btn_Add, btn_OK, btn_Cancel });
            CancelButton = btn_Cancel;
            ClientSize = new Size(284, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(Event_Load);
        }

        /// <summary>
        /// Evènement du chargement : remplit la liste
        /// </summary>
        private void Event_Load(object sender, EventArgs e)
        {
            PerformFillComboBox();
        }

        /// <summary>
        /// Click sur le bouton Ajouter
        /// </summary>
        private void Click_Add(object sender, EventArgs e)
        {
            PerformAdd();
        }

        /// <summary>
        /// Click sur le bouton OK
        /// </summary>
        private void Click_OK(object sender, EventArgs e)
        {
            PerformSelect();
        }

        /// <summary>
        /// Remplit la liste déroulante
        /// </summary>
        protected virtual void PerformFillComboBox()
        {
        }

        /// <summary>
        /// Ajoute un nouveau choix
        /// </summary>
        protected virtual void PerformAdd()
        {
        }

        /// <summary>
        /// Valide le choix courant
        /// </summary>
        protected virtual void PerformSelect()
        {
            DialogResult = DialogResult.OK;
        }
    }
}
