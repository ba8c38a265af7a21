/*
 * Runs the document-generation steps started from a progress-bar window. One step fills a Word
 * template for the project, and the others turn uploaded chapter Word files into PDFs in the
 * project's pdf folder. Each step receives the FrmProgressBar and sets its message. It signals
 * completion by setting CurrentValue to 100, or reports failure by throwing. PDF conversion goes
 * through a nested PDFHelper that wraps ZBTools.Helper.PDFHelper and records the outcome, progress
 * and elapsed time in shared static fields.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml;

namespace ZBTools
{
    public partial class ZBFrm
    {
        #region 生成PDF的状态

        // 由 PDFHelper.MSWord2PDF 设置，生成PDF的进度循环读取
        private static volatile bool converterOk = false;
        private static volatile bool fail = false;
        private static volatile int status = 0;
        private static int lastStatus = 0;
        /// <summary>
        /// Elapsed time of the last Word conversion, truncated to whole seconds by MSWord2PDF.
        /// </summary>
        private static TimeSpan time = TimeSpan.Zero;

        /// <summary>
        /// ZBFrm 中的 PDFHelper：转换交给 ZBTools.Helper.PDFHelper，同时记下进度(status)、用时(time)，
        /// 结束时置 converterOk，失败时置 fail
        /// </summary>
        private static class PDFHelper
        {
            public static bool MSWord2PDF(string strWord, string strPdf)
            {
                DateTime tStart = DateTime.Now;
                bool bOk = false;
                // Resets fail, status and time before converting, so a reader does not see the
                // previous run's values while this run is in progress.
                fail = false;
                status = 0;
                time = TimeSpan.Zero;
                try
                {
                    bOk = ZBTools.Helper.PDFHelper.MSWord2PDF(strWord, strPdf);
                }
                finally
                {
                    // This runs even when the inner conversion throws: bOk then stays false, so
                    // fail becomes true and status becomes 100, while the exception still reaches
                    // the caller. For example, 3.7 seconds is recorded as 3 seconds.
                    time = TimeSpan.FromSeconds((int)(DateTime.Now - tStart).TotalSeconds);
                    fail = !bOk;
                    status = 100;
                    converterOk = true;
                }
                return bOk;
            }

            public static void Jpg2PDF(string strJpg, string strPdf)
            {
                ZBTools.Helper.PDFHelper.Jpg2PDF(strJpg, strPdf);
            }
        }

        #endregion

        #region 导出WORD

        /// <summary>
        /// 把 g_strMakingPDF 对应的模板填入项目的WORD文件，同 OnMakePDF 转换前所做
        /// </summary>
        private void ProgressBarExportWord(FrmProgressBar ctrl)
        {
            ctrl.Info = "正在生成WORD文件...";
            XmlNode nItem = null;
            // Takes the first item whose pdf attribute equals g_strMakingPDF and ignores any later
            // matches.
            foreach (XmlNode nItemTmp in g_strXmlPrj.SelectNodes(@"lantenia/fileinfo/item[@pdf]"))
            {
                if (XmlTools.XmlHelper.GetAttributeInnerTxt(nItemTmp, "pdf") == g_strMakingPDF)
                {
                    nItem = nItemTmp;
                    break;
                }
            }
            // With no matching item the method returns quietly, without an error and without
            // setting CurrentValue to 100.
            if (null == nItem)
                return;

            // The same translated relative path names the template under the web root and the
            // filled copy under the project directory.
            string strXpdf = Xpdf_Trans(XmlTools.XmlHelper.GetAttributeInnerTxt(nItem, "xpdf"));
            string strSrcWord = Path.Combine(g_strWebRoot, strXpdf);
            string strDstWord = Path.Combine(g_strPrjDir, strXpdf);

            ArrayList arrName = new ArrayList();
            ArrayList arrValue = new ArrayList();
            // Fills the parallel name and value lists from the project's serial value XML; both
            // lists are then passed by ref to the template filler.
            SplitSeralValue(SerialValueFromXml(), ref arrName, ref arrValue);
            // An empty result leaves only the unfilled template copy: a failure, not a Word file to
            // export.
            if (string.IsNullOrEmpty(GetZBOrDYDocFile(strSrcWord, strDstWord, ref arrName, ref arrValue)))
                throw new Exception("未上传第四章合同自拟文本！");
            ctrl.CurrentValue = 100;
        }

        #endregion

        #region 上传WORD后生成PDF

        /// <summary>
        /// Each wrapper fixes one chapter name, which must match the .doc under word\ and becomes
        /// the .pdf under pdf\.
        /// </summary>
        private void ProgressBarContractFile(FrmProgressBar ctrl) { ChapterWord2PDF(ctrl, "第四章合同条款及格式自拟"); }
        private void ProgressBarContractSpecialFile(FrmProgressBar ctrl) { ChapterWord2PDF(ctrl, "第四章合同条款及格式示范文本专用条款"); }
        private void ProgressBarFBRQTYQFile(FrmProgressBar ctrl) { ChapterWord2PDF(ctrl, "第六章发包人其他要求自拟文档"); }
        private void ProgressBarFBRYQFJQDFile(FrmProgressBar ctrl) { ChapterWord2PDF(ctrl, "第六章发包人要求附件清单自拟文档"); }
        private void ProgressBarZDSSJZCFile(FrmProgressBar ctrl) { ChapterWord2PDF(ctrl, "第八章商务标近年发生的重大诉讼及仲裁情况范本格式"); }
        private void ProgressBarXCJXMQKFile(FrmProgressBar ctrl) { ChapterWord2PDF(ctrl, "第八章商务标正在实施和新承接的项目情况表范本格式"); }
        private void ProgressBarNTRBZBXMFile(FrmProgressBar ctrl) { ChapterWord2PDF(ctrl, "第八章商务标拟投入本招标项目的主要施工机械设备情况表范本格式"); }
        private void ProgressBarXHFZCXGZHFile(FrmProgressBar ctrl) { ChapterWord2PDF(ctrl, "第八章商务标企业或工程总承包项目经理等人员的行贿犯罪查询告知函范本格式"); }
        private void ProgressBarOtherEconmicFile(FrmProgressBar ctrl) { ChapterWord2PDF(ctrl, "第八章商务标其他资料范本格式"); }
        private void ProgressBarDYFile(FrmProgressBar ctrl) { ChapterWord2PDF(ctrl, "答疑说明文件自拟内容部分"); }

        /// <summary>
        /// 第七章可上传WORD或PDF：WORD转换为PDF，PDF原样复制
        /// </summary>
        private void ProgressBarFBRTGDCLFile(FrmProgressBar ctrl)
        {
            string strName = "第七章发包人提供的资料自拟文档";
            string strUpPdf = Path.Combine(g_strPrjDir, "word\\" + strName + ".pdf");
            // An uploaded PDF in the word folder takes precedence over a Word file and overwrites
            // any existing output. This branch sets neither Info nor CurrentValue.
            if (File.Exists(strUpPdf))
                File.Copy(strUpPdf, Path.Combine(g_strPrjDir, "pdf\\" + strName + ".pdf"), true);
            else
                ChapterWord2PDF(ctrl, strName);
        }

        /// <summary>
        /// word\名称.doc 转换为 pdf\名称.pdf，失败时抛出异常，由进度条窗口报告
        /// </summary>
        private void ChapterWord2PDF(FrmProgressBar ctrl, string strName)
        {
            ctrl.Info = "正在生成PDF文件...";
            string strPdf = Path.Combine(g_strPrjDir, "pdf\\" + strName + ".pdf");
            // Checks both the converter's result and whether the file exists, so a reported
            // success that produced no PDF still throws.
            if (!PDFHelper.MSWord2PDF(Path.Combine(g_strPrjDir, "word\\" + strName + ".doc"), strPdf) || !File.Exists(strPdf))
                throw new Exception(strName + ".pdf 生成失败");
            ctrl.CurrentValue = 100;
        }

        #endregion
    }
}
