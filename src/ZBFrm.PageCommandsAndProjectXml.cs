/*
 * Links the embedded web pages to the project XML held in g_strXmlPrj. The page posts a command
 * name and a text argument through two elements, and HtmlBtnClose_Click dispatches them to
 * handlers. Many handlers first save page input and then read or write display-field values, which
 * move between page and XML as name/value pairs joined by control characters. The same XML carries
 * a list of embedded files, each with size, timestamps, sign flag, MD5 and Base64 content, kept
 * against a hidden temp directory beside the project file. Closing the project or the form asks
 * whether to save and, unless cancelled, removes that directory.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using ZBTools.BLL;
using EncodeDecode;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars.Ribbon;

namespace ZBTools
{
    public partial class ZBFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region -------与前段文件交互的相关代码--------

        //与HTML交互代码start
        #region 取得HTML主入口中客户端命令和文本信息
        private void HtmlBtnClose_Click(object sender, HtmlElementEventArgs Args)
        {
            // The document is stored in the shared g_htmlDoc field, so navBarItem_LinkClicked
            // later calls page script on whichever document this method settled on (top page or
            // banner frame).
            g_htmlDoc = WebMain.Document;

            string strUrl = g_htmlDoc.Url.ToString().ToLower();
            // "doc/mainfrm.aspx" is tested first because it also contains "mainfrm.aspx"; that
            // page keeps the top document, while any other mainfrm.aspx page switches to its
            // banner frame when one exists.
            if (strUrl.IndexOf("doc/mainfrm.aspx") > 0)
            {
                //newhtml工程判断
            }
            else if (strUrl.IndexOf("mainfrm.aspx") > 0)
            {
                if (null != g_htmlDoc.Window.Frames["banner"])
                    g_htmlDoc = g_htmlDoc.Window.Frames["banner"].Document;
            }

            // These two elements are the channel from page to host: ACAD_Cmd holds the command
            // name and ACAD_Txt holds its argument, both read from their value attributes.
            g_Text_AcadCmd = g_htmlDoc.All["ACAD_Cmd"];
            g_Text_AcadTxt = g_htmlDoc.All["ACAD_Txt"];

            string strCmd = string.Empty;
            string strTxt = string.Empty;

            // A page without either element sends no command, so the click is ignored.
            if (null == g_Text_AcadTxt || null == g_Text_AcadCmd) return;

            strCmd = g_Text_AcadCmd.GetAttribute("value");
            strTxt = g_Text_AcadTxt.GetAttribute("value");
            // Names are compared case-insensitively (third argument true), so "onbatpdf" and
            // "OnBatPDF" run the same handler; an unknown name matches no branch and does nothing.
            if (0 == string.Compare(strCmd, "OnBatPDF", true))
            {
                OnBatPDF();
            }
            else if (0 == string.Compare(strCmd, "OnMakePDF", true))
            {
                OnMakePDF(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnMakeDYPDF", true))
            {
                OnMakeDYPDF(strTxt, true);
            }
            else if (0 == string.Compare(strCmd, "OnMakeAllPDF", true))
            {
                OnMakeAllPDF();
            }
            else if (0 == string.Compare(strCmd, "OnSignPDF", true))
            {
                OnSignPDF(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnUpPDF", true))
            {
                OnUpPDF(strTxt);
            }
            //合同分页处理
            else if (0 == string.Compare(strCmd, "OnUpContractFile", true))
            {
                OnUpContractFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnupContractSpecialItemsFile", true))
            {
                OnupContractSpecialItemsFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnupFBRQTYQFile", true))
            {
                OnupFBRQTYQFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnupFBRYQFJQDFile", true))
            {
                OnupFBRYQFJQDFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnupFBRTGDCLFile", true))
            {
                OnupFBRTGDCLFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnupZDSSJZCFile", true))
            {
                OnupZDSSJZCFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnupXCJXMQKFile", true))
            {
                OnupXCJXMQKFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnupXHFZCXGZHFile", true))
            {
                OnupXHFZCXGZHFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnupOtherEconmicFile", true))
            {
                OnupOtherEconmicFile(strTxt);
            }

            else if (0 == string.Compare(strCmd, "OnUpDYFile", true))
            {
                OnUpDYFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnViewPDF", true))  //预览以制作的招标文件
            {
                OnViewPDF(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeletePDF", true))
            {
                OnDeletePDF(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteBZJPDF", true))
            {
                OnDeleteBZJPDF(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteFbzbFZRDB", true))
            {
                OnDeleteFbzbFZRDB();
            }
            else if (0 == string.Compare(strCmd, "OnCheckBuildZBFile", true))
            {
                OnCheckBuildZBFile();
            }
            else if (0 == string.Compare(strCmd, "OnGenPBZB", true))
            {
                OnGenPBZB();
            }
            else if (0 == string.Compare(strCmd, "OnGenZBFile", true))
            {
                OnGenZBFile();
            }
            else if (0 == string.Compare(strCmd, "OnViewZBFile", true))
            {
                OnViewZBFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnOpenProject", true))
            {
                OnOpenProject(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteProject", true))
            {
                // Control state is reset only when the summary delete reports success; a failed
                // delete leaves the form as it was.
                bool bDelete = zbBLL.DeleteZBProjectSummary(strTxt);
                if (bDelete) SetControlState(false, true);
            }
            else if (0 == string.Compare(strCmd, "OnNavigate", true))
            {
                OnNavigate(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnLoadZBTree", true))
            {
                OnLoadZBTree();
            }
            else if (0 == string.Compare(strCmd, "OnPBMethodSetting", true))    //评标要素设定
            {
                // Any one of these eleven substrings sends the text to the JLFA scoring editor,
                // and everything else goes to the general editor. Contains is used, so the text
                // may carry more than the listed phrase.
                bool bJLFA = false;
                if (strTxt.Contains("全过程工程咨询服务总纲评价评分标准")) bJLFA = true;
                if (strTxt.Contains("全过程工程咨询服务组织方案评分标准")) bJLFA = true;
                if (strTxt.Contains("评分标准项目策划评分标准")) bJLFA = true;
                if (strTxt.Contains("评分标准招标代理评分标准")) bJLFA = true;
                if (strTxt.Contains("评分标准工程设计评分标准")) bJLFA = true;
                if (strTxt.Contains("评分标准工程监理评分标准")) bJLFA = true;
                if (strTxt.Contains("评分标准造价咨询评分标准")) bJLFA = true;
                if (strTxt.Contains("评分标准项目管理评分标准")) bJLFA = true;
                if (strTxt.Contains("评分标准其他评分标准")) bJLFA = true;
                if (strTxt.Contains("评分标准项目合同与信息管理评分标准")) bJLFA = true;
                if (strTxt.Contains("评分标准项目总负责人答辩评分标准")) bJLFA = true;
                if (bJLFA)
                {
                    OnJLFAPBMethodSetting(strTxt);
                }
                else
                {
                    OnPBMethodSetting(strTxt);
                }
            }
            else if (0 == string.Compare(strCmd, "OnMultiRowEdit", true))    //编辑多行
            {
                OnMultiRowEdit(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnContractPayEdit", true))    //编辑多行
            {
                OnContractPayEdit(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnClientRefreshZBTree", true))    //重新生成树形
            {
                OnClientRefreshZBTree();
            }
            else if (0 == string.Compare(strCmd, "OnReCheck", true))
            {
                // OnReCheck re-initialises the error page and does not read strTxt.
                InitErrorHtml();
            }

            else if (0 == string.Compare(strCmd, "OnValidatePage", true))     //校验当前页面
            {
                OnValidatePage(strTxt);
            }
            //合同删除
            else if (0 == string.Compare(strCmd, "OnDeleteContract", true))
            {
                OnDeleteContract(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteContractSpecialItemsFile", true))
            {
                OnDeleteContractSpecialItemsFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteFBRQTYQFile", true))
            {
                OnDeleteFBRQTYQFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteFBRYQFJQDFile", true))
            {
                OnDeleteFBRYQFJQDFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteFBRTGDCLFile", true))
            {
                OnDeleteFBRTGDCLFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteZDSSJZCFile", true))
            {
                OnDeleteZDSSJZCFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteXCJXMQKFile", true))
            {
                OnDeleteXCJXMQKFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteXHFZCXGZHFile", true))
            {
                OnDeleteXHFZCXGZHFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteOtherEconmicFile", true))
            {
                OnDeleteOtherEconmicFile(strTxt);
            }
            else if (0 == string.Compare(strCmd, "OnDeleteDYFile", true))
            {
                OnDeleteDYFile(strTxt);
            }


            else if (0 == string.Compare(strCmd, "OnGetZBBaseInfo", true))
            {
                OnGetZBBaseInfo();
            }
            else if (0 == string.Compare(strCmd, "OnClientSaveData", true))
            {
                // OnClientSaveData lets the page ask the host to write its current inputs into the
                // project XML without navigating.
                SaveHtmlInput();
            }
            else if (0 == string.Compare(strCmd, "OnGetUsbKey", true))
            {
                OnGetUsbKey();
            }
            else if (0 == string.Compare(strCmd, "OnSetEditorUnlock", true))
            {
                OnSetEditorUnlock();
            }
            else if (0 == string.Compare(strCmd, "OnSetDYEditorUnlock", true))
            {
                OnSetDYEditorUnlock();
            }
            else if (0 == string.Compare(strCmd, "OnSetBZJEditorUnlock", true))
            {
                OnSetBZJEditorUnlock();
            }
            else if (0 == string.Compare(strCmd, "OnExportZbPDF", true))
            {
                OnExportZbPDF(strTxt);
            }
        }

        private void OnNavigate(string strUrl)
        {
            // An empty or null target is ignored, so the current page and its unsaved inputs stay
            // untouched.
            if (string.IsNullOrEmpty(strUrl)) return;
            // The target is relative to g_strWebRoot and may carry a query string, which is parsed
            // below through the Uri built from this combined path.
            string strFullPath = Path.Combine(g_strWebRoot, strUrl);
            string strPageName = string.Empty;
            string strCurName = string.Empty;
            if (!string.IsNullOrEmpty(WebMain.Url.ToString()))
                strPageName = Path.GetFileNameWithoutExtension(WebMain.Url.ToString());

            // Both names drop directory and extension, so a target pointing at the page already
            // shown compares equal to the current page name.
            strCurName = Path.GetFileNameWithoutExtension(strFullPath);

            Uri myuri = new Uri(strFullPath);
            string strQuery = myuri.Query;

            System.Collections.Specialized.NameValueCollection queryString = zbBLL.GetQueryString(strQuery);

            string strYDBM = string.Empty;
            // ydBM is read from the query by its exact key; when it is absent the value stays null
            // and the same-page branch calls no script.
            strYDBM = queryString["ydBM"];          //eg: JL-FW-ZT-ZB-10

            // For the same page, nothing is reloaded and the page script testAlert receives the
            // ydBM value. For a different page, inputs are saved first, because navigating
            // discards the current DOM and anything typed in it.
            if (strCurName.Equals(strPageName))
            {
                if (!string.IsNullOrEmpty(strYDBM)) WebMain.Document.InvokeScript("testAlert", new String[] { strYDBM });
            }
            else
            {
                SaveHtmlInput();
                WebMain.Navigate(strFullPath);
            }
        }

        private void OnLoadZBTree()
        {
            InitZBFileTree();
        }
        private void OnClientRefreshZBTree()
        {
            // Inputs are saved before the tree is rebuilt, so the rebuilt tree is based on the
            // latest page values and not on the last saved state.
            SaveHtmlInput();    

            // 刷新侧边构成树结构。
            InitZBFileTree(); 
        }
        private void OnPBMethodSetting(string strType)
        {
            // Rebuilds the name/value lists from the XML so that the value for strType is read
            // from the current project data and not from stale page state.
            ArrayList ArrName = new ArrayList();
            ArrayList ArrValue = new ArrayList();

            //传到FrmPBMethod窗体前，将XML中数据反序列化到ArrayList中，以备调用。
            SplitSeralValue(SerialValueFromXml(), ref ArrName, ref ArrValue);
            string content = GetValueByDisplayName(strType, ref ArrName, ref ArrValue);

            // The value and its type go into form fields before the dialog is built, because the
            // dialog receives this form as its only argument.
            g_PBSettingJson = content;
            g_PBSettingType = strType;

            FrmPBMethod frmEditor = new FrmPBMethod(this);
            frmEditor.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here
            // once it returns.
            frmEditor.Dispose();
        }



        /// <summary>
        /// Same flow as OnPBMethodSetting, using the same shared fields, but opens FrmJLFAPBMethod
        /// for the scoring sections listed in the dispatcher.
        /// </summary>
        private void OnJLFAPBMethodSetting(string strType)
        {
            ArrayList ArrName = new ArrayList();
            ArrayList ArrValue = new ArrayList();

            //传到FrmPBMethod窗体前，将XML中数据反序列化到ArrayList中，以备调用。
            SplitSeralValue(SerialValueFromXml(), ref ArrName, ref ArrValue);
            string content = GetValueByDisplayName(strType, ref ArrName, ref ArrValue);

            g_PBSettingJson = content;
            g_PBSettingType = strType;

            FrmJLFAPBMethod frmEditor = new FrmJLFAPBMethod(this);
            frmEditor.ShowDialog();
            frmEditor.Dispose();
        }



        /// <summary>
        /// Loads the stored value for strFieldName into g_MultiRowJson and g_MultiRowFieldName,
        /// then opens the multi-row editor modally, which receives this form.
        /// </summary>
        private void OnMultiRowEdit(string strFieldName)
        {
            ArrayList ArrName = new ArrayList();
            ArrayList ArrValue = new ArrayList();

            //传到FrmPBMethod窗体前，将XML中数据反序列化到ArrayList中，以备调用。
            SplitSeralValue(SerialValueFromXml(), ref ArrName, ref ArrValue);
            string content = GetValueByDisplayName(strFieldName, ref ArrName, ref ArrValue);

            g_MultiRowJson = content;
            g_MultiRowFieldName = strFieldName;

            FrmMultiRowEditor frmEditor = new FrmMultiRowEditor(this);
            frmEditor.ShowDialog();
            frmEditor.Dispose();
        }
        /// <summary>
        /// Shares the g_MultiRow fields with OnMultiRowEdit; only the editor form differs, so these
        /// two must not be open at the same time.
        /// </summary>
        private void OnContractPayEdit(string strFieldName)
        {
            ArrayList ArrName = new ArrayList();
            ArrayList ArrValue = new ArrayList();

            //传到FrmPBMethod窗体前，将XML中数据反序列化到ArrayList中，以备调用。
            SplitSeralValue(SerialValueFromXml(), ref ArrName, ref ArrValue);
            string content = GetValueByDisplayName(strFieldName, ref ArrName, ref ArrValue);

            g_MultiRowJson = content;
            g_MultiRowFieldName = strFieldName;

            FrmContractRowEditor frmEditor = new FrmContractRowEditor(this);
            frmEditor.ShowDialog();
            frmEditor.Dispose();
        }
        private void OnGetUsbKey()
        {
            try
            {
                //获取窗体句柄
                long lHandle = this.Handle.ToInt64();

                // An empty operator number is taken to mean no key is present, and the method
                // stops before any certificate date or unit is read.
                string strAccount = BLL.UsbKeyBLL.GetSelCertOperNo(GetKeyType());

                if (string.IsNullOrEmpty(strAccount))
                {
                    MessageBox.Show("请插入加密锁！");
                    return;
                }
                // An empty validity string shows its own message. A non-empty one is parsed with
                // Convert.ToDateTime, and a parse failure falls through to the catch below.
                string testValiditydate = BLL.UsbKeyBLL.GetCertValidDate(GetKeyType(), lHandle);
                if (!string.IsNullOrEmpty(testValiditydate))
                {
                    // Only a validity date later than the current local time lets the
                    // certificate's unit name be written into the agency display field; an expired
                    // date only shows a message.
                    if (Convert.ToDateTime(testValiditydate) > System.DateTime.Now)
                    {
                        // The unit name is fetched twice, once for the emptiness test and once for
                        // the value, so each fetch is a separate call on the key.
                        if (!string.IsNullOrEmpty(BLL.UsbKeyBLL.GetCertUnitName(GetKeyType(), lHandle)))
                        {
                            string UnitsDisplayName = "招标代理机构名称";
                            string UnitsDisplayValue = BLL.UsbKeyBLL.GetCertUnitName(GetKeyType(), lHandle);
                            SetValueByDisplayName(UnitsDisplayName, UnitsDisplayValue);
                        }

                    }
                    else
                    {
                        MessageBox.Show("证书的有效期截止时间为：" + testValiditydate + "，当前时间已过有效期！");
                    }
                }
                else
                {
                    MessageBox.Show("当前时间不在证书的有效期内，请确认加密锁有效期或系统时间是否正常！");
                }
            }
            catch (Exception)
            {
                // Any exception from the key calls or the date parse ends here with one generic
                // message, and nothing is written to the XML.
                MessageBox.Show("未能获取到加密锁信息！");
            }
        }

        private void OnSetEditorUnlock()
        {
            // Unlocking deletes the signed text PDF through OnDeletePDF and resets its generated
            // flag to "0", so the file has to be built and signed again.
            string displayfield = "招标文件文字部分.pdf";
            // 直接删除pdf文件
            OnDeletePDF(displayfield);
            SetValueByDisplayName("招标文件签章文件是否已生成", "0");

            // 删除答疑文件。
            if (g_nCurrentVersion > 0)
            {
                // From version 1 up, the answer file under zip in the project directory is also
                // removed and its flag cleared; a file that is already missing is skipped.
                string strFilePath = Path.Combine(g_strPrjDir, "zip\\答疑说明文件.pdf");
                if (File.Exists(strFilePath)) File.Delete(strFilePath);
                SetValueByDisplayName("答疑说明签章文件是否已生成", "0");
            }
        }
        #endregion
        #endregion


        #region -------包文件操作函数集--------
        /// <summary>
        /// Returns the first item in document order whose name attribute is a suffix of strFile. An
        /// item with an empty name therefore matches any path, and null means no item matched.
        /// </summary>
        private XmlNode GetPackFile(string strFile)
        {
            XmlNodeList nodeList = g_strXmlPrj.SelectNodes("lantenia/file/item");
            foreach (XmlNode node in nodeList)
            {
                string strName = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "name");
                if (strFile.EndsWith(strName)) return node;
            }
            return null;
        }
        private bool HasPackFile(string strFile)
        {
            XmlNode node = GetPackFile(strFile);
            if (null != node) return true; else return false;
        }
        private bool IsPackFileSign(string strFile)
        {
            XmlNode node = GetPackFile(strFile);
            if (null != node)
            {
                // Only the exact string "1" counts as signed; a missing item or attribute counts
                // as unsigned.
                string strVal = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "issign");
                return (0 == string.Compare(strVal, "1"));
            }
            return false;
        }
        /// <summary>
        /// Silently does nothing when the file is not registered, so the flag can only be set after
        /// AddPackFile.
        /// </summary>
        private void SetPackFileSign(string strFile, bool bSign)
        {
            XmlNode node = GetPackFile(strFile);
            if (null != node)
            {
                XmlTools.XmlHelper.SetAttributeInnerTxt(node, "issign", (bSign ? "1" : "0"));
            }
        }
        private bool ComparePackFile(string strFile)
        {
            XmlNode node = GetPackFile(strFile);
            if (null == node) return false;

            string strVal = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "md5");
            // The hash is computed from the file on disk on every call and compared
            // case-insensitively with the stored md5; an unregistered file always compares
            // unequal.
            string strMD5 = FileChecksum.CalculateMD5(strFile);
            return (0 == string.Compare(strVal, strMD5, true));
        }
        /// <summary>
        /// Refreshes an existing item's size, local and UTC write times, MD5 and embedded content.
        /// A file not registered yet is left out; use AddPackFile for new files.
        /// </summary>
        private void UpdatePackFile(string strFile)
        {
            XmlNode node = GetPackFile(strFile);
            if (null == node) return;

            FileInfo info = new FileInfo(strFile);
            string strSize = info.Length.ToString();
            string strWrite = info.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
            string strWriteUTC = info.LastWriteTimeUtc.ToString("yyyy-MM-dd HH:mm:ss");
            string strMD5 = FileChecksum.CalculateMD5(strFile);

            XmlTools.XmlHelper.SetAttributeInnerTxt(node, "size", strSize);
            XmlTools.XmlHelper.SetAttributeInnerTxt(node, "lastwrite", strWrite);
            XmlTools.XmlHelper.SetAttributeInnerTxt(node, "lastwriteutc", strWriteUTC);
            XmlTools.XmlHelper.SetAttributeInnerTxt(node, "md5", strMD5);

            // The whole file is embedded as Base64 text in the item, so the project XML grows by
            // roughly four thirds of each file's size.
            node.InnerText = Convert.ToBase64String(File.ReadAllBytes(strFile));
        }
        private void AddPackFile(string strFile)
        {
            XmlNode fileNode = g_strXmlPrj.SelectSingleNode("lantenia/file");
            // When there is no file section, one is created under ChildNodes[1], which is taken to
            // be the root element after the XML declaration.
            if (null == fileNode)
            {
                fileNode = g_strXmlPrj.CreateElement("file");
                g_strXmlPrj.ChildNodes[1].AppendChild(fileNode);
            }
            XmlNode node = fileNode.OwnerDocument.CreateElement("item");

            // The temp directory sits beside the project file and is named after it plus "ydtmp~".
            // For example, D:\work\demo.xyz gives D:\work\demoydtmp~.
            string strDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");

            FileInfo info = new FileInfo(strFile);
            // The stored name is the path relative to that directory; the +1 skips the separator.
            // Continuing the example, D:\work\demoydtmp~\zip\a.pdf becomes "zip\a.pdf". strFile
            // must lie inside the directory for this to be correct.
            string strName = strFile.Substring(strDir.Length + 1);

            string strSize = info.Length.ToString();
            string strWrite = info.LastWriteTime.ToString("yyyy-MM-dd HH:mm:ss");
            string strWriteUTC = info.LastWriteTimeUtc.ToString("yyyy-MM-dd HH:mm:ss");
            string strMD5 = FileChecksum.CalculateMD5(strFile);

            XmlTools.XmlHelper.SetAttributeInnerTxt(node, "name", strName);
            XmlTools.XmlHelper.SetAttributeInnerTxt(node, "size", strSize);
            XmlTools.XmlHelper.SetAttributeInnerTxt(node, "lastwrite", strWrite);
            XmlTools.XmlHelper.SetAttributeInnerTxt(node, "lastwriteutc", strWriteUTC);
            XmlTools.XmlHelper.SetAttributeInnerTxt(node, "issign", "0");
            XmlTools.XmlHelper.SetAttributeInnerTxt(node, "md5", strMD5);

            node.InnerText = Convert.ToBase64String(File.ReadAllBytes(strFile));
            // The item is always appended, with no check for an existing item of the same name,
            // and a new item starts unsigned with issign "0".
            fileNode.AppendChild(node);
        }
        private void RemovePackFilesNotIn(string[] strArrFile)
        {
            XmlNode fileNode = g_strXmlPrj.SelectSingleNode("lantenia/file");
            if (null == fileNode) return;
            XmlNodeList nodeList = g_strXmlPrj.SelectNodes("lantenia/file/item");
            // Walks from the last index down, so removing an item does not move the items still to
            // be checked. An empty strFile array removes every item.
            for (int i = nodeList.Count - 1; i >= 0; i--)
            {
                bool bFind = false;
                string strName = XmlTools.XmlHelper.GetAttributeInnerTxt(nodeList[i], "name");
                foreach (string strFile in strArrFile)
                {
                    if (strFile.EndsWith(strName))
                    {
                        bFind = true;
                        break;
                    }
                }
                // An item is kept when its name is a suffix of any given path, the same suffix
                // rule that GetPackFile uses.
                if (!bFind)
                {
                    fileNode.RemoveChild(nodeList[i]);
                }
            }
        }
        private void RemovePackFile(string strFile)
        {
            XmlNode fileNode = g_strXmlPrj.SelectSingleNode("lantenia/file");
            if (null == fileNode) return;
            XmlNodeList nodeList = g_strXmlPrj.SelectNodes("lantenia/file/item");
            // Because the loop runs backwards and stops at the first hit, only the last matching
            // item in document order is removed.
            for (int i = nodeList.Count - 1; i >= 0; i--)
            {
                string strName = XmlTools.XmlHelper.GetAttributeInnerTxt(nodeList[i], "name");
                if (strFile.EndsWith(strName))
                {
                    fileNode.RemoveChild(nodeList[i]);
                    break;
                }
            }
        }
        #endregion

        #region -------工程文件管理相关函数--------
        /// <summary>
        /// Does nothing until the project file exists on disk, because the directory name is
        /// derived from that file's path.
        /// </summary>
        private void CreateProjectDir()
        {
            if (!File.Exists(g_strPrjPath)) return;
            string strTempDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath),
                                        Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            if (!Directory.Exists(strTempDir))
            {
                DirectoryInfo info = Directory.CreateDirectory(strTempDir);
                FileAttributes attr = File.GetAttributes(strTempDir);
                // Hidden is added to the attributes the directory already has, so none of them are
                // cleared.
                File.SetAttributes(strTempDir, FileAttributes.Hidden | attr);
            }
        }
        /// <summary>
        /// Uses the same "&lt;name&gt;ydtmp~" path as CreateProjectDir and deletes it recursively
        /// when it exists.
        /// </summary>
        private void RemoveProjectDir()
        {
            if (!File.Exists(g_strPrjPath)) return;
            string strTempDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath),
                                        Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            if (Directory.Exists(strTempDir))
            {
                RemoveDirTree(strTempDir);
            }
        }
        private void RemoveDirTree(string strDir)
        {
            string[] dirs = Directory.GetDirectories(strDir);
            // Depth-first: subdirectories are emptied before this directory's own files and the
            // directory itself, since Directory.Delete here only removes empty directories.
            foreach (string dir in dirs) RemoveDirTree(dir);
            string[] files = Directory.GetFiles(strDir);
            foreach (string file in files)
            {
                // Attributes are reset so read-only or hidden files can be deleted; a failed
                // delete is swallowed, and any remaining file then leaves the directory in place.
                File.SetAttributes(file, FileAttributes.Normal);
                try
                {
                    File.Delete(file);
                }
                catch (Exception) { }
            }
            // Clears the Hidden attribute set by CreateProjectDir before the final delete; a
            // failure here is also swallowed.
            File.SetAttributes(strDir, FileAttributes.Normal);
            try
            {
                Directory.Delete(strDir);
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Needs at least two top-level nodes, because the root is taken as ChildNodes[1];
        /// documents with fewer are left unchanged.
        /// </summary>
        private void FixGuidAndCreateTime()
        {
            if (!g_strXmlPrj.HasChildNodes) return;
            if (g_strXmlPrj.ChildNodes.Count < 2) return;
            XmlNode node = g_strXmlPrj.ChildNodes[1];
            string strGuid = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "guid");
            string strCreateTime = XmlTools.XmlHelper.GetAttributeInnerTxt(node, "createtime");

            // Only missing or empty values are filled, with a new GUID and the current local time,
            // so an existing guid or createtime is never replaced.
            if (string.IsNullOrEmpty(strGuid)) XmlTools.XmlHelper.SetAttributeInnerTxt(node, "guid", Guid.NewGuid().ToString());
            if (string.IsNullOrEmpty(strCreateTime)) XmlTools.XmlHelper.SetAttributeInnerTxt(node, "createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        private void FixDisplayNameValue()
        {
            ArrayList displaynames = new ArrayList();
            ArrayList displayvalues = new ArrayList();
            // The current display values are captured before the displayfield section is
            // overwritten from the template; without this order the user's values would be lost.
            SplitSeralValue(SerialValueFromXml(), ref displaynames, ref displayvalues);
            {
                XmlNode node = g_strXmlPrj.SelectSingleNode("lantenia/displayfield");
                string rootdir = Path.GetDirectoryName(Application.ExecutablePath);
                string strTemplatePath = Path.Combine(rootdir, "jl_zb.xml");
                XmlDocument xmlTemplate = new XmlDocument();
                // The template jl_zb.xml is loaded from the executable's directory; a missing or
                // malformed file throws from Load.
                xmlTemplate.Load(strTemplatePath);

                XmlNode newnode = xmlTemplate.SelectSingleNode("lantenia/displayfield");
                // When either document lacks a displayfield section, the method returns before
                // anything in the project has changed.
                if (node == null || null == newnode) return;
                // Replaces the project's display items with the template's and then writes each
                // saved value back by display name. Names the template lacks are appended as new
                // items by SetXmlDisplay, and empty names are skipped.
                node.InnerXml = newnode.InnerXml;

                for (int i = 0; i < displaynames.Count; i++)
                {
                    if (displaynames[i].ToString().Length > 0)
                        SetXmlDisplay(displaynames[i].ToString(), displayvalues[i].ToString());
                }
                //清空 工程文件树节点 导入最新的目录树节点
                node = g_strXmlPrj.SelectSingleNode("lantenia/filetree");
                // filetree, fileinfo and skipvalidate each follow the same pattern: remove the
                // project's section, then recreate it from the template.
                if (null != node)
                {
                    g_strXmlPrj.ChildNodes[1].RemoveChild(node);
                }
                node = g_strXmlPrj.SelectSingleNode("lantenia/filetree");
                newnode = xmlTemplate.SelectSingleNode("lantenia/filetree");
                if (null == newnode) return;
                if (null == node)
                {
                    node = g_strXmlPrj.CreateElement("filetree");
                    // InsertAfter with a null reference node inserts at the start of the root's
                    // children, so each recreated section becomes the first child.
                    g_strXmlPrj.ChildNodes[1].InsertAfter(node, null);
                }
                node.InnerXml = newnode.InnerXml;

                node = g_strXmlPrj.SelectSingleNode("lantenia/fileinfo");
                if (null != node)
                {
                    g_strXmlPrj.ChildNodes[1].RemoveChild(node);
                }
                node = g_strXmlPrj.SelectSingleNode("lantenia/fileinfo");
                newnode = xmlTemplate.SelectSingleNode("lantenia/fileinfo");
                // When the template lacks a section, the method returns with the project's section
                // already removed and the later sections not processed.
                if (null == newnode) return;
                if (null == node)
                {
                    node = g_strXmlPrj.CreateElement("fileinfo");
                    g_strXmlPrj.ChildNodes[1].InsertAfter(node, null);
                }
                node.InnerXml = newnode.InnerXml;

                node = g_strXmlPrj.SelectSingleNode("lantenia/skipvalidate");
                if (null != node)
                {
                    g_strXmlPrj.ChildNodes[1].RemoveChild(node);
                }
                node = g_strXmlPrj.SelectSingleNode("lantenia/skipvalidate");
                newnode = xmlTemplate.SelectSingleNode("lantenia/skipvalidate");
                // Last section: skipvalidate is replaced the same way, and a template without it
                // leaves the project with no skipvalidate section.
                if (null == newnode) return;
                if (null == node)
                {
                    node = g_strXmlPrj.CreateElement("skipvalidate");
                    g_strXmlPrj.ChildNodes[1].InsertAfter(node, null);
                }
                node.InnerXml = newnode.InnerXml;
            }
        }
        #endregion

        #region 客户端文件操作函数

        private void bClosePrj_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Page inputs are written into the XML before asking, so a Yes saves what is on
            // screen.
            SaveHtmlInput();//保存Html界面中负载数据
            DialogResult dlgRslt = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (DialogResult.No == dlgRslt)
            {
                SetControlState(false);
            }
            else if (DialogResult.Yes == dlgRslt)
            {
                bSave_ItemClick(null, null);
                // An empty project path after the save call stops the close and leaves the temp
                // directory and current page in place; Cancel also returns without changes.
                if (string.IsNullOrEmpty(g_strPrjPath)) return;
                SetControlState(false);
            }
            else
                return;

            // Only after No, or a save that produced a path, is the temp directory removed, the
            // title reset with g_ToolVersion and the start page loaded.
            RemoveProjectDir();
            this.Text = string.Format("南京全过程工程咨询服务网上招标文件制作工具[{0}]", g_ToolVersion);
            string strPageName = FileBLL.GetZBDstUrlPath("start.html");
            WebMain.Navigate(strPageName);

        }

        private void bExit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Runs the closing logic with null event arguments, so a Cancel choice cannot set
            // e.Cancel and simply leaves the form open.
            ZBFrm_FormClosing(sender, null);
        }

        private void ZBFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // isCloseForm guards re-entry: this.Close raises FormClosing again, and with the flag
            // set the second pass does nothing and lets the close go ahead. Without an open
            // project, the form closes with no prompt.
            if (!g_bProject && !isCloseForm)
            {
                isCloseForm = true;
                this.Close();
            }
            else if (!isCloseForm)
            {
                SaveHtmlInput();//保存Html界面中负载数据
                DialogResult dlgRslt = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.No == dlgRslt)
                {
                    RemoveProjectDir();
                    isCloseForm = true;
                    this.Close();
                }
                else if (DialogResult.Yes == dlgRslt)
                {
                    bSave_ItemClick(null, null);
                    // A save that leaves no project path cancels the close when there is a real
                    // event to cancel, and the temp directory is kept.
                    if (string.IsNullOrEmpty(g_strPrjPath)) { if (e != null) e.Cancel = true; return; }
                    RemoveProjectDir();
                    isCloseForm = true;
                    this.Close();
                }
                else
                {
                    // Cancel keeps the form open; from bExit, e is null, so not calling Close is
                    // what keeps it open.
                    if (e != null) e.Cancel = true;
                }
            }
        }
        #endregion
        #region 页面js及headjs处理
        private void WebMain_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Framed pages raise this event once per frame; only the event for the top-level URL
            // passes.
            if (e.Url.ToString() != WebMain.Url.ToString()) return;     //frame页面父级别和子级别一致
            // The timer is started only once the browser reports Complete; navBarItem_LinkClicked
            // also refuses to navigate until it is enabled.
            if (WebMain.ReadyState != WebBrowserReadyState.Complete) return;
            //有的地方DOM没加载完，后面的js方法插值就会出问题，增了一个定时器
            m_Timer.Enabled = true;
        }
        #endregion

        #region 保存和读取用户输入XML数据
        //取XML中的值返回
        //firstValue^secondValue^
        private string SerialValueFromXml()
        {
            ArrayList ArrName = new ArrayList();
            ArrayList ArrValue = new ArrayList();
            XmlNodeList nodes = g_strXmlPrj.SelectNodes("lantenia/displayfield/item");
            foreach (XmlNode node in nodes)
            {
                if (null == node.Attributes["field"] || null == node.Attributes["displayname"] || null == node.Attributes["value"])
                    continue;
                ArrName.Add(node.Attributes["displayname"].InnerText);
                ArrValue.Add(node.Attributes["value"].InnerText);
            }
            StringBuilder StrList = new StringBuilder();
            for (int i = 0; i < ArrName.Count; i++)
            {
                if (StrList.Length > 0) StrList.Append("\u000C");
                StrList.Append(ArrName[i].ToString()).Append("\u0008").Append(ArrValue[i].ToString());
            }
            return StrList.ToString();
        }
        /// <summary>
        /// Same encoding as the parameterless overload, but reads from the given document instead
        /// of g_strXmlPrj.
        /// </summary>
        private string SerialValueFromXml(XmlDocument xmlDoc)
        {
            ArrayList ArrName = new ArrayList();
            ArrayList ArrValue = new ArrayList();
            XmlNodeList nodes = xmlDoc.SelectNodes("lantenia/displayfield/item");
            foreach (XmlNode node in nodes)
            {
                if (null == node.Attributes["field"] || null == node.Attributes["displayname"] || null == node.Attributes["value"])
                    continue;
                ArrName.Add(node.Attributes["displayname"].InnerText);
                ArrValue.Add(node.Attributes["value"].InnerText);
            }
            StringBuilder StrList = new StringBuilder();
            for (int i = 0; i < ArrName.Count; i++)
            {
                if (StrList.Length > 0) StrList.Append("\u000C");
                StrList.Append(ArrName[i].ToString()).Append("\u0008").Append(ArrValue[i].ToString());
            }
            return StrList.ToString();
        }
        //根据串值写入XML
        private void SerialValueToXml(string strData)
        {
            // Decodes the page's pair string and writes each value in order, so for a repeated
            // name the last value wins.
            ArrayList ArrName = new ArrayList();
            ArrayList ArrValue = new ArrayList();
            SplitSeralValue(strData, ref ArrName, ref ArrValue);

            for (int i = 0; i < ArrName.Count; i++)
            {
                SetXmlDisplay(ArrName[i].ToString(), ArrValue[i].ToString());
            }
        }
        //取Xml文本
        private string GetXmlDisplay(string strName)
        {
            // Every miss returns "": no matching item, no displayfield section, or an item without
            // a value attribute.
            XmlNode node = g_strXmlPrj.SelectSingleNode(string.Format("lantenia/displayfield/item[@displayname='{0}']", strName));
            if (null == node)
            {
                XmlNode rootnode = g_strXmlPrj.SelectSingleNode("lantenia/displayfield");
                if (null == rootnode) return ""; //根节点为空则跳过
            }
            else
            {
                if (null == node.Attributes["value"])
                {
                    return "";
                }
                return node.Attributes["value"].InnerText;
            }
            return "";
        }
        //写入display元素的值，存储在value=""的属性值中
        private void SetXmlDisplay(string strName, string strValue)
        {
            // The display name is placed into the XPath literal as it is and matched exactly; no
            // match with a displayfield present creates a new item, and no displayfield section
            // skips the write.
            XmlNode child = g_strXmlPrj.SelectSingleNode(string.Format("lantenia/displayfield/item[@displayname='{0}']", strName));
            if (null == child)
            {
                XmlNode rootnode = g_strXmlPrj.SelectSingleNode("lantenia/displayfield");
                if (null == rootnode) return; //根节点为空则跳过

                child = g_strXmlPrj.CreateNode(XmlNodeType.Element, "item", "");
                // field and displayname too, or the item is never found or serialized again.
                child.Attributes.Append(g_strXmlPrj.CreateAttribute("field"));
                child.Attributes.Append(g_strXmlPrj.CreateAttribute("displayname")).Value = strName;
                XmlAttribute attr = g_strXmlPrj.CreateAttribute("value");
                attr.InnerText = strValue;
                child.Attributes.Append(attr);
                rootnode.AppendChild(child);
            }
            else
            {
                // An existing item lacking a value attribute gets one added; otherwise only the
                // attribute's text is replaced, and the other attributes are kept.
                if (null == child.Attributes["value"])
                {
                    XmlAttribute attr = g_strXmlPrj.CreateAttribute("value");
                    attr.InnerText = strValue;
                    child.Attributes.Append(attr);
                }
                else
                {
                    child.Attributes["value"].InnerText = strValue;
                }
            }
        }
        //分解从Html端发送回来的数据
        private void SplitSeralValue(string strData, ref ArrayList ArrName, ref ArrayList ArrValue)
        {
            // The caller's lists are replaced with new ones, not appended to, so anything already
            // in them is discarded.
            ArrName = new ArrayList();
            ArrValue = new ArrayList();
            // Split always returns at least one piece, so an empty input yields one empty piece,
            // which the length check drops, leaving both lists empty.
            string[] arrData = strData.Split(new char[] { '\u000C' });
            if (arrData.Length > 0)
            {
                foreach (string str in arrData)
                {
                    // Pieces without a U+0008 separator are dropped. With more than one separator,
                    // only the text before the second one is kept as the value.
                    string[] strTemp = str.Split(new char[] { '\u0008' });
                    if (strTemp.Length < 2) continue;
                    ArrName.Add(strTemp[0]);
                    //对特殊字段做了特殊处理   

                    if (strTemp[0].CompareTo("资格审查必要条件描述") == 0 ||
                        strTemp[0].CompareTo("资格审查可选条件描述") == 0 ||
                        strTemp[0].CompareTo("招标范围") == 0 ||
                        strTemp[0].CompareTo("其他承诺内容") == 0 ||
                        strTemp[0].CompareTo("投标中不存在情形描述") == 0 ||
                        0 == strTemp[0].CompareTo("评分标准项目管理机构评分标准")
                        )
                    {
                        // For these six fields, line endings are normalised: every "\r" is removed
                        // and every "\n" becomes "\r\n", so "a\nb" and "a\r\nb" both end up as
                        // "a\r\nb".
                        ArrValue.Add(strTemp[1].Replace("\r", "").Replace("\n", "\r\n"));
                    }
                    else
                    {
                        ArrValue.Add(strTemp[1]);
                    }
                }
            }
        }

        #endregion
        /// <summary>
        /// Before leaving the page, the page's SerialData script output is stored in the XML; any
        /// failure, such as a page without that script, is ignored and navigation goes on.
        /// </summary>
        private void navBarItem_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (null != g_htmlDoc)
            {
                try
                {
                    string str = g_htmlDoc.InvokeScript("SerialData").ToString();
                    SerialValueToXml(str);
                }
                catch (System.Exception)
                {
                }
            }
            // Navigation waits for the timer that WebMain_DocumentCompleted enables, so nav-bar
            // clicks before a page has fully loaded are ignored.
            if (!m_Timer.Enabled) return;
            // The clicked item's Name is used as a page path relative to g_strWebRoot.
            WebMain.Navigate(g_strWebRoot + "\\" + e.Link.Item.Name);
        }
    }
}
