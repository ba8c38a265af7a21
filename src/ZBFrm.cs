/*
 * Main ribbon window of a document-authoring tool. It hosts a WebBrowser whose pages are driven
 * from C#, alongside a left navigation bar and a file tree, and enables project commands only
 * while a project is open. On load it builds the skin menus, checks screen DPI, sets the web root,
 * collapses the navigation groups, arms the save reminder and disables project controls, then
 * either opens the project path handed to the constructor or shows the start page. Pages receive
 * data as JSON and a function name written into two hidden HTML elements, followed by an
 * InvokeScript call on g_htmlDoc. Finished PDFs arrive through prn_OnFileSaved, and the chosen
 * skin is stored in the application settings and restored at startup.
 */
using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.Security.Cryptography;

using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Controls;

using Newtonsoft.Json;
using System.Drawing;
using DevExpress.XtraBars.Ribbon;
using Aspose.Words;
using Ionic.Zip;
using ZBTools.Model;
using DevExpress.XtraEditors.DXErrorProvider;
using System.Web;

namespace ZBTools
{
    public partial class ZBFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        private static string curName;
        private static string curState;

        private DevExpress.XtraBars.RibbonGalleryBarItem rgbiFontColor;
        private DevExpress.XtraBars.Ribbon.RibbonControl ribbonControl1;
        private DevExpress.XtraBars.Ribbon.ApplicationMenu pmAppMain;
        private DevExpress.XtraBars.PopupMenu pmNew;
        private DevExpress.XtraBars.BarButtonItem iNewYCF;
        private DevExpress.XtraBars.BarSubItem sbiSave;
        private DevExpress.XtraBars.BarButtonItem iSaveAs;
        private DevExpress.XtraBars.BarButtonItem iClose;
        private DevExpress.Utils.ImageCollection imageCollection2;
        private DevExpress.XtraBars.BarButtonItem iUndo;
        private DevExpress.XtraBars.BarButtonItem iReplace;
        private DevExpress.XtraBars.BarButtonItem iCut;
        private DevExpress.XtraBars.BarButtonItem iCopy;
        private DevExpress.XtraBars.BarButtonItem iPaste;
        private DevExpress.XtraBars.BarButtonItem iClear;
        private DevExpress.XtraBars.BarButtonItem iSelectAll;
        private DevExpress.XtraBars.BarButtonItem iFind;
        private DevExpress.XtraBars.BarButtonItem iFont;
        private DevExpress.XtraBars.BarEditItem beiFontSize;
        private DevExpress.XtraBars.BarButtonItem bbiFontColorPopup;
        private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
        private DevExpress.XtraBars.BarButtonItem iBullets;
        private DevExpress.XtraBars.BarButtonItem iProtected;
        private DevExpress.XtraBars.BarButtonItem iWeb;
        private DevExpress.XtraBars.BarButtonItem iAbout;
        private DevExpress.XtraBars.BarButtonItem iBold;
        private DevExpress.XtraBars.BarButtonItem iItalic;
        private DevExpress.XtraBars.BarButtonItem iUnderline;
        private DevExpress.XtraBars.BarButtonItem iAlignLeft;
        private DevExpress.XtraBars.BarButtonItem iCenter;
        private DevExpress.XtraBars.BarButtonItem iAlignRight;
        private DevExpress.XtraBars.BarButtonItem iFontColor;
        private DevExpress.XtraBars.BarButtonItem siModified;
        private DevExpress.XtraBars.BarStaticItem barProjectInfo;
        private DevExpress.XtraBars.BarButtonGroup bgFontStyle;
        private DevExpress.XtraBars.BarButtonGroup bgAlign;
        private DevExpress.XtraBars.BarButtonGroup bgFont;
        private DevExpress.XtraBars.BarButtonGroup bgBullets;
        private DevExpress.XtraBars.BarSubItem sbiPaste;
        private DevExpress.XtraBars.BarButtonItem iPasteSpecial;
        private DevExpress.XtraBars.BarLargeButtonItem iLargeUndo;
        private DevExpress.XtraBars.BarSubItem iPaintStyle;
        private DevExpress.XtraBars.RibbonGalleryBarItem rgbiSkins;
        private DevExpress.XtraBars.RibbonGalleryBarItem rgbiFont;
        private DevExpress.XtraBars.BarEditItem barEditItem1;
        private DevExpress.Utils.ImageCollection imageCollection1;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory1;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup12;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup13;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup4;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage2;
        private DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar1;
        private DevExpress.XtraBars.PopupMenu pmMain;
        private DevExpress.LookAndFeel.DefaultLookAndFeel defaultLookAndFeel1;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager xtraTabbedMdiManager1;
        private DevExpress.Utils.ImageCollection imageCollection3;
        private DevExpress.XtraBars.BarButtonItem iSave;
        private DevExpress.XtraBars.BarButtonItem iNew;
        private DevExpress.XtraBars.BarButtonItem iOpen;
        private DevExpress.XtraBars.BarButtonItem barButtonItem4;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem15;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup1;
        private DevExpress.XtraBars.BarButtonItem bNew;
        private DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem5;
        private DevExpress.XtraBars.BarButtonItem idNew;
        private DevExpress.XtraBars.BarButtonItem bOpen;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup1;
        private DevExpress.XtraBars.BarButtonItem bSave;
        private DevExpress.XtraBars.BarButtonItem bSaveAs;
        private DevExpress.XtraBars.Ribbon.RibbonPageCategory ribbonPageCategory2;
        private DevExpress.XtraBars.BarButtonItem bExportToWord;
        private DevExpress.XtraBars.BarButtonItem bUpdateLock;
        private DevExpress.XtraBars.BarButtonItem bGenZBFile;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup3;
        private DevExpress.XtraBars.BarButtonItem bCheckErr;
        private DevExpress.XtraBars.BarButtonItem bClosePrj;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup6;
        private DevExpress.XtraBars.BarButtonItem bExit;
        private DevExpress.XtraBars.RibbonGalleryBarItem rgbSkins;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup5;
        private System.Windows.Forms.OpenFileDialog openDlg;
        private System.Windows.Forms.SaveFileDialog saveDlg;
        private System.Windows.Forms.Timer m_Timer;
        private System.Windows.Forms.Timer m_TimerPDF;
        private DevExpress.XtraBars.BarButtonItem iNewYZF;
        private DevExpress.XtraBars.BarButtonItem iNewDY;
        private DevExpress.XtraBars.BarButtonItem bNewDY;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonGroup barButtonGroup2;
        private DevExpress.XtraBars.BarButtonItem bUserPlat;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup7;
        private DevExpress.XtraBars.BarButtonItem btnDWG2PDF;
        private DevExpress.XtraBars.BarButtonItem btnViewNZFZ;
        private DevExpress.XtraBars.BarButtonItem btnHelp;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup8;
        private DevExpress.XtraBars.BarButtonItem bFileAttach;
        private System.Windows.Forms.ImageList imglistZB;
        private System.Windows.Forms.WebBrowser WebMain;
        private DevExpress.XtraNavBar.NavBarControl navBarCtrl_Left;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup1;
        private DevExpress.XtraNavBar.NavBarItem navBarItemBaseInfo;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private System.Windows.Forms.TreeView tvwZBFile;
        private DevExpress.XtraNavBar.NavBarItem 评标办法;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup2;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup3;
        private DevExpress.XtraNavBar.NavBarItem navBarItemSign;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup4;
        private DevExpress.XtraNavBar.NavBarItem navbarItemCheck;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup5;
        private DevExpress.XtraNavBar.NavBarItem navbarItemGenerate;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private AxiWebPDF.AxPDFReader axPDF;
        private System.Windows.Forms.FolderBrowserDialog folderDialog;
        private DevExpress.XtraNavBar.NavBarGroup navBarGroup6;
        private DevExpress.XtraNavBar.NavBarItem navBarItemUserPlat;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarButtonItem barButtonItem6;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
        private DevExpress.XtraBars.BarEditItem chkEnableRemind;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit chkEnableRemindEdit;
        private DevExpress.XtraBars.BarEditItem txtRemindTime;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit txtRemindTimeEdit;
        private System.Windows.Forms.Timer m_Timer_Remind;
        private DevExpress.XtraBars.BarButtonItem btnHelpDoc;

        private int g_nNewPrjCount = 0;

        /// <summary>
        /// 当前载入页面的HtmlDocument ，因为需要通过C#代码驱动来自页面的方法调用
        /// </summary>
        private System.Windows.Forms.HtmlDocument g_htmlDoc = null;


        /// <summary>
        /// 添加注入 http://stackoverflow.com/questions/11186590/calling-external-function-from-another-web-page-in-webbrowser-control
        /// </summary>
        private System.Windows.Forms.HtmlElement g_WebBtnClose = null;//C#从AutoCAD传回消息，调用 关闭下载对话框的方法
        /// <summary>
        /// Together with g_Text_AcadTxt this forms the page handshake: C# writes a script function
        /// name into this element's value attribute and the payload into g_Text_AcadTxt, then calls
        /// that function through g_htmlDoc.InvokeScript, so the page script can read both values
        /// when it runs.
        /// </summary>
        private System.Windows.Forms.HtmlElement g_Text_AcadCmd = null;//C#调用时传参   http://stackoverflow.com/questions/12325218/send-and-receive-data-from-web-browser-control

        private System.Windows.Forms.HtmlElement g_Text_AcadTxt = null;//C#调用时传参   http://stackoverflow.com/questions/12325218/send-and-receive-data-from-web-browser-control

        /// <summary>
        /// WEB虚拟目录 的 本地全路径
        /// </summary>
        private string g_strWebRoot = string.Empty;

        /// <summary>
        /// 当前打开的项目文件全路径
        /// </summary>
        private string g_strPrjPath = string.Empty;

        //当前打开的项目文件保存的目录 = dirname(g_strPrjPath)
        private string g_strPrjDir = string.Empty;

        //当前准备生成的单据（命令，如报价回标函）
        private string g_strBillPath = string.Empty;

        //项目xml 对象
        private System.Xml.XmlDocument g_strXmlPrj = new System.Xml.XmlDocument();

        private ProjectModel g_CurrentProject = new ProjectModel();

        /// <summary>
        /// Passed to zbBLL.BindZBFileTree when the file tree is built, so the tree reflects the
        /// version of the open project.
        /// </summary>
        private int g_nCurrentVersion = 0;

        //打开的招标文件模板类型（2014单一模式、2015两阶段模式、2016两阶段模式、2012对应库）
        private int g_nDYType = 0;


        #region Ca和PB控件设置
        /// <summary>
        /// Public so code outside this form can read or fill them; these strings carry a setting
        /// type and JSON payloads between the form and other code.
        /// </summary>
        public string g_PBSettingType = "";
        public string g_PBSettingJson = "";

        public string g_MultiRowJson = "";
        public string g_MultiRowFieldName = "";
        #endregion


        public bool g_bGenZBFile = true;

        private string g_strErr = string.Empty;

        private string g_ZBCategory = string.Empty;
        /// <summary>
        /// The four strings from here on hold the package path and hash strings used when the
        /// output file is generated.
        /// </summary>
        private string g_strZipZB = string.Empty;
        private string g_strZipZBHash = string.Empty;
        private string g_strZBFileDigitalSignalHash = string.Empty;
        private string g_strZBSoftVersionHash = string.Empty;

        private string g_ToolVersion=string.Empty;

        private string g_FileCreateTime = string.Empty;

        ZBTools.BLL.ZBBLL zbBLL = new ZBTools.BLL.ZBBLL();

        /// <summary>
        /// 一个标记，是否是未保存的新项目，只有这一、二阶段才能保存为新项目用到
        /// </summary>
        
        private bool g_bProject = false;

        private bool isCloseForm = false;

        /// <summary>
        /// 生成PDF时，多线程方案中，PDF文件名存储变量
        /// </summary>
        
        private string g_strMakingPDF = string.Empty;


        #region 生成批量指令PDF相关变量
        /// <summary>
        /// 生成PDF时，批量方案中，word文件存储Array
        /// </summary>
        private System.Collections.ArrayList g_ArrBatPDF_Xpdf = new System.Collections.ArrayList();

        /// <summary>
        /// 生成PDF时，批量方案中，word文件对应的ps文件存储Array
        /// </summary>

        private System.Collections.ArrayList g_ArrBatPDF_XpdfDst = new System.Collections.ArrayList();

        /// <summary>
        /// 生成PDF时，批量方案中，word文件对应的PDF文件存储Array
        /// </summary>

        private System.Collections.ArrayList g_ArrBatPDF_PDF = new System.Collections.ArrayList();
        #endregion

        #region 单项检查的相关变量

        //一个标记位置，防止菜单操作也会触发ValidateToHtml
        private bool g_bValidate = false;

        #endregion
        #region 另存为PDF单据事件变量
        /// <summary>
        /// 一个标记位，另存为PDF还是显式
        /// </summary>
        private bool g_bSaveAsPdf=true;
        #endregion
        /// <summary>
        /// 生成PDF时，word文件存储Array
        /// </summary>
        private System.Collections.ArrayList g_ArrMarkWordApp = new System.Collections.ArrayList();

        /// <summary>
        /// Created together with the form, so the progress and error-check windows below exist for
        /// the form's whole lifetime and are reused rather than rebuilt.
        /// </summary>
        FrmProgress g_FrmProgress = new FrmProgress();

        FrmErrorCheck g_FrmError = new FrmErrorCheck();

        //节点的文本颜色
        Color disabledNodeColor = Color.FromArgb(204, 204, 204);

        /// <summary>
        /// Replaced with a new instance on every DoSaveRemind call, so it only ever refers to the
        /// most recently shown reminder.
        /// </summary>
        private FrmRemind frmRemind = null;

        private System.ComponentModel.IContainer components = null;

        public ZBFrm()
        {
            InitializeComponent();
            InitSkinGallery();
        }

        /// <summary>
        /// Stores the project path only; ZBFrm_Load opens it later if a file exists there, and
        /// otherwise the start page is shown as with the parameterless constructor.
        /// </summary>
        public ZBFrm(string strPrj)
        {
            InitializeComponent();
            InitSkinGallery();
            g_strPrjPath = strPrj;
        }

        private void rgbiFontColor_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
        }

        private void gddFontColor_Gallery_CustomDrawItemImage(object sender, DevExpress.XtraBars.Ribbon.GalleryItemCustomDrawEventArgs e)
        {
        }

        private void gddFontColor_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
        }

        private void gddFont_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
        }


        private void gddFont_Gallery_CustomDrawItemText(object sender, DevExpress.XtraBars.Ribbon.GalleryItemCustomDrawEventArgs e)
        {
        }

        private void rgbiSkins_Gallery_InitDropDownGallery(object sender, DevExpress.XtraBars.Ribbon.InplaceGalleryEventArgs e)
        {

        }

        private void rgbiFont_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {

        }

        private void iNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Forwards to bNew_ItemClick, so the application-menu entry and the ribbon button
            // share one code path for creating a project.
            bNew_ItemClick(sender, e);
        }

        private void rgbiSkins_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {

        }

        private void ribbonControl1_Click(object sender, EventArgs e)
        {

        }

        private void xtraTabbedMdiManager1_SelectedPageChanged(object sender, EventArgs e)
        {
        }

        private void InitSkinGallery()
        {
            // A single off-screen button is reused for every skin: its look-and-feel is switched
            // to each skin in turn and then painted into bitmaps, so no visible control changes.
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            //使用skin.XML的不同配色创建画廊图像
            foreach (DevExpress.Skins.SkinContainer cnt in DevExpress.Skins.SkinManager.Default.Skins)
            {
                button.LookAndFeel.SetSkinStyle(cnt.SkinName);
                DevExpress.XtraBars.Ribbon.GalleryItem galleryItem = new DevExpress.XtraBars.Ribbon.GalleryItem();
                int nGroupIndex = 1;
                // Skins whose name contains "Office" go to gallery group 0 and all others to group
                // 1, so the gallery must already have at least two groups or Groups[1] throws.
                if (cnt.SkinName.IndexOf("Office") > -1)
                    nGroupIndex = 0;

                rgbSkins.Gallery.Groups[nGroupIndex].Items.Add(galleryItem);
                galleryItem.Caption = cnt.SkinName;
                // Each skin gets a small 32x17 image for the ribbon and a larger 70x36 hover
                // image, which the drop-down gallery later shows as its normal image.
                galleryItem.Image = GetSkinImage(button, 32, 17, 2);
                galleryItem.HoverImage = GetSkinImage(button, 70, 36, 5);
                galleryItem.Caption = cnt.SkinName;
                galleryItem.Hint = cnt.SkinName;
            }
            // Restores the skin saved by rgbSkins_Gallery_ItemClick; when the setting is empty the
            // default look-and-feel is left as it is.
            string skinname = ZBTools.BLL.ConfigAppSettings.GetValue("SkinName");
            if (!string.IsNullOrEmpty(skinname))
                DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(skinname);
        }

        private Bitmap GetSkinImage(DevExpress.XtraEditors.SimpleButton button, int width, int height, int indent)
        {
            // Paints a preview of the button's current skin. The group panel and border fill the
            // whole bitmap, then a button face is drawn inset by indent on every side. For
            // example, width 32, height 17 and indent 2 give a button rectangle at (2,2) sized
            // 28x13, and 70x36 with indent 5 gives 60x26.
            Bitmap image = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(image))
            {
                DevExpress.Utils.Drawing.StyleObjectInfoArgs e = new DevExpress.Utils.Drawing.StyleObjectInfoArgs(new DevExpress.Utils.Drawing.GraphicsCache(g));
                e.Bounds = new Rectangle(0, 0, width, height);
                button.LookAndFeel.Painter.GroupPanel.DrawObject(e);
                button.LookAndFeel.Painter.Border.DrawObject(e);
                e.Bounds = new Rectangle(indent, indent, width - indent * 2, height - indent * 2);
                button.LookAndFeel.Painter.Button.DrawObject(e);
            }
            return image;
        }

        /// <summary>
        /// 设置UI菜单状态
        /// </summary>
        /// <param name="bProject"></param>
        private void SetControlState(bool bProject)
        {
            // Convenience overload that changes the control state without navigating back to the
            // start page.
            SetControlState(bProject,false);
        }

        private void SetControlState(bool bProject, bool isToStartHtml)
        {
            // Records whether a project is open; every project-dependent command, the left
            // navigation, the file tree and m_Timer follow this single flag, so passing false
            // disables all of them together.
            g_bProject = bProject;

            navBarCtrl_Left.Enabled = bProject;
            tvwZBFile.Enabled = bProject;

            bClosePrj.Enabled = bProject;

            bSave.Enabled = bProject;
            iSave.Enabled = bProject;
            bSaveAs.Enabled = bProject;
            iSaveAs.Enabled = bProject;
            bExportToWord.Enabled = bProject;
            bFileAttach.Enabled = bProject;

            bUpdateLock.Enabled = bProject;
            bCheckErr.Enabled = bProject;

            

            bGenZBFile.Enabled = bProject;

            

            m_Timer.Enabled = bProject;

            // Only callers that close a project ask for this, so the browser returns to the start
            // page, whose load then fills the project list through OnUrlPageLoad.
            if (isToStartHtml)
            {
                string html_start = ZBTools.BLL.FileBLL.GetZBDstUrlPath("start.html");
                WebMain.Navigate(html_start);
            }
        }

        private void rgbSkins_Gallery_InitDropDownGallery(object sender, DevExpress.XtraBars.Ribbon.InplaceGalleryEventArgs e)
        {
            // Copies the in-ribbon gallery into the popup. Hover images are turned off and each
            // item's image is swapped for its larger hover image, so the popup shows 70x36
            // previews in two columns, matching the ImageSize set below.
            e.PopupGallery.CreateFrom(rgbSkins.Gallery);
            e.PopupGallery.AllowFilter = false;
            e.PopupGallery.ShowItemText = true;
            e.PopupGallery.ShowGroupCaption = true;
            e.PopupGallery.AllowHoverImages = false;
            //we should change the Images of items to hoverImages. 
            foreach (GalleryItemGroup group in e.PopupGallery.Groups)
                foreach (GalleryItem item in group.Items)
                    item.Image = item.HoverImage;
            e.PopupGallery.ColumnCount = 2;
            e.PopupGallery.ImageSize = new Size(70, 36);
        }

        private void rgbSkins_Gallery_ItemClick(object sender, DevExpress.XtraBars.Ribbon.GalleryItemClickEventArgs e)
        {
            // Applies the clicked skin at once and persists its caption under "SkinName", the key
            // InitSkinGallery reads at the next start.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(e.Item.Caption);
            ZBTools.BLL.ConfigAppSettings.SetValue("SkinName", e.Item.Caption);
        }

        private void InitTimeSaveRemind()
        {
            // A missing or empty setting leaves the checkbox and the reminder timer untouched.
            // Otherwise bool.Parse accepts only true/false text in any case and throws
            // FormatException on anything else.
            string strValue = ZBTools.BLL.ConfigAppSettings.GetValue("EnableSaveRemind");
            if (string.IsNullOrEmpty(strValue))
                return;


            chkEnableRemind.EditValue = bool.Parse(strValue);

            //检查显示信息配置开关
            if (bool.Parse(strValue))
            {
                string strValueTime = ZBTools.BLL.ConfigAppSettings.GetValue("SaveRemindTime");
                // An empty or "0" minute value falls back to 15 minutes. The interval is in
                // milliseconds, so 15 gives 15 * 60 * 1000 = 900000. int.Parse throws on
                // non-numeric text, and values above 35791 minutes overflow int under the default
                // unchecked arithmetic.
                if (string.IsNullOrEmpty(strValueTime)) strValueTime = "15";
                if (0 == strValueTime.CompareTo("0")) strValueTime = "15";

                
                txtRemindTime.EditValue = strValueTime;
                m_Timer_Remind.Interval = int.Parse(strValueTime) * 60 * 1000;
                m_Timer_Remind.Enabled = true;
                
            }
        }

        private void DoSaveRemind()
        {
            // Each call opens a fresh reminder window. With these values it fades in over 0.8 s,
            // stays for 5 s and fades out over 0.8 s, so it is visible for about 6.6 s at 305x180
            // pixels.
            FrmRemind.ShowWay showway = FrmRemind.ShowWay.Fade;//显示模式

            int FadeInTime = 800;//淡入时间
            int Interval = 5000;//停留时间
            int FadeOutTime = 800;//淡出时间

            
            int Width = 305;//宽
            int Height = 180;//高


            frmRemind = new FrmRemind();
            frmRemind.Show("", "", showway, Width, Height, FadeInTime, Interval, FadeOutTime);
        }

        private void ZBFrm_Load(object sender, EventArgs e)
        {
            // Builds one check item per installed skin in the paint-style submenu. The skin name
            // is kept in Tag so OnPaintStyleClick can apply it; that path does not save the choice
            // to settings.
            foreach (DevExpress.Skins.SkinContainer cnt in DevExpress.Skins.SkinManager.Default.Skins)
            {
                DevExpress.XtraBars.BarCheckItem item = this.ribbonControl1.Items.CreateCheckItem(cnt.SkinName, false);
                item.Tag = cnt.SkinName;
                item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnPaintStyleClick);
                this.iPaintStyle.ItemLinks.Add(item);
            }

            // Sizes the browser relative to the form, 268 pixels narrower and 200 shorter, and
            // undocks it so these explicit sizes take effect.
            WebMain.Width = this.Width - 268;
            WebMain.Height = this.Height - 200;
            WebMain.Dock = System.Windows.Forms.DockStyle.None;

            // A Graphics created for a zero window handle measures the screen. 96 DPI is the 100%
            // text scale, so a setting such as 125% (120 DPI) triggers the prompt, and answering
            // Yes opens the display control panel. The finally block disposes the Graphics even if
            // the prompt throws.
            System.Drawing.Graphics graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero);
            float dpiX, dpiY;
            

            try
            {
                dpiX = graphics.DpiX;
                dpiY = graphics.DpiY;

                if (dpiX > 96)
                {
                    DialogResult ret = System.Windows.Forms.MessageBox.Show("检测到当前系统字体被设置放大，有可能导致工具界面显示不准确，请在”控制面板--所有控制面板项--显示--屏幕分辨率--放大和缩小文本或其他项目“设置字体大小，是否现在设置？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Information);

                    if (DialogResult.Yes == ret)
                    {
                        System.Diagnostics.Process.Start("desk.cpl");
                    }

                }

            }
            finally
            {
                if (graphics != null)
                    graphics.Dispose();
            }


            // The order matters: the web root is set first, then the navigation groups are
            // collapsed, the reminder timer is armed and project controls are disabled, before any
            // project is opened.
            ExHtml();

            InitTab(false);

            InitTimeSaveRemind();

            SetControlState(false);

            //2019-09-14 修改工具版本显示格式
            g_ToolVersion = ZBTools.BLL.VersionCompare.GetVersionNo(System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString());
            // The title shows the tool version formatted from the assembly version; opening a project
            // below replaces it with the project title.
            this.Text = string.Format("南京全过程工程咨询服务网上招标文件制作工具[{0}]", g_ToolVersion);

            // File.Exists returns false for an empty path, so with the parameterless constructor
            // the start page is always shown.
            if (System.IO.File.Exists(g_strPrjPath))
            {
                OnOpenProject(g_strPrjPath);
            }
            else
            {
                //2018-04-26 打开文件时检查文件关联
                ZBTools.BLL.CommonBLL.WriteApp();

                string html_start = ZBTools.BLL.FileBLL.GetZBDstUrlPath("start.html");
                WebMain.Navigate(html_start);
            }

            base.WindowState = FormWindowState.Maximized;
        }

        /// <summary>
        /// 初始化TREE并获取根据模板文件的序列
        /// </summary>
        private void InitZBFileTree()
        {
            // The two lists are filled by reference from the project's serial value and then
            // handed to zbBLL.BindZBFileTree along with g_nCurrentVersion, which populates
            // tvwZBFile.
            ArrayList arrLeft = new ArrayList();
            ArrayList arrRight = new ArrayList();

            SplitSeralValue(SerialValueFromXml(), ref arrLeft,ref arrRight);

            string strZBFilePath = ZBTools.BLL.FileBLL.GetZBXmlTemplatePath();

            zbBLL.BindZBFileTree(tvwZBFile, ref arrLeft, ref arrRight,g_nCurrentVersion);

            // Attaches the handler that blocks selection of greyed-out nodes once the tree has
            // been filled.
            tvwZBFile.BeforeSelect += new TreeViewCancelEventHandler(tvwZBFile_BeforeSelect);
        }

        /// <summary>
        /// 禁用颜色的节点不允许选中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvwZBFile_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null)
            {
                // Only nodes whose ForeColor equals disabledNodeColor are blocked.
                // System.Drawing.Color equality also compares how a color was created, so nodes
                // must be greyed with this same FromArgb value to be caught.
                if (e.Node.ForeColor == disabledNodeColor)
                {
                    e.Cancel = true;
                }
            }
        }


        /// <summary>
        /// 界面风格菜单Click回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPaintStyleClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.defaultLookAndFeel1.LookAndFeel.SetSkinStyle(e.Item.Tag.ToString());
        }


        /// <summary>
        /// 获取指定皮肤对应的导航条样式索引
        /// </summary>
        /// <param name="stylename"></param>

        private int GetNavBarStyleIndex(string stylename)
        {
            // Maps a skin name to the navigation bar's view list: Office skins use the "SkinNav:"
            // prefix and all others "Skin:". For example, "Office 2010 Blue" matches the view
            // named "SkinNav:Office 2010 Blue". The method returns -1 when no view matches.
            for (int i = 0; i < navBarCtrl_Left.AvailableNavBarViews.Count; i++)
            {
                if (stylename.IndexOf("Office") > -1)
                {
                    if (navBarCtrl_Left.AvailableNavBarViews[i].ViewName == string.Format("SkinNav:{0}", stylename))
                        return i;
                }
                else
                {
                    if (navBarCtrl_Left.AvailableNavBarViews[i].ViewName == string.Format("Skin:{0}", stylename))
                        return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// 初始化刷新最左侧导航条使其折叠
        /// </summary>
        /// <param name="bExpandedFirst">是否展开第一个</param>
        private void InitTab(bool bExpandedFirst)
        {
            // Collapses every group first. Passing true then opens only the first group, which
            // throws if the navigation bar has no groups.
            for (int i = 0; i < navBarCtrl_Left.Groups.Count; i++)
                navBarCtrl_Left.Groups[i].Expanded = false;

            if (bExpandedFirst)
                navBarCtrl_Left.Groups[0].Expanded = true;//展开步骤导航
        }


        private void ExHtml()
        {
            string strZBDir = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
            string strCfgFile = System.IO.Path.Combine(strZBDir, "jl_zb.xml");

            string webpath = System.IO.Path.Combine(strZBDir, @"wwwroot\jl\zb");

            string webpath_x = System.IO.Path.Combine(strZBDir, @"wwwrootx\jl\zb");

            // The web root is the wwwrootx\jl\zb folder next to the executable.
            g_strWebRoot = webpath_x;
        }


        private void prn_OnFileSaved(
         int JobID,
         string lpszFileName
        )
        {
            ArrayList arrSerial = new ArrayList();//存放单据基本信息
            ArrayList arrReportId = new ArrayList();

            SplitSeralValue(SerialValueFromXml(), ref arrSerial,ref arrReportId);

            string strPdfFile = string.Empty;
            #region 生成批量指令 调用Xpdf

            // A non-empty g_ArrBatPDF_Xpdf means batch mode. The three lists act as parallel
            // queues, and the head of g_ArrBatPDF_PDF is the destination for this file, so that
            // list must hold at least as many entries as g_ArrBatPDF_Xpdf.
            if (g_ArrBatPDF_Xpdf.Count > 0)
            {
                strPdfFile = g_ArrBatPDF_PDF[0].ToString();

                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strPdfFile));

                // The printed file is copied by reading and writing its bytes, then the source is
                // deleted, so only the copy at the target path remains.
                System.IO.File.WriteAllBytes(strPdfFile, System.IO.File.ReadAllBytes(lpszFileName));

                System.IO.File.Delete(lpszFileName);
                //移除第一个
                g_ArrBatPDF_Xpdf.RemoveAt(0);
                g_ArrBatPDF_XpdfDst.RemoveAt(0);
                g_ArrBatPDF_PDF.RemoveAt(0);

                System.Threading.Thread.Sleep(100);

                ClearOnBatPDF_Flag();
            }
            #endregion
            else
            {
                // Outside batch mode the PDF goes into a temporary folder next to the project,
                // named after the project file without its extension plus "ydtmp~". For example,
                // C:\p\A.xml gives C:\p\Aydtmp~\ with g_strMakingPDF appended as the file name.
                strPdfFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath), System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath)+"ydtmp~");
                strPdfFile = System.IO.Path.Combine(strPdfFile, g_strMakingPDF);

                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strPdfFile));

                System.IO.File.WriteAllBytes(strPdfFile, System.IO.File.ReadAllBytes(lpszFileName));

                System.IO.File.Delete(lpszFileName);

                // Reloading the current page makes its load logic run again, so the page can show
                // the newly written PDF.
                WebMain.Navigate(WebMain.Url.ToString());
            }

        }

        private void OnUrlPageLoad(string strUrl)
        {
            // Dispatches on a substring of the loaded URL. IndexOf must be greater than 0, so the
            // name has to appear after some prefix, which any full file or http URL provides. The
            // first matching branch wins, and a URL that matches none does nothing.
            if (strUrl.IndexOf("start.html") > 0)
            {
                //项目列表
                string strJson = zbBLL.GetZBProjectSummaryJson();

                // Needs g_htmlDoc and both hidden elements to have been set for the current page;
                // if any is null these calls throw NullReferenceException.
                g_Text_AcadTxt.SetAttribute("value", strJson);

                g_Text_AcadCmd.SetAttribute("value", "OnProjectListCallback");
                g_htmlDoc.InvokeScript("OnProjectListCallback");
            }
            else if (strUrl.IndexOf("pdf.html") > 0)
            {
                OnInitPdfPage();
            }
            else if (strUrl.IndexOf("qd.html") > 0)
            {
                OnInitQdPage();
            }
            else if (strUrl.IndexOf("upcontract.html") > 0)
            {
                OnInitContractUploadPage();
            }
            else if (strUrl.IndexOf("dysm.html") > 0)
            {
                OnInitDysmUploadPage();
            }
            else if (strUrl.IndexOf("ZBWJ4.html") > 0)
            {
                OnInitContractSpeicalItemsUploadPage();
            }
            else if (strUrl.IndexOf("ZBWJ6.html") > 0)
            {
                // Some pages host several upload lists, so several initializers run in turn
                // against the same page.
                OnInitFBRQTYQFileUploadPage();
                OnInitFBRYQFJQDFileUploadPage();
            }
            else if (strUrl.IndexOf("ZBWJ7.html") > 0)
            {
                OnInitFBRTGDCLFileUploadPage();
            }
            else if (strUrl.IndexOf("ZBWJ8.html") > 0)
            {
                OnInitZDSSJZCFileUploadPage();
                OnInitXCJXMQKFileUploadPage();
                OnInitXHFZCXGZHFileUploadPage();
                OnInitOtherEconmicFileUploadPage();
            }

        }

        /// <summary>
        /// 合同文本上传WEB初始化
        /// </summary>
        private void OnInitContractUploadPage()
        {
            // instantiate a new DataTable
            DataTable dt = new DataTable("json");

            // define DataTable structure
            dt.Columns.Add("strFileName", typeof(string));
            dt.Columns.Add("HasPDF", typeof(string));
            dt.Columns.Add("NodeName", typeof(string));
            dt.Columns.Add("Up", typeof(string));

            // Each pdf attribute is resolved against the project directory. Path.Combine returns
            // the attribute unchanged when it is already rooted, and a missing attribute leaves
            // just the directory.
            string dir = g_strPrjDir;

            //取所有需上传节点的pdf属性，按顺序生成列表
            System.Xml.XmlNodeList nodes = g_strXmlPrj.SelectNodes(@"lantenia/fileinfo/item[@up='1']");

            foreach (System.Xml.XmlNode node in nodes)
            {
                string strPdfFile = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "pdf");
                strPdfFile = System.IO.Path.Combine(dir, strPdfFile);

                string fname = System.IO.Path.GetFileName(strPdfFile);

                // The flag shows whether the PDF for the node already exists on disk, using the
                // two literal values this page script expects.
                string hasPDF = System.IO.File.Exists(strPdfFile) ? "是" : "否";

                DataRow row = dt.NewRow();
                row["strFileName"] = fname;
                row["HasPDF"] = hasPDF;
                row["NodeName"] = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "name");
                row["Up"] = "1";

                dt.Rows.Add(row);
            }

            // Json.NET writes a DataTable as an array with one object per row keyed by column
            // name, e.g. [{"strFileName":"a.pdf","HasPDF":…,"NodeName":…,"Up":"1"}].
            string strJson = JsonConvert.SerializeObject(dt);

            g_Text_AcadTxt.SetAttribute("value", strJson);

            //调用JS函数显示列表
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF");
            g_htmlDoc.InvokeScript("InitMakePDF");

        }
    }
}
