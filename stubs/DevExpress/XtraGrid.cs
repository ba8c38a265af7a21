// Stand-in for DevExpress.XtraGrid, .Columns, .Views.Base, .Views.Grid and .Views.Grid.ViewInfo
// (DevExpress WinForms, not served by any registry): a grid over a bound DataTable, shown by a plain
// System.Windows.Forms DataGridView. Row handles are indexes into the table's DefaultView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    public class GridControl : UserControl, ISupportInitialize
    {
        object dataSource;
        BaseView mainView;
        internal readonly GridCanvas Canvas = new GridCanvas { Dock = DockStyle.Fill };

        public GridControl() { Controls.Add(Canvas); }
        public GridEmbeddedNavigator EmbeddedNavigator { get; } = new GridEmbeddedNavigator();
        public List<RepositoryItem> RepositoryItems { get; } = new List<RepositoryItem>();
        public List<BaseView> ViewCollection { get; } = new List<BaseView>();
        public BaseView MainView { get => mainView; set { mainView = value; if (value != null) value.GridControl = this; } }
        /// <summary>Gives back the very object set (a DataTable in this program).</summary>
        public object DataSource { get => dataSource; set { dataSource = value; mainView?.Bind(); } }
        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() => mainView?.Bind();
    }

    public class GridEmbeddedNavigator { public string Name { get; set; } }

    /// <summary>The DataGridView that shows the rows; after its own painting it lets the view draw
    /// the row indicators.</summary>
    internal class GridCanvas : DataGridView
    {
        internal Action<Graphics> PaintOver;
        public GridCanvas()
        {
            AutoGenerateColumns = false; AllowUserToAddRows = false; AllowUserToDeleteRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect; MultiSelect = false;
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill; BackgroundColor = SystemColors.Window;
        }
        protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); PaintOver?.Invoke(e.Graphics); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Caption { get; set; } = "";
        public string FieldName { get; set; } = "";
        public string Name { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        /// <summary>
        /// Visible and VisibleIndex are independent here, so a column needs both Visible true and
        /// an index to appear, unlike DevExpress, where setting VisibleIndex to 0 or more makes the
        /// column visible and setting Visible gives it an index.
        /// </summary>
        public bool Visible { get; set; }
        public int VisibleIndex { get; set; } = -1;
        public int Width { get; set; } = 75;
        public GridColumnOptions OptionsColumn { get; } = new GridColumnOptions();
        public GridColumnFilterOptions OptionsFilter { get; } = new GridColumnFilterOptions();
    }

    public class GridColumnOptions
    {
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
        public bool AllowIncrementalSearch { get; set; } = true;
    }

    public class GridColumnFilterOptions { public bool AllowFilter { get; set; } = true; }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public abstract class BaseView : Component
    {
        public string Name { get; set; }
        public abstract GridControl GridControl { get; set; }
        internal abstract void Bind();
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class IndicatorObjectInfoArgs
    {
        public IndicatorObjectInfoArgs(IndicatorKind kind) { Kind = kind; }
        public IndicatorKind Kind { get; }
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

    public class GridViewAppearances { public AppearanceObject FocusedRow { get; } = new AppearanceObject(); }
    public class GridOptionsBehavior { public bool Editable { get; set; } = true; public bool KeepGroupExpandedOnSorting { get; set; } = true; }
    public class GridOptionsCustomization { public bool AllowFilter { get; set; } = true; public bool AllowGroup { get; set; } = true; public bool AllowSort { get; set; } = true; }
    public class GridOptionsFilter { public bool AllowColumnMRUFilterList { get; set; } = true; public bool AllowFilterEditor { get; set; } = true; public bool AllowMRUFilterList { get; set; } = true; }
    public class GridOptionsMenu { public bool EnableGroupPanelMenu { get; set; } = true; }
    public class GridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; public bool MultiSelect { get; set; } }
    public class GridOptionsView { public bool RowAutoHeight { get; set; } public bool ShowGroupPanel { get; set; } = true; }

    public class RowIndicatorCustomDrawEventArgs : EventArgs
    {
        public RowIndicatorCustomDrawEventArgs(int rowHandle, IndicatorObjectInfoArgs info) { RowHandle = rowHandle; Info = info; }
        public int RowHandle { get; }
        public IndicatorObjectInfoArgs Info { get; }
    }
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; }
        public GridColumn Column { get; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>Rows of the bound DataTable's DefaultView, shown in the GridControl's DataGridView.
    /// A check column keeps a toggled value as the open edit until CloseEditor (or a focus move)
    /// posts it to the row.</summary>
    public class GridView : BaseView, ISupportInitialize
    {
        const int InvalidRowHandle = int.MinValue;
        GridControl grid;
        int focused;
        GridColumn editColumn; int editRow; bool editValue;

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public List<GridColumn> Columns { get; } = new List<GridColumn>();
        /// <summary>
        /// FocusRectStyle, GroupFooterShowMode, GroupFormat and the filter, menu, group-panel and
        /// focused-cell options are stored but never read in this stub, unlike DevExpress, where
        /// they change how the view draws, groups and filters.
        /// </summary>
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public string GroupFormat { get; set; }
        public int IndicatorWidth { get; set; } = -1;
        public int RowHeight { get; set; } = -1;
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event EventHandler DoubleClick;
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        /// <summary>
        /// Only a DataTable gives rows here; any other data source leaves RowCount at 0 and
        /// GetDataRow null, unlike DevExpress, which also binds lists, DataViews and binding
        /// sources.
        /// </summary>
        DataView Rows => (grid?.DataSource as DataTable)?.DefaultView;
        DataGridView Dgv => grid?.Canvas;

        public override GridControl GridControl
        {
            get => grid;
            set
            {
                if (grid == value) return;
                grid = value;
                var d = grid.Canvas;
                d.PaintOver = PaintIndicators;
                d.DoubleClick += (s, e) => DoubleClick?.Invoke(this, e);
                d.CurrentCellChanged += (s, e) =>
                {
                    if (d.CurrentCell == null) return;
                    if (editColumn != null && (d.CurrentCell.RowIndex != editRow || d.CurrentCell.OwningColumn.Tag != editColumn)) CloseEditor();
                    focused = d.CurrentCell.RowIndex;
                };
                d.CellPainting += (s, e) =>   // Mono draws a check-box cell from its raw value, without CellFormatting
                {
                    if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(d.Columns[e.ColumnIndex].Tag is GridColumn c) || !(c.ColumnEdit is RepositoryItemCheckEdit ce)) return;
                    e.Paint(e.ClipBounds, e.PaintParts & ~DataGridViewPaintParts.ContentForeground);
                    bool on = c == editColumn && e.RowIndex == editRow ? editValue : ce.IsChecked(e.Value);
                    CheckBoxRenderer.DrawCheckBox(e.Graphics, new Point(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2),
                        on ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
                    e.Handled = true;
                };
                d.CellMouseClick += (s, e) =>
                {
                    // Only a mouse click toggles a check in this stub, because the check column is
                    // read-only, unlike DevExpress, where the Space key also toggles the focused
                    // check editor.
                    if (e.RowIndex < 0 || e.ColumnIndex < 0 || !(d.Columns[e.ColumnIndex].Tag is GridColumn c) || !(c.ColumnEdit is RepositoryItemCheckEdit ce)
                        || !OptionsBehavior.Editable || !c.OptionsColumn.AllowEdit) return;
                    bool now = c == editColumn && e.RowIndex == editRow ? editValue : ce.IsChecked(GetRowCellValue(e.RowIndex, c.FieldName));
                    if (editColumn != null) CloseEditor();
                    editColumn = c; editRow = e.RowIndex; editValue = !now;
                    d.InvalidateCell(e.ColumnIndex, e.RowIndex);
                    ce.RaiseCheckedChanged(ce);
                };
                d.CellBeginEdit += (s, e) =>
                {
                    // The RepositoryItem a handler assigns is never read back in this stub, and
                    // the event is raised only when a cell begins editing, unlike DevExpress,
                    // where the assigned item becomes that cell's editor.
                    if (d.Columns[e.ColumnIndex].Tag is GridColumn c) CustomRowCellEdit?.Invoke(this, new CustomRowCellEditEventArgs(e.RowIndex, c, c.ColumnEdit));
                };
                Bind();
            }
        }

        /// <summary>Builds the shown columns (Visible ones, by VisibleIndex) and binds the rows.</summary>
        internal override void Bind()
        {
            var d = Dgv;
            if (d == null) return;
            editColumn = null; focused = 0;
            d.DataSource = null;
            d.Columns.Clear();
            foreach (var c in Columns.Where(x => x.Visible).OrderBy(x => x.VisibleIndex))
            {
                bool check = c.ColumnEdit is RepositoryItemCheckEdit;
                DataGridViewColumn dc = check ? new DataGridViewCheckBoxColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                dc.DataPropertyName = c.FieldName; dc.HeaderText = c.Caption; dc.Name = c.Name; dc.Tag = c;
                dc.FillWeight = Math.Max(1, c.Width);
                dc.ReadOnly = check || !OptionsBehavior.Editable || !c.OptionsColumn.AllowEdit;
                dc.SortMode = OptionsCustomization.AllowSort && c.OptionsColumn.AllowSort != DefaultBoolean.False ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
                if (c.ColumnEdit is RepositoryItemMemoEdit) dc.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                d.Columns.Add(dc);
            }
            if (IndicatorWidth > 0) d.RowHeadersWidth = IndicatorWidth;
            if (RowHeight > 0) d.RowTemplate.Height = RowHeight;
            d.AutoSizeRowsMode = OptionsView.RowAutoHeight ? DataGridViewAutoSizeRowsMode.AllCells : DataGridViewAutoSizeRowsMode.None;
            d.MultiSelect = OptionsSelection.MultiSelect;
            if (Appearance.FocusedRow.Options.UseForeColor) d.DefaultCellStyle.SelectionForeColor = Appearance.FocusedRow.ForeColor;
            d.DataSource = grid.DataSource;
        }

        public int RowCount => Rows?.Count ?? 0;

        public int FocusedRowHandle
        {
            get => RowCount == 0 ? InvalidRowHandle : Math.Max(0, Math.Min(focused, RowCount - 1));
            set
            {
                focused = value;
                var d = Dgv;
                var col = d?.Columns.Cast<DataGridViewColumn>().FirstOrDefault(x => x.Visible);
                if (col != null && value >= 0 && value < d.Rows.Count) d.CurrentCell = d.Rows[value].Cells[col.Index];
            }
        }

        public bool IsEditing => editColumn != null || Dgv?.IsCurrentCellInEditMode == true;

        public DataRow GetDataRow(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount ? Rows[rowHandle].Row : null;

        public object GetRowCellValue(int rowHandle, string fieldName) => GetDataRow(rowHandle)?[fieldName];

        /// <summary>Adds a real row to the table and focuses it.</summary>
        public void AddNewRow()
        {
            var t = Rows?.Table;
            if (t == null) return;
            CloseEditor();
            t.Rows.Add(t.NewRow());
            // The new row is a committed table row at the last index in this stub, unlike
            // DevExpress, where AddNewRow focuses the pending new-item row, which has its own
            // special handle until it is posted.
            FocusedRowHandle = RowCount - 1;
        }

        public void DeleteRow(int rowHandle)
        {
            CloseEditor();
            GetDataRow(rowHandle)?.Delete();
        }

        /// <summary>Posts the open edit (a toggled check or a cell being typed in) to the row.</summary>
        public void CloseEditor()
        {
            var d = Dgv;
            if (d != null && d.IsCurrentCellInEditMode) d.EndEdit();
            if (d?.DataSource != null && d.BindingContext != null) d.BindingContext[d.DataSource].EndCurrentEdit();
            if (editColumn == null) return;
            var c = editColumn;
            editColumn = null;
            var row = GetDataRow(editRow);
            if (row != null) row[c.FieldName] = editValue;
        }

        /// <summary>Closes the open edit without posting it: the cell and the check keep the row's value.</summary>
        public void HideEditor()
        {
            var d = Dgv;
            if (d != null && d.IsCurrentCellInEditMode) d.CancelEdit();
            editColumn = null;
            d?.Invalidate();
        }

        public void RefreshRow(int rowHandle) { if (Dgv != null && rowHandle >= 0 && rowHandle < Dgv.Rows.Count) Dgv.InvalidateRow(rowHandle); }

        /// <summary>
        /// Only repaints in this stub, unlike DevExpress, where RefreshData reloads the rows from
        /// the data source.
        /// </summary>
        public void RefreshData() => Dgv?.Invalidate();

        /// <summary>Raises CustomDrawRowIndicator for the header cell and each shown row while the
        /// grid paints (the header also when there are no rows), and draws the DisplayText set.</summary>
        void PaintIndicators(Graphics g)
        {
            var d = Dgv;
            if (!d.RowHeadersVisible) return;
            int w = d.RowHeadersWidth, y = d.ColumnHeadersVisible ? d.ColumnHeadersHeight : 0;
            DrawIndicator(g, InvalidRowHandle, IndicatorKind.Header, new Rectangle(0, 0, w, y));
            for (int i = Math.Max(0, d.FirstDisplayedScrollingRowIndex); i < d.Rows.Count && y < d.ClientSize.Height; i++)
            {
                if (!d.Rows[i].Visible) continue;
                DrawIndicator(g, i, IndicatorKind.Row, new Rectangle(0, y, w, d.Rows[i].Height));
                y += d.Rows[i].Height;
            }
        }

        void DrawIndicator(Graphics g, int rowHandle, IndicatorKind kind, Rectangle r)
        {
            var e = new RowIndicatorCustomDrawEventArgs(rowHandle, new IndicatorObjectInfoArgs(kind));
            CustomDrawRowIndicator?.Invoke(this, e);
            // Only a DisplayText can be drawn here, because the args carry no Graphics, bounds or
            // Handled flag, unlike DevExpress, where a handler may paint the indicator cell itself
            // and set Handled.
            if (string.IsNullOrEmpty(e.Info.DisplayText) || r.Height < 3) return;
            g.FillRectangle(SystemBrushes.Control, r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2);
            TextRenderer.DrawText(g, e.Info.DisplayText, Dgv.Font, r, SystemColors.ControlText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        public void BeginInit() { }
        public void EndInit() => Bind();
    }
}
