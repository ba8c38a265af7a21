namespace ZBTools
{
    partial class ZBFrm
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            DevExpress.XtraBars.Ribbon.GalleryItemGroup galleryItemGroup2 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
            this.ribbonControl1 = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.pmAppMain = new DevExpress.XtraBars.Ribbon.ApplicationMenu();
            this.pmNew = new DevExpress.XtraBars.PopupMenu();
            this.pmMain = new DevExpress.XtraBars.PopupMenu();
            this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer();
            this.rgbiFontColor = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.iNewYCF = new DevExpress.XtraBars.BarButtonItem();
            this.sbiSave = new DevExpress.XtraBars.BarSubItem();
            this.iSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.iClose = new DevExpress.XtraBars.BarButtonItem();
            this.iUndo = new DevExpress.XtraBars.BarButtonItem();
            this.iReplace = new DevExpress.XtraBars.BarButtonItem();
            this.iCut = new DevExpress.XtraBars.BarButtonItem();
            this.iCopy = new DevExpress.XtraBars.BarButtonItem();
            this.iPaste = new DevExpress.XtraBars.BarButtonItem();
            this.iClear = new DevExpress.XtraBars.BarButtonItem();
            this.iSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.iFind = new DevExpress.XtraBars.BarButtonItem();
            this.iFont = new DevExpress.XtraBars.BarButtonItem();
            this.beiFontSize = new DevExpress.XtraBars.BarEditItem();
            this.bbiFontColorPopup = new DevExpress.XtraBars.BarButtonItem();
            this.iBullets = new DevExpress.XtraBars.BarButtonItem();
            this.iProtected = new DevExpress.XtraBars.BarButtonItem();
            this.iWeb = new DevExpress.XtraBars.BarButtonItem();
            this.iAbout = new DevExpress.XtraBars.BarButtonItem();
            this.iBold = new DevExpress.XtraBars.BarButtonItem();
            this.iItalic = new DevExpress.XtraBars.BarButtonItem();
            this.iUnderline = new DevExpress.XtraBars.BarButtonItem();
            this.iAlignLeft = new DevExpress.XtraBars.BarButtonItem();
            this.iCenter = new DevExpress.XtraBars.BarButtonItem();
            this.iAlignRight = new DevExpress.XtraBars.BarButtonItem();
            this.iFontColor = new DevExpress.XtraBars.BarButtonItem();
            this.siModified = new DevExpress.XtraBars.BarButtonItem();
            this.barProjectInfo = new DevExpress.XtraBars.BarStaticItem();
            this.bgFontStyle = new DevExpress.XtraBars.BarButtonGroup();
            this.bgAlign = new DevExpress.XtraBars.BarButtonGroup();
            this.bgFont = new DevExpress.XtraBars.BarButtonGroup();
            this.bgBullets = new DevExpress.XtraBars.BarButtonGroup();
            this.sbiPaste = new DevExpress.XtraBars.BarSubItem();
            this.iPasteSpecial = new DevExpress.XtraBars.BarButtonItem();
            this.iLargeUndo = new DevExpress.XtraBars.BarLargeButtonItem();
            this.iPaintStyle = new DevExpress.XtraBars.BarSubItem();
            this.rgbiSkins = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.rgbiFont = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.barEditItem1 = new DevExpress.XtraBars.BarEditItem();
            this.iSave = new DevExpress.XtraBars.BarButtonItem();
            this.iNew = new DevExpress.XtraBars.BarButtonItem();
            this.iOpen = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem4 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonGroup1 = new DevExpress.XtraBars.BarButtonGroup();
            this.bNew = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem3 = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem5 = new DevExpress.XtraBars.BarButtonItem();
            this.idNew = new DevExpress.XtraBars.BarButtonItem();
            this.bOpen = new DevExpress.XtraBars.BarButtonItem();
            this.bSave = new DevExpress.XtraBars.BarButtonItem();
            this.bSaveAs = new DevExpress.XtraBars.BarButtonItem();
            this.bExportToWord = new DevExpress.XtraBars.BarButtonItem();
            this.bUpdateLock = new DevExpress.XtraBars.BarButtonItem();
            this.bGenZBFile = new DevExpress.XtraBars.BarButtonItem();
            this.bCheckErr = new DevExpress.XtraBars.BarButtonItem();
            this.bClosePrj = new DevExpress.XtraBars.BarButtonItem();
            this.bExit = new DevExpress.XtraBars.BarButtonItem();
            this.rgbSkins = new DevExpress.XtraBars.RibbonGalleryBarItem();
            this.iNewYZF = new DevExpress.XtraBars.BarButtonItem();
            this.iNewDY = new DevExpress.XtraBars.BarButtonItem();
            this.bNewDY = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonGroup2 = new DevExpress.XtraBars.BarButtonGroup();
            this.bUserPlat = new DevExpress.XtraBars.BarButtonItem();
            this.btnDWG2PDF = new DevExpress.XtraBars.BarButtonItem();
            this.btnViewNZFZ = new DevExpress.XtraBars.BarButtonItem();
            this.btnHelp = new DevExpress.XtraBars.BarButtonItem();
            this.bFileAttach = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barButtonItem6 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.chkEnableRemind = new DevExpress.XtraBars.BarEditItem();
            this.txtRemindTime = new DevExpress.XtraBars.BarEditItem();
            this.btnHelpDoc = new DevExpress.XtraBars.BarButtonItem();
            this.repositoryItemSpinEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.chkEnableRemindEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.txtRemindTimeEdit = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.imageCollection1 = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection2 = new DevExpress.Utils.ImageCollection(this.components);
            this.imageCollection3 = new DevExpress.Utils.ImageCollection(this.components);
            this.ribbonPage1 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup1 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup3 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup6 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage2 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup7 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup8 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage3 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup5 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup4 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage4 = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup12 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup13 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageCategory1 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonPageCategory2 = new DevExpress.XtraBars.Ribbon.RibbonPageCategory();
            this.ribbonStatusBar1 = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.defaultLookAndFeel1 = new DevExpress.LookAndFeel.DefaultLookAndFeel(this.components);
            this.xtraTabbedMdiManager1 = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.buttonItem15 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.openDlg = new System.Windows.Forms.OpenFileDialog();
            this.saveDlg = new System.Windows.Forms.SaveFileDialog();
            this.folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.m_Timer = new System.Windows.Forms.Timer(this.components);
            this.m_TimerPDF = new System.Windows.Forms.Timer(this.components);
            this.m_Timer_Remind = new System.Windows.Forms.Timer(this.components);
            this.imglistZB = new System.Windows.Forms.ImageList(this.components);
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.navBarCtrl_Left = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.tvwZBFile = new System.Windows.Forms.TreeView();
            this.navBarGroup1 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup2 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup3 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup4 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup5 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup6 = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarItemBaseInfo = new DevExpress.XtraNavBar.NavBarItem();
            this.评标办法 = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemSign = new DevExpress.XtraNavBar.NavBarItem();
            this.navbarItemCheck = new DevExpress.XtraNavBar.NavBarItem();
            this.navbarItemGenerate = new DevExpress.XtraNavBar.NavBarItem();
            this.navBarItemUserPlat = new DevExpress.XtraNavBar.NavBarItem();
            this.WebMain = new System.Windows.Forms.WebBrowser();
            this.axPDF = new AxiWebPDF.AxPDFReader();
            this.splitContainerControl1.SuspendLayout();
            this.navBarCtrl_Left.SuspendLayout();
            this.navBarGroupControlContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ApplicationButtonDropDownControl = this.pmAppMain;
            this.ribbonControl1.Images = this.imageCollection1;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.rgbiFontColor,
            this.iNewYCF,
            this.sbiSave,
            this.iSaveAs,
            this.iClose,
            this.iUndo,
            this.iReplace,
            this.iCut,
            this.iCopy,
            this.iPaste,
            this.iClear,
            this.iSelectAll,
            this.iFind,
            this.iFont,
            this.beiFontSize,
            this.bbiFontColorPopup,
            this.iBullets,
            this.iProtected,
            this.iWeb,
            this.iAbout,
            this.iBold,
            this.iItalic,
            this.iUnderline,
            this.iAlignLeft,
            this.iCenter,
            this.iAlignRight,
            this.iFontColor,
            this.siModified,
            this.barProjectInfo,
            this.bgFontStyle,
            this.bgAlign,
            this.bgFont,
            this.bgBullets,
            this.sbiPaste,
            this.iPasteSpecial,
            this.iLargeUndo,
            this.iPaintStyle,
            this.rgbiSkins,
            this.rgbiFont,
            this.barEditItem1,
            this.iSave,
            this.iNew,
            this.iOpen,
            this.barButtonItem4,
            this.barButtonItem1,
            this.barButtonGroup1,
            this.bNew,
            this.barButtonItem3,
            this.barButtonItem5,
            this.idNew,
            this.bOpen,
            this.bSave,
            this.bSaveAs,
            this.bExportToWord,
            this.bUpdateLock,
            this.bGenZBFile,
            this.bCheckErr,
            this.bClosePrj,
            this.bExit,
            this.rgbSkins,
            this.iNewYZF,
            this.iNewDY,
            this.bNewDY,
            this.barStaticItem1,
            this.barButtonGroup2,
            this.bUserPlat,
            this.btnDWG2PDF,
            this.btnViewNZFZ,
            this.btnHelp,
            this.bFileAttach,
            this.barStaticItem3,
            this.barButtonItem2,
            this.barStaticItem2,
            this.barButtonItem6,
            this.barStaticItem4,
            this.chkEnableRemind,
            this.txtRemindTime,
            this.btnHelpDoc});
            this.ribbonControl1.Location = new System.Drawing.Point(0, 0);
            this.ribbonControl1.MaxItemId = 78;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage1,
            this.ribbonPage2,
            this.ribbonPage3});
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit1,
            this.repositoryItemPictureEdit1,
            this.chkEnableRemindEdit,
            this.txtRemindTimeEdit});
            this.ribbonControl1.SelectedPage = this.ribbonPage1;
            this.ribbonControl1.Size = new System.Drawing.Size(1184, 140);
            this.ribbonControl1.StatusBar = this.ribbonStatusBar1;
            this.ribbonControl1.ApplicationButtonClick += new System.EventHandler(this.ribbonControl1_ApplicationButtonClick);
            this.ribbonControl1.SelectedPageChanged += new System.EventHandler(this.ribbonControl1_SelectedPageChanged);
            this.ribbonControl1.Click += new System.EventHandler(this.ribbonControl1_Click);
            this.ribbonControl1.MouseLeave += new System.EventHandler(this.ribbonControl1_MouseLeave);
            this.ribbonControl1.MouseHover += new System.EventHandler(this.ribbonControl1_MouseHover);
            // 
            // pmAppMain
            // 
            this.pmAppMain.ItemLinks.Add(this.iNew);
            this.pmAppMain.ItemLinks.Add(this.iOpen);
            this.pmAppMain.ItemLinks.Add(this.sbiSave);
            this.pmAppMain.ItemLinks.Add(this.iNewDY);
            this.pmAppMain.ItemLinks.Add(this.iClose);
            this.pmAppMain.ItemLinks.Add(this.barButtonItem1);
            // 
            // pmNew
            // 
            this.pmNew.ItemLinks.Add(this.iNewYZF);
            this.pmNew.ItemLinks.Add(this.iNewYCF);
            // 
            // popupControlContainer1
            // 
            this.popupControlContainer1.Location = new System.Drawing.Point(0, 0);
            this.popupControlContainer1.Name = "popupControlContainer1";
            this.popupControlContainer1.Size = new System.Drawing.Size(200, 150);
            // 
            // rgbiFontColor
            // 
            this.rgbiFontColor.Caption = "字体颜色";
            this.rgbiFontColor.Id = 0;
            this.rgbiFontColor.Name = "rgbiFontColor";
            this.rgbiFontColor.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.rgbiFontColor_Gallery_ItemClick);
            // 
            // iNewYCF
            // 
            this.iNewYCF.Caption = "新建答疑项目";
            this.iNewYCF.Id = 1;
            this.iNewYCF.Name = "iNewYCF";
            this.iNewYCF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iNewYCF_ItemClick);
            // 
            // sbiSave
            // 
            this.sbiSave.Caption = "保存";
            this.sbiSave.ItemLinks.Add(this.iSave);
            this.sbiSave.ItemLinks.Add(this.iSaveAs);
            this.sbiSave.Id = 2;
            this.sbiSave.Name = "sbiSave";
            // 
            // iSaveAs
            // 
            this.iSaveAs.Caption = "另存为";
            this.iSaveAs.Id = 3;
            this.iSaveAs.Name = "iSaveAs";
            this.iSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSaveAs_ItemClick);
            // 
            // iClose
            // 
            this.iClose.Caption = "关闭项目";
            this.iClose.Id = 4;
            this.iClose.Name = "iClose";
            this.iClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iClose_ItemClick);
            // 
            // iUndo
            // 
            this.iUndo.Caption = "撤销";
            this.iUndo.Id = 5;
            this.iUndo.Name = "iUndo";
            // 
            // iReplace
            // 
            this.iReplace.Caption = "替换";
            this.iReplace.Id = 6;
            this.iReplace.Name = "iReplace";
            // 
            // iCut
            // 
            this.iCut.Caption = "剪切";
            this.iCut.Id = 7;
            this.iCut.Name = "iCut";
            // 
            // iCopy
            // 
            this.iCopy.Caption = "复制";
            this.iCopy.Id = 8;
            this.iCopy.Name = "iCopy";
            // 
            // iPaste
            // 
            this.iPaste.Caption = "粘贴";
            this.iPaste.Id = 9;
            this.iPaste.Name = "iPaste";
            // 
            // iClear
            // 
            this.iClear.Caption = "清除";
            this.iClear.Id = 10;
            this.iClear.Name = "iClear";
            // 
            // iSelectAll
            // 
            this.iSelectAll.Caption = "全选";
            this.iSelectAll.Id = 11;
            this.iSelectAll.Name = "iSelectAll";
            // 
            // iFind
            // 
            this.iFind.Caption = "查找";
            this.iFind.Id = 12;
            this.iFind.Name = "iFind";
            // 
            // iFont
            // 
            this.iFont.Caption = "字体";
            this.iFont.Id = 13;
            this.iFont.Name = "iFont";
            // 
            // beiFontSize
            // 
            this.beiFontSize.Caption = "字号";
            this.beiFontSize.Edit = this.repositoryItemSpinEdit1;
            this.beiFontSize.Id = 14;
            this.beiFontSize.Name = "beiFontSize";
            // 
            // bbiFontColorPopup
            // 
            this.bbiFontColorPopup.Caption = "字体颜色";
            this.bbiFontColorPopup.Id = 15;
            this.bbiFontColorPopup.Name = "bbiFontColorPopup";
            // 
            // iBullets
            // 
            this.iBullets.Caption = "项目符号";
            this.iBullets.Id = 16;
            this.iBullets.Name = "iBullets";
            // 
            // iProtected
            // 
            this.iProtected.Caption = "保护";
            this.iProtected.Id = 17;
            this.iProtected.Name = "iProtected";
            // 
            // iWeb
            // 
            this.iWeb.Caption = "网站";
            this.iWeb.Id = 18;
            this.iWeb.Name = "iWeb";
            // 
            // iAbout
            // 
            this.iAbout.Caption = "关于";
            this.iAbout.Id = 19;
            this.iAbout.Name = "iAbout";
            // 
            // iBold
            // 
            this.iBold.Caption = "粗体";
            this.iBold.Id = 20;
            this.iBold.Name = "iBold";
            // 
            // iItalic
            // 
            this.iItalic.Caption = "斜体";
            this.iItalic.Id = 21;
            this.iItalic.Name = "iItalic";
            // 
            // iUnderline
            // 
            this.iUnderline.Caption = "下划线";
            this.iUnderline.Id = 22;
            this.iUnderline.Name = "iUnderline";
            // 
            // iAlignLeft
            // 
            this.iAlignLeft.Caption = "左对齐";
            this.iAlignLeft.Id = 23;
            this.iAlignLeft.Name = "iAlignLeft";
            // 
            // iCenter
            // 
            this.iCenter.Caption = "居中";
            this.iCenter.Id = 24;
            this.iCenter.Name = "iCenter";
            // 
            // iAlignRight
            // 
            this.iAlignRight.Caption = "右对齐";
            this.iAlignRight.Id = 25;
            this.iAlignRight.Name = "iAlignRight";
            // 
            // iFontColor
            // 
            this.iFontColor.Caption = "字体颜色";
            this.iFontColor.Id = 26;
            this.iFontColor.Name = "iFontColor";
            // 
            // siModified
            // 
            this.siModified.Caption = "已修改";
            this.siModified.Id = 27;
            this.siModified.Name = "siModified";
            // 
            // barProjectInfo
            // 
            this.barProjectInfo.Id = 28;
            this.barProjectInfo.Name = "barProjectInfo";
            this.barProjectInfo.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // bgFontStyle
            // 
            this.bgFontStyle.Caption = "字形";
            this.bgFontStyle.Id = 29;
            this.bgFontStyle.Name = "bgFontStyle";
            // 
            // bgAlign
            // 
            this.bgAlign.Caption = "对齐";
            this.bgAlign.Id = 30;
            this.bgAlign.Name = "bgAlign";
            // 
            // bgFont
            // 
            this.bgFont.Caption = "字体";
            this.bgFont.Id = 31;
            this.bgFont.Name = "bgFont";
            // 
            // bgBullets
            // 
            this.bgBullets.Caption = "项目符号";
            this.bgBullets.Id = 32;
            this.bgBullets.Name = "bgBullets";
            // 
            // sbiPaste
            // 
            this.sbiPaste.Caption = "粘贴";
            this.sbiPaste.Id = 33;
            this.sbiPaste.Name = "sbiPaste";
            // 
            // iPasteSpecial
            // 
            this.iPasteSpecial.Caption = "选择性粘贴";
            this.iPasteSpecial.Id = 34;
            this.iPasteSpecial.Name = "iPasteSpecial";
            // 
            // iLargeUndo
            // 
            this.iLargeUndo.Caption = "撤销";
            this.iLargeUndo.Id = 35;
            this.iLargeUndo.Name = "iLargeUndo";
            // 
            // iPaintStyle
            // 
            this.iPaintStyle.Caption = "界面风格";
            this.iPaintStyle.Id = 36;
            this.iPaintStyle.Name = "iPaintStyle";
            this.iPaintStyle.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            // 
            // rgbiSkins
            // 
            this.rgbiSkins.Caption = "皮肤";
            this.rgbiSkins.Id = 37;
            this.rgbiSkins.Name = "rgbiSkins";
            this.rgbiSkins.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.rgbiSkins_Gallery_ItemClick);
            this.rgbiSkins.Gallery.InitDropDownGallery += new DevExpress.XtraBars.Ribbon.InplaceGalleryEventHandler(this.rgbiSkins_Gallery_InitDropDownGallery);
            // 
            // rgbiFont
            // 
            this.rgbiFont.Caption = "字体";
            this.rgbiFont.Id = 38;
            this.rgbiFont.Name = "rgbiFont";
            this.rgbiFont.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.rgbiFont_Gallery_ItemClick);
            // 
            // barEditItem1
            // 
            this.barEditItem1.Caption = "barEditItem1";
            this.barEditItem1.Edit = this.repositoryItemPictureEdit1;
            this.barEditItem1.Id = 39;
            this.barEditItem1.Name = "barEditItem1";
            // 
            // iSave
            // 
            this.iSave.Caption = "保存";
            this.iSave.Id = 40;
            this.iSave.Name = "iSave";
            this.iSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSave_ItemClick);
            // 
            // iNew
            // 
            this.iNew.Caption = "新建项目";
            this.iNew.Id = 41;
            this.iNew.Name = "iNew";
            this.iNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iNew_ItemClick);
            // 
            // iOpen
            // 
            this.iOpen.Caption = "打开项目";
            this.iOpen.Id = 42;
            this.iOpen.Name = "iOpen";
            this.iOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOpen_ItemClick);
            // 
            // barButtonItem4
            // 
            this.barButtonItem4.Caption = "barButtonItem4";
            this.barButtonItem4.Id = 43;
            this.barButtonItem4.Name = "barButtonItem4";
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "退出";
            this.barButtonItem1.Id = 44;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barButtonGroup1
            // 
            this.barButtonGroup1.Caption = "barButtonGroup1";
            this.barButtonGroup1.Id = 45;
            this.barButtonGroup1.Name = "barButtonGroup1";
            // 
            // bNew
            // 
            this.bNew.Caption = "新建项目";
            this.bNew.Id = 46;
            this.bNew.Name = "bNew";
            this.bNew.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bNew_ItemClick);
            // 
            // barButtonItem3
            // 
            this.barButtonItem3.Caption = "barButtonItem3";
            this.barButtonItem3.Id = 47;
            this.barButtonItem3.Name = "barButtonItem3";
            // 
            // barButtonItem5
            // 
            this.barButtonItem5.Caption = "barButtonItem5";
            this.barButtonItem5.Id = 48;
            this.barButtonItem5.Name = "barButtonItem5";
            // 
            // idNew
            // 
            this.idNew.Caption = "新建";
            this.idNew.Id = 49;
            this.idNew.Name = "idNew";
            // 
            // bOpen
            // 
            this.bOpen.Caption = "打开项目";
            this.bOpen.Id = 50;
            this.bOpen.Name = "bOpen";
            this.bOpen.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bOpen.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bOpen_ItemClick);
            // 
            // bSave
            // 
            this.bSave.Caption = "保存";
            this.bSave.Id = 51;
            this.bSave.Name = "bSave";
            this.bSave.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bSave_ItemClick);
            // 
            // bSaveAs
            // 
            this.bSaveAs.Caption = "另存为";
            this.bSaveAs.Id = 52;
            this.bSaveAs.Name = "bSaveAs";
            this.bSaveAs.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bSaveAs.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bSaveAs_ItemClick);
            // 
            // bExportToWord
            // 
            this.bExportToWord.Caption = "导出Word";
            this.bExportToWord.Id = 53;
            this.bExportToWord.Name = "bExportToWord";
            this.bExportToWord.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bExportToWord.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bExportToWord_ItemClick);
            // 
            // bUpdateLock
            // 
            this.bUpdateLock.Caption = "加密锁信息";
            this.bUpdateLock.Id = 54;
            this.bUpdateLock.Name = "bUpdateLock";
            this.bUpdateLock.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bUpdateLock.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bUpdateLock_ItemClick);
            // 
            // bGenZBFile
            // 
            this.bGenZBFile.Caption = "生成招标文件";
            this.bGenZBFile.Id = 55;
            this.bGenZBFile.Name = "bGenZBFile";
            this.bGenZBFile.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bGenZBFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bGenZBFile_ItemClick);
            // 
            // bCheckErr
            // 
            this.bCheckErr.Caption = "错误检查";
            this.bCheckErr.Id = 56;
            this.bCheckErr.Name = "bCheckErr";
            this.bCheckErr.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bCheckErr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bCheckErr_ItemClick);
            // 
            // bClosePrj
            // 
            this.bClosePrj.Caption = "关闭项目";
            this.bClosePrj.Id = 57;
            this.bClosePrj.Name = "bClosePrj";
            this.bClosePrj.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bClosePrj.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bClosePrj_ItemClick);
            // 
            // bExit
            // 
            this.bExit.Caption = "退出";
            this.bExit.Id = 58;
            this.bExit.Name = "bExit";
            this.bExit.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bExit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bExit_ItemClick);
            // 
            // rgbSkins
            // 
            this.rgbSkins.Caption = "皮肤";
            galleryItemGroup1.Caption = "Office";
            galleryItemGroup2.Caption = "其他";
            this.rgbSkins.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] {
            galleryItemGroup1,
            galleryItemGroup2});
            this.rgbSkins.Id = 59;
            this.rgbSkins.Name = "rgbSkins";
            this.rgbSkins.Gallery.ItemClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(this.rgbSkins_Gallery_ItemClick);
            this.rgbSkins.Gallery.InitDropDownGallery += new DevExpress.XtraBars.Ribbon.InplaceGalleryEventHandler(this.rgbSkins_Gallery_InitDropDownGallery);
            // 
            // iNewYZF
            // 
            this.iNewYZF.Caption = "新建招标项目";
            this.iNewYZF.Id = 60;
            this.iNewYZF.Name = "iNewYZF";
            this.iNewYZF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iNewYZF_ItemClick);
            // 
            // iNewDY
            // 
            this.iNewDY.Caption = "新建答疑";
            this.iNewDY.Id = 61;
            this.iNewDY.Name = "iNewDY";
            this.iNewDY.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iNewDY_ItemClick);
            // 
            // bNewDY
            // 
            this.bNewDY.Caption = "新建答疑";
            this.bNewDY.Id = 62;
            this.bNewDY.Name = "bNewDY";
            this.bNewDY.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bNewDY.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bNewDY_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "当前标段：";
            this.barStaticItem1.Id = 63;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonGroup2
            // 
            this.barButtonGroup2.Caption = "barButtonGroup2";
            this.barButtonGroup2.Id = 64;
            this.barButtonGroup2.Name = "barButtonGroup2";
            // 
            // bUserPlat
            // 
            this.bUserPlat.Caption = "会员平台";
            this.bUserPlat.Id = 65;
            this.bUserPlat.Name = "bUserPlat";
            this.bUserPlat.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bUserPlat_ItemClick);
            // 
            // btnDWG2PDF
            // 
            this.btnDWG2PDF.Caption = "DWG转PDF";
            this.btnDWG2PDF.Id = 66;
            this.btnDWG2PDF.Name = "btnDWG2PDF";
            this.btnDWG2PDF.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnDWG2PDF.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDWG2PDF_ItemClick);
            // 
            // btnViewNZFZ
            // 
            this.btnViewNZFZ.Caption = "查看招标/答疑文件";
            this.btnViewNZFZ.Id = 67;
            this.btnViewNZFZ.Name = "btnViewNZFZ";
            this.btnViewNZFZ.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnViewNZFZ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnViewNZFZ_ItemClick);
            // 
            // btnHelp
            // 
            this.btnHelp.Caption = "帮助";
            this.btnHelp.Id = 68;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnHelp.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelp_ItemClick);
            // 
            // bFileAttach
            // 
            this.bFileAttach.Caption = "上传附件";
            this.bFileAttach.Id = 69;
            this.bFileAttach.Name = "bFileAttach";
            this.bFileAttach.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.bFileAttach.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bFileAttach_ItemClick);
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.Caption = "barStaticItem3";
            this.barStaticItem3.Id = 70;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "barButtonItem2";
            this.barButtonItem2.Id = 71;
            this.barButtonItem2.Name = "barButtonItem2";
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Caption = "barStaticItem2";
            this.barStaticItem2.Id = 72;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barButtonItem6
            // 
            this.barButtonItem6.Caption = "barButtonItem6";
            this.barButtonItem6.Id = 73;
            this.barButtonItem6.Name = "barButtonItem6";
            this.barButtonItem6.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem6_ItemClick);
            // 
            // barStaticItem4
            // 
            this.barStaticItem4.Caption = "barStaticItem4";
            this.barStaticItem4.Id = 74;
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem4.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // chkEnableRemind
            // 
            this.chkEnableRemind.Caption = "定时保存提醒";
            this.chkEnableRemind.Edit = this.chkEnableRemindEdit;
            this.chkEnableRemind.EditValue = false;
            this.chkEnableRemind.Id = 75;
            this.chkEnableRemind.Name = "chkEnableRemind";
            this.chkEnableRemind.EditValueChanged += new System.EventHandler(this.chkEnableRemind_EditValueChanged);
            // 
            // txtRemindTime
            // 
            this.txtRemindTime.Caption = "提醒间隔(分钟)";
            this.txtRemindTime.Edit = this.txtRemindTimeEdit;
            this.txtRemindTime.EditValue = "15";
            this.txtRemindTime.Width = 40;
            this.txtRemindTime.Id = 76;
            this.txtRemindTime.Name = "txtRemindTime";
            this.txtRemindTime.EditValueChanged += new System.EventHandler(this.txtRemindTime_EditValueChanged);
            // 
            // btnHelpDoc
            // 
            this.btnHelpDoc.Caption = "操作手册";
            this.btnHelpDoc.Id = 77;
            this.btnHelpDoc.Name = "btnHelpDoc";
            this.btnHelpDoc.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
            this.btnHelpDoc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHelpDoc_ItemClick);
            // 
            // ribbonPage1
            // 
            this.ribbonPage1.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup1,
            this.ribbonPageGroup3,
            this.ribbonPageGroup6});
            this.ribbonPage1.Name = "ribbonPage1";
            this.ribbonPage1.Text = "招标文件";
            // 
            // ribbonPageGroup1
            // 
            this.ribbonPageGroup1.ItemLinks.Add(this.bNew);
            this.ribbonPageGroup1.ItemLinks.Add(this.bOpen);
            this.ribbonPageGroup1.ItemLinks.Add(this.bSave);
            this.ribbonPageGroup1.ItemLinks.Add(this.bSaveAs);
            this.ribbonPageGroup1.ItemLinks.Add(this.bClosePrj);
            this.ribbonPageGroup1.Name = "ribbonPageGroup1";
            this.ribbonPageGroup1.Text = "项目";
            // 
            // ribbonPageGroup3
            // 
            this.ribbonPageGroup3.ItemLinks.Add(this.bNewDY);
            this.ribbonPageGroup3.ItemLinks.Add(this.bExportToWord);
            this.ribbonPageGroup3.ItemLinks.Add(this.bFileAttach);
            this.ribbonPageGroup3.ItemLinks.Add(this.bCheckErr);
            this.ribbonPageGroup3.ItemLinks.Add(this.bGenZBFile);
            this.ribbonPageGroup3.Name = "ribbonPageGroup3";
            this.ribbonPageGroup3.Text = "招标文件";
            // 
            // ribbonPageGroup6
            // 
            this.ribbonPageGroup6.ItemLinks.Add(this.bUpdateLock);
            this.ribbonPageGroup6.ItemLinks.Add(this.bExit);
            this.ribbonPageGroup6.Name = "ribbonPageGroup6";
            this.ribbonPageGroup6.Text = "系统";
            // 
            // ribbonPage2
            // 
            this.ribbonPage2.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup7,
            this.ribbonPageGroup8});
            this.ribbonPage2.Name = "ribbonPage2";
            this.ribbonPage2.Text = "工具";
            // 
            // ribbonPageGroup7
            // 
            this.ribbonPageGroup7.ItemLinks.Add(this.btnDWG2PDF);
            this.ribbonPageGroup7.ItemLinks.Add(this.btnViewNZFZ);
            this.ribbonPageGroup7.Name = "ribbonPageGroup7";
            this.ribbonPageGroup7.Text = "工具";
            // 
            // ribbonPageGroup8
            // 
            this.ribbonPageGroup8.ItemLinks.Add(this.btnHelp);
            this.ribbonPageGroup8.ItemLinks.Add(this.btnHelpDoc);
            this.ribbonPageGroup8.Name = "ribbonPageGroup8";
            this.ribbonPageGroup8.Text = "帮助";
            // 
            // ribbonPage3
            // 
            this.ribbonPage3.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup5,
            this.ribbonPageGroup4,
            this.ribbonPageGroup2});
            this.ribbonPage3.Name = "ribbonPage3";
            this.ribbonPage3.Text = "设置";
            // 
            // ribbonPageGroup5
            // 
            this.ribbonPageGroup5.ItemLinks.Add(this.rgbSkins);
            this.ribbonPageGroup5.Name = "ribbonPageGroup5";
            this.ribbonPageGroup5.Text = "皮肤";
            // 
            // ribbonPageGroup4
            // 
            this.ribbonPageGroup4.ItemLinks.Add(this.iPaintStyle);
            this.ribbonPageGroup4.Name = "ribbonPageGroup4";
            this.ribbonPageGroup4.Text = "界面风格";
            // 
            // ribbonPageGroup2
            // 
            this.ribbonPageGroup2.ItemLinks.Add(this.chkEnableRemind);
            this.ribbonPageGroup2.ItemLinks.Add(this.txtRemindTime);
            this.ribbonPageGroup2.Name = "ribbonPageGroup2";
            this.ribbonPageGroup2.Text = "保存提醒";
            // 
            // ribbonPage4
            // 
            this.ribbonPage4.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup12,
            this.ribbonPageGroup13});
            this.ribbonPage4.Name = "ribbonPage4";
            this.ribbonPage4.Text = "ribbonPage4";
            // 
            // ribbonPageGroup12
            // 
            this.ribbonPageGroup12.Name = "ribbonPageGroup12";
            this.ribbonPageGroup12.Text = "ribbonPageGroup12";
            // 
            // ribbonPageGroup13
            // 
            this.ribbonPageGroup13.Name = "ribbonPageGroup13";
            this.ribbonPageGroup13.Text = "ribbonPageGroup13";
            // 
            // ribbonPageCategory1
            // 
            this.ribbonPageCategory1.Name = "ribbonPageCategory1";
            this.ribbonPageCategory1.Text = "ribbonPageCategory1";
            // 
            // ribbonPageCategory2
            // 
            this.ribbonPageCategory2.Name = "ribbonPageCategory2";
            this.ribbonPageCategory2.Text = "ribbonPageCategory2";
            // 
            // imageCollection1
            // 
            this.imageCollection1.ImageSize = new System.Drawing.Size(32, 32);
            // 
            // imageCollection3
            // 
            this.imageCollection3.ImageSize = new System.Drawing.Size(32, 32);
            // 
            // ribbonStatusBar1
            // 
            this.ribbonStatusBar1.ItemLinks.Add(this.barStaticItem1);
            this.ribbonStatusBar1.ItemLinks.Add(this.barProjectInfo);
            this.ribbonStatusBar1.Location = new System.Drawing.Point(0, 737);
            this.ribbonStatusBar1.Name = "ribbonStatusBar1";
            this.ribbonStatusBar1.Ribbon = this.ribbonControl1;
            this.ribbonStatusBar1.Size = new System.Drawing.Size(1184, 25);
            // 
            // xtraTabbedMdiManager1
            // 
            this.xtraTabbedMdiManager1.MdiParent = this;
            this.xtraTabbedMdiManager1.SelectedPageChanged += new System.EventHandler(this.xtraTabbedMdiManager1_SelectedPageChanged);
            // 
            // buttonItem15
            // 
            this.buttonItem15.Name = "buttonItem15";
            // 
            // buttonItem1
            // 
            this.buttonItem1.Name = "buttonItem1";
            // 
            // buttonItem2
            // 
            this.buttonItem2.Name = "buttonItem2";
            // 
            // m_Timer
            // 
            this.m_Timer.Interval = 500;
            this.m_Timer.Tick += new System.EventHandler(this.m_Timer_Tick);
            // 
            // m_TimerPDF
            // 
            this.m_TimerPDF.Interval = 1000;
            this.m_TimerPDF.Tick += new System.EventHandler(this.m_TimerPDF_Tick);
            // 
            // m_Timer_Remind
            // 
            this.m_Timer_Remind.Interval = 900000;
            this.m_Timer_Remind.Tick += new System.EventHandler(this.m_Timer_Remind_Tick);
            // 
            // imglistZB
            // 
            this.imglistZB.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imglistZB.ImageSize = new System.Drawing.Size(16, 16);
            this.imglistZB.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 140);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.navBarCtrl_Left);
            this.splitContainerControl1.Panel2.Controls.Add(this.axPDF);
            this.splitContainerControl1.Panel2.Controls.Add(this.WebMain);
            this.splitContainerControl1.Size = new System.Drawing.Size(1184, 597);
            this.splitContainerControl1.SplitterPosition = 260;
            this.splitContainerControl1.TabIndex = 2;
            this.splitContainerControl1.SizeChanged += new System.EventHandler(this.splitContainerControl1_SizeChanged);
            // 
            // navBarCtrl_Left
            // 
            this.navBarCtrl_Left.Controls.Add(this.navBarGroupControlContainer1);
            this.navBarCtrl_Left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarCtrl_Left.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup1,
            this.navBarGroup2,
            this.navBarGroup3,
            this.navBarGroup4,
            this.navBarGroup5,
            this.navBarGroup6});
            this.navBarCtrl_Left.Location = new System.Drawing.Point(0, 0);
            this.navBarCtrl_Left.Name = "navBarCtrl_Left";
            this.navBarCtrl_Left.Size = new System.Drawing.Size(260, 597);
            this.navBarCtrl_Left.TabIndex = 0;
            this.navBarCtrl_Left.Click += new System.EventHandler(this.navBarCtrl_Left_Click);
            this.navBarCtrl_Left.MouseDown += new System.Windows.Forms.MouseEventHandler(this.navBarCtrl_Left_MouseDown);
            this.navBarCtrl_Left.MouseMove += new System.Windows.Forms.MouseEventHandler(this.navBarCtrl_Left_MouseMove);
            this.navBarCtrl_Left.GroupCollapsed += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarCtrl_Left_GroupCollapsed);
            this.navBarCtrl_Left.GroupExpanded += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarCtrl_Left_GroupExpanded);
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Controls.Add(this.tvwZBFile);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(260, 400);
            this.navBarGroupControlContainer1.TabIndex = 0;
            // 
            // tvwZBFile
            // 
            this.tvwZBFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvwZBFile.HideSelection = false;
            this.tvwZBFile.ImageList = this.imglistZB;
            this.tvwZBFile.Location = new System.Drawing.Point(0, 0);
            this.tvwZBFile.Name = "tvwZBFile";
            this.tvwZBFile.Size = new System.Drawing.Size(260, 400);
            this.tvwZBFile.TabIndex = 0;
            this.tvwZBFile.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvwZBFile_AfterSelect);
            this.tvwZBFile.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvwZBFile_NodeMouseClick);
            // 
            // navBarGroup1
            // 
            this.navBarGroup1.Caption = "步骤导航";
            this.navBarGroup1.ControlContainer = this.navBarGroupControlContainer1;
            this.navBarGroup1.Expanded = true;
            this.navBarGroup1.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup1.Name = "navBarGroup1";
            // 
            // navBarGroup2
            // 
            this.navBarGroup2.Caption = "基本信息";
            this.navBarGroup2.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemBaseInfo)});
            this.navBarGroup2.Name = "navBarGroup2";
            // 
            // navBarGroup3
            // 
            this.navBarGroup3.Caption = "签章";
            this.navBarGroup3.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemSign)});
            this.navBarGroup3.Name = "navBarGroup3";
            // 
            // navBarGroup4
            // 
            this.navBarGroup4.Caption = "检查";
            this.navBarGroup4.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navbarItemCheck)});
            this.navBarGroup4.Name = "navBarGroup4";
            // 
            // navBarGroup5
            // 
            this.navBarGroup5.Caption = "生成";
            this.navBarGroup5.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navbarItemGenerate)});
            this.navBarGroup5.Name = "navBarGroup5";
            // 
            // navBarGroup6
            // 
            this.navBarGroup6.Caption = "会员平台";
            this.navBarGroup6.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBarItemUserPlat)});
            this.navBarGroup6.Name = "navBarGroup6";
            // 
            // navBarItemBaseInfo
            // 
            this.navBarItemBaseInfo.Caption = "基本信息";
            this.navBarItemBaseInfo.Name = "navBarItemBaseInfo";
            this.navBarItemBaseInfo.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemBaseInfo_LinkClicked);
            // 
            // 评标办法
            // 
            this.评标办法.Caption = "评标办法";
            this.评标办法.Name = "评标办法";
            // 
            // navBarItemSign
            // 
            this.navBarItemSign.Caption = "招标文件签章";
            this.navBarItemSign.Name = "navBarItemSign";
            this.navBarItemSign.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemSign_LinkClicked);
            // 
            // navbarItemCheck
            // 
            this.navbarItemCheck.Caption = "错误检查";
            this.navbarItemCheck.Name = "navbarItemCheck";
            this.navbarItemCheck.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navbarItemCheck_LinkClicked);
            // 
            // navbarItemGenerate
            // 
            this.navbarItemGenerate.Caption = "生成电子招标文件";
            this.navbarItemGenerate.Name = "navbarItemGenerate";
            this.navbarItemGenerate.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navbarItemGenerate_LinkClicked);
            // 
            // navBarItemUserPlat
            // 
            this.navBarItemUserPlat.Caption = "会员平台登录";
            this.navBarItemUserPlat.Name = "navBarItemUserPlat";
            this.navBarItemUserPlat.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBarItemUserPlat_LinkClicked);
            // 
            // WebMain
            // 
            this.WebMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WebMain.Location = new System.Drawing.Point(0, 0);
            this.WebMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebMain.Name = "WebMain";
            this.WebMain.Size = new System.Drawing.Size(920, 597);
            this.WebMain.TabIndex = 0;
            this.WebMain.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebMain_DocumentCompleted);
            this.WebMain.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.WebMain_Navigating);
            // 
            // axPDF
            // 
            this.axPDF.Location = new System.Drawing.Point(0, 0);
            this.axPDF.Name = "axPDF";
            this.axPDF.Size = new System.Drawing.Size(192, 192);
            this.axPDF.TabIndex = 1;
            this.axPDF.Visible = false;
            // 
            // ZBFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 762);
            this.Controls.Add(this.splitContainerControl1);
            this.Controls.Add(this.ribbonStatusBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Name = "ZBFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "南京全过程工程咨询服务网上招标文件制作工具";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ZBFrm_FormClosing);
            this.Load += new System.EventHandler(this.ZBFrm_Load);
            this.Shown += new System.EventHandler(this.ZBFrm_Shown);
            this.SizeChanged += new System.EventHandler(this.ZBFrm_SizeChanged);
            this.navBarGroupControlContainer1.ResumeLayout(false);
            this.navBarCtrl_Left.ResumeLayout(false);
            this.splitContainerControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
