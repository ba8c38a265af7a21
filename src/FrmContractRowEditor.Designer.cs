namespace ZBTools
{
    partial class FrmContractRowEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmContractRowEditor));
            this.gvData = new DevExpress.XtraGrid.GridControl();
            this.gvDataView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colXh = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPayCount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colPayTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colPayScale = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.colPaySum = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemMemoEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.repositoryItemPopupContainerEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.popupContainerControl1 = new DevExpress.XtraEditors.PopupContainerControl();
            this.txtPaySum = new DevExpress.XtraEditors.MemoEdit();
            this.lblPaySum = new DevExpress.XtraEditors.LabelControl();
            this.txtPayScale = new DevExpress.XtraEditors.MemoEdit();
            this.labelPayScale = new DevExpress.XtraEditors.LabelControl();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.lblPayCount = new DevExpress.XtraEditors.LabelControl();
            this.btnConfirm = new DevExpress.XtraEditors.SimpleButton();
            this.lblPayTime = new DevExpress.XtraEditors.LabelControl();
            this.txtPayCount = new DevExpress.XtraEditors.MemoEdit();
            this.txtPayTime = new DevExpress.XtraEditors.MemoEdit();
            this.repositoryItemPopupContainerEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.btnRowUp = new DevExpress.XtraBars.BarButtonItem();
            this.btnRowDown = new DevExpress.XtraBars.BarButtonItem();
            this.txtTotalInfo = new DevExpress.XtraBars.BarStaticItem();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.btnNew = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.btnNewRow = new DevExpress.XtraBars.BarButtonItem();
            this.btnDelete = new DevExpress.XtraBars.BarButtonItem();
            this.btnEditRow = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.btnSave = new DevExpress.XtraBars.BarButtonItem();
            this.btnClose = new DevExpress.XtraBars.BarButtonItem();
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.calcEdit6 = new DevExpress.XtraEditors.CalcEdit();
            this.calcEdit4 = new DevExpress.XtraEditors.CalcEdit();
            this.calcEdit12 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit10 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit11 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit13 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit14 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl11 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit15 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit7 = new DevExpress.XtraEditors.CalcEdit();
            this.calcEdit5 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit8 = new DevExpress.XtraEditors.CalcEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.calcEdit9 = new DevExpress.XtraEditors.CalcEdit();
            this.btnSaveSetting = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancelSetting = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDataView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).BeginInit();
            this.popupContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaySum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayScale.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit12.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit10.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit11.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit13.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit14.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit15.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit7.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit8.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit9.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // gvData
            // 
            this.gvData.Dock = System.Windows.Forms.DockStyle.Top;
            this.gvData.EmbeddedNavigator.Name = "";
            this.gvData.Location = new System.Drawing.Point(0, 119);
            this.gvData.MainView = this.gvDataView;
            this.gvData.Name = "gvData";
            this.gvData.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemMemoEdit1,
            this.repositoryItemMemoEdit2,
            this.repositoryItemPopupContainerEdit1,
            this.repositoryItemPopupContainerEdit2,
            this.repositoryItemMemoEdit3,
            this.repositoryItemMemoEdit4});
            this.gvData.Size = new System.Drawing.Size(878, 280);
            this.gvData.TabIndex = 5;
            this.gvData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDataView});
            // 
            // gvDataView
            // 
            this.gvDataView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.gvDataView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvDataView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colXh,
            this.colPayCount,
            this.colPayTime,
            this.colPayScale,
            this.colPaySum});
            this.gvDataView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvDataView.GridControl = this.gvData;
            this.gvDataView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.gvDataView.GroupFormat = "";
            this.gvDataView.IndicatorWidth = 80;
            this.gvDataView.Name = "gvDataView";
            this.gvDataView.OptionsBehavior.Editable = false;
            this.gvDataView.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gvDataView.OptionsCustomization.AllowFilter = false;
            this.gvDataView.OptionsCustomization.AllowGroup = false;
            this.gvDataView.OptionsCustomization.AllowSort = false;
            this.gvDataView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gvDataView.OptionsFilter.AllowFilterEditor = false;
            this.gvDataView.OptionsFilter.AllowMRUFilterList = false;
            this.gvDataView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvDataView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvDataView.OptionsView.RowAutoHeight = true;
            this.gvDataView.OptionsView.ShowGroupPanel = false;
            this.gvDataView.RowHeight = 35;
            this.gvDataView.DoubleClick += new System.EventHandler(this.gvDataView_DoubleClick);
            this.gvDataView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvDataView_CustomDrawRowIndicator);
            // 
            // colXh
            // 
            this.colXh.Caption = "Xh";
            this.colXh.FieldName = "Xh";
            this.colXh.Name = "colXh";
            // 
            // colPayCount
            // 
            this.colPayCount.Caption = "支付次数";
            this.colPayCount.ColumnEdit = this.repositoryItemMemoEdit1;
            this.colPayCount.FieldName = "PayCount";
            this.colPayCount.Name = "colPayCount";
            this.colPayCount.Visible = true;
            this.colPayCount.VisibleIndex = 0;
            // 
            // repositoryItemMemoEdit1
            // 
            this.repositoryItemMemoEdit1.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemMemoEdit1.Name = "repositoryItemMemoEdit1";
            // 
            // colPayTime
            // 
            this.colPayTime.Caption = "支付时间";
            this.colPayTime.ColumnEdit = this.repositoryItemMemoEdit2;
            this.colPayTime.FieldName = "PayTime";
            this.colPayTime.Name = "colPayTime";
            this.colPayTime.Visible = true;
            this.colPayTime.VisibleIndex = 1;
            // 
            // repositoryItemMemoEdit2
            // 
            this.repositoryItemMemoEdit2.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.repositoryItemMemoEdit2.Name = "repositoryItemMemoEdit2";
            // 
            // colPayScale
            // 
            this.colPayScale.Caption = "支付比例";
            this.colPayScale.ColumnEdit = this.repositoryItemMemoEdit3;
            this.colPayScale.FieldName = "PayScale";
            this.colPayScale.Name = "colPayScale";
            this.colPayScale.Visible = true;
            this.colPayScale.VisibleIndex = 2;
            // 
            // repositoryItemMemoEdit3
            // 
            this.repositoryItemMemoEdit3.Name = "repositoryItemMemoEdit3";
            // 
            // colPaySum
            // 
            this.colPaySum.Caption = "支付金额";
            this.colPaySum.ColumnEdit = this.repositoryItemMemoEdit4;
            this.colPaySum.FieldName = "PaySum";
            this.colPaySum.Name = "colPaySum";
            this.colPaySum.Visible = true;
            this.colPaySum.VisibleIndex = 3;
            // 
            // repositoryItemMemoEdit4
            // 
            this.repositoryItemMemoEdit4.Name = "repositoryItemMemoEdit4";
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
            this.popupContainerControl1.Controls.Add(this.txtPaySum);
            this.popupContainerControl1.Controls.Add(this.lblPaySum);
            this.popupContainerControl1.Controls.Add(this.txtPayScale);
            this.popupContainerControl1.Controls.Add(this.labelPayScale);
            this.popupContainerControl1.Controls.Add(this.btnCancel);
            this.popupContainerControl1.Controls.Add(this.lblPayCount);
            this.popupContainerControl1.Controls.Add(this.btnConfirm);
            this.popupContainerControl1.Controls.Add(this.lblPayTime);
            this.popupContainerControl1.Controls.Add(this.txtPayCount);
            this.popupContainerControl1.Controls.Add(this.txtPayTime);
            this.popupContainerControl1.Location = new System.Drawing.Point(210, 70);
            this.popupContainerControl1.Name = "popupContainerControl1";
            this.popupContainerControl1.Size = new System.Drawing.Size(448, 286);
            this.popupContainerControl1.TabIndex = 7;
            // 
            // txtPaySum
            // 
            this.txtPaySum.Location = new System.Drawing.Point(97, 185);
            this.txtPaySum.Name = "txtPaySum";
            this.txtPaySum.Size = new System.Drawing.Size(300, 38);
            this.txtPaySum.TabIndex = 8;
            // 
            // lblPaySum
            // 
            this.lblPaySum.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPaySum.Appearance.Options.UseFont = true;
            this.lblPaySum.Location = new System.Drawing.Point(26, 197);
            this.lblPaySum.Name = "lblPaySum";
            this.lblPaySum.Size = new System.Drawing.Size(65, 14);
            this.lblPaySum.TabIndex = 7;
            this.lblPaySum.Text = "支付金额：";
            // 
            // txtPayScale
            // 
            this.txtPayScale.Location = new System.Drawing.Point(97, 129);
            this.txtPayScale.Name = "txtPayScale";
            this.txtPayScale.Size = new System.Drawing.Size(300, 38);
            this.txtPayScale.TabIndex = 6;
            // 
            // labelPayScale
            // 
            this.labelPayScale.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.labelPayScale.Appearance.Options.UseFont = true;
            this.labelPayScale.Location = new System.Drawing.Point(26, 140);
            this.labelPayScale.Name = "labelPayScale";
            this.labelPayScale.Size = new System.Drawing.Size(65, 14);
            this.labelPayScale.TabIndex = 5;
            this.labelPayScale.Text = "支付比例：";
            // 
            // btnCancel
            // 
            this.btnCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCancel.ImageIndex = 13;
            this.btnCancel.ImageList = this.imageCollection2;
            this.btnCancel.Location = new System.Drawing.Point(244, 241);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // imageCollection2
            // 
            this.imageCollection2.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection2.ImageStream")));
            // 
            // lblPayCount
            // 
            this.lblPayCount.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPayCount.Appearance.Options.UseFont = true;
            this.lblPayCount.Location = new System.Drawing.Point(26, 30);
            this.lblPayCount.Name = "lblPayCount";
            this.lblPayCount.Size = new System.Drawing.Size(65, 14);
            this.lblPayCount.TabIndex = 1;
            this.lblPayCount.Text = "支付次数：";
            // 
            // btnConfirm
            // 
            this.btnConfirm.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnConfirm.ImageIndex = 21;
            this.btnConfirm.ImageList = this.imageCollection2;
            this.btnConfirm.Location = new System.Drawing.Point(110, 241);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(75, 23);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // lblPayTime
            // 
            this.lblPayTime.Appearance.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblPayTime.Appearance.Options.UseFont = true;
            this.lblPayTime.Location = new System.Drawing.Point(26, 89);
            this.lblPayTime.Name = "lblPayTime";
            this.lblPayTime.Size = new System.Drawing.Size(65, 14);
            this.lblPayTime.TabIndex = 3;
            this.lblPayTime.Text = "支付时间：";
            // 
            // txtPayCount
            // 
            this.txtPayCount.Location = new System.Drawing.Point(97, 20);
            this.txtPayCount.Name = "txtPayCount";
            this.txtPayCount.Size = new System.Drawing.Size(300, 38);
            this.txtPayCount.TabIndex = 2;
            // 
            // txtPayTime
            // 
            this.txtPayTime.Location = new System.Drawing.Point(97, 76);
            this.txtPayTime.Name = "txtPayTime";
            this.txtPayTime.Size = new System.Drawing.Size(300, 38);
            this.txtPayTime.TabIndex = 4;
            // 
            // repositoryItemPopupContainerEdit2
            // 
            this.repositoryItemPopupContainerEdit2.AutoHeight = false;
            this.repositoryItemPopupContainerEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemPopupContainerEdit2.Name = "repositoryItemPopupContainerEdit2";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.btnRowUp);
            this.ribbonPageGroup2.ItemLinks.Add(this.btnRowDown);
            this.ribbonPageGroup2.KeyTip = "";
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "顺序";
            // 
            // btnRowUp
            // 
            this.btnRowUp.Caption = "上移一行";
            this.btnRowUp.Id = 5;
            this.btnRowUp.ImageIndex = 27;
            this.btnRowUp.Name = "btnRowUp";
            this.btnRowUp.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnRowUp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRowUp_ItemClick);
            // 
            // btnRowDown
            // 
            this.btnRowDown.Caption = "下移一行";
            this.btnRowDown.Id = 6;
            this.btnRowDown.ImageIndex = 28;
            this.btnRowDown.Name = "btnRowDown";
            this.btnRowDown.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnRowDown.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnRowDown_ItemClick);
            // 
            // txtTotalInfo
            // 
            this.txtTotalInfo.Id = 10;
            this.txtTotalInfo.Name = "txtTotalInfo";
            this.txtTotalInfo.TextAlignment = System.Drawing.StringAlignment.Near;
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
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "上移一行";
            this.barButtonItem2.Id = 5;
            this.barButtonItem2.ImageIndex = 27;
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 451);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(878, 25);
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
            this.barButtonGroup1,
            this.btnSave,
            this.btnClose});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 14;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1});
            this.ribbonControl1.SelectedPage = this.ribbonPage1;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(878, 119);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(32, 32);
            this.imageCollection1.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("imageCollection1.ImageStream")));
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
            // btnNewRow
            // 
            this.btnNewRow.Caption = "添加行";
            this.btnNewRow.Id = 2;
            this.btnNewRow.ImageIndex = 0;
            this.btnNewRow.Name = "btnNewRow";
            this.btnNewRow.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnNewRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnNewRow_ItemClick);
            // 
            // btnDelete
            // 
            this.btnDelete.Caption = "删除行";
            this.btnDelete.Id = 3;
            this.btnDelete.ImageIndex = 1;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDelete_ItemClick);
            // 
            // btnEditRow
            // 
            this.btnEditRow.Caption = "编辑行";
            this.btnEditRow.Id = 4;
            this.btnEditRow.ImageIndex = 29;
            this.btnEditRow.Name = "btnEditRow";
            this.btnEditRow.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnEditRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEditRow_ItemClick);
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Caption = "barButtonGroup1";
            this.barButtonGroup1.Id = 11;
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // btnSave
            // 
            this.btnSave.Caption = "保存";
            this.btnSave.Id = 12;
            this.btnSave.ImageIndex = 2;
            this.btnSave.Name = "btnSave";
            this.btnSave.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSave_ItemClick);
            // 
            // btnClose
            // 
            this.btnClose.Caption = "取消";
            this.btnClose.Id = 13;
            this.btnClose.ImageIndex = 1;
            this.btnClose.Name = "btnClose";
            this.btnClose.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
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
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.btnSave);
            this.ribbonPageGroup3.ItemLinks.Add(this.btnClose);
            this.ribbonPageGroup3.KeyTip = "";
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "设置";
            this.ribbonPageGroup3.Visible = false;
            // 
            // repositoryItemButtonEdit1
            // 
            this.repositoryItemButtonEdit1.AutoHeight = false;
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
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
            // btnSaveSetting
            // 
            this.btnSaveSetting.Appearance.Font = new System.Drawing.Font("宋体", 11F, System.Drawing.FontStyle.Bold);
            this.btnSaveSetting.Appearance.Options.UseFont = true;
            this.btnSaveSetting.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnSaveSetting.ImageIndex = 2;
            this.btnSaveSetting.ImageList = this.imageCollection1;
            this.btnSaveSetting.Location = new System.Drawing.Point(210, 405);
            this.btnSaveSetting.Name = "btnSaveSetting";
            this.btnSaveSetting.Size = new System.Drawing.Size(146, 40);
            this.btnSaveSetting.TabIndex = 10;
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
            this.btnCancelSetting.Location = new System.Drawing.Point(512, 405);
            this.btnCancelSetting.Name = "btnCancelSetting";
            this.btnCancelSetting.Size = new System.Drawing.Size(146, 40);
            this.btnCancelSetting.TabIndex = 13;
            this.btnCancelSetting.Text = "取消更改退出";
            this.btnCancelSetting.Click += new System.EventHandler(this.btnCancelSetting_Click);
            // 
            // FrmContractRowEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(878, 476);
            this.Controls.Add(this.btnCancelSetting);
            this.Controls.Add(this.btnSaveSetting);
            this.Controls.Add(this.popupContainerControl1);
            this.Controls.Add(this.gvData);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmContractRowEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "编辑条款";
            ((System.ComponentModel.ISupportInitialize)(this.gvData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDataView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemMemoEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupContainerControl1)).EndInit();
            this.popupContainerControl1.ResumeLayout(false);
            this.popupContainerControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPaySum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayScale.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemPopupContainerEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imageCollection1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit12.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit10.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit11.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit13.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit14.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit15.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit7.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit8.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.calcEdit9.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gvData;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDataView;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit2;
        private DevExpress.XtraEditors.PopupContainerControl popupContainerControl1;
        private DevExpress.XtraEditors.LabelControl lblPayTime;
        private DevExpress.XtraEditors.MemoEdit txtPayTime;
        private DevExpress.XtraEditors.LabelControl lblPayCount;
        private DevExpress.XtraEditors.MemoEdit txtPayCount;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraEditors.SimpleButton btnConfirm;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarButtonItem btnRowUp;
        private DevExpress.XtraBars.BarButtonItem btnRowDown;
        private DevExpress.XtraBars.BarStaticItem txtTotalInfo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.BarButtonItem btnNew;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarButtonItem btnNewRow;
        private DevExpress.XtraBars.BarButtonItem btnEditRow;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.CalcEdit calcEdit6;
        private DevExpress.XtraEditors.CalcEdit calcEdit4;
        private DevExpress.XtraEditors.CalcEdit calcEdit12;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.CalcEdit calcEdit10;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.CalcEdit calcEdit11;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.CalcEdit calcEdit13;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.CalcEdit calcEdit14;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.CalcEdit calcEdit15;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CalcEdit calcEdit7;
        private DevExpress.XtraEditors.CalcEdit calcEdit5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.CalcEdit calcEdit8;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.CalcEdit calcEdit9;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn colXh;
        private DevExpress.XtraGrid.Columns.GridColumn colPayCount;
        private DevExpress.XtraGrid.Columns.GridColumn colPayTime;
        private DevExpress.XtraEditors.Repository.RepositoryItemPopupContainerEdit repositoryItemPopupContainerEdit2;
        private DevExpress.XtraBars.BarButtonItem btnDelete;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.BarButtonItem btnSave;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem btnClose;
        private DevExpress.XtraEditors.SimpleButton btnSaveSetting;
        private DevExpress.XtraEditors.SimpleButton btnCancelSetting;
        private DevExpress.XtraGrid.Columns.GridColumn colPayScale;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit3;
        private DevExpress.XtraGrid.Columns.GridColumn colPaySum;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit repositoryItemMemoEdit4;
        private DevExpress.XtraEditors.LabelControl labelPayScale;
        private DevExpress.XtraEditors.MemoEdit txtPayScale;
        private DevExpress.XtraEditors.MemoEdit txtPaySum;
        private DevExpress.XtraEditors.LabelControl lblPaySum;
    }
}
