/*
 * Edits a list of payment rows that a parent ZBFrm holds as a JSON string. The parent-taking
 * constructor reads the JSON and target field name from the parent, and BindData turns the JSON
 * into a DataTable bound to the grid. The ribbon adds, edits, deletes and reorders rows. Row edits
 * go through a popup panel of four memo boxes, and the grid and row buttons stay disabled until
 * that panel is confirmed or cancelled. Saving renumbers the rows, wraps the serialized table with
 * a row count and writes it back to the parent under the same field name.
 */
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils.Drawing;
using ZBTools.BLL;

using DevExpress.XtraEditors;
using ICSharpCode.SharpZipLib.Zip;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


namespace ZBTools
{
    /// <summary>
    /// 编辑可多行数据的窗口
    /// </summary>
    public partial class FrmContractRowEditor : DevExpress.XtraEditors.XtraForm
    {

        #region 父窗体变量

        /// <summary>
        /// Set only by the parent-taking constructor; SaveMultiRowSetting calls back into it to
        /// store the result.
        /// </summary>
        private ZBFrm g_FrmZB = null;  //开发窗体

        /// <summary>
        /// Display name of the parent field that SaveMultiRowSetting writes the JSON into.
        /// </summary>
        private string g_JsonFieldName = string.Empty;

        #endregion

        /// <summary>
        /// Runs only the designer setup, so the grid gets no data source and the parent and field
        /// name stay unset.
        /// </summary>
        public FrmContractRowEditor()
        {
            InitializeComponent();
        }

        #region 构造窗体

        /// <summary>
        /// Parent values are copied before InitializeComponent, but BindData must come after it
        /// because it assigns to gvData, which the designer code creates.
        /// </summary>
        public FrmContractRowEditor(ZBFrm Frmparent)
        {
            g_FrmZB = Frmparent;

            g_JsonFieldName = Frmparent.g_MultiRowFieldName;

            string strJson = Frmparent.g_MultiRowJson;

            InitializeComponent();

            this.Text = "编辑正常工作酬金的支付";

            BindData(strJson);

        }


        #endregion

        #region 绑定数据

        private void BindData(string strJson)
        {
            DataTable dt = new DataTable();

            ZBBLL bll = new ZBBLL();

            // The grid columns bind by FieldName (Xh, PayCount, PayTime, PayScale, PaySum), and
            // BindRowEditor and SaveEditRowValue index rows by those names, so the returned table
            // needs those columns.
            dt = bll.GetContractRowDataTableFromJson(strJson);

            gvData.DataSource = dt;
        }

        #endregion

        #region 重绘行头编号

        /// <summary>
        /// Data rows have handles of 0 or more and show a 1-based number, for example handle 0
        /// shows "1". Other negative handles keep their default text.
        /// </summary>
        private void gvDataView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                if (e.Info.Kind == IndicatorKind.Row)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }
            }
            else if (e.Info.Kind == IndicatorKind.Header)
            {
                e.Info.DisplayText = "序号";
            }
        }

        #endregion

        #region 工具栏按钮操作事件

        private void btnNewRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // AddNewRow focuses the new row, so the edit handler below opens the popup on it with
            // all four boxes blank.
            SetControlsEnable(false);

            gvDataView.AddNewRow();

            btnEditRow_ItemClick(sender, e);
        }

        private void btnEditRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gvDataView.RowCount < 1) return;

            // GetDataRow gives null when the focused handle is not a data row, which ends the
            // handler before controls are disabled.
            DataRow dr = gvDataView.GetDataRow(gvDataView.FocusedRowHandle);

            if (null == dr) return;

            SetControlsEnable(false);

            // 把dr的值填入编辑框中
            BindRowEditor(dr);

            popupContainerControl1.Show();
            txtPayCount.Focus();
        }

        /// <summary>
        /// 确保编辑框内容不为空
        /// </summary>
        /// <returns></returns>
        private bool CheckNullInput()
        {
            // Only null or empty text fails; whitespace-only input passes.
            if (string.IsNullOrEmpty(txtPayCount.Text))
                return false;
            if (string.IsNullOrEmpty(txtPayTime.Text))
                return false;
            if (string.IsNullOrEmpty(txtPayScale.Text))
                return false;
            if (string.IsNullOrEmpty(txtPaySum.Text))
                return false;

            return true;
        }

        /// <summary>
        /// 将行的内容准备给编辑框
        /// </summary>
        /// <param name="currentRow"></param>
        private void BindRowEditor(DataRow currentRow)
        {
            // A DBNull cell becomes an empty string through ToString, so a freshly added row opens
            // with empty boxes.
            txtPayCount.Text = currentRow["PayCount"].ToString();
            txtPayTime.Text = currentRow["PayTime"].ToString();

            txtPayScale.Text = currentRow["PayScale"].ToString();
            txtPaySum.Text = currentRow["PaySum"].ToString();

        }

        private void btnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int rowindex = gvDataView.FocusedRowHandle;
            gvDataView.DeleteRow(rowindex);
        }

        /// <summary>
        /// Moves the focused row up by swapping cell values column by column instead of moving the
        /// DataRow, then moves focus to follow the values. Every column with a FieldName is
        /// swapped, including the hidden Xh. All values are written back as strings.
        /// </summary>
        private void btnRowUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gvDataView.RowCount < 1) return;
            bool bMove = false;
            if (gvDataView.IsEditing)
            {
                if (DialogResult.Yes == MessageBox.Show("当前条目正在编辑状态，确认取消编辑并移动条目吗？", "移动条目", MessageBoxButtons.YesNo))
                {
                    gvDataView.HideEditor();
                    bMove = true;
                }
            }
            else
            {
                bMove = true;
            }


            if (bMove)
            {
                int rowindex = gvDataView.FocusedRowHandle;

                // Example: with focus on handle 2, values swap with handle 1 and focus becomes 1.
                // Handle 0 has nothing above it and is left alone.
                if (rowindex > 0) //首行，不可上移
                {
                    DataRow currentRow = gvDataView.GetDataRow(rowindex);
                    DataRow upRow = gvDataView.GetDataRow(rowindex - 1);
                    // 交换两行的值
                    string Upvalue, Currentvalue; //up位置的值

                    foreach (GridColumn col in gvDataView.Columns)
                    {
                        if (string.IsNullOrEmpty(col.FieldName))
                        {
                        }
                        else
                        {
                            Upvalue = upRow[col.FieldName].ToString();
                            Currentvalue = currentRow[col.FieldName].ToString();
                            currentRow[col.FieldName] = Upvalue;
                            upRow[col.FieldName] = Currentvalue;
                        }

                    }
                    gvDataView.FocusedRowHandle = rowindex - 1;
                }
            }

        }

        /// <summary>
        /// Mirrors btnRowUp_ItemClick, swapping with the row below instead.
        /// </summary>
        private void btnRowDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gvDataView.RowCount < 1) return;

            bool bMove = false;
            if (gvDataView.IsEditing)
            {
                if (DialogResult.Yes == MessageBox.Show("当前条目正在编辑状态，确认取消编辑并移动条目吗？", "移动条目", MessageBoxButtons.YesNo))
                {
                    gvDataView.HideEditor();
                    bMove = true;
                }
            }
            else
            {
                bMove = true;
            }


            if (bMove)
            {

                int rowindex = gvDataView.FocusedRowHandle;
                if (rowindex < 0) return; // 没有选中行，退出

                // Example: with 3 rows, handles 0 and 1 can move down, and handle 2, the last row,
                // stays put.
                if (rowindex < gvDataView.RowCount - 1)
                {
                    DataRow currentRow = gvDataView.GetDataRow(rowindex);
                    DataRow downRow = gvDataView.GetDataRow(rowindex + 1);
                    // 交换两行的值
                    string Downvalue, Currentvalue; //Down位置的值

                    foreach (GridColumn col in gvDataView.Columns)
                    {
                        if (string.IsNullOrEmpty(col.FieldName))
                        {
                        }
                        else
                        {
                            Downvalue = downRow[col.FieldName].ToString();
                            Currentvalue = currentRow[col.FieldName].ToString();
                            currentRow[col.FieldName] = Downvalue;
                            downRow[col.FieldName] = Currentvalue;
                        }

                    }
                    gvDataView.FocusedRowHandle = rowindex + 1;
                }
            }

        }

        #endregion

        #region 编辑框按钮操作事件

        /// <summary>
        /// If any box is empty, the popup stays open and the controls stay disabled, so the user
        /// must either fill every box or cancel.
        /// </summary>
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // 判断是否有空项
            if (!CheckNullInput())
            {
                MessageBox.Show("编辑行内容不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // 保存编辑的行
                SaveEditRowValue();

                gvDataView.RefreshData();

                // 取消编辑框显示
                popupContainerControl1.Hide();

                SetControlsEnable(true);
            }

        }

        /// <summary>
        /// 保存当前编辑行的值
        /// </summary>
        private void SaveEditRowValue()
        {
            // The focused row is the one the popup was opened for, because the grid has been
            // disabled since then and focus cannot move.
            DataRow currentRow = gvDataView.GetDataRow(gvDataView.FocusedRowHandle);
            currentRow["PayCount"] = txtPayCount.Text;
            currentRow["PayTime"] = txtPayTime.Text;

            currentRow["PayScale"] = txtPayScale.Text;
            currentRow["PaySum"] = txtPaySum.Text;

            gvDataView.RefreshRow(gvDataView.FocusedRowHandle);
        }

        #endregion

        #region 保存当前设置

        private void SaveMultiRowSetting()
        {

            // This is the DataTable assigned in BindData.
            DataTable dt = (DataTable)gvData.DataSource;
            // 先更新行序号

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                // Xh is rewritten as "1", "2", … by position in dt.Rows, so the stored order
                // numbers follow the table order.
                dr["Xh"] = (i + 1).ToString();
            }

            // 将dt序列化为json字符串

            string strJson = "";


            // DataTableConverter writes the table as an array of row objects. The next line wraps
            // it with the grid's row count, for example 3 rows give
            // {"total":3,"rows":[{…},{…},{…}]}.
            strJson = Newtonsoft.Json.JsonConvert.SerializeObject(dt, new Newtonsoft.Json.Converters.DataTableConverter());

            // 添加 total 和 rows 到json字符串
            // {"total":3,"rows":[]}

            strJson = string.Format("{{\"total\":{0},\"rows\":{1}}}", gvDataView.RowCount.ToString(), strJson);



            // 保存json字符串
            g_FrmZB.SetFieldValueByDspName(g_JsonFieldName, strJson);

        }


        #endregion 

        /// <summary>
        /// 取消编辑行数据
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel never writes the boxes back. A row that still has any empty field, such as
            // one just added and never confirmed, is deleted, and a complete row keeps its
            // previous values.
            bool bDelete = false;
            int rowindex = gvDataView.FocusedRowHandle;
            DataRow dr = gvDataView.GetDataRow(rowindex);
            if (string.IsNullOrEmpty(dr["PayCount"].ToString())) bDelete = true;
            if (string.IsNullOrEmpty(dr["PayTime"].ToString())) bDelete = true;
            if (string.IsNullOrEmpty(dr["PayScale"].ToString())) bDelete = true;
            if (string.IsNullOrEmpty(dr["PaySum"].ToString())) bDelete = true;

            if (bDelete)
                gvDataView.DeleteRow(rowindex); // 当前行作废掉

            popupContainerControl1.Hide();

            SetControlsEnable(true);
            
        }

        /// <summary>
        /// Only the row-level ribbon buttons and the grid are toggled. Save, close and the two
        /// setting buttons stay usable while the popup is open.
        /// </summary>
        private void SetControlsEnable(bool bEnabled)
        {
            btnNewRow.Enabled = bEnabled;
            btnNew.Enabled = bEnabled;
            btnEditRow.Enabled = bEnabled;
            btnDelete.Enabled = bEnabled;
            btnRowUp.Enabled = bEnabled;
            btnRowDown.Enabled = bEnabled;

            gvData.Enabled = bEnabled;

        }



        private void gvDataView_DoubleClick(object sender, EventArgs e)
        {
            // Same flow as btnEditRow_ItemClick, guarded by the focused handle instead of the row
            // count, and without moving focus into txtPayCount.
            if (gvDataView.FocusedRowHandle < 0) return;

            DataRow dr = gvDataView.GetDataRow(gvDataView.FocusedRowHandle);

            if (null == dr) return;

            // Disabling the grid and the toolbar keeps the focused row fixed while the popup edits it.
            SetControlsEnable(false);

            // 把dr的值填入编辑框中
            BindRowEditor(dr);

            popupContainerControl1.Show();

        }

        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Writes to the parent first. Dispose then closes the form.
            SaveMultiRowSetting();
            this.Dispose();
        }

        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Nothing is written to the parent, so all changes made in this form are dropped.
            this.Close();
            this.Dispose();
        }

        private void btnSaveSetting_Click(object sender, EventArgs e)
        {
            // Same as the ribbon save button.
            SaveMultiRowSetting();
            this.Dispose();
        }

        private void btnCancelSetting_Click(object sender, EventArgs e)
        {
            // Same as the ribbon close button; nothing reaches the parent.
            this.Close();
            this.Dispose();
        }
    }
}
