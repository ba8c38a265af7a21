/*
 * Checks a project for problems before packaging, and builds the tender PDF with an extra chapter
 * inserted. GetErrorJson collects page errors from ValidateAllPage, then adds its own checks:
 * signed PDFs, the deposit letter, the USB key and the answer document. These go into five
 * parallel lists, and only entries flagged as errors are turned into a JSON table.
 * InsertPriceListPDF cuts the generated PDF before the chapter-eight heading with ExtractPages and
 * puts the chapter-seven PDF between the halves. MergePDF then writes one numbered file that keeps
 * the source bookmarks, and that file replaces the original. The other handlers run the
 * save-reminder timer, navigation and the help manual.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using Newtonsoft.Json;
using System.Data;
using ZBTools.BLL;
using ZBTools;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using iTextSharp.text;

namespace ZBTools
{
    public partial class ZBFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 审核是否有错误
        //获取错误json
        private string GetErrorJson()
        {
            // Each row becomes one object in the JSON array that Json.NET makes from a DataTable,
            // with these five columns as keys.
            DataTable _dtable = new DataTable("json");
            _dtable.Columns.Add("strUrl", typeof(string));
            _dtable.Columns.Add("strName", typeof(string));
            _dtable.Columns.Add("strError", typeof(string));
            _dtable.Columns.Add("strType", typeof(string));
            _dtable.Columns.Add("strContent", typeof(string));

            // The five lists run in parallel: index i in each describes the same problem, so every
            // Add below must be made to all five together.
            ArrayList listpagename = new System.Collections.ArrayList();
            ArrayList listpageurl = new System.Collections.ArrayList();
            ArrayList listpageerror = new System.Collections.ArrayList();
            ArrayList listtype = new System.Collections.ArrayList();
            ArrayList listcontent = new System.Collections.ArrayList();

            //检测各页面是否存在错误
            ValidateAllPage(ref listpagename, ref listpageurl, ref listpageerror, ref listtype, ref listcontent);

            string strZBPdfFile = Path.Combine(g_strPrjDir, @"zip\招标文件文字部分.pdf");
            string strBZJPdfFile = Path.Combine(g_strPrjDir, @"zip\保证金委托书.pdf");

            //检测是否有电子签章
            if (!File.Exists(strZBPdfFile))
            {
                listpagename.Add("招标文件");
                listpageurl.Add("pdf.html");
                listpageerror.Add("1");
                listtype.Add("错误");
                listcontent.Add("招标文件尚未生成电子签章PDF文件");
            }
            else
            {
                // The viewer control is opened, asked for its signature count and closed again
                // before the next file is checked. A file that exists but has no signature gives a
                // different message from a missing file.
                axPDF.WebOpenLocalFile(strZBPdfFile);
                bool sign = (this.axPDF.SignatureCount() > 0);
                axPDF.WebClose();

                if (!sign)
                {
                    listpagename.Add("招标文件");
                    listpageurl.Add("pdf.html");
                    listpageerror.Add("1");
                    listtype.Add("错误");
                    listcontent.Add("招标文件尚未进行有效的电子签章");
                }
            }
            ArrayList listconname = new System.Collections.ArrayList();
            ArrayList listconvalue = new System.Collections.ArrayList();

            SplitSeralValue(SerialValueFromXml(), ref listconname, ref listconvalue);

            // CompareTo returns 0 only when the configured value is exactly "1". Only then are the
            // deposit letter and the USB key checked; otherwise both checks are skipped.
            if (0 == CommonBLL.GetValue(listconname, listconvalue, "投标保证金是否委托代收代退").CompareTo("1"))
            {
                //检测保证金委托书是否生成
                if (!File.Exists(strBZJPdfFile))
                {
                    listpagename.Add("保证金委托书");
                    listpageurl.Add("pdf.html");
                    listpageerror.Add("1");
                    listtype.Add("错误");
                    listcontent.Add("保证金委托书尚未生成电子签章PDF文件");
                }
                else
                {
                    axPDF.WebOpenLocalFile(strBZJPdfFile);
                    bool sign2 = (this.axPDF.SignatureCount() > 0);
                    axPDF.WebClose();
                    if (!sign2)
                    {
                        listpagename.Add("保证金委托书");
                        listpageurl.Add("pdf.html");
                        listpageerror.Add("1");
                        listtype.Add("错误");
                        listcontent.Add("保证金委托书尚未进行有效的电子签章");
                    }
                }

                // The form's window handle is passed to the key check as a 64-bit number.
                Int64 handle = this.Handle.ToInt64();

                if (UsbKeyBLL.ValidJscaUsbKey(handle))
                {
                    // Before the cut-off day written here, this key type gives only a warning;
                    // from then on it is an error, and GetErrorJson still lists it in the same
                    // way.
                    if (DateTime.Now <= new DateTime(2020,12,31))
                    {
                        listpagename.Add("加密锁");
                        listpageurl.Add("基本信息.html");
                        listpageerror.Add("1");
                        listtype.Add("警告");
                        listcontent.Add("当前加密锁为【江苏CA锁】，将在2020年12月31日停止使用，无法制作招标、投标文件。请还未办理国信CA新锁（银色外壳）的用户尽快办理！");
                    }
                    else
                    {
                        listpagename.Add("加密锁");
                        listpageurl.Add("基本信息.html");
                        listpageerror.Add("1");
                        listtype.Add("错误");
                        listcontent.Add("原【江苏CA锁】和【国信CA老锁（蓝色外壳）】已于2020年12月31日停止使用，请使用【国信CA新锁（银色外壳）！】");
                    }
                    
                }
            }

            string strDysmFile = Path.Combine(g_strPrjDir, @"zip\答疑说明文件.pdf");
            // The answer-explanation PDF is required only once the current version number is above
            // zero, so a first version is never checked for it.
            if (g_nCurrentVersion > 0)
            {
                if (!File.Exists(strDysmFile))
                {
                    listpagename.Add("答疑说明文件");
                    listpageurl.Add("dysm.html");
                    listpageerror.Add("1");
                    listtype.Add("错误");
                    listcontent.Add("尚未生成答疑说明PDF文件");
                }
            }

            // Only entries whose error field parses above zero become rows. Every entry added in
            // this method uses "1", so all of them are kept.
            for (int i = 0; i < listpagename.Count; i++)
            {
                if (System.Convert.ToInt32(listpageerror[i]) > 0)
                {
                    DataRow _drow = _dtable.NewRow();
                    _drow["strUrl"] = listpageurl[i].ToString();
                    _drow["strName"] = listpagename[i].ToString();
                    _drow["strError"] = listpageerror[i].ToString();
                    // Type and content are set only when their lists reach index i; otherwise
                    // those cells stay empty (DBNull) and are serialized that way.
                    if(listtype.Count > i)
                        _drow["strType"] = listtype[i].ToString();
                    if (listcontent.Count > i)
                        _drow["strContent"] = listcontent[i].ToString();
                    _dtable.Rows.Add(_drow);
                }
            }

            string jsonString_request = JsonConvert.SerializeObject(_dtable);

            return jsonString_request;
        }
        #endregion

        #region 引用
        private void navbarItemGenerate_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            // Generating needs a project directory, so an unsaved project is saved first or the
            // click is dropped.
            if (!CheckProjectBeSaved())
                return;

            // The current HTML inputs are stored before the build page is loaded, so the build
            // sees the latest edits.
            SaveHtmlInput();

            WebMain.Navigate(g_strWebRoot + "\\buildfile.html");
        }
        #endregion


        private void WebMain_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
        }

        #region 保存项目前引用
        private bool CheckProjectBeSaved()
        {
            if (string.IsNullOrEmpty(g_strPrjDir))
            {
                // Answering Yes runs the save handler and returns true without checking
                // g_strPrjDir again; No cancels the caller's action.
                DialogResult _diaRes = MessageBox.Show("需要先保存项目，现在保存并继续吗？", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (_diaRes == DialogResult.Yes)
                {
                    bSave_ItemClick(null, null);
                    return true;
                }
                else
                    return false;
            }
            return true;
        }
        #endregion

        private void navBarItemUserPlat_LinkClicked(object sender, NavBarLinkEventArgs e)
        {
            WebMain.Navigate("http://njggzy.nanjing.gov.cn/njhy/HuiYuanHomeIn/login_07.aspx");
        }

        private void splitContainerControl1_SizeChanged(object sender, EventArgs e)
        {

        }

        private void barButtonItem6_ItemClick(object sender, ItemClickEventArgs e)
        {
        }

        private void ZBFrm_Shown(object sender, EventArgs e)
        {
            // Setting TopMost on and then off brings the form to the front once, without keeping
            // it above other windows.
            TopMost = true;
            TopMost = false;
        }

        #region 定时提示面板
        private void m_Timer_Remind_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while DoSaveRemind runs, so further ticks cannot stack up. It
            // is restarted afterwards with the same interval.
            m_Timer_Remind.Enabled = false;
            DoSaveRemind();
            m_Timer_Remind.Enabled = true;
        }


        private void chkEnableRemind_EditValueChanged(object sender, EventArgs e)
        {
            // The check box value is stored as text, and bool.Parse reads it back the same way
            // below.
            ConfigAppSettings.SetValue("EnableSaveRemind", chkEnableRemind.EditValue + "");

            if (bool.Parse(chkEnableRemind.EditValue + ""))
            {
                // Minutes are turned into milliseconds: the default 15 gives 15 × 60 × 1000 =
                // 900000.
                m_Timer_Remind.Interval = int.Parse(GetRemindTime()) * 60 * 1000;
                m_Timer_Remind.Enabled = true;
            }
            else
            {
                m_Timer_Remind.Enabled = false;
            }
        }

        // The minutes typed in 提醒间隔.
        private string GetRemindTime()
        {
            string strRemindTime = txtRemindTime.EditValue + "";
            // An empty box or a value below 1 falls back to "15". Text that is not a number makes
            // int.Parse throw.
            if (string.IsNullOrEmpty(strRemindTime))
                strRemindTime = "15";
            if (int.Parse(strRemindTime) < 1)
                strRemindTime = "15";
            return strRemindTime;
        }

        private void txtRemindTime_EditValueChanged(object sender, EventArgs e)
        {
            string strRemindTime = GetRemindTime();

            // The interval is saved even when reminders are off; the running timer is changed only
            // when they are on.
            ConfigAppSettings.SetValue("SaveRemindTime", strRemindTime);
            if (bool.Parse(chkEnableRemind.EditValue + ""))
            {
                m_Timer_Remind.Interval = int.Parse(strRemindTime) * 60 * 1000;
            }
        }
        #endregion

        #region 判断锁类型
        private CommonBLL.KeyType GetKeyType()
        {
            // Every call gets the same key type, whatever is plugged in.
            return CommonBLL.KeyType.CA锁;
        }
        #endregion

        //修改pagerurl
        private string PageUrl_Trans(string strXpdf,string strZHZ)
        {
            // Text with no '|', or with '|' only at index 0, is returned unchanged.
            if (strXpdf.IndexOf('|') <= 0)
                return strXpdf;

            string strPdf = string.Empty;

            // Each part has the form "[tag=value]page". For example, "[a=1]x.html|[a=2]y.html"
            // with strZHZ "2" becomes "a=2]y.html", then "a=2" and "y.html", then value "2", so
            // "y.html" is returned. When no value matches, the result is an empty string.
            string[] splitPdf = strXpdf.Split('|');
            for (int i = 0; i < splitPdf.Length; i++)
            {
                string strTemp = splitPdf[i].Replace("[","");
                string[] split_string = strTemp.Split(']');
                if (split_string.Length < 2)
                    continue;

                string strCompare = split_string[0];
                string[] split_compare = strCompare.Split('=');
                if (split_compare.Length < 2)
                    continue;

                string s_tag = split_compare[0];
                string s_value = split_compare[1];
                string s_pageurl = split_string[1];

                if (0 == strZHZ.CompareTo(s_value))
                {
                    strPdf = s_pageurl; 
                    break;
                }
            }

            return strPdf;
        }

        #region 从PDF中获取配置页面
        public void ExtractPages(string sourcePdfPath, string outputPdfPath, int startPage, int endPage)
        {
            PdfReader reader = null;
            Document document = null;
            PdfCopy pdfCpy = null;
            PdfImportedPage page = null;
            try
            {
                // Pages startPage through endPage are copied, both ends included, with 1 as the
                // first page. The output page size is taken from startPage only.
                reader = new PdfReader(sourcePdfPath);

                //创建要输出的PDF文件名称对象
                document = new Document(reader.GetPageSizeWithRotation(startPage));
                //实例化PdfCopy赋值对象,将要输出的PDF文件对象和初始他的对象指定一个输出流
                pdfCpy = new PdfCopy(document, new FileStream(outputPdfPath, FileMode.Create));
                //打开要创建的PDF文件对象
                document.Open();

                //逐页添加
                for (int i = startPage; i <= endPage; i++)
                {
                    //得到要插入的目标也
                    page = pdfCpy.GetImportedPage(reader, i);
                    //将要插入的页添加到要输出的PDF文件对象中
                    pdfCpy.AddPage(page);
                }
                //关闭对象
                document.Close();
                //关闭要输出的PDF文件对象
                reader.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 合并PDF
        /// <summary> 
		/// 把输入流中的pdf文件合并后写入输出流
		/// </summary> 
		/// <param name="documents">要合并的pdf流集合</param> 
		/// <param name="outputStream">合并后的pdfwriter</param> 
		/// <param name="startPageNum">开始页码</param> 
		public void MergePDF(List<PdfReader> documents, Stream outputStream, int startPageNum, string strSourcePdf)
        {
            PdfReader reader = null;

            int currentPageNumber = 0;
            int pageOffset = 0;
            int pageRotation = 0;
            List<System.util.INullValueDictionary<string, object>> masterBookmarks = new List<System.util.INullValueDictionary<string, object>>();

            // Bookmarks come only from strSourcePdf; the readers in documents contribute pages but no
            // bookmarks. A bookmark to a page past the first reader's pages moves on by the pages
            // the readers add to strSourcePdf's (the chapter-seven file between its two halves).
            reader = new PdfReader(strSourcePdf);
            // Named destinations are turned into explicit page references so that the bookmark
            // page numbers below can be shifted.
            reader.ConsolidateNamedDestinations();

            // define how many pages are in this document 
            currentPageNumber = reader.NumberOfPages;

            // define bookmarsk to this document 
            IList<System.util.INullValueDictionary<
                 string, object>> bookmarKlist = SimpleBookmark.GetBookmark(reader);
            // nInserted is the number of pages the readers have beyond the source. For example, a
            // source of 100 pages split into 60 and 40, with a 10-page chapter between them, gives
            // 110 − 100 = 10, so bookmarks on pages 61 to 100 move to 71 to 110. When the only
            // reader is the source itself, the shift is 0.
            int nInserted = -currentPageNumber;
            foreach (PdfReader added in documents)
                nInserted += added.NumberOfPages;
            // documents[0] must exist; an empty list would throw here before anything is written.
            SimpleBookmark.ShiftPageNumbers(bookmarKlist, nInserted, new int[] { documents[0].NumberOfPages + 1, currentPageNumber });
            pageOffset += currentPageNumber;
            if (bookmarKlist != null)
            {
                masterBookmarks.AddRange(bookmarKlist);
            }



            reader.Close();



            // The stream is checked only after the bookmarks have been read, so a bad stream still
            // costs one pass over the source file.
            if (outputStream == null || !outputStream.CanWrite)
            {
                throw new Exception("Output Stream is null or readonly.");
            }

            Document doc = null;


            try
            {
                // The footer font is loaded from the Windows fonts folder; where that file is absent
                // the numbers (digits only) use Helvetica, built into iTextSharp.
                BaseFont baseFont = File.Exists(@"C:\WINDOWS\Fonts\SIMFANG.TTF") ? BaseFont.CreateFont(@"C:\WINDOWS\Fonts\SIMFANG.TTF", "Identity-H", false)
                                                                                 : BaseFont.CreateFont(BaseFont.HELVETICA, BaseFont.WINANSI, false);
                // The footer uses an 8-point font.
                iTextSharp.text.Font font = new iTextSharp.text.Font(baseFont, 8);

                int i = 0;
                doc = new Document();
                PdfWriter writer = PdfWriter.GetInstance(doc, outputStream);
                // The collected source bookmarks become the output outline, with page numbers
                // already fitted to the merged page order.
                writer.Outlines = masterBookmarks;

                // A FileStream is closed when the document closes; any other stream is left open
                // for the caller.
                if (outputStream.GetType() == typeof(FileStream))
                {
                    writer.CloseStream = true;
                }
                else
                {
                    writer.CloseStream = false;
                }

                doc.Open();
                PdfContentByte cb = writer.DirectContent;

                foreach (PdfReader reader_foreach in documents)
                {

                    int iPageCount = reader_foreach.NumberOfPages;
                    for (int page = 1; page <= iPageCount; page++)
                    {
                        i = i + 1;

                        // The page size is set before NewPage so that each output page takes the
                        // size of the page being copied.
                        doc.SetPageSize(reader_foreach.GetPageSizeWithRotation(page));
                        doc.NewPage();
                        PdfImportedPage importedPage = writer.GetImportedPage(reader_foreach, page);
                        pageRotation = reader_foreach.GetPageRotation(page);
                        // A rotated page is turned onto its rotated size, as a viewer shows it.
                        if (pageRotation == 90)
                            cb.AddTemplate(importedPage, 0, -1f, 1f, 0, 0, doc.PageSize.Height);
                        else if (pageRotation == 180)
                            cb.AddTemplate(importedPage, -1f, 0, 0, -1f, doc.PageSize.Width, doc.PageSize.Height);
                        else if (pageRotation == 270)
                            cb.AddTemplate(importedPage, 0, 1f, -1f, 0, doc.PageSize.Width, 0);
                        else
                            cb.AddTemplate(importedPage, 0, 0);
                        // i counts pages across all readers. Pages after the first startPageNum
                        // get a centered number, writer.PageNumber − startPageNum. With the 0
                        // passed by InsertPriceListPDF, every page shows its own page number.
                        if (i > startPageNum)
                        {
                            Phrase footer = new Phrase("" + (writer.PageNumber - startPageNum + "") + "", font);
                            ColumnText.ShowTextAligned(writer.DirectContent,
                                    iTextSharp.text.Element.ALIGN_CENTER, footer,
                                    (doc.PageSize.Width / 2), doc.Bottom, 0);
                        }
                    }
                }
            }
            finally
            {
                if (outputStream != null)
                {
                    // The stream is flushed before the document is closed; with CloseStream set,
                    // closing the document also closes the file.
                    outputStream.Flush();
                }

                if (doc != null)
                {
                    doc.Close();
                }
            }
        }
        #endregion

        #region 特殊章节处理

        private bool InsertPriceListPDF(string strDstPdf,bool bNeedMerge)
        {
            try
            {
                int totalPageCount = 0;
                List<string> docCollection = new List<string>();
                string Doc01 = Path.Combine(g_strPrjDir, @"pdf\招标文件文字部分.pdf");
                string strDir = Path.GetDirectoryName(Doc01);
                // Doc01 is created again later, either by copying the source or by the merge, so
                // any old copy is removed first.
                if (!Directory.Exists(Doc01))
                    Directory.CreateDirectory(strDir);
                if (File.Exists(Doc01))
                    File.Delete(Doc01);

                string strFilenameA = Path.Combine(g_strPrjDir, @"pdf\part1.pdf");
                string strFilenameB = Path.Combine(g_strPrjDir, @"pdf\part2.pdf");
                string strFilenameC = Path.Combine(g_strPrjDir, @"pdf\第七章发包人提供的资料自拟文档.pdf");

                if (bNeedMerge)
                {
                    int nDYJYLocPage = 0;
                    PdfReader _reader = new PdfReader(strDstPdf);
                    int _sumpage = _reader.NumberOfPages;
                    int test_num = 0;
                    // The search starts at page 50 and stops at the first page containing the
                    // chapter-eight heading. A file shorter than 50 pages is never split.
                    for (int i = 50; i < _reader.NumberOfPages + 1; i++)
                    {
                        string _content = PdfTextExtractor.GetTextFromPage(_reader, i);
                        if (_content.Contains("第八章  投标文件格式"))
                        {
                            nDYJYLocPage = i;
                            test_num = test_num + 1;
                            break;
                        }
                    }
                    _reader.Close();
                    // The split point is the page before the heading. For example, a heading on
                    // page 73 gives part1 pages 1 to 72 and part2 pages 73 to the end. With no
                    // heading found, the value becomes −1 and no split is made.
                    nDYJYLocPage -= 1;

                    if (test_num > 1)
                    {
                        System.Windows.Forms.MessageBox.Show("第七章发包人提供的资料自拟文档PDF插入定位可能有错误！请预览完后仔细检查！");
                    }

                    if (nDYJYLocPage>0)
                    {
                        // The split is made only when the chapter-seven PDF exists; otherwise the
                        // document falls through to the single-file path below.
                        if (File.Exists(strFilenameC))
                        {
                            if (File.Exists(strFilenameA))
                                File.Delete(strFilenameA);
                            if (File.Exists(strFilenameB))
                                File.Delete(strFilenameB);

                            ExtractPages(strDstPdf, strFilenameA, 1, nDYJYLocPage);
                            ExtractPages(strDstPdf, strFilenameB, nDYJYLocPage + 1, _sumpage);
                            // This order puts the chapter-seven pages between the two halves, and
                            // MergePDF's bookmark shift relies on it.
                            docCollection.Add(strFilenameA);
                            docCollection.Add(strFilenameC);
                            docCollection.Add(strFilenameB);
                        }
                    }
                }
                // Also when no place was found (the deposit letter has no chapter eight), so Doc01 exists below.
                if (docCollection.Count == 0)
                {
                    // The single-file path still goes through MergePDF, so the output gains
                    // page-number footers and keeps its bookmarks with a shift of 0.
                    File.Copy(strDstPdf, Doc01, true);
                    docCollection.Add(Doc01);
                }
                
                if (docCollection != null && docCollection.Count > 0)
                {
                    List<PdfReader> readers_add = new List<PdfReader>();
                    foreach (string _doc in docCollection)
                    {
                        using (FileStream fs = new FileStream(_doc, FileMode.Open, FileAccess.Read))
                        {
                            PdfReader reader = new PdfReader(fs);
                            // totalPageCount is summed here but not read again in this method.
                            totalPageCount += reader.NumberOfPages;
                            readers_add.Add(reader);
                        }
                    }

                    using (FileStream fsOutput = new FileStream(Doc01, FileMode.Create))
                    {
                        // strDstPdf is passed as the bookmark source: its bookmarks are shifted
                        // onto the merged page order.
                        MergePDF(readers_add, fsOutput, 0, strDstPdf);
                    }
                }

                // The merged Doc01 overwrites the input file, so callers keep using strDstPdf as
                // the path of the finished PDF. The split parts are then deleted.
                File.Copy(Doc01, strDstPdf, true);
                if (File.Exists(strFilenameA))
                    File.Delete(strFilenameA);
                if (File.Exists(strFilenameB))
                    File.Delete(strFilenameB);

                return true;
            }
            catch
            {
                // Any failure in the split, the merge or the file copies ends here with one
                // message and false, and the exception is not kept.
                MessageBox.Show("生成招标文件PDF错误！请重试");
                return false;
            }
        }
        #endregion

        #region 查看操作手册
        private void btnHelpDoc_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The manual is looked for next to the running executable and shown in the signing
            // dialog's PDF viewer.
            string strDir = Path.GetDirectoryName(Application.ExecutablePath);
            string strManualPdf = Path.Combine(strDir, @"全过程招标文件制作工具操作手册.pdf");
            FrmSign dlg = new FrmSign();
            dlg.SetPdf(strManualPdf);
            dlg.ShowDialog(this);
        }
        #endregion

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here; everything else is released by the base form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
