/*
 * Handles project-level menu, ribbon and navigation actions for a tender and clarification
 * document editor hosted in a WinForms form with an embedded browser. The actions cover deleting
 * generated doc/pdf pairs, starting a clarification project from an existing project file,
 * exporting a generated Word file, listing field values that changed since the last saved history,
 * and viewing packaged files. State is shared through form fields defined elsewhere in the class,
 * chiefly g_strXmlPrj (the project XML), g_strPrjPath, g_strPrjDir, g_htmlDoc and m_Timer. Data
 * reaches the page by writing JSON and a command name into two hidden inputs and then invoking the
 * script of that name. Before the page is replaced, handlers first pull the page's data back
 * through SaveHtmlInput or the SerialData script.
 */
using System;
using System.Windows.Forms;

namespace ZBTools
{
    public partial class ZBFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Deletes the Word and PDF copies of one fixed chapter document from the word and pdf
        /// subfolders of g_strPrjDir, then refreshes the browser. Each delete is guarded by
        /// File.Exists, so a missing file is skipped rather than raising an error. The paths are
        /// fixed, not built from strName.
        /// </summary>
        public void OnDeleteOtherEconmicFile(string strName)
        {
            string strDocFile = System.IO.Path.Combine(g_strPrjDir, "word\\第八章商务标其他资料范本格式.doc");
            string strPdfFile = System.IO.Path.Combine(g_strPrjDir, "pdf\\第八章商务标其他资料范本格式.pdf");
            if (System.IO.File.Exists(strDocFile)) System.IO.File.Delete(strDocFile);
            if (System.IO.File.Exists(strPdfFile)) System.IO.File.Delete(strPdfFile);
            this.WebMain.Refresh();
        }

        /// <summary>
        /// Same pattern as OnDeleteOtherEconmicFile, but for the fixed clarification-content
        /// document. It removes the .doc and .pdf pair under g_strPrjDir if present, then refreshes
        /// WebMain.
        /// </summary>
        public void OnDeleteDYFile(string strName)
        {
            string strDocFile = System.IO.Path.Combine(g_strPrjDir, "word\\答疑说明文件自拟内容部分.doc");
            string strPdfFile = System.IO.Path.Combine(g_strPrjDir, "pdf\\答疑说明文件自拟内容部分.pdf");
            if (System.IO.File.Exists(strDocFile)) System.IO.File.Delete(strDocFile);
            if (System.IO.File.Exists(strPdfFile)) System.IO.File.Delete(strPdfFile);
            this.WebMain.Refresh();
        }

        /// <summary>
        /// Reads base information as JSON from the tmpZBFile\ZBFile folder under the web root and
        /// hands it to the page. Both hidden inputs are set before InvokeScript, so the values are
        /// already in place when the "initdata" script runs.
        /// </summary>
        private void OnGetZBBaseInfo()
        {
            System.Collections.ArrayList listName = new System.Collections.ArrayList();
            System.Collections.ArrayList listValue = new System.Collections.ArrayList();
            ZBTools.BLL.TBBLL bllTB = new ZBTools.BLL.TBBLL();

            string strJson = bllTB.GetZBBaseInfoJson(g_strWebRoot + "\\tmpZBFile\\ZBFile");
            g_Text_AcadTxt.SetAttribute("value", strJson);
            g_Text_AcadCmd.SetAttribute("value", "initdata");
            g_htmlDoc.InvokeScript("initdata");
        }

        // 新建招标文件
        private void iNewYZF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }
        // 新建答疑文件
        private void iNewYCF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }
        private void OnCreateNewYZF()
        {
        }
        /// <summary>
        /// Starts an unsaved clarification project. If a project is open, the user chooses Yes
        /// (save), No (discard) or Cancel (abort), and the project folder is removed afterwards.
        /// The file picked in the dialog is only checked for existence. The project itself is
        /// loaded from the jl_zb.xml template beside the executable, and path and folder are
        /// cleared so the new project has no location yet.
        /// </summary>
        private void OnCreateNewYCF()
        {
            DialogResult res;
            if (g_bProject)
            {
                res = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                // No leaves the open project unsaved but still falls through to RemoveProjectDir
                // below.
                if (DialogResult.No == res)
                {
                }
                else if (DialogResult.Yes == res)
                {
                    bSave_ItemClick(null, null);
                }
                else
                {
                    return;
                }
                // Reached after both Yes and No; only Cancel returns before the working folder is
                // removed.
                RemoveProjectDir();
            }

            openDlg.Title = "打开全过程工程招标/答疑项目文件";
            openDlg.Filter = "全过程工程招标/答疑项目文件(*.yqzf,*.yqcf)|*.yqzf;*.yqcf";
            // A cancelled dialog or a path that no longer exists ends the command before any
            // project state is reset.
            if (DialogResult.OK != openDlg.ShowDialog()) return;
            if (!System.IO.File.Exists(openDlg.FileName)) return;

            this.Text = "南京全过程工程咨询服务网上招标文件制作工具[" + g_ToolVersion + "]";
            g_strPrjPath = string.Empty;
            // A fresh XmlDocument replaces the previous project; it is filled from the template
            // three lines below.
            g_strXmlPrj = new System.Xml.XmlDocument();
            SetControlState(true);
            string strExecPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            string xmlpath = System.IO.Path.Combine(strExecPath, "jl_zb.xml");
            g_strXmlPrj.Load(xmlpath);
            g_strPrjDir = string.Empty;

            // Runs on the just-loaded template, before the title is built.
            FixGuidAndCreateTime();
            // The counter adds a number only from the second new project on. The first call (count
            // 0) shows no number, and the next shows "1 ", because the counter is incremented
            // after the title is set.
            this.Text = string.Format("新建答疑项目 {0}- 南京全过程工程咨询服务网上招标文件制作工具[{1}]",
                g_nNewPrjCount <= 0 ? "" : g_nNewPrjCount.ToString() + " ",
                g_ToolVersion);
            g_nNewPrjCount++;
        }

        /// <summary>
        /// Exports the generated Word document. It first saves the page input and requires a saved
        /// project. It then finds the first fileinfo item whose pdf attribute ends with the
        /// text-part PDF name, maps that item's xpdf value through Xpdf_Trans to a relative Word
        /// path under g_strPrjDir, and runs the export under a progress dialog. Finally it copies
        /// the result to a path the user chooses.
        /// </summary>
        private void bExportToWord_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            SaveHtmlInput();//保存Html界面中负载数据
            if (!CheckProjectBeSaved()) return;
            string strXPdfTail = "招标文件文字部分.pdf";
            string strBDName = string.Empty;
            string strBDNo = string.Empty;
            string strFileType = "招标文件";
            string strSrcWord, strDstWord;
            // The XPath returns only items that carry a pdf attribute, so the loop never reads an
            // item without one.
            System.Xml.XmlNodeList listFiles = this.g_strXmlPrj.SelectNodes("lantenia/fileinfo/item[@pdf]");
            System.Xml.XmlNode ndPdf = null;
            string attrPdf, attrXPdf, attrCAPdf;
            foreach (System.Xml.XmlNode nd in listFiles)
            {
                attrPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(nd, "pdf");
                // First match wins; later items with the same ending are ignored.
                if (attrPdf.EndsWith(strXPdfTail))
                {
                    ndPdf = nd;
                    break;
                }
            }
            // No matching item means nothing to export, and the command ends silently.
            if (null == ndPdf) return;
            attrXPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(ndPdf, "xpdf");
            attrPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(ndPdf, "pdf");
            attrCAPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(ndPdf, "signpdf");

            attrXPdf = Xpdf_Trans(attrXPdf);
            strSrcWord = System.IO.Path.Combine(g_strWebRoot, attrXPdf);
            strDstWord = System.IO.Path.Combine(g_strPrjDir, attrXPdf);
            // Earlier output is removed first, so a file left from a previous export is not copied
            // out as this run's result.
            if (System.IO.File.Exists(strDstWord)) System.IO.File.Delete(strDstWord);
            // Stored in a form field before the progress dialog starts the export callback.
            g_strMakingPDF = attrPdf;


            // The Word subfolder may not exist yet in a new project folder, so it is created
            // before the export runs.
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strDstWord)))
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strDstWord));
            FrmProgressBar pb = new FrmProgressBar();
            pb.Progress = ProgressBarExportWord;
            // ProgressBarExportWord runs under the progress dialog. After a failure or abort there
            // is no Word file to export, so the save dialog is not shown.
            DialogResult dr = pb.ShowDialog();
            // Only OK reaches the save dialog; any other result not listed here also falls through
            // to it.
            switch (dr)
            {
                case System.Windows.Forms.DialogResult.OK: break;
                case System.Windows.Forms.DialogResult.Cancel:
                    System.Windows.Forms.MessageBox.Show("处理异常，因为:\n\n" + pb.Exception);
                    return;
                case System.Windows.Forms.DialogResult.Abort:
                    System.Windows.Forms.MessageBox.Show("用户终止");
                    return;
            }

            saveDlg.Title = "导出招标/答疑文件";
            saveDlg.Filter = "导出招标/答疑文件(*.doc)|*.doc";
            // Both name parts are still empty here, so the suggested file name is just
            // strFileType.
            saveDlg.FileName = string.Format("{0}{1}{2}", strBDName, strBDNo, strFileType);
            if (System.Windows.Forms.DialogResult.OK != saveDlg.ShowDialog()) return;
            // Overwrite is true, so an existing file at the chosen path is replaced.
            System.IO.File.Copy(strDstWord, saveDlg.FileName, true);
            MessageBox.Show(this, string.Format("招标/答疑文件：\n {0}\n已成功导出！", saveDlg.FileName),
                "导出",
                System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Information);
        }

        private void navBarCtrl_Left_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Appends one entry per changed field to five parallel lists, so index i in every list
        /// refers to the same field. Old values come from the last VersionHistory snapshot and new
        /// values from the current project XML. Only displayfield items with compare='1' are
        /// checked. The method returns with the lists untouched when there is no history or the
        /// snapshot is empty. As a side effect it updates g_ZBCategory from the current values.
        /// </summary>
        private void ComparePreProject(ref System.Collections.ArrayList ArrName, ref System.Collections.ArrayList ArrOldValue,
          ref System.Collections.ArrayList ArrNewValue, ref System.Collections.ArrayList ArrDocumentName,
          ref System.Collections.ArrayList ArrParaName)
        {
            // Pulls the page input into the project XML first, so the "new" side includes edits
            // not yet saved.
            SaveHtmlInput();
            VersionHistory his = new VersionHistory(g_strXmlPrj);
            if (!his.HasHistory()) return;
            string strHistory = his.GetLastHistory();
            if (string.IsNullOrEmpty(strHistory)) return;
            System.Xml.XmlDocument docHis = new System.Xml.XmlDocument();
            docHis.LoadXml(strHistory);
            System.Collections.ArrayList listNameOld = new System.Collections.ArrayList();
            System.Collections.ArrayList listValueOld = new System.Collections.ArrayList();
            System.Collections.ArrayList listNameNew = new System.Collections.ArrayList();
            System.Collections.ArrayList listValueNew = new System.Collections.ArrayList();
            // Both snapshots are flattened into name/value lists so CommonBLL.GetValue can look up
            // a field by display name on either side.
            SplitSeralValue(SerialValueFromXml(docHis), ref listNameOld, ref listValueOld);
            SplitSeralValue(SerialValueFromXml(), ref listNameNew, ref listValueNew);
            g_ZBCategory = ZBTools.BLL.CommonBLL.GetValue(listNameNew, listValueNew, "招标类别");
            System.Xml.XmlNodeList listDspField = g_strXmlPrj.SelectNodes("lantenia/displayfield/item[@compare='1']");
            foreach (System.Xml.XmlNode xn in listDspField)
            {
                // Each compare item must carry displayname, documentname, paraname and comtype
                // attributes, since a missing one makes .Value throw.
                string xn_displayname = xn.Attributes["displayname"].Value;
                string xn_documentname = xn.Attributes["documentname"].Value;
                string xn_paraname = xn.Attributes["paraname"].Value;

                if (string.IsNullOrEmpty(xn_displayname)) { continue; }
                string strOldValue = ZBTools.BLL.CommonBLL.GetValue(listNameOld, listValueOld, xn_displayname);
                string strNewValue = ZBTools.BLL.CommonBLL.GetValue(listNameNew, listValueNew, xn_displayname);

                string strOldHtml = "", strNewHtml = "";
                strOldHtml = strOldValue.Replace("\r", "").Replace("\n", "");
                strNewHtml = strNewValue.Replace("\r", "").Replace("\n", "");
                // Line breaks are stripped before comparing, so "a\r\nb" and "ab" count as
                // unchanged and are skipped.
                if (0 == strOldHtml.CompareTo(strNewHtml)) { continue; }

                string strTransNew = string.Empty;
                string strTransOld = string.Empty;

                // text values are kept as-is, and radio codes are mapped to labels. json values
                // are expanded into HTML lines joined with <br />. Any other comtype leaves both
                // strings empty, but the field is still recorded below.
                switch (xn.Attributes["comtype"].Value)
                {
                    case "text":
                        strTransOld = strOldValue;
                        strTransNew = strNewValue;
                        break;
                    case "radio":
                        strTransOld = GetRadioValueFromDic(strOldValue, xn.Attributes["comdic"].Value);
                        strTransNew = GetRadioValueFromDic(strNewValue, xn.Attributes["comdic"].Value);
                        break;
                    case "json":
                        ZBTools.BLL.ZBBLL blObj = new ZBTools.BLL.ZBBLL();
                        System.Data.DataTable dtOld = new System.Data.DataTable("old");
                        System.Data.DataTable dtNew = new System.Data.DataTable("new");
                        // The display name picks the JSON parser and row layout; a json field not
                        // listed here is recorded with empty old and new text.
                        switch (xn_displayname)
                        {
                            case "评分标准全过程工程咨询服务总纲评价评分标准":
                            case "评分标准全过程工程咨询服务组织方案评分标准":
                            case "评分标准项目策划评分标准":
                            case "评分标准招标代理评分标准":
                            case "评分标准工程设计评分标准":
                            case "评分标准工程监理评分标准":
                            case "评分标准造价咨询评分标准":
                            case "评分标准其他评分标准":
                            case "评分标准项目合同与信息管理评分标准":
                            case "评分标准项目总负责人答辩评分标准":
                                dtOld = blObj.GetJLFASelectDataTableFromJson(strOldValue);
                                for (int jj = 0; jj < dtOld.Rows.Count; jj++)
                                {
                                    // For a row with Xh=1, Psys=A, Psbz=B and
                                    // PingFenDescription=C, this appends "1.评审因素：A<br />评审标准：BC<br
                                    // />".
                                    strTransOld += string.Format("{0}.评审因素：{1}<br />评审标准：{2}{3}<br />",
                                        dtOld.Rows[jj]["Xh"].ToString(),
                                        dtOld.Rows[jj]["Psys"].ToString(),
                                        dtOld.Rows[jj]["Psbz"].ToString(),
                                        dtOld.Rows[jj]["PingFenDescription"].ToString()
                                        );
                                }
                                dtNew = blObj.GetJLFASelectDataTableFromJson(strNewValue);
                                for (int ll = 0; ll < dtNew.Rows.Count; ll++)
                                {
                                    strTransNew += string.Format("{0}.评审因素：{1}<br />评审标准：{2}{3}<br />",
                                        dtNew.Rows[ll]["Xh"].ToString(),
                                        dtNew.Rows[ll]["Psys"].ToString(),
                                        dtNew.Rows[ll]["Psbz"].ToString(),
                                        dtNew.Rows[ll]["PingFenDescription"].ToString()
                                        );
                                }
                                break;
                            // These three fields produce the same row text but are parsed with
                            // GetDataTableFromJson instead.
                            case "评分标准服务团队项目总负责人评分标准":
                            case "评分标准服务团队负责人配置情况评分标准":
                            case "评分标准服务团队其他成员配置情况评分标准":
                                dtOld = blObj.GetDataTableFromJson(strOldValue);
                                for (int jj = 0; jj < dtOld.Rows.Count; jj++)
                                {
                                    strTransOld += string.Format("{0}.评审因素：{1}<br />评审标准：{2}{3}<br />",
                                        dtOld.Rows[jj]["Xh"].ToString(),
                                        dtOld.Rows[jj]["Psys"].ToString(),
                                        dtOld.Rows[jj]["Psbz"].ToString(),
                                        dtOld.Rows[jj]["PingFenDescription"].ToString()
                                        );
                                }
                                dtNew = blObj.GetDataTableFromJson(strNewValue);
                                for (int ll = 0; ll < dtNew.Rows.Count; ll++)
                                {
                                    strTransNew += string.Format("{0}.评审因素：{1}<br />评审标准：{2}{3}<br />",
                                        dtNew.Rows[ll]["Xh"].ToString(),
                                        dtNew.Rows[ll]["Psys"].ToString(),
                                        dtNew.Rows[ll]["Psbz"].ToString(),
                                        dtNew.Rows[ll]["PingFenDescription"].ToString()
                                        );
                                }
                                break;
                            // Clause rows use TKName and TKContent, giving "Xh.条款名称：…<br
                            // />编列内容：…<br />" per row.
                            case "第二章需要补充的其他内容":
                                dtOld = blObj.GetMultiRowDataTableFromJson(strOldValue);
                                for (int jj = 0; jj < dtOld.Rows.Count; jj++)
                                {
                                    strTransOld += string.Format("{0}.条款名称：{1}<br />编列内容：{2}<br />",
                                        dtOld.Rows[jj]["Xh"].ToString(),
                                        dtOld.Rows[jj]["TKName"].ToString(),
                                        dtOld.Rows[jj]["TKContent"].ToString()
                                        );
                                }
                                dtNew = blObj.GetMultiRowDataTableFromJson(strNewValue);
                                for (int ll = 0; ll < dtNew.Rows.Count; ll++)
                                {
                                    strTransNew += string.Format("{0}.条款名称：{1}<br />编列内容：{2}<br />",
                                        dtNew.Rows[ll]["Xh"].ToString(),
                                        dtNew.Rows[ll]["TKName"].ToString(),
                                        dtNew.Rows[ll]["TKContent"].ToString()
                                        );
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    default:
                        break;
                }
                // All five Adds happen together, which keeps the lists the same length and aligned
                // by index.
                ArrName.Add(xn_displayname);
                ArrOldValue.Add(strTransOld);
                ArrNewValue.Add(strTransNew);
                ArrDocumentName.Add(xn_documentname);
                ArrParaName.Add(xn_paraname);

            }

        }

        /// <summary>
        /// Maps a stored code to its label using a dictionary of the form "code:label|code:label".
        /// For example, value "0" with "1:是|0:否" returns "否". It returns the input unchanged when
        /// either argument is empty or no code matches. The scan also stops and returns the input
        /// at the first item without a colon, so "1:是|x|0:否" with "0" returns "0".
        /// </summary>
        private string GetRadioValueFromDic(string strValue, string strDic)
        {
            if (string.IsNullOrEmpty(strValue)) return strValue;
            if (string.IsNullOrEmpty(strDic)) return strValue;
            string[] arrItems = strDic.Split('|');
            foreach (string item in arrItems)
            {
                string[] arrValues = item.Split(':');
                if (arrValues.Length < 2) { return strValue; }
                if (0 == strValue.CompareTo(arrValues[0])) return arrValues[1];
            }

            return strValue;
        }

        /// <summary>
        /// Returns the url of the first filetree page whose HTML, read from wwwroot\jl\zb beside
        /// the executable, lists strDspName among its display names. It returns an empty string
        /// when no page does. Items lacking a name or url attribute, or having empty values, are
        /// skipped. Each candidate page file is read in turn until one matches.
        /// </summary>
        private string GetContainPageName(string strDspName)
        {
            string strExecDir = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
            string strZBDir = System.IO.Path.Combine(strExecDir, "wwwroot\\jl\\zb");
            System.Xml.XmlNodeList DspItems = g_strXmlPrj.SelectNodes("lantenia/filetree/item");
            foreach (System.Xml.XmlNode nd in DspItems)
            {
                if ((nd.Attributes["name"] == null) || (null == nd.Attributes["url"])) { continue; }
                string strName = nd.Attributes["name"].InnerText;
                string strUrl = nd.Attributes["url"].InnerText;
                if (string.IsNullOrEmpty(strName) || string.IsNullOrEmpty(strUrl)) { continue; }
                System.Collections.ArrayList listHtmlDspName = HtmlEngine.HtmlErrorCheck.GetHtmlDisplayName(strZBDir + "\\" + strUrl);
                if (listHtmlDspName.Contains(strDspName)) return strUrl;
            }
            return string.Empty;
        }

        /// <summary>
        /// Starts a clarification from an existing project file. Any open project is saved or
        /// discarded first. If Yes is chosen but g_strPrjPath is still empty afterwards, the save
        /// did not produce a path and the command stops. The chosen file is loaded, unpacked into a
        /// working folder, given a new history entry, and opened on the base-information page.
        /// </summary>
        private void bNewDY_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DialogResult res;
            if (g_bProject)
            {
                SaveHtmlInput();//保存Html界面中负载数据
                res = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.No == res)
                {
                    SetControlState(false);
                }
                else if (DialogResult.Yes == res)
                {
                    bSave_ItemClick(null, null);
                    if (string.IsNullOrEmpty(g_strPrjPath)) return;
                    SetControlState(false);
                }
                else
                {
                    return;
                }
                RemoveProjectDir();
            }

            openDlg.Title = "新建答疑，第一步，请打开全过程工程招标/答疑项目文件";
            openDlg.Filter = "全过程工程招标/答疑项目文件(*.yqzf,*.yqcf)|*.yqzf;*.yqcf";
            openDlg.FileName = "";
            if (DialogResult.OK != openDlg.ShowDialog()) return;

            bool bIsBidDoc = false;
            g_strPrjPath = openDlg.FileName;
            // The working folder sits beside the file, with "ydtmp~" added to its name. For
            // example, D:\a\proj.yqzf gives D:\a\projydtmp~.
            g_strPrjDir = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(g_strPrjPath),
                System.IO.Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");

            // The extension test is case-insensitive through ToLower, so .YQZF and .yqcf are both
            // accepted.
            if (0 == System.IO.Path.GetExtension(g_strPrjPath).ToLower().CompareTo(".yqzf")) bIsBidDoc = true;
            if (0 == System.IO.Path.GetExtension(g_strPrjPath).ToLower().CompareTo(".yqcf")) bIsBidDoc = true;
            if (!bIsBidDoc)
            {
                MessageBox.Show(this, "所选文件不符合招标/答疑文件的文件格式！", "错误",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            SetControlState(true);
            // The order matters. The XML is loaded and fixed before CreateProjectDir and
            // UnPackProjectFile fill the folder, and FixGuidAndCreateTime then acts on the loaded
            // document.
            g_strXmlPrj.Load(g_strPrjPath);
            FixDisplayNameValue();
            CreateProjectDir();
            UnPackProjectFile();
            FixGuidAndCreateTime();

            // A new history entry is created and its version number is read back for the title.
            VersionHistory vh = new VersionHistory(g_strXmlPrj);
            vh.CreateHistory();
            g_nCurrentVersion = vh.GetCurrentVersion();

            AfterLoadProject();


            WebMain.Navigate(g_strWebRoot + "\\基本信息.html");
            // The format arguments are out of order on purpose: {1} is the version and {2} is the
            // tool version.
            this.Text = string.Format("{0} - 南京全过程工程咨询服务网上招标文件制作工具[{2}] - 答疑 [{1}]", g_strPrjPath, g_nCurrentVersion, g_ToolVersion);

        }

        /// <summary>
        /// Returns 1 when any page name exactly matches one of the five listed names, and 2
        /// otherwise. An empty list also gives 2. Matching is ordinal-style and case-sensitive, so
        /// "1.HTML" does not count.
        /// </summary>
        private int GetDYTypeByArrPageName(System.Collections.ArrayList listPageName)
        {
            for (int ii = 0; ii < listPageName.Count; ii++)
            {
                if (0 == listPageName[ii].ToString().CompareTo("基本信息.html")) return 1;
                if (0 == listPageName[ii].ToString().CompareTo("1.html")) return 1;
                if (0 == listPageName[ii].ToString().CompareTo("2.html")) return 1;
                if (0 == listPageName[ii].ToString().CompareTo("3.html")) return 1;
                if (0 == listPageName[ii].ToString().CompareTo("4.html")) return 1;
            }
            return 2;
        }

        private void ribbonControl1_MouseHover(object sender, EventArgs e)
        {
        }

        private void ribbonControl1_MouseLeave(object sender, EventArgs e)
        {
        }

        private void ribbonControl1_ApplicationButtonClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// An empty operator number from the key type returned by GetKeyType is treated as no key
        /// attached. Otherwise FrmCA opens non-modally, and this handler returns at once.
        /// </summary>
        private void bUpdateLock_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (string.IsNullOrEmpty(ZBTools.BLL.UsbKeyBLL.GetSelCertOperNo(GetKeyType())))
            {
                MessageBox.Show("系统没有检测到加密锁，请检查加密锁是否正确连接，加密锁驱动是否正常安装！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            FrmCA fca = new FrmCA(true);
            fca.Show();
        }

        private void bUserPlat_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
        }

        /// <summary>
        /// These application-menu items forward to the matching ribbon button handlers with the
        /// same arguments, so both entry points share one code path.
        /// </summary>
        private void iNewDY_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bNewDY_ItemClick(sender, e);
        }

        private void iOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bOpen_ItemClick(sender, e);
        }

        private void iSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bSave_ItemClick(sender, e);
        }

        private void iSaveAs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bSaveAs_ItemClick(sender, e);
        }

        private void iClose_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bClosePrj_ItemClick(sender, e);
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            bExit_ItemClick(sender, e);
        }

        private void ribbonControl1_SelectedPageChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Launches DWG2PDF.exe from the startup folder without waiting for it. If the file is
        /// absent, an information message is shown instead.
        /// </summary>
        private void btnDWG2PDF_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string strProgramPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "DWG2PDF.exe");
            if (System.IO.File.Exists(strProgramPath))
                System.Diagnostics.Process.Start(strProgramPath);
            else
                System.Windows.Forms.MessageBox.Show(this, "DWG2PDF 工具未加载，请检查安装目录", "工具未加载", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }

        private void bFileAttach_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            openDlg.Title = "打开需要上传的文件";
            openDlg.Filter = "文件格式(*.dwg,*.pdf)|*.dwg;*.pdf";
            if (DialogResult.OK != openDlg.ShowDialog()) { return; }
        }

        /// <summary>
        /// Lets the user pick one packaged tender or clarification file and shows it through
        /// ViewJNZF. Multiselect stays false on the shared openDlg after this call.
        /// </summary>
        private void btnViewNZFZ_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string strNZFZPath = string.Empty, strTargetPath = string.Empty;
            openDlg.Title = "请选择全过程招标/答疑文件";
            openDlg.Filter = "全过程招标/答疑文件(*.QGCNZF,*.QGCNCF)|*.QGCNZF;*.QGCNCF";
            openDlg.Multiselect = false;
            if (DialogResult.OK != openDlg.ShowDialog()) return;
            strNZFZPath = openDlg.FileName;
            ViewJNZF(strNZFZPath);
        }

        /// <summary>
        /// Unpacks a packaged file into a new timestamped folder under tmpZBFile in the web root,
        /// then opens FrmZBDetail on that folder. The whole tmpZBFile folder is cleared first, and
        /// deletion errors (for example a file in use) are ignored. Recreating a folder that still
        /// exists is harmless.
        /// </summary>
        private void ViewJNZF(string strJnzfPath)
        {
            string strTMPPath = g_strWebRoot + "\\tmpZBFile";
            try { if (System.IO.Directory.Exists(strTMPPath)) System.IO.Directory.Delete(strTMPPath, true); }
            catch (Exception) { }
            System.IO.Directory.CreateDirectory(strTMPPath);

            // The timestamp parts are not zero-padded. Month 1 with day 12 and month 11 with day 2
            // both give "112", so names from different times can coincide.
            string strOutPath = string.Format("\\ZBFile{0}{1}{2}{3}{4}{5}",
              System.DateTime.Now.Year.ToString(), System.DateTime.Now.Month.ToString(), System.DateTime.Now.Day.ToString(),
              System.DateTime.Now.Hour.ToString(), System.DateTime.Now.Minute.ToString(), System.DateTime.Now.Second.ToString());
            if (!System.IO.Directory.Exists(strTMPPath + strOutPath)) System.IO.Directory.CreateDirectory(strTMPPath + strOutPath);

            System.Collections.ArrayList listNDCANames = new System.Collections.ArrayList();
            System.Collections.ArrayList listNDCAPaths = new System.Collections.ArrayList();
            System.Collections.ArrayList listYDFiles = new System.Collections.ArrayList();
            ZBTools.BLL.TBBLL bllTB = new ZBTools.BLL.TBBLL();
            bool bRet = false;
            string strReadHtml = string.Empty;
            // The extension picks the loader. Any other extension leaves bRet false and ends in
            // the error message.
            if (0 == System.IO.Path.GetExtension(strJnzfPath).ToLower().CompareTo(".qgcnzf"))
                bRet = bllTB.loadZBZBFile(strTMPPath + strOutPath, strJnzfPath, ref listNDCANames, ref listNDCAPaths);
            if (0 == System.IO.Path.GetExtension(strJnzfPath).ToLower().CompareTo(".qgcncf"))
                bRet = bllTB.loadZBDYFile(strTMPPath + strOutPath, strJnzfPath, ref listNDCANames, ref listNDCAPaths);
            if (!bRet)
            {
                MessageBox.Show(this, "打开文件失败！", "错误",
                     MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                FrmZBDetail frmZB = new FrmZBDetail(strTMPPath + strOutPath, true);
                frmZB.Show();
            }
        }

        /// <summary>
        /// Shows the help page from the folder returned by FileBLL.GetZBDstDir in the main browser.
        /// </summary>
        private void btnHelp_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            string strZBDir = ZBTools.BLL.FileBLL.GetZBDstDir();
            string strHelpPath = strZBDir + "\\帮助.html";
            WebMain.Navigate(strHelpPath);
        }

        /// <summary>
        /// Clicks on nodes drawn in disabledNodeColor are ignored, and so are all clicks while
        /// m_Timer is off. A node's Name maps to its page path. If that page is already shown,
        /// compared by file name without extension, the node's Tag text is passed to the page's
        /// testAlert script. Otherwise the page input is saved and the browser moves to the new
        /// page. Tag must be non-null here.
        /// </summary>
        private void tvwZBFile_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null)
            {
                if (e.Node.ForeColor == disabledNodeColor)
                {
                    return;
                }
            }

            if (!m_Timer.Enabled) return;
            if (!string.IsNullOrEmpty(e.Node.Name.ToString()))
            {
                string strHtmlPath = ZBTools.BLL.FileBLL.GetZBDstUrlPath(e.Node.Name.ToString());
                string strCurrentDisPlayHtml = string.Empty;
                string strTreeHtmlName = string.Empty;
                if (!string.IsNullOrEmpty(WebMain.Url.ToString()))
                    strCurrentDisPlayHtml = System.IO.Path.GetFileNameWithoutExtension(WebMain.Url.ToString());
                strTreeHtmlName = System.IO.Path.GetFileNameWithoutExtension(strHtmlPath);
                string strShowMsg = string.Empty;
                strShowMsg = e.Node.Tag.ToString();
                if (strTreeHtmlName.Equals(strCurrentDisPlayHtml))
                {
                    if (!string.IsNullOrEmpty(strShowMsg))
                        WebMain.Document.InvokeScript("testAlert", new string[] { strShowMsg });
                }
                else
                {
                    SaveHtmlInput();
                    WebMain.Navigate(strHtmlPath);
                }
            }
        }

        /// <summary>
        /// Selecting a node that has children also expands it.
        /// </summary>
        private void tvwZBFile_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Nodes.Count > 0)
            {
                e.Node.Expand();
            }
        }

        /// <summary>
        /// Gives the left bar accordion behaviour. A left click on a group caption (outside its
        /// expand button) toggles that group, records its name and intended state in curName and
        /// curState, and then collapses every other group. The recorded state is what the
        /// GroupCollapsed and GroupExpanded handlers enforce.
        /// </summary>
        private void navBarCtrl_Left_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                DevExpress.XtraNavBar.NavBarControl view = sender as DevExpress.XtraNavBar.NavBarControl;
                DevExpress.XtraNavBar.NavBarHitInfo info = view.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
                if (info.InGroupCaption && !info.InExpandButton)
                {
                    foreach (DevExpress.XtraNavBar.NavBarGroup group in this.navBarCtrl_Left.Groups)
                    {
                        if (info.Group.Name == group.Name)
                        {
                            curName = group.Name;
                            if (group.Expanded)
                            {
                                curState = "collapse";
                            }
                            else
                            {
                                curState = "expand"; ;
                            }
                            group.Expanded = !group.Expanded;
                        }
                    }
                    foreach (DevExpress.XtraNavBar.NavBarGroup group in this.navBarCtrl_Left.Groups)
                    {
                        if (curName != group.Name)
                        {
                            group.Expanded = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows a hand cursor over group captions, except over the group button.
        /// </summary>
        private void navBarCtrl_Left_MouseMove(object sender, MouseEventArgs e)
        {
            DevExpress.XtraNavBar.NavBarControl view = sender as DevExpress.XtraNavBar.NavBarControl;
            DevExpress.XtraNavBar.NavBarHitInfo info = view.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (info.InGroupCaption && !info.InGroupButton)
                this.Cursor = System.Windows.Forms.Cursors.Hand;
            else
                this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// If the control collapses the group that MouseDown last marked "expand", it is reopened,
        /// so the state chosen there is kept.
        /// </summary>
        private void navBarCtrl_Left_GroupCollapsed(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
        {
            if (curName == e.Group.Name && curState == "expand")
            {
                e.Group.Expanded = true;
            }
        }

        /// <summary>
        /// The reverse of GroupCollapsed: a group marked "collapse" is closed again if the control
        /// expands it.
        /// </summary>
        private void navBarCtrl_Left_GroupExpanded(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
        {
            if (curName == e.Group.Name && curState == "collapse")
            {
                e.Group.Expanded = false;
            }
        }

        /// <summary>
        /// The current page's data is pulled through the SerialData script and stored through
        /// SerialValueToXml before navigating. Any exception there, such as a page without that
        /// script, is ignored. The data is collected even when m_Timer is off and navigation is
        /// then skipped.
        /// </summary>
        private void navBarItemBaseInfo_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (null != g_htmlDoc)
            {
                try
                {
                    string strParams = g_htmlDoc.InvokeScript("SerialData").ToString();
                    SerialValueToXml(strParams);
                }
                catch (Exception)
                {
                }
            }
            if (!m_Timer.Enabled) return;
            WebMain.Navigate(g_strWebRoot + "\\基本信息.html");
        }

        /// <summary>
        /// Same save-then-navigate pattern as the base-information link, but it first requires a
        /// saved project and then opens pdf.html.
        /// </summary>
        private void navBarItemSign_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (!CheckProjectBeSaved()) return;
            if (null != g_htmlDoc)
            {
                try
                {
                    string strParams = g_htmlDoc.InvokeScript("SerialData").ToString();
                    SerialValueToXml(strParams);
                }
                catch (Exception)
                {
                }
            }
            if (!m_Timer.Enabled) return;
            WebMain.Navigate(g_strWebRoot + "\\pdf.html");
        }

        /// <summary>
        /// Same pattern again for the check page. CheckProjectBeSaved must pass before the data is
        /// pulled and error.html is opened.
        /// </summary>
        private void navbarItemCheck_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            if (!CheckProjectBeSaved()) return;
            if (null != g_htmlDoc)
            {
                try
                {
                    string strParams = g_htmlDoc.InvokeScript("SerialData").ToString();
                    SerialValueToXml(strParams);
                }
                catch (Exception)
                {
                }
            }
            if (!m_Timer.Enabled) return;
            WebMain.Navigate(g_strWebRoot + "\\error.html");
        }

        /// <summary>
        /// Sends the JSON from GetErrorJson to the page with the same two-input handoff used by
        /// OnGetZBBaseInfo, this time with the "InitError" command. It requires g_htmlDoc and both
        /// hidden inputs to be set already.
        /// </summary>
        private void InitErrorHtml()
        {
            string strJson = GetErrorJson();
            g_Text_AcadTxt.SetAttribute("value", strJson);
            g_Text_AcadCmd.SetAttribute("value", "InitError");
            g_htmlDoc.InvokeScript("InitError");
        }

    }

}
