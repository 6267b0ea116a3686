using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace PhoenixMoney.GUI
{
    /// <summary>
    /// A propos : le nom du programme et sa version
    /// </summary>
    public class fr_About : Form
    {
        /// <summary>
        /// Crée la boîte avec le nom et la version du programme
        /// </summary>
        public fr_About()
        {
            Label lbl_About = new Label();
            lbl_About.Dock = DockStyle.Fill;
            lbl_About.TextAlign = ContentAlignment.MiddleCenter;
            AssemblyName name = typeof(fr_About).Assembly.GetName();
            lbl_About.Text = name.Name + "\r\nVersion " + name.Version;
            Button btn_OK = new Button();
            btn_OK.Text = "OK";
            btn_OK.Dock = DockStyle.Bottom;
            btn_OK.DialogResult = DialogResult.OK;
            Controls.Add(lbl_About);
            Controls.Add(btn_OK);
            AcceptButton = btn_OK;
            ClientSize = new Size(260, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "A propos...";
        }
    }
}
