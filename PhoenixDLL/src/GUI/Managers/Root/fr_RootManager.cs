using System;
using System.Drawing;
using System.Windows.Forms;

namespace PhoenixDLL.GUI.Managers.Root
{
    /// <summary>
    /// Base des boîtes de gestion : une grille de propriétés, OK qui appelle ProcessOK et Annuler
    /// </summary>
    public class fr_RootManager : Form
    {
        /// <summary>
        /// La grille qui montre l'objet géré
        /// </summary>
        protected PropertyGrid pg_PropertyGrid;
        /// <summary>
        /// L'usage de la boîte
        /// </summary>
        protected Use vUse = Use.Add;
        /// <summary>
        /// Bouton de validation
        /// </summary>
        private Button btn_OK;
        /// <summary>
        /// Bouton d'annulation
        /// </summary>
        private Button btn_Cancel;

        /// <summary>
        /// Construit la grille et les boutons
        /// </summary>
        public fr_RootManager()
        {
            pg_PropertyGrid = new PropertyGrid();
            pg_PropertyGrid.Dock = DockStyle.Fill;
            FlowLayoutPanel flp_Buttons = new FlowLayoutPanel();
            flp_Buttons.Dock = DockStyle.Bottom;
            flp_Buttons.FlowDirection = FlowDirection.RightToLeft;
            flp_Buttons.Height = 32;
            btn_Cancel = new Button();
            btn_Cancel.Text = "Annuler";
            btn_Cancel.DialogResult = DialogResult.Cancel;
            btn_OK = new Button();
            btn_OK.Text = "OK";
            btn_OK.Click += new EventHandler(Click_OK);
            flp_Buttons.Controls.Add(btn_Cancel);
            flp_Buttons.Controls.Add(btn_OK);
            Controls.Add(pg_PropertyGrid);
            Controls.Add(flp_Buttons);
            CancelButton = btn_Cancel;
            ClientSize = new Size(400, 450);
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>
        /// L'usage de la boîte : ajout, modification ou suppression
        /// </summary>
        public Use Use
        {
            get { return vUse; }
            set { vUse = value; }
        }

        /// <summary>
        /// Click sur le bouton OK
        /// </summary>
        private void Click_OK(object sender, EventArgs e)
        {
            ProcessOK();
        }

        /// <summary>
        /// Traitement de la validation, propre à chaque boîte
        /// </summary>
        protected virtual void ProcessOK()
        {
        }
    }
}
