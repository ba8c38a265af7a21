// Stand-in for DevExpress.XtraEditors.Repository (DevExpress WinForms, not served by any registry):
// repository items that create plain System.Windows.Forms editors for a value.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Each repository item makes a plain WinForms editor and moves a value in and out of it. The
    /// base class uses a TextBox and its text. The check, spin and picture items override creating,
    /// reading, writing and change subscription for a CheckBox, NumericUpDown and PictureBox.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public virtual Control CreateEditor() => new TextBox();
        public virtual object GetEditValue(Control editor) => editor.Text;
        public virtual void SetEditValue(Control editor, object value) => editor.Text = Convert.ToString(value);
        public virtual void SubscribeChanged(Control editor, EventHandler handler) => editor.TextChanged += handler;
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem { }

    public class RepositoryItemMemoEdit : RepositoryItem
    {
        public DevExpress.Utils.DefaultBoolean AllowNullInput { get; set; } = DevExpress.Utils.DefaultBoolean.Default;
        public override Control CreateEditor() => new MemoEdit();
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemButtonEdit
    {
        public PopupContainerControl PopupControl { get; set; }
    }

    public class RepositoryItemCalcEdit : RepositoryItemButtonEdit
    {
        public DevExpress.XtraEditors.Mask.MaskProperties Mask { get; } = new DevExpress.XtraEditors.Mask.MaskProperties();
        public override Control CreateEditor() => new CalcEdit();
    }

    /// <summary>A check box; QueryCheckStateByValue maps a stored value to its state, and
    /// CheckedChanged is raised when the user toggles it (in a grid cell or an editor).</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public StyleIndeterminate NullStyle { get; set; }
        public event QueryCheckStateByValueEventHandler QueryCheckStateByValue;
        public event EventHandler CheckedChanged;

        internal bool IsChecked(object value)
        {
            var e = new QueryCheckStateByValueEventArgs(value);
            QueryCheckStateByValue?.Invoke(this, e);
            if (e.Handled) return e.CheckState == CheckState.Checked;
            if (value == null || value == DBNull.Value) return NullStyle == StyleIndeterminate.Checked;
            return value is bool b ? b : bool.TryParse(value.ToString(), out b) && b;
        }

        internal void RaiseCheckedChanged(object sender) => CheckedChanged?.Invoke(sender, EventArgs.Empty);

        public override Control CreateEditor()
        {
            var c = new CheckBox { AutoSize = true };
            c.CheckedChanged += (s, e) => RaiseCheckedChanged(s);
            return c;
        }
        public override object GetEditValue(Control editor) => ((CheckBox)editor).Checked;
        public override void SetEditValue(Control editor, object value) => ((CheckBox)editor).Checked = IsChecked(value);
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
        /// <summary>
        /// The picture editor never reports a change in this stub, so a BarEditItem using it does
        /// not pick up a new image as its EditValue, unlike a DevExpress picture editor, which
        /// raises a change when its image changes.
        /// </summary>
        public override void SubscribeChanged(Control editor, EventHandler handler) { }
    }
}
