/*
 * Shows a dialog whose embedded browser loads a local HTML page and fills it with data read from a
 * USB key. The load handler picks the ZB or TB copy of the page from _isZB and navigates to it.
 * When the top-level document finishes, the page's ACAD_Btn, ACAD_Cmd and ACAD_Txt elements are
 * located, the button's click is hooked, and the key data goes into ACAD_Txt with "initdata" in
 * ACAD_Cmd. The page script OnNetDialog is then invoked to pick those values up. Later button
 * clicks read the command and parameter back from the same fields.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Web;
using System.Text;
using Newtonsoft.Json;

namespace ZBTools
{
    /// <summary>
    /// 查看加密锁的信息对话框
    /// </summary>
    public class FrmCA : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created in InitializeComponent, whose DocumentCompleted hookup drives all page setup.
        /// </summary>
        private WebBrowser WebMain;
        /// <summary>
        /// 用到的html文档
        /// </summary>
        private HtmlDocument g_htmlDoc = null;
        /// <summary>
        /// 保存按钮控件
        /// </summary>
        private HtmlElement g_WebBtnClose = null;
        /// <summary>
        /// 保存命令的Text控件
        /// </summary>
        private HtmlElement g_Text_AcadCmd = null;
        /// <summary>
        /// 保存参数的Text控件
        /// </summary>
        private HtmlElement g_Text_AcadTxt = null;
        private string g_strWebRoot = string.Empty;

        /// <summary>
        /// 设计器变量
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 是否为招标
        /// </summary>
        private bool _isZB = false;

        public FrmCA()
        {
            
            InitializeComponent();
        }

        public FrmCA(bool isZB)
        {
            InitializeComponent();
            // Set before Load fires, so FrmCA_Load sees it; the parameterless constructor leaves
            // it false, which selects the TB page path.
            _isZB = isZB;
        }

        private void FrmCA_Load(object sender, System.EventArgs e)
        {
            string strPath = _isZB ? BLL.FileBLL.GetZBDstUrlPath("加密锁信息.html") : BLL.FileBLL.GetTBDstUrlPath("加密锁信息.html");
            WebMain.Navigate(strPath);
        }

        private void WebMain_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // DocumentCompleted can fire once per frame, so setup runs only when the event is for
            // the browser's own URL and the whole document is complete.
            if (e.Url.ToString() != WebMain.Url.ToString()) return;
            if (WebBrowserReadyState.Complete != WebMain.ReadyState) return;
            g_htmlDoc = WebMain.Document;

            // Without an ACAD_Btn element nothing is hooked or filled.
            HtmlElement elementBtnClose = g_htmlDoc.All["ACAD_Btn"];
            if (elementBtnClose != null)
            {
                g_WebBtnClose = elementBtnClose;
                elementBtnClose.Click += new HtmlElementEventHandler(HtmlBtnClose_Click);
                elementBtnClose.SetAttribute("value", "ACAD_Btn_Catch");
                g_Text_AcadCmd = g_htmlDoc.All["ACAD_Cmd"];
                g_Text_AcadTxt = g_htmlDoc.All["ACAD_Txt"];

                // Both fields are written before OnNetDialog is invoked, so the script sees the
                // data and the command when it runs.
                string strInfo = SerialValueFromKey();

                g_Text_AcadTxt.SetAttribute("value", strInfo);
                g_Text_AcadCmd.SetAttribute("value", "initdata");
                g_htmlDoc.InvokeScript("OnNetDialog");

                OnUrlPageLoad(g_htmlDoc.Url.ToString());
            }
        }

        private void HtmlBtnClose_Click(object sender, HtmlElementEventArgs Args)
        {
            // The document is read again on each click; for a URL containing mainfrm.aspx but not
            // doc/mainfrm.aspx, the fields are looked up in the frame named banner if it exists.
            g_htmlDoc = WebMain.Document;

            string strUrlPath = g_htmlDoc.Url.ToString().ToLower();
            if (strUrlPath.IndexOf("doc/mainfrm.aspx") > 0)
            {

            }
            else if (strUrlPath.IndexOf("mainfrm.aspx") > 0)
            {
                if (null != g_htmlDoc.Window.Frames["banner"])
                    g_htmlDoc = g_htmlDoc.Window.Frames["banner"].Document;
            }

            g_Text_AcadCmd = g_htmlDoc.All["ACAD_Cmd"];
            g_Text_AcadTxt = g_htmlDoc.All["ACAD_Txt"];

            string strCmd = string.Empty;
            string strParam = string.Empty;
            // A click is ignored when either field is absent.
            if (null == g_Text_AcadTxt || null == g_Text_AcadCmd)
                return;

            strCmd = g_Text_AcadCmd.GetAttribute("value");
            strParam = g_Text_AcadTxt.GetAttribute("value");

            // The command is compared case-insensitively, so "OnOpenProject" matches too.
            switch (strCmd.ToLower())
            {
                case "onopenproject":
                    break;
                default:
                    return;
            }
        }

        private void OnUrlPageLoad(string strUrl)
        {
            
           if (strUrl.IndexOf("招标文件基本信息.html") > 0)
            {
            }
           
        }

        /// <summary>
        /// 获取注册信息
        /// </summary>
        private string SerialValueFromKey()
        {
            // The window handle is passed to the unit-name and valid-date lookups.
            long handle = this.Handle.ToInt64();
            ArrayList arrName = new ArrayList();
            ArrayList arrValue = new ArrayList();
            DataTable dtCA = new DataTable();
            dtCA.Columns.Add("Name", typeof(string));
            dtCA.Columns.Add("Value", typeof(string));

            string[] names = {"锁号", "投标人名称", "有效期" };
            // Order must match names: the lock number, the bidder name and then the validity
            // period, one row each.
            string[] values = { BLL.UsbKeyBLL.GetSelCertOperNo(GetKeyType()), 
                                BLL.UsbKeyBLL.GetCertUnitName(GetKeyType(),handle)   ,
                                BLL.UsbKeyBLL.GetCertValidDate(GetKeyType(),handle)   ,
                
            
            };

            for (int i = 0; i < names.Length; i++)
            {
                DataRow row = dtCA.NewRow();
                row["Name"] = names[i];
                row["Value"] = values[i];
                dtCA.Rows.Add(row);
            }

            // Json.NET writes a DataTable as an array of row objects, e.g.
            // [{"Name":"锁号","Value":"..."},...].
            string JSONString = JsonConvert.SerializeObject(dtCA);

            arrName.Add("加密锁信息");
            arrValue.Add(JSONString);

            // Entries are joined as name, character 8, value, with character 12 between entries;
            // with the single entry here the result is "加密锁信息", character 8, then the JSON, and no
            // character 12 appears.
            StringBuilder strBuilder = new StringBuilder();
            for (int i = 0; i < arrName.Count; i++)
            {
                if (strBuilder.Length > 0)
                    strBuilder.Append((char)12);
                strBuilder.Append(arrName[i].ToString()).Append((char)8).Append(arrValue[i].ToString());
            }
            return strBuilder.ToString();
        }


        /// <summary>
        /// 获取锁的类型
        /// </summary>
        private BLL.CommonBLL.KeyType GetKeyType()
        {
            
                // Every key lookup in SerialValueFromKey therefore uses the CA锁 type.
                return BLL.CommonBLL.KeyType.CA锁;
            
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        
        /// <summary>
        /// 设计器支持所需的方法 - 不要用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.WebMain = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // WebMain
            // 
            this.WebMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.WebMain.Location = new System.Drawing.Point(0, 0);
            this.WebMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.WebMain.Name = "WebMain";
            this.WebMain.Size = new System.Drawing.Size(514, 343);
            this.WebMain.TabIndex = 1;
            this.WebMain.Url = new System.Uri("", System.UriKind.Relative);
            this.WebMain.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.WebMain_DocumentCompleted);
            // 
            // FrmCA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 343);
            this.Controls.Add(this.WebMain);
            this.Name = "FrmCA";
            this.Text = "查看加密锁信息";
            this.Load += new System.EventHandler(this.FrmCA_Load);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
