/*
 * Edits a list of rows with Xh, TKName and TKContent columns that ZBFrm supplies as JSON. On save
 * it renumbers the rows, wraps them as JSON and hands the result back to ZBFrm under the same
 * field name. The grid is bound directly to the DataTable, so the buttons change the table and the
 * grid follows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ZBTools.BLL;

namespace ZBTools
{
    /// <summary>
    /// 编辑多行条款（Xh/TKName/TKContent）的窗口，保存时写回 ZBFrm 的 g_MultiRowFieldName
    /// </summary>
    public class FrmMultiRowEditor : Form
    {
        private ZBFrm g_FrmZB = null;
        private string g_JsonFieldName = string.Empty;
        private DataGridView gvData = new DataGridView();
        private DataTable dt;

        public FrmMultiRowEditor(ZBFrm Frmparent)
        {
            g_FrmZB = Frmparent;
            g_JsonFieldName = Frmparent.g_MultiRowFieldName;
            // The field name and JSON are read from the parent once, at construction.
            dt = new ZBBLL().GetMultiRowDataTableFromJson(Frmparent.g_MultiRowJson);

            Text = "编辑" + g_JsonFieldName;
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(880, 480);

            gvData.Dock = DockStyle.Fill;
            gvData.AllowUserToAddRows = false;
            gvData.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            gvData.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
            gvData.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gvData.DataSource = dt;
            gvData.DataBindingComplete += (s, e) =>
            {
                // 行号即 DataTable 中的位置，所以不允许排序
                foreach (DataGridViewColumn col in gvData.Columns) col.SortMode = DataGridViewColumnSortMode.NotSortable;
                gvData.Columns["Xh"].Visible = false;
                gvData.Columns["TKName"].HeaderText = "名称";
                gvData.Columns["TKContent"].HeaderText = "内容";
                gvData.Columns["TKContent"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            };

            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            // The three empty values fill the columns in table order. The new last row gets focus
            // on its name cell.
            AddButton(bar, "添加行", (s, e) => { dt.Rows.Add("", "", ""); FocusRow(dt.Rows.Count - 1); });
            // Removes the row that has focus, after any pending cell edit is committed.
            AddButton(bar, "删除行", (s, e) => { int i = Current(); if (i >= 0) dt.Rows.RemoveAt(i); });
            AddButton(bar, "上移", (s, e) => MoveRow(-1));
            AddButton(bar, "下移", (s, e) => MoveRow(1));
            AddButton(bar, "保存", (s, e) => { SaveMultiRowSetting(); DialogResult = DialogResult.OK; });
            AddButton(bar, "关闭", (s, e) => Close());

            Controls.Add(gvData);
            Controls.Add(bar);
        }

        private static void AddButton(Control bar, string strText, EventHandler click)
        {
            Button btn = new Button { Text = strText, AutoSize = true };
            btn.Click += click;
            bar.Controls.Add(btn);
        }

        private int Current()
        {
            // Committing the edit first makes sure a value still being typed is not lost when the
            // row is moved, deleted or saved.
            gvData.EndEdit();
            return gvData.CurrentRow == null ? -1 : gvData.CurrentRow.Index;
        }

        private void FocusRow(int nRow)
        {
            gvData.CurrentCell = gvData.Rows[nRow].Cells["TKName"];
        }

        // 交换两行的值，焦点随行移动
        private void MoveRow(int nStep)
        {
            int i = Current();
            int j = i + nStep;
            // Moving the first row up or the last row down does nothing. For example, rows 0..2
            // with row 2 current and step -1 swap the values of rows 2 and 1, and focus moves to
            // row 1.
            if (i < 0 || j < 0 || j >= dt.Rows.Count) return;
            object[] items = dt.Rows[i].ItemArray;
            dt.Rows[i].ItemArray = dt.Rows[j].ItemArray;
            dt.Rows[j].ItemArray = items;
            FocusRow(j);
        }

        private void SaveMultiRowSetting()
        {
            // Xh always reflects the final display order. After moves and deletions the rows
            // become 1, 2, 3 and so on.
            gvData.EndEdit();
            // 先更新行序号
            for (int i = 0; i < dt.Rows.Count; i++)
                dt.Rows[i]["Xh"] = (i + 1).ToString();

            string strJson = Newtonsoft.Json.JsonConvert.SerializeObject(dt, new Newtonsoft.Json.Converters.DataTableConverter());
            // The array is wrapped with a row count. For example, two rows become
            // {"total":2,"rows":[{...},{...}]}.
            strJson = string.Format("{{\"total\":{0},\"rows\":{1}}}", dt.Rows.Count, strJson);
            g_FrmZB.SetFieldValueByDspName(g_JsonFieldName, strJson);
        }
    }
}
