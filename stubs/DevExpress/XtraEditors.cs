// Stand-in for DevExpress.XtraEditors, .Controls, .Mask and .DXErrorProvider (DevExpress WinForms,
// not served by any registry): a few working editors and containers on plain System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form { }

    /// <summary>Font and colour of a control; a set value is applied to the owner at once.</summary>
    public class AppearanceObject
    {
        readonly Action<AppearanceObject> changed;
        Font font; Color foreColor;
        public AppearanceObject(Action<AppearanceObject> changed = null) { this.changed = changed; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public Font Font { get => font; set { font = value; changed?.Invoke(this); } }
        public Color ForeColor { get => foreColor; set { foreColor = value; changed?.Invoke(this); } }
    }

    public class AppearanceOptions { public bool UseFont { get; set; } public bool UseForeColor { get; set; } }

    public class SimpleButton : Button
    {
        DevExpress.Utils.ImageCollection images;
        public SimpleButton() { Appearance = new AppearanceObject(a => { if (a.Font != null) Font = a.Font; }); }
        public AppearanceObject Appearance { get; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public new DevExpress.Utils.ImageCollection ImageList { get => images; set { images = value; Invalidate(); } }
        public new int ImageIndex { get; set; } = -1;

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            var img = images != null && ImageIndex >= 0 && ImageIndex < images.Images.Count ? images.Images[ImageIndex] : null;
            if (img != null) pevent.Graphics.DrawImage(img, 4, (Height - img.Height) / 2, img.Width, img.Height);
        }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            Appearance = new AppearanceObject(a => { if (a.Font != null) Font = a.Font; if (!a.ForeColor.IsEmpty) ForeColor = a.ForeColor; });
        }
        public AppearanceObject Appearance { get; }
    }

    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        public bool Horizontal { get => Orientation == Orientation.Vertical; set => Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        public int SplitterPosition { get => SplitterDistance; set => SplitterDistance = value; }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>An inline panel that stays hidden until shown, then lies over its siblings.</summary>
    public class PopupContainerControl : Panel, ISupportInitialize
    {
        public PopupContainerControl() { Visible = false; BorderStyle = BorderStyle.FixedSingle; }
        public new void Show() { base.Show(); BringToFront(); }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class MemoEdit : TextBox
    {
        public MemoEdit() { Multiline = true; ScrollBars = ScrollBars.Vertical; }
        public RepositoryItemMemoEdit Properties { get; } = new RepositoryItemMemoEdit();
    }

    /// <summary>A number box: Text and the decimal Value follow each other (empty text is 0); a
    /// typed text that does not fit the mask goes back, on leaving, to the last one that did.</summary>
    public class CalcEdit : TextBox
    {
        /// <summary>
        /// This stub is a plain text box with no drop-down calculator, unlike the DevExpress
        /// CalcEdit, which opens a calculator popup from its button.
        /// </summary>
        string lastGood = "";
        public RepositoryItemCalcEdit Properties { get; } = new RepositoryItemCalcEdit();

        public decimal Value
        {
            get => decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out var d) ? d : 0;
            set => Text = value.ToString(CultureInfo.CurrentCulture);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (!Modified || Text.Length == 0 || Properties.Mask.IsMatch(Text)) lastGood = Text;
            base.OnTextChanged(e);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (Text != lastGood) Text = lastGood;
            base.OnValidating(e);
        }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Numeric, RegEx }

    public class MaskProperties
    {
        public string EditMask { get; set; } = "";
        public MaskType MaskType { get; set; } = MaskType.Numeric;
        public bool ShowPlaceHolders { get; set; } = true;

        internal bool IsMatch(string text) =>
            MaskType == MaskType.RegEx ? Regex.IsMatch(text, "^(?:" + EditMask + ")$")
            : MaskType != MaskType.Numeric || decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out _);
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Ellipsis, Combo }

    public enum StyleIndeterminate { Inactive, Unchecked, Checked }

    public class EditorButton
    {
        /// <summary>
        /// The kind argument is ignored in this stub, unlike DevExpress, where it sets the button's
        /// Kind (for example an ellipsis or a drop-down arrow).
        /// </summary>
        public EditorButton(ButtonPredefines kind = ButtonPredefines.Ellipsis) { }
    }

    public class EditorButtonCollection : List<EditorButton> { }

    public class QueryCheckStateByValueEventArgs : EventArgs
    {
        public QueryCheckStateByValueEventArgs(object value) { Value = value; }
        public object Value { get; }
        public CheckState CheckState { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void QueryCheckStateByValueEventHandler(object sender, QueryCheckStateByValueEventArgs e);
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public class DXErrorProvider : ErrorProvider { }
}
