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
        protected PropertyGrid pg_PropertyGrid;
        protected Use vUse = Use.Add;
        private Button bt_OK;
        private Button bt_Cancel;

        public fr_RootManager()
        {
            pg_PropertyGrid = new PropertyGrid();
            pg_PropertyGrid.Dock = DockStyle.Fill;
            FlowLayoutPanel flp_Buttons = new FlowLayoutPanel();
            flp_Buttons.Dock = DockStyle.Bottom;
            flp_Buttons.FlowDirection = FlowDirection.RightToLeft;
            flp_Buttons.Height = 32;
            bt_Cancel = new Button();
            bt_Cancel.Text = "Annuler";
            bt_Cancel.DialogResult = DialogResult.Cancel;
            bt_OK = new Button();
            bt_OK.Text = "OK";
            bt_OK.Click += new EventHandler(Click_OK);
            flp_Buttons.Controls.Add(bt_Cancel);
            flp_Buttons.Controls.Add(bt_OK);
            Controls.Add(pg_PropertyGrid);
            Controls.Add(flp_Buttons);
            CancelButton = bt_Cancel;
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

        private void Click_OK(object sender, EventArgs e)
        {
            ProcessOK();
        }

        protected virtual void ProcessOK()
        {
        }
    }
}
