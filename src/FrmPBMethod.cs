using System;
using System.Data;
using System.Windows.Forms;

namespace ZBTools
{
    /// <summary>
    /// Edits a list of scoring rows loaded from JSON and writes it back to ZBFrm as JSON, together
    /// with a total of the MaxDF column. Each row is edited in a popup panel. The grid itself is
    /// read-only.
    /// </summary>
    public class FrmPBMethod : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmPBMethod));
            this.gvPBMethod = new DevExpress.XtraGrid.GridControl();
            this.gvPBMethodView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colXH = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPSX = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colPSBZ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colZGF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colZDF = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFZMS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.lblPSBZ = new DevExpress.XtraEditors.LabelControl();
            this.txtPSBZ = new DevExpress.XtraEditors.MemoEdit();
            this.lblPSYS = new DevExpress.XtraEditors.LabelControl();
            this.txtPSYS = new DevExpress.XtraEditors.MemoEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.xTabPFMethod = new DevExpress.XtraTab.XtraTabControl();
            this.xtpDJF = new DevExpress.XtraTab.XtraTabPage();
            this.calDJFC = new DevExpress.XtraEditors.CalcEdit();
            this.lblDJFC = new DevExpress.XtraEditors.LabelControl();
            this.calDJFZ = new DevExpress.XtraEditors.CalcEdit();
            this.lblDJFZ = new DevExpress.XtraEditors.LabelControl();
            this.calDJFL = new DevExpress.XtraEditors.CalcEdit();
            this.lblDJFL = new DevExpress.XtraEditors.LabelControl();
            this.calDJFY = new DevExpress.XtraEditors.CalcEdit();
            this.lblDJFY = new DevExpress.XtraEditors.LabelControl();
            this.xtPQJF = new DevExpress.XtraTab.XtraTabPage();
            this.calZDF = new DevExpress.XtraEditors.CalcEdit();
            this.lblZDF = new DevExpress.XtraEditors.LabelControl();
            this.calZGF = new DevExpress.XtraEditors.CalcEdit();
            this.lblZGF = new DevExpress.XtraEditors.LabelControl();
            this.xtpQJDJF = new DevExpress.XtraTab.XtraTabPage();
            this.calQJFCMin = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl21 = new DevExpress.XtraEditors.LabelControl();
            this.calQJFCMax = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl22 = new DevExpress.XtraEditors.LabelControl();
            this.calQJFZMin = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl19 = new DevExpress.XtraEditors.LabelControl();
            this.calQJFZMax = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl20 = new DevExpress.XtraEditors.LabelControl();
            this.calQJFLMin = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl17 = new DevExpress.XtraEditors.LabelControl();
            this.calQJFLMax = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl18 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl16 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.calQJFYMin = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.calQJFYMax = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.btnNew = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.btnNewRow = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnEditRow = new DevExpress.XtraBars.BarButtonItem();
            this.btnRowUp = new DevExpress.XtraBars.BarButtonItem();
            this.btnRowDown = new DevExpress.XtraBars.BarButtonItem();
            this.txtTotalInfo = new DevExpress.XtraBars.BarStaticItem();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit4 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit5 = new DevExpress.XtraEditors.CalcEdit();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.calcEdit6 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit7 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.calcEdit8 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit9 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit10 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit11 = new DevExpress.XtraEditors.CalcEdit();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.calcEdit12 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit13 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.calcEdit14 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit15 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.xtraTabPage6 = new DevExpress.XtraTab.XtraTabPage();
            this.btnSaveSetting = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelSetting = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvPBMethod)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPBMethodView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPSBZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPSYS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabPFMethod)).BeginInit();
            this.xTabPFMethod.SuspendLayout();
            this.xtpDJF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calDJFC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calDJFZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calDJFL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calDJFY.Properties)).BeginInit();
            this.xtPQJF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calZDF.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calZGF.Properties)).BeginInit();
            this.xtpQJDJF.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFCMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFCMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFZMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFZMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFLMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFLMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFYMin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFYMax.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit5.Properties)).BeginInit();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit7.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit9.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit11.Properties)).BeginInit();
            this.xtraTabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit13.Properties)).BeginInit();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit15.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvPBMethod
            // 
            this.gvPBMethod.Dock = System.Windows.Forms.DockStyle.Top;
            this.gvPBMethod.EmbeddedNavigator.Name = "";
            this.gvPBMethod.Location = new System.Drawing.Point(0, 119);
            this.gvPBMethod.MainView = this.gvPBMethodView;
            this.gvPBMethod.Name = "gvPBMethod";
            this.gvPBMethod.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemMemoEdit2,
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemMemoEdit3});
            this.gvPBMethod.Size = new System.Drawing.Size(984, 360);
            this.gvPBMethod.TabIndex = 0;
            this.gvPBMethod.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPBMethodView});
            // 
            // gvPBMethodView
            // 
            this.gvPBMethodView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.gvPBMethodView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvPBMethodView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colXH,
            this.colPSX,
            this.colPSBZ,
            this.colZGF,
            this.colZDF,
            this.colFZMS});
            this.gvPBMethodView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvPBMethodView.GridControl = this.gvPBMethod;
            this.gvPBMethodView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gvPBMethodView.GroupFormat = "";
            this.gvPBMethodView.IndicatorWidth = 40;
            this.gvPBMethodView.Name = "gvPBMethodView";
            this.gvPBMethodView.OptionsBehavior.Editable = false;
            this.gvPBMethodView.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gvPBMethodView.OptionsCustomization.AllowFilter = false;
            this.gvPBMethodView.OptionsCustomization.AllowGroup = false;
            this.gvPBMethodView.OptionsCustomization.AllowSort = false;
            this.gvPBMethodView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gvPBMethodView.OptionsFilter.AllowFilterEditor = false;
            this.gvPBMethodView.OptionsFilter.AllowMRUFilterList = false;
            this.gvPBMethodView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvPBMethodView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvPBMethodView.OptionsView.RowAutoHeight = true;
            this.gvPBMethodView.OptionsView.ShowGroupPanel = false;
            this.gvPBMethodView.RowHeight = 35;
            this.gvPBMethodView.DoubleClick += new System.EventHandler(this.gvPBMethodView_DoubleClick);
            this.gvPBMethodView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvPBMethodView_CustomDrawRowIndicator);
            this.gvPBMethodView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvPBMethodView_CustomRowCellEdit);
            // 
            // colXH
            // 
            this.colXH.Caption = "序号";
            this.colXH.FieldName = "Xh";
            this.colXH.Name = "colXH";
            this.colXH.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colXH.OptionsColumn.AllowIncrementalSearch = false;
            this.colXH.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colXH.OptionsFilter.AllowFilter = false;
            // 
            // colPSX
            // 
            this.colPSX.Caption = "评审因素";
            this.colPSX.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colPSX.FieldName = "Psys";
            this.colPSX.Name = "colPSX";
            this.colPSX.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPSX.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPSX.Visible = true;
            this.colPSX.VisibleIndex = 0;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // colPSBZ
            // 
            this.colPSBZ.Caption = "评审标准";
            this.colPSBZ.ColumnEdit = this.repositoryItemMemoEdit2;
            this.colPSBZ.FieldName = "Psbz";
            this.colPSBZ.Name = "colPSBZ";
            this.colPSBZ.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPSBZ.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPSBZ.Visible = true;
            this.colPSBZ.VisibleIndex = 1;
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // colZGF
            // 
            this.colZGF.Caption = "最高分";
            this.colZGF.FieldName = "MaxDF";
            this.colZGF.Name = "colZGF";
            // 
            // colZDF
            // 
            this.colZDF.Caption = "最低分";
            this.colZDF.FieldName = "MinDF";
            this.colZDF.Name = "colZDF";
            // 
            // colFZMS
            // 
            this.colFZMS.Caption = "评审分值";
            this.colFZMS.ColumnEdit = this.repositoryItemMemoEdit3;
            this.colFZMS.FieldName = "PingFenDescription";
            this.colFZMS.Name = "colFZMS";
            this.colFZMS.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colFZMS.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFZMS.Visible = true;
            this.colFZMS.VisibleIndex = 2;
            // 
            // repositoryItemMemoEdit3
            // 
            this.repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
            // 
            // repositoryItemPopupContainerEdit1
            // 
            this.repositoryItemPopupContainerEdit1.AutoHeight = false;
            this.repositoryItemPopupContainerEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit1.Name = "repositoryItemPopupContainerEdit1";
            this.repositoryItemPopupContainerEdit1.PopupControl = this.popupContainerControl1;
            // 
            // popupContainerControl1
            // 
            this.popupContainerControl1.AllowDrop = true;
            this.popupContainerControl1.Controls.Add(this.splitContainerControl1);
            this.popupContainerControl1.Location = new System.Drawing.Point(189, 12);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(735, 501);
            this.popupContainerControl1.TabIndex = 3;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            // 
            // splitContainerControl1.Panel1
            // 
            this.splitContainerControl1.Panel1.Controls.Add(this.lblPSBZ);
            this.splitContainerControl1.Panel1.Controls.Add(this.txtPSBZ);
            this.splitContainerControl1.Panel1.Controls.Add(this.lblPSYS);
            this.splitContainerControl1.Panel1.Controls.Add(this.txtPSYS);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            // 
            // splitContainerControl1.Panel2
            // 
            this.splitContainerControl1.Panel2.Controls.Add(this.btnCancel);
            this.splitContainerControl1.Panel2.Controls.Add(this.btnConfirm);
            this.splitContainerControl1.Panel2.Controls.Add(this.xTabPFMethod);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(735, 501);
            this.splitContainerControl1.SplitterPosition = 209;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // lblPSBZ
            // 
            this.lblPSBZ.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPSBZ.Appearance.Options.UseFont = true;
            this.lblPSBZ.Location = new System.Drawing.Point(10, 101);
            this.lblPSBZ.Name = "lblPSBZ";
            this.lblPSBZ.Size = new System.Drawing.Size(65, 14);
            this.lblPSBZ.TabIndex = 3;
            this.lblPSBZ.Text = "评审标准：";
            // 
            // txtPSBZ
            // 
            this.txtPSBZ.Location = new System.Drawing.Point(10, 121);
            this.txtPSBZ.Name = "txtPSBZ";
            this.txtPSBZ.Size = new System.Drawing.Size(700, 65);
            this.txtPSBZ.TabIndex = 4;
            // 
            // lblPSYS
            // 
            this.lblPSYS.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPSYS.Appearance.Options.UseFont = true;
            this.lblPSYS.Location = new System.Drawing.Point(10, 10);
            this.lblPSYS.Name = "lblPSYS";
            this.lblPSYS.Size = new System.Drawing.Size(65, 14);
            this.lblPSYS.TabIndex = 1;
            this.lblPSYS.Text = "评审因素：";
            // 
            // txtPSYS
            // 
            this.txtPSYS.Enabled = false;
            this.txtPSYS.Location = new System.Drawing.Point(10, 30);
            this.txtPSYS.Name = "txtPSYS";
            this.txtPSYS.Size = new System.Drawing.Size(700, 65);
            this.txtPSYS.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.Appearance.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Appearance.Options.UseFont = true;
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.ImageIndex = 1;
            this.btnCancel.ImageList = this.imageCollection1;
            this.btnCancel.Location = new System.Drawing.Point(423, 243);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 35);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
            // 
            // btnConfirm
            // 
            this.btnConfirm.Appearance.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.btnConfirm.Appearance.Options.UseFont = true;
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.ImageIndex = 2;
            this.btnConfirm.ImageList = this.imageCollection1;
            this.btnConfirm.Location = new System.Drawing.Point(211, 243);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(95, 35);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // xTabPFMethod
            // 
            this.xTabPFMethod.Dock = System.Windows.Forms.DockStyle.Top;
            this.xTabPFMethod.Location = new System.Drawing.Point(0, 0);
            this.xTabPFMethod.Name = "xTabPFMethod";
            this.xTabPFMethod.SelectedTabPage = this.xtpDJF;
            this.xTabPFMethod.Size = new System.Drawing.Size(731, 228);
            this.xTabPFMethod.TabIndex = 2;
            this.xTabPFMethod.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtPQJF,
            this.xtpDJF,
            this.xtpQJDJF});
            // 
            // xtpDJF
            // 
            this.xtpDJF.Controls.Add(this.calDJFC);
            this.xtpDJF.Controls.Add(this.lblDJFC);
            this.xtpDJF.Controls.Add(this.calDJFZ);
            this.xtpDJF.Controls.Add(this.lblDJFZ);
            this.xtpDJF.Controls.Add(this.calDJFL);
            this.xtpDJF.Controls.Add(this.lblDJFL);
            this.xtpDJF.Controls.Add(this.calDJFY);
            this.xtpDJF.Controls.Add(this.lblDJFY);
            this.xtpDJF.Name = "xtpDJF";
            this.xtpDJF.Size = new System.Drawing.Size(722, 196);
            this.xtpDJF.Text = "等级分";
            // 
            // calDJFC
            // 
            this.calDJFC.Location = new System.Drawing.Point(72, 152);
            this.calDJFC.Name = "calDJFC";
            this.calDJFC.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calDJFC.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calDJFC.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calDJFC.Size = new System.Drawing.Size(100, 21);
            this.calDJFC.TabIndex = 9;
            // 
            // lblDJFC
            // 
            this.lblDJFC.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDJFC.Appearance.Options.UseFont = true;
            this.lblDJFC.Location = new System.Drawing.Point(26, 153);
            this.lblDJFC.Name = "lblDJFC";
            this.lblDJFC.Size = new System.Drawing.Size(26, 14);
            this.lblDJFC.TabIndex = 8;
            this.lblDJFC.Text = "差：";
            // 
            // calDJFZ
            // 
            this.calDJFZ.Location = new System.Drawing.Point(72, 107);
            this.calDJFZ.Name = "calDJFZ";
            this.calDJFZ.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calDJFZ.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calDJFZ.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calDJFZ.Size = new System.Drawing.Size(100, 21);
            this.calDJFZ.TabIndex = 7;
            // 
            // lblDJFZ
            // 
            this.lblDJFZ.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDJFZ.Appearance.Options.UseFont = true;
            this.lblDJFZ.Location = new System.Drawing.Point(26, 110);
            this.lblDJFZ.Name = "lblDJFZ";
            this.lblDJFZ.Size = new System.Drawing.Size(26, 14);
            this.lblDJFZ.TabIndex = 6;
            this.lblDJFZ.Text = "中：";
            // 
            // calDJFL
            // 
            this.calDJFL.Location = new System.Drawing.Point(72, 64);
            this.calDJFL.Name = "calDJFL";
            this.calDJFL.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calDJFL.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calDJFL.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calDJFL.Size = new System.Drawing.Size(100, 21);
            this.calDJFL.TabIndex = 5;
            // 
            // lblDJFL
            // 
            this.lblDJFL.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDJFL.Appearance.Options.UseFont = true;
            this.lblDJFL.Location = new System.Drawing.Point(26, 68);
            this.lblDJFL.Name = "lblDJFL";
            this.lblDJFL.Size = new System.Drawing.Size(26, 14);
            this.lblDJFL.TabIndex = 4;
            this.lblDJFL.Text = "良：";
            // 
            // calDJFY
            // 
            this.calDJFY.Location = new System.Drawing.Point(72, 24);
            this.calDJFY.Name = "calDJFY";
            this.calDJFY.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calDJFY.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calDJFY.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calDJFY.Size = new System.Drawing.Size(100, 21);
            this.calDJFY.TabIndex = 3;
            // 
            // lblDJFY
            // 
            this.lblDJFY.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblDJFY.Appearance.Options.UseFont = true;
            this.lblDJFY.Location = new System.Drawing.Point(26, 27);
            this.lblDJFY.Name = "lblDJFY";
            this.lblDJFY.Size = new System.Drawing.Size(26, 14);
            this.lblDJFY.TabIndex = 2;
            this.lblDJFY.Text = "优：";
            // 
            // xtPQJF
            // 
            this.xtPQJF.Controls.Add(this.calZDF);
            this.xtPQJF.Controls.Add(this.lblZDF);
            this.xtPQJF.Controls.Add(this.calZGF);
            this.xtPQJF.Controls.Add(this.lblZGF);
            this.xtPQJF.Name = "xtPQJF";
            this.xtPQJF.Size = new System.Drawing.Size(722, 196);
            this.xtPQJF.Text = "区间分";
            // 
            // calZDF
            // 
            this.calZDF.Location = new System.Drawing.Point(72, 73);
            this.calZDF.Name = "calZDF";
            this.calZDF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calZDF.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calZDF.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calZDF.Size = new System.Drawing.Size(100, 21);
            this.calZDF.TabIndex = 0;
            // 
            // lblZDF
            // 
            this.lblZDF.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblZDF.Appearance.Options.UseFont = true;
            this.lblZDF.Location = new System.Drawing.Point(13, 75);
            this.lblZDF.Name = "lblZDF";
            this.lblZDF.Size = new System.Drawing.Size(52, 14);
            this.lblZDF.TabIndex = 2;
            this.lblZDF.Text = "最低分：";
            // 
            // calZGF
            // 
            this.calZGF.Location = new System.Drawing.Point(72, 31);
            this.calZGF.Name = "calZGF";
            this.calZGF.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calZGF.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calZGF.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calZGF.Properties.Mask.ShowPlaceHolders = false;
            this.calZGF.Size = new System.Drawing.Size(100, 21);
            this.calZGF.TabIndex = 1;
            // 
            // lblZGF
            // 
            this.lblZGF.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblZGF.Appearance.Options.UseFont = true;
            this.lblZGF.Location = new System.Drawing.Point(13, 33);
            this.lblZGF.Name = "lblZGF";
            this.lblZGF.Size = new System.Drawing.Size(52, 14);
            this.lblZGF.TabIndex = 0;
            this.lblZGF.Text = "最高分：";
            // 
            // xtpQJDJF
            // 
            this.xtpQJDJF.Controls.Add(this.calQJFCMin);
            this.xtpQJDJF.Controls.Add(this.labelControl21);
            this.xtpQJDJF.Controls.Add(this.calQJFCMax);
            this.xtpQJDJF.Controls.Add(this.labelControl22);
            this.xtpQJDJF.Controls.Add(this.calQJFZMin);
            this.xtpQJDJF.Controls.Add(this.labelControl19);
            this.xtpQJDJF.Controls.Add(this.calQJFZMax);
            this.xtpQJDJF.Controls.Add(this.labelControl20);
            this.xtpQJDJF.Controls.Add(this.calQJFLMin);
            this.xtpQJDJF.Controls.Add(this.labelControl17);
            this.xtpQJDJF.Controls.Add(this.calQJFLMax);
            this.xtpQJDJF.Controls.Add(this.labelControl18);
            this.xtpQJDJF.Controls.Add(this.labelControl16);
            this.xtpQJDJF.Controls.Add(this.labelControl15);
            this.xtpQJDJF.Controls.Add(this.calQJFYMin);
            this.xtpQJDJF.Controls.Add(this.labelControl14);
            this.xtpQJDJF.Controls.Add(this.calQJFYMax);
            this.xtpQJDJF.Controls.Add(this.labelControl13);
            this.xtpQJDJF.Name = "xtpQJDJF";
            this.xtpQJDJF.Size = new System.Drawing.Size(722, 196);
            this.xtpQJDJF.Text = "区间等级分";
            // 
            // calQJFCMin
            // 
            this.calQJFCMin.Location = new System.Drawing.Point(192, 161);
            this.calQJFCMin.Name = "calQJFCMin";
            this.calQJFCMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calQJFCMin.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calQJFCMin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calQJFCMin.Size = new System.Drawing.Size(100, 21);
            this.calQJFCMin.TabIndex = 21;
            // 
            // labelControl21
            // 
            this.labelControl21.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl21.Appearance.Options.UseFont = true;
            this.labelControl21.Location = new System.Drawing.Point(167, 164);
            this.labelControl21.Name = "labelControl21";
            this.labelControl21.Size = new System.Drawing.Size(10, 14);
            this.labelControl21.TabIndex = 20;
            this.labelControl21.Text = "~";
            // 
            // calQJFCMax
            // 
            this.calQJFCMax.Location = new System.Drawing.Point(55, 161);
            this.calQJFCMax.Name = "calQJFCMax";
            this.calQJFCMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calQJFCMax.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calQJFCMax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calQJFCMax.Size = new System.Drawing.Size(100, 21);
            this.calQJFCMax.TabIndex = 19;
            // 
            // labelControl22
            // 
            this.labelControl22.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl22.Appearance.Options.UseFont = true;
            this.labelControl22.Location = new System.Drawing.Point(9, 164);
            this.labelControl22.Name = "labelControl22";
            this.labelControl22.Size = new System.Drawing.Size(26, 14);
            this.labelControl22.TabIndex = 18;
            this.labelControl22.Text = "差：";
            // 
            // calQJFZMin
            // 
            this.calQJFZMin.Location = new System.Drawing.Point(192, 118);
            this.calQJFZMin.Name = "calQJFZMin";
            this.calQJFZMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calQJFZMin.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calQJFZMin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calQJFZMin.Size = new System.Drawing.Size(100, 21);
            this.calQJFZMin.TabIndex = 17;
            // 
            // labelControl19
            // 
            this.labelControl19.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl19.Appearance.Options.UseFont = true;
            this.labelControl19.Location = new System.Drawing.Point(167, 121);
            this.labelControl19.Name = "labelControl19";
            this.labelControl19.Size = new System.Drawing.Size(10, 14);
            this.labelControl19.TabIndex = 16;
            this.labelControl19.Text = "~";
            // 
            // calQJFZMax
            // 
            this.calQJFZMax.Location = new System.Drawing.Point(55, 118);
            this.calQJFZMax.Name = "calQJFZMax";
            this.calQJFZMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calQJFZMax.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calQJFZMax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calQJFZMax.Size = new System.Drawing.Size(100, 21);
            this.calQJFZMax.TabIndex = 15;
            // 
            // labelControl20
            // 
            this.labelControl20.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl20.Appearance.Options.UseFont = true;
            this.labelControl20.Location = new System.Drawing.Point(9, 121);
            this.labelControl20.Name = "labelControl20";
            this.labelControl20.Size = new System.Drawing.Size(26, 14);
            this.labelControl20.TabIndex = 14;
            this.labelControl20.Text = "中：";
            // 
            // calQJFLMin
            // 
            this.calQJFLMin.Location = new System.Drawing.Point(192, 75);
            this.calQJFLMin.Name = "calQJFLMin";
            this.calQJFLMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calQJFLMin.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calQJFLMin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calQJFLMin.Size = new System.Drawing.Size(100, 21);
            this.calQJFLMin.TabIndex = 13;
            // 
            // labelControl17
            // 
            this.labelControl17.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl17.Appearance.Options.UseFont = true;
            this.labelControl17.Location = new System.Drawing.Point(167, 78);
            this.labelControl17.Name = "labelControl17";
            this.labelControl17.Size = new System.Drawing.Size(10, 14);
            this.labelControl17.TabIndex = 12;
            this.labelControl17.Text = "~";
            // 
            // calQJFLMax
            // 
            this.calQJFLMax.Location = new System.Drawing.Point(55, 75);
            this.calQJFLMax.Name = "calQJFLMax";
            this.calQJFLMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calQJFLMax.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calQJFLMax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calQJFLMax.Size = new System.Drawing.Size(100, 21);
            this.calQJFLMax.TabIndex = 11;
            // 
            // labelControl18
            // 
            this.labelControl18.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl18.Appearance.Options.UseFont = true;
            this.labelControl18.Location = new System.Drawing.Point(9, 78);
            this.labelControl18.Name = "labelControl18";
            this.labelControl18.Size = new System.Drawing.Size(26, 14);
            this.labelControl18.TabIndex = 10;
            this.labelControl18.Text = "良：";
            // 
            // labelControl16
            // 
            this.labelControl16.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl16.Appearance.Options.UseFont = true;
            this.labelControl16.Location = new System.Drawing.Point(227, 14);
            this.labelControl16.Name = "labelControl16";
            this.labelControl16.Size = new System.Drawing.Size(26, 14);
            this.labelControl16.TabIndex = 9;
            this.labelControl16.Text = "最低";
            // 
            // labelControl15
            // 
            this.labelControl15.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl15.Appearance.Options.UseFont = true;
            this.labelControl15.Location = new System.Drawing.Point(84, 14);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(26, 14);
            this.labelControl15.TabIndex = 8;
            this.labelControl15.Text = "最高";
            // 
            // calQJFYMin
            // 
            this.calQJFYMin.Location = new System.Drawing.Point(192, 34);
            this.calQJFYMin.Name = "calQJFYMin";
            this.calQJFYMin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calQJFYMin.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calQJFYMin.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calQJFYMin.Size = new System.Drawing.Size(100, 21);
            this.calQJFYMin.TabIndex = 7;
            // 
            // labelControl14
            // 
            this.labelControl14.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl14.Appearance.Options.UseFont = true;
            this.labelControl14.Location = new System.Drawing.Point(167, 37);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(10, 14);
            this.labelControl14.TabIndex = 6;
            this.labelControl14.Text = "~";
            // 
            // calQJFYMax
            // 
            this.calQJFYMax.Location = new System.Drawing.Point(55, 34);
            this.calQJFYMax.Name = "calQJFYMax";
            this.calQJFYMax.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calQJFYMax.Properties.Mask.EditMask = "\\d+(.\\d{1,2})?";
            this.calQJFYMax.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.calQJFYMax.Size = new System.Drawing.Size(100, 21);
            this.calQJFYMax.TabIndex = 5;
            // 
            // labelControl13
            // 
            this.labelControl13.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl13.Appearance.Options.UseFont = true;
            this.labelControl13.Location = new System.Drawing.Point(9, 37);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(26, 14);
            this.labelControl13.TabIndex = 4;
            this.labelControl13.Text = "优：";
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            // 
            // btnNew
            // 
            this.btnNew.Caption = "添加行";
            this.btnNew.Id = 0;
            this.btnNew.Name = "btnNew";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "插入";
            this.barButtonItem1.Id = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonKeyTip = "";
            this.ribbonControl1.ApplicationIcon = null;
            this.ribbonControl1.Images = this.imageCollection1;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnNew,
            this.barButtonItem1,
            this.btnNewRow,
            this.btnDelete,
            this.btnEditRow,
            this.btnRowUp,
            this.btnRowDown,
            this.txtTotalInfo,
            this.btnSave,
            this.btnClose});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 13;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.ribbonControl1.SelectedPage = this.ribbonPage1;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(984, 119);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // btnNewRow
            // 
            this.btnNewRow.Caption = "添加行";
            this.btnNewRow.Id = 2;
            this.btnNewRow.ImageIndex = 0;
            this.btnNewRow.Name = "btnNewRow";
            this.btnNewRow.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.btnNewRow.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnNewRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewRow_ItemClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "删除行";
            this.btnDelete.Id = 3;
            this.btnDelete.ImageIndex = 1;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.btnDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // btnEditRow
            // 
            this.btnEditRow.Caption = "编辑行";
            this.btnEditRow.Id = 4;
            this.btnEditRow.ImageIndex = 29;
            this.btnEditRow.Name = "btnEditRow";
            this.btnEditRow.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.btnEditRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEditRow_ItemClick);
            // 
            // btnRowUp
            // 
            this.btnRowUp.Caption = "上移一行";
            this.btnRowUp.Id = 5;
            this.btnRowUp.ImageIndex = 27;
            this.btnRowUp.Name = "btnRowUp";
            this.btnRowUp.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.btnRowUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRowUp_ItemClick);
            // 
            // btnRowDown
            // 
            this.btnRowDown.Caption = "下移一行";
            this.btnRowDown.Id = 6;
            this.btnRowDown.ImageIndex = 28;
            this.btnRowDown.Name = "btnRowDown";
            this.btnRowDown.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.btnRowDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRowDown_ItemClick);
            // 
            // txtTotalInfo
            // 
            this.txtTotalInfo.Id = 10;
            this.txtTotalInfo.Name = "txtTotalInfo";
            this.txtTotalInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // btnSave
            // 
            this.btnSave.Caption = "保存";
            this.btnSave.Id = 11;
            this.btnSave.ImageIndex = 2;
            this.btnSave.Name = "btnSave";
            this.btnSave.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.btnSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnClose
            // 
            this.btnClose.Caption = "取消";
            this.btnClose.Id = 12;
            this.btnClose.ImageIndex = 1;
            this.btnClose.Name = "btnClose";
            this.btnClose.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            this.btnClose.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnClose_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup2,
            this.ribbonPageGroup3});
            this.ribbonPage1.KeyTip = "";
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "编辑";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.btnNewRow);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnEditRow);
            this.ribbonPageGroup1.ItemLinks.Add(this.btnDelete);
            this.ribbonPageGroup1.KeyTip = "";
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "操作";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.btnRowUp);
            this.ribbonPageGroup2.ItemLinks.Add(this.btnRowDown);
            this.ribbonPageGroup2.KeyTip = "";
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "顺序";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.txtTotalInfo);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnSave);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnClose);
            this.ribbonPageGroup3.KeyTip = "";
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "设置";
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 537);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(984, 25);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "上移一行";
            this.barButtonItem2.Id = 5;
            this.barButtonItem2.ImageIndex = 27;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.RibbonStyle = ((DevExpress.XtraBars.Ribbon.RibbonItemStyles)(DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large));
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(26, 153);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(26, 14);
            this.labelControl1.TabIndex = 8;
            this.labelControl1.Text = "差：";
            // 
            // calcEdit4
            // 
            this.calcEdit4.Location = new System.Drawing.Point(72, 107);
            this.calcEdit4.Name = "calcEdit4";
            this.calcEdit4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit4.Properties.Mask.EditMask = "n";
            this.calcEdit4.Size = new System.Drawing.Size(100, 21);
            this.calcEdit4.TabIndex = 7;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new System.Drawing.Point(26, 110);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(26, 14);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "中：";
            // 
            // calcEdit5
            // 
            this.calcEdit5.Location = new System.Drawing.Point(72, 64);
            this.calcEdit5.Name = "calcEdit5";
            this.calcEdit5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit5.Properties.Mask.EditMask = "n";
            this.calcEdit5.Size = new System.Drawing.Size(100, 21);
            this.calcEdit5.TabIndex = 5;
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.calcEdit6);
            this.xtraTabPage1.Controls.Add(this.labelControl1);
            this.xtraTabPage1.Controls.Add(this.calcEdit4);
            this.xtraTabPage1.Controls.Add(this.labelControl2);
            this.xtraTabPage1.Controls.Add(this.calcEdit5);
            this.xtraTabPage1.Controls.Add(this.labelControl3);
            this.xtraTabPage1.Controls.Add(this.calcEdit7);
            this.xtraTabPage1.Controls.Add(this.labelControl4);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(327, 209);
            this.xtraTabPage1.Text = "等级分";
            // 
            // calcEdit6
            // 
            this.calcEdit6.Location = new System.Drawing.Point(72, 152);
            this.calcEdit6.Name = "calcEdit6";
            this.calcEdit6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit6.Properties.Mask.EditMask = "n";
            this.calcEdit6.Size = new System.Drawing.Size(100, 21);
            this.calcEdit6.TabIndex = 9;
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Location = new System.Drawing.Point(26, 68);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(26, 14);
            this.labelControl3.TabIndex = 4;
            this.labelControl3.Text = "良：";
            // 
            // calcEdit7
            // 
            this.calcEdit7.Location = new System.Drawing.Point(72, 24);
            this.calcEdit7.Name = "calcEdit7";
            this.calcEdit7.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit7.Properties.Mask.EditMask = "n";
            this.calcEdit7.Size = new System.Drawing.Size(100, 21);
            this.calcEdit7.TabIndex = 3;
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl4.Appearance.Options.UseFont = true;
            this.labelControl4.Location = new System.Drawing.Point(26, 27);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(26, 14);
            this.labelControl4.TabIndex = 2;
            this.labelControl4.Text = "优：";
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.calcEdit8);
            this.xtraTabPage2.Controls.Add(this.labelControl5);
            this.xtraTabPage2.Controls.Add(this.calcEdit9);
            this.xtraTabPage2.Controls.Add(this.labelControl6);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(327, 209);
            this.xtraTabPage2.Text = "区间分";
            // 
            // calcEdit8
            // 
            this.calcEdit8.Location = new System.Drawing.Point(72, 73);
            this.calcEdit8.Name = "calcEdit8";
            this.calcEdit8.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit8.Properties.Mask.EditMask = "n";
            this.calcEdit8.Size = new System.Drawing.Size(100, 21);
            this.calcEdit8.TabIndex = 0;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Location = new System.Drawing.Point(13, 75);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(52, 14);
            this.labelControl5.TabIndex = 2;
            this.labelControl5.Text = "最低分：";
            // 
            // calcEdit9
            // 
            this.calcEdit9.Location = new System.Drawing.Point(72, 31);
            this.calcEdit9.Name = "calcEdit9";
            this.calcEdit9.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit9.Properties.Mask.EditMask = "n";
            this.calcEdit9.Size = new System.Drawing.Size(100, 21);
            this.calcEdit9.TabIndex = 1;
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Location = new System.Drawing.Point(13, 33);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(52, 14);
            this.labelControl6.TabIndex = 0;
            this.labelControl6.Text = "最高分：";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(327, 209);
            this.xtraTabPage3.Text = "区间等级分";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl7.Appearance.Options.UseFont = true;
            this.labelControl7.Location = new System.Drawing.Point(26, 153);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(26, 14);
            this.labelControl7.TabIndex = 8;
            this.labelControl7.Text = "差：";
            // 
            // calcEdit10
            // 
            this.calcEdit10.Location = new System.Drawing.Point(72, 107);
            this.calcEdit10.Name = "calcEdit10";
            this.calcEdit10.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit10.Properties.Mask.EditMask = "n";
            this.calcEdit10.Size = new System.Drawing.Size(100, 21);
            this.calcEdit10.TabIndex = 7;
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl8.Appearance.Options.UseFont = true;
            this.labelControl8.Location = new System.Drawing.Point(26, 110);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(26, 14);
            this.labelControl8.TabIndex = 6;
            this.labelControl8.Text = "中：";
            // 
            // calcEdit11
            // 
            this.calcEdit11.Location = new System.Drawing.Point(72, 64);
            this.calcEdit11.Name = "calcEdit11";
            this.calcEdit11.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit11.Properties.Mask.EditMask = "n";
            this.calcEdit11.Size = new System.Drawing.Size(100, 21);
            this.calcEdit11.TabIndex = 5;
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.calcEdit12);
            this.xtraTabPage4.Controls.Add(this.labelControl7);
            this.xtraTabPage4.Controls.Add(this.calcEdit10);
            this.xtraTabPage4.Controls.Add(this.labelControl8);
            this.xtraTabPage4.Controls.Add(this.calcEdit11);
            this.xtraTabPage4.Controls.Add(this.labelControl9);
            this.xtraTabPage4.Controls.Add(this.calcEdit13);
            this.xtraTabPage4.Controls.Add(this.labelControl10);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(327, 209);
            this.xtraTabPage4.Text = "等级分";
            // 
            // calcEdit12
            // 
            this.calcEdit12.Location = new System.Drawing.Point(72, 152);
            this.calcEdit12.Name = "calcEdit12";
            this.calcEdit12.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit12.Properties.Mask.EditMask = "n";
            this.calcEdit12.Size = new System.Drawing.Size(100, 21);
            this.calcEdit12.TabIndex = 9;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Location = new System.Drawing.Point(26, 68);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(26, 14);
            this.labelControl9.TabIndex = 4;
            this.labelControl9.Text = "良：";
            // 
            // calcEdit13
            // 
            this.calcEdit13.Location = new System.Drawing.Point(72, 24);
            this.calcEdit13.Name = "calcEdit13";
            this.calcEdit13.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit13.Properties.Mask.EditMask = "n";
            this.calcEdit13.Size = new System.Drawing.Size(100, 21);
            this.calcEdit13.TabIndex = 3;
            // 
            // labelControl10
            // 
            this.labelControl10.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl10.Appearance.Options.UseFont = true;
            this.labelControl10.Location = new System.Drawing.Point(26, 27);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(26, 14);
            this.labelControl10.TabIndex = 2;
            this.labelControl10.Text = "优：";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.calcEdit14);
            this.xtraTabPage5.Controls.Add(this.labelControl11);
            this.xtraTabPage5.Controls.Add(this.calcEdit15);
            this.xtraTabPage5.Controls.Add(this.labelControl12);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(327, 209);
            this.xtraTabPage5.Text = "区间分";
            // 
            // calcEdit14
            // 
            this.calcEdit14.Location = new System.Drawing.Point(72, 73);
            this.calcEdit14.Name = "calcEdit14";
            this.calcEdit14.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit14.Properties.Mask.EditMask = "n";
            this.calcEdit14.Size = new System.Drawing.Size(100, 21);
            this.calcEdit14.TabIndex = 0;
            // 
            // labelControl11
            // 
            this.labelControl11.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl11.Appearance.Options.UseFont = true;
            this.labelControl11.Location = new System.Drawing.Point(13, 75);
            this.labelControl11.Name = "labelControl11";
            this.labelControl11.Size = new System.Drawing.Size(52, 14);
            this.labelControl11.TabIndex = 2;
            this.labelControl11.Text = "最低分：";
            // 
            // calcEdit15
            // 
            this.calcEdit15.Location = new System.Drawing.Point(72, 31);
            this.calcEdit15.Name = "calcEdit15";
            this.calcEdit15.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.calcEdit15.Properties.Mask.EditMask = "n";
            this.calcEdit15.Size = new System.Drawing.Size(100, 21);
            this.calcEdit15.TabIndex = 1;
            // 
            // labelControl12
            // 
            this.labelControl12.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelControl12.Appearance.Options.UseFont = true;
            this.labelControl12.Location = new System.Drawing.Point(13, 33);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(52, 14);
            this.labelControl12.TabIndex = 0;
            this.labelControl12.Text = "最高分：";
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.Size = new System.Drawing.Size(327, 209);
            this.xtraTabPage6.Text = "区间等级分";
            // 
            // btnSaveSetting
            // 
            this.btnSaveSetting.Appearance.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.btnSaveSetting.Appearance.Options.UseFont = true;
            this.btnSaveSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveSetting.ImageIndex = 2;
            this.btnSaveSetting.ImageList = this.imageCollection1;
            this.btnSaveSetting.Location = new System.Drawing.Point(242, 488);
            this.btnSaveSetting.Name = "btnSaveSetting";
            this.btnSaveSetting.Size = new System.Drawing.Size(146, 40);
            this.btnSaveSetting.TabIndex = 11;
            this.btnSaveSetting.Text = "保存当前设置";
            this.btnSaveSetting.Click += new System.EventHandler(this.btnSaveSetting_Click);
            // 
            // btnCancelSetting
            // 
            this.btnCancelSetting.Appearance.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.btnCancelSetting.Appearance.Options.UseFont = true;
            this.btnCancelSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancelSetting.ImageIndex = 1;
            this.btnCancelSetting.ImageList = this.imageCollection1;
            this.btnCancelSetting.Location = new System.Drawing.Point(598, 488);
            this.btnCancelSetting.Name = "btnCancelSetting";
            this.btnCancelSetting.Size = new System.Drawing.Size(146, 40);
            this.btnCancelSetting.TabIndex = 14;
            this.btnCancelSetting.Text = "取消更改退出";
            this.btnCancelSetting.Click += new System.EventHandler(this.btnCancelSetting_Click);
            // 
            // FrmPBMethod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(984, 562);
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.btnSaveSetting);
            this.Controls.Add(this.btnCancelSetting);
            this.Controls.Add(this.gvPBMethod);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmPBMethod";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "设置评标办法";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmPBMethod_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.gvPBMethod)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPBMethodView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPSBZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPSYS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xTabPFMethod)).EndInit();
            this.xTabPFMethod.ResumeLayout(false);
            this.xtpDJF.ResumeLayout(false);
            this.xtpDJF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calDJFC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calDJFZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calDJFL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calDJFY.Properties)).EndInit();
            this.xtPQJF.ResumeLayout(false);
            this.xtPQJF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calZDF.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calZGF.Properties)).EndInit();
            this.xtpQJDJF.ResumeLayout(false);
            this.xtpQJDJF.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFCMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFCMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFZMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFZMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFLMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFLMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFYMin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calQJFYMax.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit5.Properties)).EndInit();
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit7.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit9.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit11.Properties)).EndInit();
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit13.Properties)).EndInit();
            this.xtraTabPage5.ResumeLayout(false);
            this.xtraTabPage5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit15.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gvPBMethod;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPBMethodView;
        private DevExpress.XtraBars.BarButtonItem btnNew;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraBars.BarButtonItem btnNewRow;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraGrid.Columns.GridColumn colXH;
        private DevExpress.XtraGrid.Columns.GridColumn colPSX;
        private DevExpress.XtraGrid.Columns.GridColumn colPSBZ;
        private DevExpress.XtraGrid.Columns.GridColumn colZGF;
        private DevExpress.XtraGrid.Columns.GridColumn colZDF;
        private DevExpress.XtraGrid.Columns.GridColumn colFZMS;
        private DevExpress.XtraBars.BarButtonItem btnEditRow;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraBars.BarButtonItem btnRowUp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraTab.XtraTabControl xTabPFMethod;
        private DevExpress.XtraTab.XtraTabPage xtpDJF;
        private DevExpress.XtraTab.XtraTabPage xtPQJF;
        private DevExpress.XtraTab.XtraTabPage xtpQJDJF;
        private DevExpress.XtraEditors.MemoEdit txtPSBZ;
        private DevExpress.XtraEditors.LabelControl lblPSBZ;
        private DevExpress.XtraEditors.MemoEdit txtPSYS;
        private DevExpress.XtraEditors.LabelControl lblPSYS;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraBars.BarButtonItem btnRowDown;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraEditors.LabelControl lblZGF;
        private DevExpress.XtraEditors.CalcEdit calZDF;
        private DevExpress.XtraEditors.LabelControl lblZDF;
        private DevExpress.XtraEditors.CalcEdit calZGF;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private DevExpress.XtraEditors.CalcEdit calDJFY;
        private DevExpress.XtraEditors.LabelControl lblDJFY;
        private DevExpress.XtraEditors.CalcEdit calDJFC;
        private DevExpress.XtraEditors.LabelControl lblDJFC;
        private DevExpress.XtraEditors.CalcEdit calDJFZ;
        private DevExpress.XtraEditors.LabelControl lblDJFZ;
        private DevExpress.XtraEditors.CalcEdit calDJFL;
        private DevExpress.XtraEditors.LabelControl lblDJFL;
        private DevExpress.XtraEditors.CalcEdit calQJFYMax;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CalcEdit calcEdit4;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.CalcEdit calcEdit5;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraEditors.CalcEdit calcEdit6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CalcEdit calcEdit7;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraEditors.CalcEdit calcEdit8;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CalcEdit calcEdit9;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CalcEdit calcEdit10;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.CalcEdit calcEdit11;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraEditors.CalcEdit calcEdit12;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.CalcEdit calcEdit13;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private DevExpress.XtraEditors.CalcEdit calcEdit14;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.CalcEdit calcEdit15;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage6;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.CalcEdit calQJFYMin;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.CalcEdit calQJFCMin;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.CalcEdit calQJFCMax;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.CalcEdit calQJFZMin;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.CalcEdit calQJFZMax;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.CalcEdit calQJFLMin;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private DevExpress.XtraEditors.CalcEdit calQJFLMax;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit3;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarStaticItem txtTotalInfo;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.BarButtonItem btnClose;
        private DevExpress.XtraEditors.SimpleButton btnSaveSetting;
        private DevExpress.XtraEditors.SimpleButton btnCancelSetting;

        /// <summary>
        /// Set only by the ZBFrm constructor. SavePBMethodSetting calls into it, so the other two
        /// constructors leave a form that cannot save.
        /// </summary>
        private ZBFrm g_FrmZB = null;
        private string g_PBType = "0";      // 0表示是商务标评标办法
        /// <summary>
        /// Used for the window title, as the field name the JSON is written back under, and as the
        /// key that picks the total field.
        /// </summary>
        private string g_PBCategory = "";

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmPBMethod()
        {
            // Leaves the grid without a DataSource. UpdateTotalInfo, which runs on every indicator
            // paint, reads that DataSource.
            InitializeComponent();
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="strJson"></param>
        public FrmPBMethod(string strJson, string strType)
        {
            InitializeComponent();
            // Any of these four substrings in the type selects the technical editor (g_PBType
            // "1"). Every other type keeps the economic editor.
            if (strType.IndexOf("方案设计文件") >= 0) g_PBType = "1";
            if (strType.IndexOf("初步设计文件") >= 0) g_PBType = "1";
            if (strType.IndexOf("专业工程设计文件") >= 0) g_PBType = "1";
            if (strType.IndexOf("项目管理组织方案") >= 0) g_PBType = "1";
            g_PBCategory = strType;
            this.Text = "设置-" + strType;
            this.BindData(strJson, strType);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="Frmparent"></param>
        public FrmPBMethod(ZBFrm Frmparent)
        {
            this.g_FrmZB = Frmparent;
            // The type and JSON come from the parent's g_PBSettingType and g_PBSettingJson. These
            // must be set before this form is built.
            string strType = Frmparent.g_PBSettingType;
            string strJson = Frmparent.g_PBSettingJson;
            InitializeComponent();
            if (strType.IndexOf("方案设计文件") >= 0) g_PBType = "1";
            if (strType.IndexOf("初步设计文件") >= 0) g_PBType = "1";
            if (strType.IndexOf("专业工程设计文件") >= 0) g_PBType = "1";
            if (strType.IndexOf("项目管理组织方案") >= 0) g_PBType = "1";
            g_PBCategory = strType;
            this.Text = "设置-" + strType;
            this.BindData(strJson, strType);
        }

        /// <summary>
        /// 绑定数据表
        /// </summary>
        /// <param name="strJson"></param>
        private void BindData(string strJson, string strType)
        {
            DataTable dt = new DataTable();
            ZBTools.BLL.ZBBLL bll = new ZBTools.BLL.ZBBLL();
            // The editors index the row by name. The table therefore needs the columns Psys, Psbz,
            // MaxDF, MinDF and PingFenDescription, plus PingFenMethod and the grade columns for
            // the technical editor.
            dt = bll.GetDataTableFromJson(strJson);
            this.gvPBMethod.DataSource = dt;
        }

        /// <summary>
        /// 自定义行指示器显示序号，并更新合计分值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvPBMethodView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // Recomputes the total on every indicator paint, once per visible row per repaint.
            // That is how the caption follows edits, moves and deletions without a separate hook.
            this.UpdateTotalInfo();
            if (e.RowHandle >= 0)
            {
                //不为分组行时才显示序号
                if (e.Info.Kind == DevExpress.Utils.Drawing.IndicatorKind.Row)
                {
                    // Row handles start at 0, so handle 0 shows "1". The number always reflects
                    // the current position, because rows are moved by swapping values.
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
                }
            }
            else
            {
                if (e.Info.Kind == DevExpress.Utils.Drawing.IndicatorKind.Header)
                {
                    e.Info.DisplayText = "序号";
                }
            }
        }

        /// <summary>
        /// 新添加行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNewRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The new row stays in the table even if the popup is cancelled. btnCancel_Click then
            // removes it because its Psys and Psbz are still blank.
            this.SetControlsEnable(false);
            this.gvPBMethodView.AddNewRow();
            this.btnEditRow_ItemClick(sender, e);
        }

        /// <summary>
        /// 向上移动行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRowUp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Both the row-move handlers and the edit handler return early on an empty grid.
            if (this.gvPBMethodView.RowCount < 1) return;
            bool bCanContinue = false;
            if (this.gvPBMethodView.IsEditing)
            {
                if (DialogResult.Yes == MessageBox.Show("当前条目正在编辑状态，确认取消编辑并移动条目吗？", "移动条目", MessageBoxButtons.YesNo))
                {
                    // HideEditor closes the in-place editor without posting its value. That is the
                    // "cancel editing" the question offers.
                    this.gvPBMethodView.HideEditor();
                    bCanContinue = true;
                }
            }
            else
            {
                bCanContinue = true;
            }
            if (bCanContinue)
            {
                int focusedRowIndex = this.gvPBMethodView.FocusedRowHandle;
                // Row 0 has no row above it.
                if (focusedRowIndex > 0)
                {
                    DataRow drH = this.gvPBMethodView.GetDataRow(focusedRowIndex);
                    DataRow drL = this.gvPBMethodView.GetDataRow(focusedRowIndex - 1);
                    string currValue, upValue;
                    // Every field of the two rows is swapped, the scoring method and the grade
                    // scores too, not only those the grid shows.
                    foreach (DataColumn columnS in drH.Table.Columns)
                    {
                        // Values pass through ToString, so DBNull comes out as an empty string
                        // after the swap. Every column must accept a string value.
                        upValue = drL[columnS].ToString();
                        currValue = drH[columnS].ToString();
                        drH[columnS] = upValue;
                        drL[columnS] = currValue;
                    }
                    // Focus follows the moved row, so repeated clicks keep moving the same entry.
                    this.gvPBMethodView.FocusedRowHandle = focusedRowIndex - 1;
                }
            }
        }

        private void FrmPBMethod_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        /// <summary>
        /// 向下移动行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRowDown_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.gvPBMethodView.RowCount < 1) return;
            bool bCanContinue = false;
            if (this.gvPBMethodView.IsEditing)
            {
                if (DialogResult.Yes == MessageBox.Show("当前条目正在编辑状态，确认取消编辑并移动条目吗？", "移动条目", MessageBoxButtons.YesNo))
                {
                    this.gvPBMethodView.HideEditor();
                    bCanContinue = true;
                }
            }
            else
            {
                bCanContinue = true;
            }
            if (bCanContinue)
            {
                int focusedRowIndex = this.gvPBMethodView.FocusedRowHandle;
                // A negative handle means no data row is focused.
                if (focusedRowIndex < 0) return;
                // The last row has no row below it.
                if (focusedRowIndex < this.gvPBMethodView.RowCount - 1)
                {
                    DataRow drH = this.gvPBMethodView.GetDataRow(focusedRowIndex);
                    DataRow drL = this.gvPBMethodView.GetDataRow(focusedRowIndex + 1);
                    string currValue, downValue;
                    foreach (DataColumn columnS in drH.Table.Columns)
                    {
                        downValue = drL[columnS].ToString();
                        currValue = drH[columnS].ToString();
                        drH[columnS] = downValue;
                        drL[columnS] = currValue;
                    }
                    this.gvPBMethodView.FocusedRowHandle = focusedRowIndex + 1;
                }
            }
        }

        private void gvPBMethodView_CustomRowCellEdit(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
        }

        /// <summary>
        /// 绑定编辑行
        /// </summary>
        /// <param name="currentRow"></param>
        private void BindEcnomicRowEditor(DataRow currentRow)
        {
            // In the economic editor only the first tab remains. Tabs 1 and 2 are removed and
            // disposed on the first call. Later calls see one tab and skip this block, so
            // SavePBRowValue always takes case 0 here.
            this.xTabPFMethod.TabPages[0].Text = "设置分数";
            if (this.xTabPFMethod.TabPages.Count > 1)
            {
                DevExpress.XtraTab.XtraTabPage tab1 = this.xTabPFMethod.TabPages[1];
                // The count is either 3 on the first call or 1 afterwards, so index 2 exists
                // whenever Count is greater than 1.
                DevExpress.XtraTab.XtraTabPage tab2 = this.xTabPFMethod.TabPages[2];
                if (this.xTabPFMethod.TabPages.Contains(tab1)) this.xTabPFMethod.TabPages.Remove(tab1);
                if (this.xTabPFMethod.TabPages.Contains(tab2)) this.xTabPFMethod.TabPages.Remove(tab2);
                tab1.Dispose();
                tab2.Dispose();
            }
            this.txtPSYS.Text = currentRow["Psys"].ToString();
            this.txtPSBZ.Text = currentRow["Psbz"].ToString();
            // Fills only the two fields of tab 0. That tab is "区间分", the first page added to
            // xTabPFMethod.
            this.calZGF.Text = currentRow["MaxDF"].ToString();
            this.calZDF.Text = currentRow["MinDF"].ToString();
        }

        /// <summary>
        /// 绑定技术标编辑的准则内容
        /// </summary>
        /// <param name="currentRow"></param>
        private void BindTechRowEditor(DataRow currentRow)
        {
            string PFMethod = currentRow["PingFenMethod"].ToString();
            // Every row shows its own texts (评审因素 cannot be typed here); one without a scoring
            // method opens on tab 0 with zero scores, so nothing of the row edited before stays.
            this.txtPSYS.Text = currentRow["Psys"].ToString();
            this.txtPSBZ.Text = currentRow["Psbz"].ToString();
            if (string.IsNullOrEmpty(PFMethod))
            {
                this.xTabPFMethod.SelectedTabPage = xTabPFMethod.TabPages[0];
                this.calZGF.Text = "0";
                this.calZDF.Text = "0";
                this.calDJFY.Text = "0";
                this.calDJFL.Text = "0";
                this.calDJFZ.Text = "0";
                this.calDJFC.Text = "0";
                this.calQJFYMax.Text = "0";
                this.calQJFYMin.Text = "0";
                this.calQJFLMax.Text = "0";
                this.calQJFLMin.Text = "0";
                this.calQJFZMax.Text = "0";
                this.calQJFZMin.Text = "0";
                this.calQJFCMax.Text = "0";
                this.calQJFCMin.Text = "0";
            }
            else
            {
                // The method codes map to tab positions: "2" to tab 0 (区间分), "3" to tab 1 (等级分)
                // and "4" to tab 2 (区间等级分). SavePBRowValue uses the same mapping in reverse, so
                // both must change together.
                switch (PFMethod)
                {
                    case "2":
                        this.xTabPFMethod.SelectedTabPage = xTabPFMethod.TabPages[0];
                        this.calZGF.Text = currentRow["MaxDF"].ToString();
                        this.calZDF.Text = currentRow["MinDF"].ToString();
                        this.calDJFY.Text = "0";
                        this.calDJFL.Text = "0";
                        this.calDJFZ.Text = "0";
                        this.calDJFC.Text = "0";
                        this.calQJFYMax.Text = "0";
                        this.calQJFYMin.Text = "0";
                        this.calQJFLMax.Text = "0";
                        this.calQJFLMin.Text = "0";
                        this.calQJFZMax.Text = "0";
                        this.calQJFZMin.Text = "0";
                        this.calQJFCMax.Text = "0";
                        this.calQJFCMin.Text = "0";
                        break;
                    case "3":
                        this.xTabPFMethod.SelectedTabPage = xTabPFMethod.TabPages[1];
                        this.calZGF.Text = "0";
                        this.calZDF.Text = "0";
                        this.calDJFY.Text = currentRow["YouFen"].ToString();
                        this.calDJFL.Text = currentRow["LiangFen"].ToString();
                        this.calDJFZ.Text = currentRow["ZhongFen"].ToString();
                        this.calDJFC.Text = currentRow["ChaFen"].ToString();
                        this.calQJFYMax.Text = "0";
                        this.calQJFYMin.Text = "0";
                        this.calQJFLMax.Text = "0";
                        this.calQJFLMin.Text = "0";
                        this.calQJFZMax.Text = "0";
                        this.calQJFZMin.Text = "0";
                        this.calQJFCMax.Text = "0";
                        this.calQJFCMin.Text = "0";
                        break;
                    case "4":
                        this.xTabPFMethod.SelectedTabPage = xTabPFMethod.TabPages[2];
                        this.calZGF.Text = "0";
                        this.calZDF.Text = "0";
                        this.calDJFY.Text = "0";
                        this.calDJFL.Text = "0";
                        this.calDJFZ.Text = "0";
                        this.calDJFC.Text = "0";
                        this.calQJFYMax.Text = currentRow["YouMaxFen"].ToString();
                        this.calQJFYMin.Text = currentRow["YouMinFen"].ToString();
                        this.calQJFLMax.Text = currentRow["LiangMaxFen"].ToString();
                        this.calQJFLMin.Text = currentRow["LiangMinFen"].ToString();
                        this.calQJFZMax.Text = currentRow["ZhongMaxFen"].ToString();
                        this.calQJFZMin.Text = currentRow["ZhongMinFen"].ToString();
                        this.calQJFCMax.Text = currentRow["ChaMaxFen"].ToString();
                        this.calQJFCMin.Text = currentRow["ChaMinFen"].ToString();
                        break;
                }
            }
        }

        private void btnEditRow_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (this.gvPBMethodView.RowCount < 1) return;
            // GetDataRow yields null for a handle that is not a data row, for example when nothing
            // is focused.
            DataRow currentRow = this.gvPBMethodView.GetDataRow(this.gvPBMethodView.FocusedRowHandle);
            if (null == currentRow) return;
            // The grid and the ribbon buttons stay disabled until Confirm or Cancel re-enables
            // them. This keeps the focused row fixed while the popup is open.
            this.SetControlsEnable(false);
            if (this.g_PBType == "0")
            {
                this.BindEcnomicRowEditor(currentRow);
            }
            else
            {
                this.BindTechRowEditor(currentRow);
            }
            this.popupContainerControl1.Show();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            // Only the two texts are required. A blank score is accepted and stored as "0".
            if (!this.CheckNullInput())
            {
                MessageBox.Show("条款名称和内容不能为空！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.SavePBRowValue();
            // Refreshing repaints the grid. The indicator paint then recomputes the total from the
            // new MaxDF.
            this.gvPBMethodView.RefreshData();
            this.popupContainerControl1.Hide();
            this.SetControlsEnable(true);
        }

        /// <summary>
        /// 保存评标办法行数据
        /// </summary>
        private void SavePBRowValue()
        {
            // This is the row the popup was bound to, because the grid is disabled while the popup
            // is open.
            DataRow currentRow = this.gvPBMethodView.GetDataRow(this.gvPBMethodView.FocusedRowHandle);
            
            currentRow["Psys"] = this.txtPSYS.Text;
            currentRow["Psbz"] = this.txtPSBZ.Text;

            string YouFen, LiangFen, ZhongFen, ChaFen;
            string YouMinFen, YouMaxFen, LiangMinFen, LiangMaxFen;
            string ZhongMinFen, ZhongMaxFen, ChaMinFen, ChaMaxFen;
            // The selected tab decides PingFenMethod. The scores of the other two methods are
            // reset to "0", so a row only ever carries the numbers of one method.
            switch (this.xTabPFMethod.SelectedTabPageIndex)
            {
                case 0:
                    currentRow["PingFenMethod"] = "2";
                    currentRow["MaxDF"] = string.IsNullOrEmpty(this.calZGF.Text) ? "0" : this.calZGF.Text;
                    currentRow["MinDF"] = string.IsNullOrEmpty(this.calZDF.Text) ? "0" : this.calZDF.Text;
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
                    // For example, calZGF "10" gives "（满分10分）".
                    currentRow["PingFenDescription"] = "（满分" + (string.IsNullOrEmpty(this.calZGF.Text) ? "0" : this.calZGF.Text) + "分）";
                    break;
                case 1:
                    currentRow["PingFenMethod"] = "3";
                    YouFen = string.IsNullOrEmpty(this.calDJFY.Text) ? "0" : this.calDJFY.Text;
                    LiangFen = string.IsNullOrEmpty(this.calDJFL.Text) ? "0" : this.calDJFL.Text;
                    ZhongFen = string.IsNullOrEmpty(this.calDJFZ.Text) ? "0" : this.calDJFZ.Text;
                    ChaFen = string.IsNullOrEmpty(this.calDJFC.Text) ? "0" : this.calDJFC.Text;
                    // MaxDF takes the 优 score and MinDF takes the 差 score, so the total adds up
                    // the 优 scores. For example, 8/6/4/2 gives MaxDF 8 and MinDF 2.
                    currentRow["MaxDF"] = YouFen;
                    currentRow["MinDF"] = ChaFen;
                    currentRow["YouFen"] = YouFen;
                    currentRow["LiangFen"] = LiangFen;
                    currentRow["ZhongFen"] = ZhongFen;
                    currentRow["ChaFen"] = ChaFen;
                    currentRow["YouMaxFen"] = "0";
                    currentRow["YouMinFen"] = "0";
                    currentRow["LiangMaxFen"] = "0";
                    currentRow["LiangMinFen"] = "0";
                    currentRow["ZhongMaxFen"] = "0";
                    currentRow["ZhongMinFen"] = "0";
                    currentRow["ChaMaxFen"] = "0";
                    currentRow["ChaMinFen"] = "0";
                    currentRow["PingFenDescription"] = string.Format("（优：{0}分；良：{1}分；中：{2}分；差：{3}分）", YouFen, LiangFen, ZhongFen, ChaFen);
                    break;
                case 2:
                    currentRow["PingFenMethod"] = "4";
                    // MaxDF is the top of the 优 range and MinDF is the bottom of the 差 range.
                    currentRow["MaxDF"] = string.IsNullOrEmpty(this.calQJFYMax.Text) ? "0" : this.calQJFYMax.Text;
                    currentRow["MinDF"] = string.IsNullOrEmpty(this.calQJFCMin.Text) ? "0" : this.calQJFCMin.Text;
                    currentRow["YouFen"] = "0";
                    currentRow["LiangFen"] = "0";
                    currentRow["ZhongFen"] = "0";
                    currentRow["ChaFen"] = "0";
                    YouMaxFen = string.IsNullOrEmpty(this.calQJFYMax.Text) ? "0" : this.calQJFYMax.Text;
                    YouMinFen = string.IsNullOrEmpty(this.calQJFYMin.Text) ? "0" : this.calQJFYMin.Text;
                    LiangMaxFen = string.IsNullOrEmpty(this.calQJFLMax.Text) ? "0" : this.calQJFLMax.Text;
                    LiangMinFen = string.IsNullOrEmpty(this.calQJFLMin.Text) ? "0" : this.calQJFLMin.Text;
                    ZhongMaxFen = string.IsNullOrEmpty(this.calQJFZMax.Text) ? "0" : this.calQJFZMax.Text;
                    ZhongMinFen = string.IsNullOrEmpty(this.calQJFZMin.Text) ? "0" : this.calQJFZMin.Text;
                    ChaMaxFen = string.IsNullOrEmpty(this.calQJFCMax.Text) ? "0" : this.calQJFCMax.Text;
                    ChaMinFen = string.IsNullOrEmpty(this.calQJFCMin.Text) ? "0" : this.calQJFCMin.Text;
                    currentRow["YouMaxFen"] = YouMaxFen;
                    currentRow["YouMinFen"] = YouMinFen;
                    currentRow["LiangMaxFen"] = LiangMaxFen;
                    currentRow["LiangMinFen"] = LiangMinFen;
                    currentRow["ZhongMaxFen"] = ZhongMaxFen;
                    currentRow["ZhongMinFen"] = ZhongMinFen;
                    currentRow["ChaMaxFen"] = ChaMaxFen;
                    currentRow["ChaMinFen"] = ChaMinFen;
                    // Each range is written low to high. For example, YouMinFen 8 and YouMaxFen 10
                    // give "优：8～10分".
                    currentRow["PingFenDescription"] = string.Format("（优：{0}～{1}分；良：{2}～{3}分；中：{4}～{5}分；差：{6}～{7}分）", YouMinFen, YouMaxFen, LiangMinFen, LiangMaxFen, ZhongMinFen, ZhongMaxFen, ChaMinFen, ChaMaxFen);
                    break;
            }

            this.gvPBMethodView.RefreshRow(this.gvPBMethodView.FocusedRowHandle);
        }

        /// <summary>
        /// 保存评标办法设置并生成到页面
        /// </summary>
        private void SavePBMethodSetting()
        {
            // The whole table is serialized, including columns the grid hides, such as
            // PingFenMethod and the grade scores.
            DataTable dt = (DataTable)this.gvPBMethod.DataSource;
            string strSettingJson = "";
            strSettingJson = Newtonsoft.Json.JsonConvert.SerializeObject(dt, new Newtonsoft.Json.Converters.DataTableConverter());
            // Same envelope as FrmMultiRowEditor. For example, three rows give
            // {"total":3,"rows":[…]}.
            strSettingJson = "{\"total\":" + this.gvPBMethodView.RowCount.ToString() + ",\"rows\":" + strSettingJson + "}";
            g_FrmZB.SetFieldValueByDspName(this.g_PBCategory, strSettingJson);
            string strTotalFieldName = string.Empty;
            // Only these three categories have a separate total field to fill.
            switch (g_PBCategory)
            {
                case "评分标准服务团队项目总负责人评分标准":
                    strTotalFieldName = "评分标准商务部分项目总负责人总分";
                    break;
                case "评分标准服务团队负责人配置情况评分标准":
                    strTotalFieldName = "评分标准商务部分服务团队负责人配置情况总分";
                    break;
                case "评分标准服务团队其他成员配置情况评分标准":
                    strTotalFieldName = "评分标准商务部分服务团队其他成员配置情况总分";
                    break;
                default:
                    break;
            }
            // Tag holds the plain number from the last UpdateTotalInfo, for example "25.5". That
            // method must have run at least once, on an indicator paint, before saving.
            g_FrmZB.SetFieldValueByDspName(strTotalFieldName, this.txtTotalInfo.Tag.ToString());
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            bool blDelRow = false;
            int currentRowHandle = this.gvPBMethodView.FocusedRowHandle;
            DataRow currentRow = this.gvPBMethodView.GetDataRow(currentRowHandle);
            // Confirm rejects blank texts, so a blank Psys or Psbz marks a row that was never
            // confirmed, such as a freshly added one. That row is removed. A confirmed row is left
            // as it was, because the popup's text boxes were never copied into it.
            if (string.IsNullOrEmpty(currentRow["Psys"].ToString())) blDelRow = true;
            if (string.IsNullOrEmpty(currentRow["Psbz"].ToString())) blDelRow = true;
            if (blDelRow) this.gvPBMethodView.DeleteRow(currentRowHandle);
            this.popupContainerControl1.Hide();
            this.SetControlsEnable(true);
        }

        private void btnDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int currentRowHandle = this.gvPBMethodView.FocusedRowHandle;
            // Deletes without asking for confirmation.
            this.gvPBMethodView.DeleteRow(currentRowHandle);
        }

        /// <summary>
        /// 更新合计数据
        /// </summary>
        private void UpdateTotalInfo()
        {
            decimal dTotal = new decimal(0);
            DataTable dt = (DataTable)this.gvPBMethod.DataSource;
            foreach (DataRow dr in dt.Rows)
            {
                decimal decMaxDF = new decimal(0);
                // A blank MaxDF counts as 0. Any other text must parse as a decimal in the current
                // culture, or the paint throws. For example, "10", "" and "5.5" total 15.5.
                if (!string.IsNullOrEmpty(dr["MaxDF"].ToString())) decMaxDF = decimal.Parse(dr["MaxDF"].ToString());
                dTotal = dTotal + decMaxDF;
            }
            this.txtTotalInfo.Caption = "总计： " + dTotal.ToString() + " 分";
            // The caption is for display. Tag keeps the bare number that SavePBMethodSetting
            // writes to the total field.
            this.txtTotalInfo.Tag = dTotal.ToString();
        }

        /// <summary>
        /// 双击编辑行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvPBMethodView_DoubleClick(object sender, EventArgs e)
        {
            DataRow currentRow = this.gvPBMethodView.GetDataRow(this.gvPBMethodView.FocusedRowHandle);
            if (null == currentRow) return;
            this.SetControlsEnable(false);
            if (this.g_PBType == "0")
            {
                this.BindEcnomicRowEditor(currentRow);
            }
            else
            {
                this.BindTechRowEditor(currentRow);
            }
            this.popupContainerControl1.Show();
        }

        /// <summary>
        /// 设置按钮状态
        /// </summary>
        /// <param name="bEnabled"></param>
        private void SetControlsEnable(bool bEnabled)
        {
            this.btnNewRow.Enabled = bEnabled;
            this.btnNew.Enabled = bEnabled;
            this.btnEditRow.Enabled = bEnabled;
            this.btnDelete.Enabled = bEnabled;
            this.btnRowUp.Enabled = bEnabled;
            this.btnRowDown.Enabled = bEnabled;
            this.btnSave.Enabled = bEnabled;
            // Disabling the grid is what keeps FocusedRowHandle unchanged between binding the
            // popup and saving it.
            this.gvPBMethod.Enabled = bEnabled;
        }

        /// <summary>
        /// 检测是否有空值
        /// </summary>
        /// <returns></returns>
        private bool CheckNullInput()
        {
            if (string.IsNullOrEmpty(this.txtPSYS.Text)) return false;
            if (string.IsNullOrEmpty(this.txtPSBZ.Text)) return false;
            return true;
        }

        private void btnSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.SavePBMethodSetting();
            // The result reaches ZBFrm only through SetFieldValueByDspName. No DialogResult is set
            // before the form is disposed.
            this.Dispose();
        }

        private void btnClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A form shown with ShowDialog is only hidden by Close, so Dispose is what releases
            // it.
            this.Close();
            this.Dispose();
        }

        private void btnSaveSetting_Click(object sender, EventArgs e)
        {
            this.SavePBMethodSetting();
            this.Dispose();
        }

        private void btnCancelSetting_Click(object sender, EventArgs e)
        {
            this.Close();
            this.Dispose();
        }
    }
}
