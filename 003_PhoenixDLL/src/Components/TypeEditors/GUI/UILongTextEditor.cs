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
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (Form lForm = new Form())
            {
                TextBox tb_Text = new TextBox();
                tb_Text.Multiline = true;
                tb_Text.ScrollBars = ScrollBars.Vertical;
                tb_Text.Dock = DockStyle.Fill;
                tb_Text.Text = value as string;
                Button bt_OK = new Button();
                bt_OK.Text = "OK";
                bt_OK.Dock = DockStyle.Bottom;
                bt_OK.DialogResult = DialogResult.OK;
                lForm.Text = "Remarque";
                lForm.ClientSize = new Size(400, 250);
                lForm.StartPosition = FormStartPosition.CenterParent;
                lForm.Controls.Add(tb_Text);
                lForm.Controls.Add(bt_OK);
                if (lForm.ShowDialog() == DialogResult.OK)
                    return tb_Text.Text;
            }
            return value;
        }
    }
}
