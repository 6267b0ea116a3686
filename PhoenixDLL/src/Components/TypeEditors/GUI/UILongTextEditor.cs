using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Components.TypeEditors.GUI
{
    /// <summary>
    /// Éditeur des remarques : une boîte de texte sur plusieurs lignes
    /// </summary>
    public class UILongTextEditor : UITypeEditor
    {
        /// <summary>
        /// L'éditeur ouvre une boîte modale
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Ouvre la boîte et donne la valeur choisie, ou l'ancienne
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (Form frText = new Form())
            {
                TextBox tb_Text = new TextBox();
                tb_Text.Multiline = true;
                tb_Text.ScrollBars = ScrollBars.Vertical;
                tb_Text.Dock = DockStyle.Fill;
                tb_Text.Text = value as string;
                Button btn_OK = new Button();
                btn_OK.Text = "OK";
                btn_OK.Dock = DockStyle.Bottom;
                btn_OK.DialogResult = DialogResult.OK;
                frText.Text = "Remarque";
                frText.ClientSize = new Size(400, 250);
                frText.StartPosition = FormStartPosition.CenterParent;
                frText.Controls.Add(tb_Text);
                frText.Controls.Add(btn_OK);
                if (frText.ShowDialog() == DialogResult.OK)
                    return tb_Text.Text;
            }
            return value;
        }
    }
}
