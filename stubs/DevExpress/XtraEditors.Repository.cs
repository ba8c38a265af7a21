// Stand-in for DevExpress.XtraEditors.Repository (DevExpress WinForms, not served by any registry):
// repository items that create plain System.Windows.Forms editors for a value.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component
    {
        public virtual Control CreateEditor() => new TextBox();
        public virtual object GetEditValue(Control editor) => editor.Text;
        public virtual void SetEditValue(Control editor, object value) => editor.Text = Convert.ToString(value);
        public virtual void SubscribeChanged(Control editor, EventHandler handler) => editor.TextChanged += handler;
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public override Control CreateEditor() => new CheckBox { AutoSize = true };
        public override object GetEditValue(Control editor) => ((CheckBox)editor).Checked;
        public override void SetEditValue(Control editor, object value) => ((CheckBox)editor).Checked = value is bool b ? b : value != null && value != DBNull.Value && Convert.ToBoolean(value);
        public override void SubscribeChanged(Control editor, EventHandler handler) => ((CheckBox)editor).CheckedChanged += handler;
    }

    public class RepositoryItemSpinEdit : RepositoryItem
    {
        public override Control CreateEditor() => new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue };
        public override object GetEditValue(Control editor) => ((NumericUpDown)editor).Value;
        public override void SetEditValue(Control editor, object value) => ((NumericUpDown)editor).Value = value == null || value == DBNull.Value ? 0 : Convert.ToDecimal(value);
        public override void SubscribeChanged(Control editor, EventHandler handler) => ((NumericUpDown)editor).ValueChanged += handler;
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        public override Control CreateEditor() => new PictureBox { SizeMode = PictureBoxSizeMode.Zoom };
        public override object GetEditValue(Control editor) => ((PictureBox)editor).Image;
        public override void SetEditValue(Control editor, object value) => ((PictureBox)editor).Image = value as Image;
        public override void SubscribeChanged(Control editor, EventHandler handler) { }
    }
}
