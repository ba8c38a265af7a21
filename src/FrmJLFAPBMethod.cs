/*
 * Lets the user edit a list of scoring items that is held in a DataTable and shown in a grid, then
 * writes the list back to the parent form as JSON. BindData turns the incoming JSON into that
 * table. Ribbon buttons add, edit, delete and reorder rows, and editing opens a popup whose three
 * tabs hold the range, grade and graded-range score inputs. On confirm, SavePBRowValue checks the
 * inputs of the selected tab and writes a method code, the score fields and a description into the
 * focused row. A running total of the maximum scores of ticked rows is kept in txtTotalInfo, and
 * SavePBMethodSetting sends both the table and that total to the parent form through
 * SetFieldValueByDspName.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraEditors.Repository;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using ZBTools.BLL;

namespace ZBTools
{
    public partial class FrmJLFAPBMethod : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Parent form that receives the saved JSON and total and supplies the default values; only
        /// the ZBFrm constructor sets it.
        /// </summary>
        private ZBFrm g_FrmZB = null;
        /// <summary>
        /// Chooses the row editor: "0" uses BindEcnomicRowEditor and any other value uses
        /// BindTechRowEditor; both constructors that take arguments set "1".
        /// </summary>
        private string g_PBType = "0";//0=经济部分  1=技术部分
        /// <summary>
        /// Display name of the category, used as the key for the saved JSON, to pick the total
        /// field in SavePBMethodSetting and to build the key for default values.
        /// </summary>
        private string g_PBCategory = "";//项目策划 设计
        private int nXH = 1;

        /// <summary>
        /// Builds only the controls: no data is bound and g_PBType stays "0".
        /// </summary>
        public FrmJLFAPBMethod()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Binds strJson directly to the grid and uses strType as the category and in the window
        /// title.
        /// </summary>
        public FrmJLFAPBMethod(string strJson, string strType)
        {
            InitializeComponent();

            g_PBType = "1";
            g_PBCategory = strType;
            this.Text = string.Format("设置-{0}", strType);

            BindData(strJson, strType);
        }

        /// <summary>
        /// Reads the category and its JSON from the parent's g_PBSettingType and g_PBSettingJson,
        /// keeps the parent for saving, and then binds the same way as the string constructor.
        /// </summary>
        public FrmJLFAPBMethod(ZBFrm Frmparent)
        {
            g_FrmZB = Frmparent;
            string strPBType = Frmparent.g_PBSettingType;
            string strPBData = Frmparent.g_PBSettingJson;

            InitializeComponent();

            g_PBType = "1";
            g_PBCategory = strPBType;
            this.Text = string.Format("设置-{0}", strPBType);

            BindData(strPBData,strPBType);
        }
        #region 绑定

        /// <summary>
        /// Replaces the grid's data source with a new DataTable that ZBBLL parses from the JSON;
        /// strType is not used. The rest of the form reads and writes columns such as Psys, Psbz,
        /// MaxDF, MinDF, IsSelect and PingFenMethod by name through the DataRow indexer, so the
        /// JSON rows need those fields.
        /// </summary>
        private void BindData(string strJson,string strType)
        {
            DataTable dtTemp = new DataTable();

            ZBBLL baseInfo = new ZBBLL();
            dtTemp = baseInfo.GetDataTableFromJson(strJson);

            gvPBMethod.DataSource = dtTemp;
        }
        /// <summary>
        /// Recomputes the total on every indicator draw, so the ribbon total follows edits,
        /// additions and deletions without extra calls. The header cell shows 序号 and each data row
        /// shows its handle plus one, e.g. handle 0 is shown as 1.
        /// </summary>
        private void gvPBMethodView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            UpdateTotalInfo();
            if (e.RowHandle < 0)
            {
                if (e.Info.Kind == IndicatorKind.Header)
                {
                    e.Info.DisplayText = "序号";
                }
            }
            else
            {
                if (e.Info.Kind == IndicatorKind.Row)
                {
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }
            }
        }
        /// <summary>
        /// Locks the ribbon and the grid and appends a row, which becomes the focused row. It then
        /// opens the editor popup for that row through btnEditRow_ItemClick.
        /// </summary>
        private void btnNewRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetControlsEnable(false);
            gvPBMethodView.AddNewRow();
            btnEditRow_ItemClick(sender, e);//选择后即可打开评分区间框
        }
        /// <summary>
        /// Moves the focused item up by swapping the bound values of its row and the row above,
        /// column by column. The order of the DataTable rows themselves does not change.
        /// </summary>
        private void btnRowUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gvPBMethodView.RowCount < 1) return;
            bool bCanContinue = false;
            if (gvPBMethodView.IsEditing)
            {
                // The move only proceeds once the user confirms discarding the active edit;
                // declining leaves the rows untouched.
                if (DialogResult.Yes == MessageBox.Show("当前条目正在编辑状态，确认取消编辑并移动条目吗？", "移动条目", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    gvPBMethodView.HideEditor();
                    bCanContinue = true;
                }
            }
            else
            {
                bCanContinue = true;
            }

            if (bCanContinue)
            {
                int iRowHandle = gvPBMethodView.FocusedRowHandle;
                // Handle 0 is the top row and has nothing above it, so nothing moves.
                if (iRowHandle > 0)
                {
                    DataRow dr = gvPBMethodView.GetDataRow(iRowHandle);
                    DataRow drP = gvPBMethodView.GetDataRow(iRowHandle - 1);

                    string strValue;
                    string strPrevValue;
                    // Every grid column with a field name is swapped, hidden ones included, so all
                    // score fields travel with the item. Each value is copied as its ToString
                    // form, so a DBNull becomes an empty string.
                    foreach (GridColumn gcol in gvPBMethodView.Columns)
                    {
                        if (string.IsNullOrEmpty(gcol.FieldName))
                        { continue; }
                        strPrevValue = drP[gcol.FieldName].ToString();
                        strValue = dr[gcol.FieldName].ToString();

                        dr[gcol.FieldName] = strPrevValue;
                        drP[gcol.FieldName] = strValue;
                    }

                    // Focus follows the moved values, so repeated clicks keep moving the same
                    // item.
                    gvPBMethodView.FocusedRowHandle = iRowHandle - 1;
                }

            }
        }

        private void FrmJLFAPBMethod_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// Mirror of btnRowUp_ItemClick that swaps the focused row with the one below it.
        /// </summary>
        private void btnRowDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gvPBMethodView.RowCount < 1) return;
            bool bCanContinue = false;

            if (gvPBMethodView.IsEditing)
            {
                if (DialogResult.Yes == MessageBox.Show("当前条目正在编辑状态，确认取消编辑并移动条目吗？", "移动条目", MessageBoxButtons.YesNo))
                {
                    gvPBMethodView.HideEditor();
                    bCanContinue = true;
                }
            }
            else
            {
                bCanContinue = true;
            }

            if (bCanContinue)
            {
                int iRowHandle = gvPBMethodView.FocusedRowHandle;
                if (iRowHandle < 0) return;

                // The last row, handle RowCount - 1, has no row below and is left as is; e.g. with
                // 3 rows only handles 0 and 1 can move down.
                if (iRowHandle < gvPBMethodView.RowCount - 1)
                {
                    DataRow dr = gvPBMethodView.GetDataRow(iRowHandle);
                    DataRow drP = gvPBMethodView.GetDataRow(iRowHandle + 1);

                    string strValue;
                    string strPrevValue;
                    foreach (GridColumn gcol in gvPBMethodView.Columns)
                    {
                        if (string.IsNullOrEmpty(gcol.FieldName))
                        { continue; }
                        strPrevValue = drP[gcol.FieldName].ToString();
                        strValue = dr[gcol.FieldName].ToString();

                        dr[gcol.FieldName] = strPrevValue;
                        drP[gcol.FieldName] = strValue;
                    }

                    gvPBMethodView.FocusedRowHandle = iRowHandle + 1;
                }
            }
        }

        private void gvPBMethodView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
        }
        /// <summary>
        /// Editor setup for type "0": only the first tab is kept, renamed 设置分数, so SavePBRowValue
        /// always takes its range-score branch for this type.
        /// </summary>
        private void BindEcnomicRowEditor(DataRow currentRow)
        {
            xTabPFMethod.TabPages[0].Text = "设置分数";
            // Tabs 1 and 2 are removed and disposed on the first call; after that the count is 1
            // and this block is skipped.
            if (xTabPFMethod.TabPages.Count > 1)
            {
                XtraTabPage xpg1 = xTabPFMethod.TabPages[1];
                XtraTabPage xpg2 = xTabPFMethod.TabPages[2];

                if (xTabPFMethod.TabPages.Contains(xpg1)) xTabPFMethod.TabPages.Remove(xpg1);
                if (xTabPFMethod.TabPages.Contains(xpg2)) xTabPFMethod.TabPages.Remove(xpg2);
                xpg1.Dispose();
                xpg2.Dispose();
            }

            txtPSYS.Text = currentRow["Psys"].ToString();
            txtPSBZ.Text = currentRow["Psbz"].ToString();
            calZGF.Text = currentRow["MaxDF"].ToString();
            calZDF.Text = currentRow["MinDF"].ToString();

        }

        /// <summary>
        /// Clears every input to empty or zero first, so values from the row edited before never
        /// carry over into this one.
        /// </summary>
        private void BindTechRowEditor(DataRow currentRow)
        {
            txtPSYS.Text = "";
            txtPSBZ.Text = "";
            calZGF.Value = 0;
            calZDF.Value = 0;

            calDJFY.Value = 0;
            calDJFL.Value = 0;
            calDJFZ.Value = 0;
            calDJFC.Value = 0;

            calQJFYMax.Value = 0;
            calQJFYMin.Value = 0;
            calQJFLMax.Value = 0;
            calQJFLMin.Value = 0;
            calQJFZMax.Value = 0;
            calQJFZMin.Value = 0;

            calQJFCMax.Value = 0;
            calQJFCMin.Value = 0;

            // PingFenMethod codes "2", "3" and "4" select tabs 0 (区间分), 1 (等级分) and 2 (区间等级分), the
            // same codes SavePBRowValue writes for those tab indexes. Only the fields of that
            // method are loaded and the rest show 0. An empty code, as on a new row, opens tab 0
            // with everything cleared; any other code loads only the two texts.
            string strPingFenType = currentRow["PingFenMethod"].ToString();
            if (string.IsNullOrEmpty(strPingFenType))
            {
                xTabPFMethod.SelectedTabPage = xTabPFMethod.TabPages[0];
                //现在创建之初不选择评分区间计算方式  所以一切从0开始设置
            }
            else
            {
                txtPSYS.Text = currentRow["Psys"].ToString();
                txtPSBZ.Text = currentRow["Psbz"].ToString();

                switch (strPingFenType)
                {
                    case "2":
                        xTabPFMethod.SelectedTabPage = xTabPFMethod.TabPages[0];
                        calZGF.Text = currentRow["MaxDF"].ToString();
                        calZDF.Text = currentRow["MinDF"].ToString();

                        calDJFY.Text = "0";
                        calDJFL.Text = "0";
                        calDJFZ.Text = "0";
                        calDJFC.Text = "0";

                        calQJFYMax.Text = "0";
                        calQJFYMin.Text = "0";
                        calQJFLMax.Text = "0";
                        calQJFLMin.Text = "0";
                        calQJFZMax.Text = "0";
                        calQJFZMin.Text = "0";

                        calQJFCMax.Text = "0";
                        calQJFCMin.Text = "0";

                        break;
                    case "3":
                        xTabPFMethod.SelectedTabPage = xTabPFMethod.TabPages[1];

                        calZGF.Text = "0";
                        calZDF.Text = "0";

                        calDJFY.Text = currentRow["YouFen"].ToString();
                        calDJFL.Text = currentRow["LiangFen"].ToString();
                        calDJFZ.Text = currentRow["ZhongFen"].ToString();
                        calDJFC.Text = currentRow["ChaFen"].ToString();

                        calQJFYMax.Text = "0";
                        calQJFYMin.Text = "0";
                        calQJFLMax.Text = "0";
                        calQJFLMin.Text = "0";
                        calQJFZMax.Text = "0";
                        calQJFZMin.Text = "0";

                        calQJFCMax.Text = "0";
                        calQJFCMin.Text = "0";
                        break;
                    case "4":
                        xTabPFMethod.SelectedTabPage = xTabPFMethod.TabPages[2];

                        calZGF.Text = "0";
                        calZDF.Text = "0";

                        calDJFY.Text = "0";
                        calDJFL.Text = "0";
                        calDJFZ.Text = "0";
                        calDJFC.Text = "0";

                        calQJFYMax.Text = currentRow["YouMaxFen"].ToString();
                        calQJFYMin.Text = currentRow["YouMinFen"].ToString();
                        calQJFLMax.Text = currentRow["LiangMaxFen"].ToString();
                        calQJFLMin.Text = currentRow["LiangMinFen"].ToString();
                        calQJFZMax.Text = currentRow["ZhongMaxFen"].ToString();
                        calQJFZMin.Text = currentRow["ZhongMinFen"].ToString();

                        calQJFCMax.Text = currentRow["ChaMaxFen"].ToString();
                        calQJFCMin.Text = currentRow["ChaMinFen"].ToString();
                        break;

                }

            }

        }
        #endregion
        #region 编辑
        /// <summary>
        /// Opens the popup for the focused row. It returns without locking anything when the grid
        /// is empty or no data row is focused.
        /// </summary>
        private void btnEditRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gvPBMethodView.RowCount < 1) return;

            DataRow currentRow = gvPBMethodView.GetDataRow(gvPBMethodView.FocusedRowHandle);
            if (null == currentRow)
                return;

            SetControlsEnable(false);

            if (g_PBType == "0")
            {
                BindEcnomicRowEditor(currentRow);
            }
            else
            {
                BindTechRowEditor(currentRow);
            }

            this.popupContainerControl1.Show();
        }
        #endregion

        #region 保存编辑与取消编辑

        //保存编辑
        private void btnConfirm_Click(object sender, EventArgs e)
        {
            //检查必须输入内容
            if (!CheckNullInput())
            {
                MessageBox.Show("条款名称和内容不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                // Only a successful save refreshes the grid, closes the popup and unlocks the
                // controls; when the save is refused the popup stays open for correction.
                bool blCanContiue = SavePBRowValue();
                if (!blCanContiue) return;

                gvPBMethodView.RefreshData();
                this.popupContainerControl1.Hide();
                SetControlsEnable(true);
            }
        }

        /// <summary>
        /// 保存编辑，输出保存结果
        /// </summary>
        /// <returns></returns>
        private bool SavePBRowValue()
        {
            // Checks the inputs of the selected tab and stores them in the focused row. After
            // showing an error it returns false when the values are out of order.
            bool blCanContiue = true;
            DataRow currentRow = gvPBMethodView.GetDataRow(gvPBMethodView.FocusedRowHandle);
            // The selected tab index decides the scoring method, not the row's earlier code, so
            // switching tabs in the popup changes the method on save.
            switch (xTabPFMethod.SelectedTabPageIndex)
            {
                case 0:
                    // The comparison is strict: a maximum of 10 with a minimum of 10 is refused.
                    if (calZGF.Value > calZDF.Value)
                    {
                    }
                    else
                    {
                        MessageBox.Show("【区间分】最高分必须大于最低分！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        blCanContiue = false;
                    }
                    if (blCanContiue)
                    {
                        // Fields of the other two methods are reset to "0", so the row holds the
                        // values of one method only.
                        currentRow["PingFenMethod"] = "2";

                        // An empty text is stored as "0". MaxDF is what UpdateTotalInfo sums, and
                        // the description shows the same value, e.g. 30 gives （满分30分）.
                        currentRow["MaxDF"] = string.IsNullOrEmpty(calZGF.Text) ? "0" : calZGF.Text;
                        currentRow["MinDF"] = string.IsNullOrEmpty(calZDF.Text) ? "0" : calZDF.Text;

                        currentRow["YouFen"] = "0";
                        currentRow["LiangFen"] = "0";
                        currentRow["ZhongFen"] = "0";
                        currentRow["ChaFen"] = "0";

                        currentRow["YouMaxFen"] = "0";
                        currentRow["YouMinFen"] = "0";
                        currentRow["LiangMaxFen"] = "0";
                        currentRow["LiangMinFen"] = "0";
                        currentRow["ZhongMaxFen"] = "0";
                        currentRow["ZhongMinFen"] = "0";
                        currentRow["ChaMaxFen"] = "0";
                        currentRow["ChaMinFen"] = "0";

                        currentRow["PingFenDescription"] = string.Format("（满分{0}分）", string.IsNullOrEmpty(calZGF.Text) ? "0" : calZGF.Text);
                    }
                    break;
                case 1:
                    // Each grade must be strictly above the next: 10, 9, 8, 7 passes, but 10, 9,
                    // 9, 7 fails.
                    if (calDJFY.Value > calDJFL.Value && calDJFL.Value > calDJFZ.Value && calDJFZ.Value > calDJFC.Value)
                    {

                    }
                    else
                    {
                        MessageBox.Show("【等级分】优良中差必须由高到低依次设分！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        blCanContiue = false;
                    }
                    if (blCanContiue)
                    {
                        currentRow["PingFenMethod"] = "3";

                        string strYouFen = string.IsNullOrEmpty(calDJFY.Text) ? "0" : calDJFY.Text;
                        string strLiangFen = string.IsNullOrEmpty(calDJFL.Text) ? "0" : calDJFL.Text;
                        string strZhongFen = string.IsNullOrEmpty(calDJFZ.Text) ? "0" : calDJFZ.Text;
                        string strChaFen = string.IsNullOrEmpty(calDJFC.Text) ? "0" : calDJFC.Text;

                        // For this method MaxDF takes the 优 score and MinDF the 差 score, so the
                        // total counts the top grade. With 10, 9, 8, 7 the row adds 10, and the
                        // description reads （优：10分；良：9分；中：8分；差：7分；无：0分）.
                        currentRow["MaxDF"] = strYouFen;
                        currentRow["MinDF"] = strChaFen;

                        currentRow["YouFen"] = strYouFen;
                        currentRow["LiangFen"] = strLiangFen;
                        currentRow["ZhongFen"] = strZhongFen;
                        currentRow["ChaFen"] = strChaFen;

                        currentRow["YouMaxFen"] = "0";
                        currentRow["YouMinFen"] = "0";
                        currentRow["LiangMaxFen"] = "0";
                        currentRow["LiangMinFen"] = "0";
                        currentRow["ZhongMaxFen"] = "0";
                        currentRow["ZhongMinFen"] = "0";
                        currentRow["ChaMaxFen"] = "0";
                        currentRow["ChaMinFen"] = "0";

                        currentRow["PingFenDescription"] = string.Format("（优：{0}分；良：{1}分；中：{2}分；差：{3}分；无：0分）",
                            strYouFen, strLiangFen, strZhongFen, strChaFen);
                    }
                    break;
                case 2:
                    // The maxima must fall strictly from 优 to 差, and each level's maximum must
                    // exceed its own minimum; each minimum is compared only with the maximum of
                    // its own level.
                    if (calQJFYMax.Value > calQJFLMax.Value && calQJFLMax.Value > calQJFZMax.Value && calQJFZMax.Value > calQJFCMax.Value
                        && calQJFYMax.Value > calQJFYMin.Value && calQJFLMax.Value > calQJFLMin.Value && calQJFZMax.Value > calQJFZMin.Value
                        && calQJFCMax.Value > calQJFCMin.Value)
                    {
                    }
                    else
                    {
                        MessageBox.Show("【等级区间分】优良中差必须由高到低依次设分、最高分必须大于最低分！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        blCanContiue = false;
                    }
                    if (blCanContiue)
                    {

                        currentRow["PingFenMethod"] = "4";

                        // MaxDF is the 优 maximum and MinDF the 差 minimum, spanning the whole
                        // range; e.g. 优 9～10 down to 差 3～5 stores 10 and 3.
                        currentRow["MaxDF"] = string.IsNullOrEmpty(calQJFYMax.Text) ? "0" : calQJFYMax.Text;
                        currentRow["MinDF"] = string.IsNullOrEmpty(calQJFCMin.Text) ? "0" : calQJFCMin.Text;

                        currentRow["YouFen"] = "0";
                        currentRow["LiangFen"] = "0";
                        currentRow["ZhongFen"] = "0";
                        currentRow["ChaFen"] = "0";

                        string strYFenMax = string.IsNullOrEmpty(calQJFYMax.Text) ? "0" : calQJFYMax.Text;
                        string strYFenMin = string.IsNullOrEmpty(calQJFYMin.Text) ? "0" : calQJFYMin.Text;
                        string strLFenMax = string.IsNullOrEmpty(calQJFLMax.Text) ? "0" : calQJFLMax.Text;
                        string strLFenMin = string.IsNullOrEmpty(calQJFLMin.Text) ? "0" : calQJFLMin.Text;
                        string strZFenMax = string.IsNullOrEmpty(calQJFZMax.Text) ? "0" : calQJFZMax.Text;
                        string strZFenMin = string.IsNullOrEmpty(calQJFZMin.Text) ? "0" : calQJFZMin.Text;
                        string strCFenMax = string.IsNullOrEmpty(calQJFCMax.Text) ? "0" : calQJFCMax.Text;
                        string strCFenMin = string.IsNullOrEmpty(calQJFCMin.Text) ? "0" : calQJFCMin.Text;

                        currentRow["YouMaxFen"] = strYFenMax;
                        currentRow["YouMinFen"] = strYFenMin;
                        currentRow["LiangMaxFen"] = strLFenMax;
                        currentRow["LiangMinFen"] = strLFenMin;
                        currentRow["ZhongMaxFen"] = strZFenMax;
                        currentRow["ZhongMinFen"] = strZFenMin;
                        currentRow["ChaMaxFen"] = strCFenMax;
                        currentRow["ChaMinFen"] = strCFenMin;

                        // Each level is shown as minimum～maximum, in the order 优, 良, 中, 差.
                        currentRow["PingFenDescription"] = string.Format("（优：{0}～{1}分；良：{2}～{3}分；中：{4}～{5}分；差：{6}～{7}分；无：0分）",
                            strYFenMin, strYFenMax, strLFenMin, strLFenMax, strZFenMin, strZFenMax, strCFenMin, strCFenMax);
                    }
                    break;

            }
            // Psys and Psbz are written only when the scores pass, so a refused row is left as it
            // was. Line breaks are stripped from Psys only, so it is stored as a single line; Psbz
            // keeps them.
            if (!blCanContiue) return false;
            currentRow["Psys"] = Regex.Replace(txtPSYS.Text, @"[\r\n]", "");
            currentRow["Psbz"] = txtPSBZ.Text;

            gvPBMethodView.RefreshRow(gvPBMethodView.FocusedRowHandle);
            return blCanContiue;

        }

        /// <summary>
        /// Writes the whole table and the current total back to the parent form.
        /// </summary>
        private void SavePBMethodSetting()
        {
            DataTable dtTemp = (DataTable)gvPBMethod.DataSource;
            string strTemp = "";

            // Rows are serialized with Newtonsoft's DataTableConverter and wrapped as
            // {"total":N,"rows":[...]}, where N is the grid's row count. The doubled braces in the
            // format string produce literal braces.
            strTemp = JsonConvert.SerializeObject(dtTemp, new DataTableConverter());

            string strBaseJson = "{{\"total\":{0},\"rows\":{1}}}";
            string strTotalFieldName;
            int iTotalRows = gvPBMethodView.RowCount;
            strTemp = string.Format(strBaseJson, iTotalRows.ToString(), strTemp);

            // The JSON is stored under the category's display name.
            g_FrmZB.SetFieldValueByDspName(g_PBCategory, strTemp);
            strTotalFieldName = string.Empty;
            // Each known category maps to the display name of its total field. For any other
            // category the name stays empty, and that empty name is passed on.
            switch (g_PBCategory)
            {
                case "评分标准全过程工程咨询服务总纲评价评分标准":
                    strTotalFieldName = "评分标准技术部分全过程工程咨询服务总纲评价总分";
                    break;
                case "评分标准全过程工程咨询服务组织方案评分标准":
                    strTotalFieldName = "评分标准技术部分全过程工程咨询服务组织方案总分";
                    break;
                case "评分标准项目策划评分标准":
                    strTotalFieldName = "评分标准技术部分项目策划总分";
                    break;
                case "评分标准招标代理评分标准":
                    strTotalFieldName = "评分标准技术部分工程招标代理总分";
                    break;
                case "评分标准工程设计评分标准":
                    strTotalFieldName = "评分标准技术部分工程设计总分";
                    break;
                case "评分标准工程监理评分标准":
                    strTotalFieldName = "评分标准技术部分工程监理总分";
                    break;
                case "评分标准造价咨询评分标准":
                    strTotalFieldName = "评分标准技术部分造价咨询总分";
                    break;
                case "评分标准项目管理评分标准":
                    strTotalFieldName = "评分标准技术部分项目管理总分";
                    break;
                case "评分标准其他评分标准":
                    strTotalFieldName = "评分标准技术部分其他总分";
                    break;
                case "评分标准项目合同与信息管理评分标准":
                    strTotalFieldName = "评分标准技术部分项目合同与信息管理总分";
                    break;
                case "评分标准项目总负责人答辩评分标准":
                    strTotalFieldName = "评分标准技术部分项目总负责人答辩总分";
                    break;
            }

            // Tag holds, as text, the sum last computed by UpdateTotalInfo, e.g. "25.5".
            g_FrmZB.SetFieldValueByDspName(strTotalFieldName, txtTotalInfo.Tag.ToString());
        }
        //取消编辑
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Discards the popup input. A focused row whose Psys or Psbz is empty, such as one
            // just added by 添加行, is deleted, so no blank item is left behind.
            bool blIsEmpty = false;
            int iRowHandle = gvPBMethodView.FocusedRowHandle;
            DataRow currentRow = gvPBMethodView.GetDataRow(iRowHandle);
            if (string.IsNullOrEmpty(currentRow["Psys"].ToString())) blIsEmpty = true;
            if (string.IsNullOrEmpty(currentRow["Psbz"].ToString())) blIsEmpty = true;
            if (blIsEmpty) gvPBMethodView.DeleteRow(iRowHandle);
            this.popupContainerControl1.Hide();
            SetControlsEnable(true);
        }
        #endregion
        /// <summary>
        /// Deletes the focused row at once, without asking.
        /// </summary>
        private void btnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int iRowHandle = gvPBMethodView.FocusedRowHandle;
            gvPBMethodView.DeleteRow(iRowHandle);
        }
        /// <summary>
        /// Adds up MaxDF over ticked rows only. A row counts when IsSelect is true, yes or 1 in any
        /// letter case, the same values the check editor shows as checked. An empty MaxDF adds 0,
        /// and a non-numeric one makes decimal.Parse throw. E.g. ticked rows with 10 and 15.5 and
        /// an unticked row with 20 give 总计： 25.5 分.
        /// </summary>
        private void UpdateTotalInfo()
        {
            decimal decMaxDF;
            decimal decSumDF = 0;//评分项总分
            DataTable dtPBMethod = (DataTable)gvPBMethod.DataSource;
            foreach (DataRow dr in dtPBMethod.Rows)
            {
                decMaxDF = 0;
                string strSelect = dr["IsSelect"].ToString().ToLower();
                switch (strSelect)
                {
                    case "true":
                        break;
                    case "yes":
                        break;
                    case "1":
                        break;
                    default:
                        continue;
                }
                if (!string.IsNullOrEmpty(dr["MaxDF"].ToString())) decMaxDF = decimal.Parse(dr["MaxDF"].ToString());

                decSumDF = decSumDF + decMaxDF;
            }

            txtTotalInfo.Caption = string.Format("总计： {0} 分", decSumDF.ToString());
            // The caption is what the user sees; Tag keeps the bare number for
            // SavePBMethodSetting.
            txtTotalInfo.Tag = decSumDF.ToString();
        }

        /// <summary>
        /// Does the same as 编辑行 but skips the RowCount check. A double-click with no data row
        /// focused returns at the null check.
        /// </summary>
        private void gvPBMethodView_DoubleClick(object sender, EventArgs e)
        {
            DataRow currentRow = gvPBMethodView.GetDataRow(gvPBMethodView.FocusedRowHandle);
            if (null == currentRow)
                return;

            // As for 编辑行, the ribbon buttons and the grid stay disabled until confirm or cancel.
            SetControlsEnable(false);

            if (g_PBType == "0")
            {
                BindEcnomicRowEditor(currentRow);
            }
            else
            {
                BindTechRowEditor(currentRow);
            }

            this.popupContainerControl1.Show();
        }
        /// <summary>
        /// Locks (false) or unlocks (true) the ribbon editing buttons and the grid. It is called
        /// with false before the popup opens and with true when confirm succeeds or cancel closes
        /// the popup.
        /// </summary>
        private void SetControlsEnable(bool bEnabled)
        {
            btnNewRow.Enabled = bEnabled;
            btnNew.Enabled = bEnabled;
            btnEditRow.Enabled = bEnabled;
            btnDelete.Enabled = bEnabled;
            btnRowUp.Enabled = bEnabled;
            btnRowDown.Enabled = bEnabled;
            btnSave.Enabled = bEnabled;
            gvPBMethod.Enabled = bEnabled;

        }

        /// <summary>
        /// Only empty texts fail; a value made of spaces or line breaks passes.
        /// </summary>
        private bool CheckNullInput()
        {
            if (string.IsNullOrEmpty(txtPSYS.Text)) return false;
            if (string.IsNullOrEmpty(txtPSBZ.Text)) return false;
            return true;
        }

        #region 系统按钮
        /// <summary>
        /// Saves to the parent form and then disposes the form.
        /// </summary>
        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SavePBMethodSetting();
            this.Dispose();
        }

        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
            this.Dispose();
        }
        /// <summary>
        /// Same as the ribbon 保存 button, which the designer hides.
        /// </summary>
        private void btnSaveSetting_Click(object sender, EventArgs e)
        {
            SavePBMethodSetting();
            this.Dispose();

        }

        /// <summary>
        /// Leaves without saving. The grid's table was parsed from JSON, so edits made here reach
        /// the parent only through SavePBMethodSetting.
        /// </summary>
        private void btnCancelSetting_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();

        }
        #endregion
        #region 选择列定制
        /// <summary>
        /// Maps the stored IsSelect value to a check state: true, yes and 1 (any case) are checked,
        /// and everything else, including null and empty, is unchecked. Setting Handled to true
        /// makes the editor use this mapping.
        /// </summary>
        private void repositoryItemCheckEdit1_QueryCheckStateByValue(object sender, DevExpress.XtraEditors.Controls.QueryCheckStateByValueEventArgs e)
        {
            string valueString = "";
            if (e.Value != null)
            {
                valueString = e.Value.ToString();
            }
            else { }
            switch (valueString.ToLower())
            {
                case "true":
                    e.CheckState = CheckState.Checked;
                    break;
                case "false":
                    e.CheckState = CheckState.Unchecked;
                    break;
                case "yes":
                    e.CheckState = CheckState.Checked;
                    break;
                case "no":
                    e.CheckState = CheckState.Unchecked;
                    break;
                case "1":
                    e.CheckState = CheckState.Checked;
                    break;
                case "0":
                    e.CheckState = CheckState.Unchecked;
                    break;
                default:
                    e.CheckState = CheckState.Unchecked;
                    break;
            }
            e.Handled = true;
            
        }

        /// <summary>
        /// CloseEditor commits the new check value to the row first; without it UpdateTotalInfo
        /// would still read the old IsSelect value.
        /// </summary>
        private void repositoryItemCheckEdit1_CheckedChanged(object sender, EventArgs e)
        {
            gvPBMethodView.CloseEditor();
            UpdateTotalInfo();
        }
        #endregion

        /// <summary>
        /// Asks first, because loading the defaults replaces every current row.
        /// </summary>
        private void btnSetDefault_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (DialogResult.Yes == MessageBox.Show("恢复默认值将覆盖所有当前已设置的评审项，确认恢复吗？", "恢复默认评审项", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                SetPBMethodDefaultSetting(g_PBCategory);
            }
            else
            { 
            }

        }
        /// <summary>
        /// 设置为默认值
        /// </summary>
        /// <param name="strPBCategoryName"></param>
        private void SetPBMethodDefaultSetting(string strPBCategoryName)
        {
            // Looks up the parent field named after the category plus 默认值. When that value is not
            // empty it rebinds the grid to it, discarding the current rows and edits; an empty
            // value only shows an error.
            string strTemp = "";
            string strGetData = "";
            strTemp = string.Format("{0}默认值", strPBCategoryName);
            strGetData = g_FrmZB.GetFieldValueByDspName(strTemp);
            if (string.IsNullOrEmpty(strGetData)) 
            {
                MessageBox.Show("未找到默认值项目！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            };
            BindData(strGetData, g_PBCategory);
        }

        /// <summary>
        /// Fills 良, 中 and 差 from 优 at 0.9, 0.8 and 0.7. For example, 优 20 gives 18, 16 and 14,
        /// which pass the strict ordering check in SavePBRowValue. A 优 of 0 or less sets all four
        /// to 0.
        /// </summary>
        private void btnSetDJF_Click(object sender, EventArgs e)
        {
            decimal decYouFen = calDJFY.Value;
            if (decYouFen > 0)
            {
                calDJFL.Value = decYouFen * decimal.Parse("0.9");
                calDJFZ.Value = decYouFen * decimal.Parse("0.8");
                calDJFC.Value = decYouFen * decimal.Parse("0.7");
            }
            else
            {
                calDJFY.Value = 0;
                calDJFL.Value = 0;
                calDJFZ.Value = 0;
                calDJFC.Value = 0;
            }
        }

    }
}
