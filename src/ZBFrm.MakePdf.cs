/*
 * Generates, exports, signs and deletes the project's PDF documents for the ZBFrm form. Each
 * document is an item element under lantenia/fileinfo in the project XML: its xpdf attribute names
 * a Word template under g_strWebRoot, and its pdf (or save) attribute names the output. YDWord
 * fills templates with the project's name/value pairs, and PDFHelper converts them or the shell
 * prints them. A batch run queues eligible items in three parallel lists and takes one per
 * m_TimerPDF tick, using an OnBatPDF.txt file as a busy flag and a list of Word process ids. A
 * second timer hooks the web page's ACAD_Btn and passes the serialized project data into the page.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors;
using System.Xml;
using System.IO;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Collections;
using System.Diagnostics;
using ZBTools.BLL;
using System.Data;
using System.Web.Services;
using ICSharpCode.SharpZipLib.Zip;
using System.Web;
using XmlTools;
namespace ZBTools
{
    public partial class ZBFrm : RibbonForm
    {
        #region VCSZID处理
        /// <summary>
        /// Deletes the generated 答疑说明文件 PDF under the project's zip folder and sets its "generated"
        /// value back to "0", so the stored flag matches the missing file.
        /// </summary>
        private void OnSetDYEditorUnlock()
        {
            string strZbFile = System.IO.Path.Combine(g_strPrjDir, @"zip\答疑说明文件.pdf");
            if (System.IO.File.Exists(strZbFile))
                System.IO.File.Delete(strZbFile);
            SetValueByDisplayName("答疑说明签章文件是否已生成", "0");
        }
        /// <summary>
        /// Same pattern as OnSetDYEditorUnlock for the 保证金委托书 PDF: removes the file if present and
        /// sets its "generated" value to "0".
        /// </summary>
        private void OnSetBZJEditorUnlock()
        {
            string strBZJFile = System.IO.Path.Combine(g_strPrjDir, @"zip\保证金委托书.pdf");
            if (System.IO.File.Exists(strBZJFile))
                System.IO.File.Delete(strBZJFile);
            SetValueByDisplayName("保证金委托书签章文件是否已生成", "0");
        }
        #endregion

        /// <summary>
        /// Copies each named PDF into a folder the user picks. strFileNames is '|'-separated, e.g.
        /// "a.pdf|b.pdf", and each name is resolved through GetPdfSavePath.
        /// </summary>
        private void OnExportZbPDF(string strFileNames)
        {
            saveDlg.Filter = "PDF文件(*.pdf)|*.pdf";

            // Cancelling the folder dialog ends the export with no message.
            if (DialogResult.OK != folderDialog.ShowDialog())
                return;

            string strExp = folderDialog.SelectedPath;


            string strErr = "";
            try
            {
                // Each name is matched by suffix against the item pdf attributes; names with no
                // item or no file on disk are skipped silently.
                string[] strAry = strFileNames.Split('|');
                if (null != strAry && strAry.Length > 0)
                {
                    int nCount = 0;
                    foreach (string str in strAry)
                    {
                        string strSrc = GetPdfSavePath(str);
                        if (!string.IsNullOrEmpty(strSrc) && File.Exists(strSrc))
                        {
                            // The destination keeps the bare name as given, and an existing file
                            // of that name is overwritten.
                            string strDst = strExp + "\\" + str;
                            File.Copy(strSrc, strDst, true);
                            nCount++;
                        }
                    }

                    // Reported as a failure only when not one file was copied; a partial export
                    // with some skipped names still counts as success.
                    if (nCount == 0)
                    {
                        strErr = "未导出任何PDF文件！";
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception stops the loop, so files copied before it stay in the folder while
                // the error message is shown.
                strErr = ex.Message;
            }

            if (!string.IsNullOrEmpty(strErr))
            {
                MessageBox.Show("导出PDF文件失败！" + strErr, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            MessageBox.Show("PDF文件已导出！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);

            return;
        }

        /// <summary>
        /// Starts the batch with an empty list of the Word processes it starts itself (print
        /// mode); the Word processes already running, or opened by the user, are not marked.
        /// </summary>
        private void MarkWordApp()
        {
            g_ArrMarkWordApp.Clear();
        }
        /// <summary>
        /// True while at least one running WINWORD process has an id recorded in g_ArrMarkWordApp;
        /// Word instances not recorded there are ignored.
        /// </summary>
        private bool HasNewWordApp()
        {
            int nCount = 0;

            // Word processes only (here and below): reading the name of any other process that
            // ends while the list is read throws.
            Process[] p = Process.GetProcessesByName("WINWORD");
            foreach (Process it in p)
            {
                // Case-insensitive comparison, so the name check holds whatever casing the process
                // list returns.
                if (0 == string.Compare(it.ProcessName, "WINWORD", true))
                {
                    if (g_ArrMarkWordApp.Contains(it.Id))
                    {
                        nCount++;
                    }
                }
            }

            return (nCount > 0);
        }
        /// <summary>
        /// Kills the WINWORD processes the batch started itself (print mode), not the user's own.
        /// </summary>
        private void KillNewWordApp()
        {
            Process[] p = Process.GetProcessesByName("WINWORD");
            foreach (Process it in p)
            {
                if (0 == string.Compare(it.ProcessName, "WINWORD", true))
                {
                    if (g_ArrMarkWordApp.Contains(it.Id))
                    {
                        // It may have exited, or be exiting, since it was listed.
                        try { it.Kill(); }
                        catch (InvalidOperationException) { }
                        catch (System.ComponentModel.Win32Exception) { }
                    }
                }
            }
        }

        /// <summary>
        /// Forgets every recorded Word id at the end of a batch so a later batch cannot wait for or
        /// kill those processes.
        /// </summary>
        private void UnMarkWordApp()
        {
            g_ArrMarkWordApp.Clear();
        }
        /// <summary>
        /// Polls up to 50 times at 40 ms, about 2 seconds, for the Word instances the batch started
        /// to exit, then kills whatever is left of them. The place argument is not used.
        /// </summary>
        private void WaitWordApp(string strWaitPlace)
        {
            int nx = 0;
            // Ends early as soon as none of the recorded Word processes is still running;
            // otherwise falls through after 50 sleeps to the kill below.
            for (nx = 0; nx < 50; nx++)
            {
                if (!HasNewWordApp())
                {
                    break;
                }

                System.Threading.Thread.Sleep(40);
            }

            KillNewWordApp();
        }
        /// <summary>
        /// Builds the batch queue from every project item that has a pdf attribute and starts
        /// m_TimerPDF to process it one item per tick via OnBatPDF_Step.
        /// </summary>
        private void OnBatPDF()
        {

            // WaitWordApp and KillNewWordApp end only the Word instances the batch starts itself.
            MarkWordApp();

            // The three lists are parallel: index i in each describes the same item (template
            // source, filled Word copy, target PDF), so they are always added to and removed from
            // together.
            g_ArrBatPDF_Xpdf.Clear();
            g_ArrBatPDF_XpdfDst.Clear();
            g_ArrBatPDF_PDF.Clear();

            // Batch outputs go into a sibling folder named after the project file plus "ydtmp~",
            // e.g. D:\work\demo.prj gives D:\work\demoydtmp~, the same folder GetProjectDir
            // returns.
            string strPrjTmpDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");

            XmlNodeList nItemList = g_strXmlPrj.SelectNodes(@"lantenia/fileinfo/item[@pdf]");
            XmlNode nItem = null;
            foreach (XmlNode nItemTmp in nItemList)
            {
                string strValid = XmlTools.XmlHelper.GetAttributeInnerTxt(nItemTmp, "up");

                string strXpdf = XmlTools.XmlHelper.GetAttributeInnerTxt(nItemTmp, "xpdf");
                string strPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(nItemTmp, "pdf");
                string strSignPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(nItemTmp, "signpdf");

                // Items whose up attribute is "1" or "2" are left out of the batch; any other
                // value, including empty, is queued.
                if (strValid.CompareTo("1") == 0 || 0 == strValid.CompareTo("2"))
                    continue;

                // Resolves a conditional xpdf list to one template name before paths are built;
                // see Xpdf_Trans.
                strXpdf = Xpdf_Trans(strXpdf);

                string strSrcWord = Path.Combine(g_strWebRoot, strXpdf);
                string strDstWord = Path.Combine(strPrjTmpDir, strXpdf);
                string strDstPdf = Path.Combine(strPrjTmpDir, strPdf);

                // Stale outputs are deleted for every item except the 商务标文件 bill, whose PDF is
                // built from other files by OnMakeQdPDF and not from a Word copy.
                if (strPdf.IndexOf(@"zip\商务标文件.pdf") < 0)
                {
                    if (File.Exists(strDstWord))
                        File.Delete(strDstWord);

                    if (File.Exists(strDstPdf))
                        File.Delete(strDstPdf);
                }

                g_ArrBatPDF_Xpdf.Add(strSrcWord);
                g_ArrBatPDF_XpdfDst.Add(strDstWord);
                g_ArrBatPDF_PDF.Add(strDstPdf);
            }

            // With nothing queued the progress window and timer are never started, so no
            // completion message appears.
            if (g_ArrBatPDF_PDF.Count > 0)
            {
                g_FrmProgress.SetTitle("批量生成PDF文件");
                g_FrmProgress.SetMessage("正在生成PDF文件......");
                // The range equals the item count and the position starts at 1, so the first
                // step's message reads "1/N".
                g_FrmProgress.SetRange(0, g_ArrBatPDF_PDF.Count);
                g_FrmProgress.SetPos(1);

                g_FrmProgress.g_FrmZB = this;
                g_FrmProgress.Show(this);
                // Removes a flag file left on disk by an earlier run; while it exists every timer
                // tick would skip OnBatPDF_Step and the batch would never start.
                ClearOnBatPDF_Flag();
                m_TimerPDF.Enabled = true;
            }
        }
        /// <summary>
        /// Processes the head of the batch queue, or finishes the batch when the queue is empty.
        /// Called only from m_TimerPDF_Tick when no busy flag file exists.
        /// </summary>
        private void OnBatPDF_Step()
        {
            // Empty queue: tear down in this order, clearing the flag and Word marks, closing
            // progress, stopping the timer, then reloading the current web page so it shows the
            // new PDFs.
            if (!(g_ArrBatPDF_PDF.Count > 0))
            {
                ClearOnBatPDF_Flag();
                UnMarkWordApp();
                g_FrmProgress.SetTitle("批量生成PDF文件完成");
                g_FrmProgress.SetMessage("生成PDF文件完成");
                g_FrmProgress.SetMoveNext();
                g_FrmProgress.SetClose();
                this.TopMost = false;
                m_TimerPDF.Enabled = false;
                WebMain.Navigate(WebMain.Url.ToString());
                MessageBox.Show(this, "PDF生成完毕", "PDF生成完毕", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Set the busy flag before touching Word so overlapping timer ticks skip this step;
            // every branch below clears it again, except the print path, whose printer callback
            // (prn_OnFileSaved) does.
            SetOnBatPDF_Flag();

            // Always works on index 0; an item is dequeued only after it is finished or dropped,
            // so a step that returns early leaves it at the head.
            string strSrc = g_ArrBatPDF_Xpdf[0].ToString();
            string strDst = g_ArrBatPDF_XpdfDst[0].ToString();
            string strPdf = g_ArrBatPDF_PDF[0].ToString();

            // Shows the current position before advancing it, so with three items the messages
            // read 1/3, 2/3, 3/3.
            g_FrmProgress.SetMessage(string.Format("正在生成PDF......( {0}/{1} )\r\n\r\n   {2}", g_FrmProgress.GetPos(), g_FrmProgress.GetMaxnum(), Path.GetFileName(strPdf)));
            g_FrmProgress.SetMoveNext();
            ArrayList arrName = new ArrayList();
            ArrayList arrValue = new ArrayList();
            // The name/value pairs are rebuilt from the current project XML on every step, so the
            // template fill uses the values as they are at that tick.
            SplitSeralValue(SerialValueFromXml(), ref arrName, ref arrValue);

            // The match position is above 0 because strPdf starts with the temp folder path; this
            // item is built by OnMakeQdPDF instead of Word and dequeued at once.
            if (strPdf.IndexOf(@"zip\商务标文件.pdf") > 0)
            {
                OnMakeQdPDF(@"zip\商务标文件.pdf");

                g_ArrBatPDF_Xpdf.RemoveAt(0);
                g_ArrBatPDF_XpdfDst.RemoveAt(0);
                g_ArrBatPDF_PDF.RemoveAt(0);

                ClearOnBatPDF_Flag();
            }
            else
            {
                // Gives a Word instance recorded for the previous printed item up to about two
                // seconds to exit, then ends it, before a new document is filled.
                WaitWordApp("PDFHelper.MSWord2PDF");

                // Fills the template into the temp folder copy; the returned path, not the one
                // passed in, is what gets converted or printed.
                strDst = YDWord.GetZBDocFile(g_strPrjDir, strSrc, strDst, ref arrName, ref arrValue);
                // An item that gives no document (GetZBDocFile has said why) is dropped, so the
                // batch moves on instead of starting it again at every tick.
                if (string.IsNullOrEmpty(strDst))
                {
                    g_ArrBatPDF_Xpdf.RemoveAt(0);
                    g_ArrBatPDF_XpdfDst.RemoveAt(0);
                    g_ArrBatPDF_PDF.RemoveAt(0);
                    ClearOnBatPDF_Flag();
                    return;
                }
                // Ends any recorded Word instance left over from the fill before conversion
                // starts.
                WaitWordApp("YDWord.GetZBDocFile");

                if (g_bSaveAsPdf)
                {
                    // The PDF is written synchronously in this mode, so the item can be dequeued
                    // and the flag cleared straight away.
                    PDFHelper.MSWord2PDF(strDst, strPdf);

                    g_ArrBatPDF_Xpdf.RemoveAt(0);
                    g_ArrBatPDF_XpdfDst.RemoveAt(0);
                    g_ArrBatPDF_PDF.RemoveAt(0);

                    ClearOnBatPDF_Flag();
                }

                else
                {
                    // Print mode leaves the item and the flag in place: the printer's callback,
                    // prn_OnFileSaved, writes the printed PDF for the head item, dequeues it and
                    // clears the flag. A Word process started for it is recorded, so WaitWordApp
                    // ends it and no other.
                    Process p = new Process();
                    // Shell-executing the document with the "print" verb hands it to the
                    // application registered for that file type.
                    p.StartInfo.FileName = strDst;
                    p.StartInfo.UseShellExecute = true;
                    p.StartInfo.Verb = "print";
                    p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    // Start returns false when no new process was started, and then nothing is
                    // recorded for WaitWordApp to end.
                    if (p.Start()) g_ArrMarkWordApp.Add(p.Id);
                }
            }
        }

        /// <summary>
        /// Only the file's existence is checked by ExistOnBatPDF_Flag; the timestamp text is
        /// informational.
        /// </summary>
        private void SetOnBatPDF_Flag()
        {
            string strFlag = System.IO.Path.Combine(g_strPrjDir, "OnBatPDF.txt");
            // A file and not a field, so the busy state also survives across the separate code
            // path of the printer callback that clears it.
            System.IO.File.WriteAllText(strFlag, "OnBatPDF   ---  " + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
        }
        private void ClearOnBatPDF_Flag()
        {
            string strFlag = System.IO.Path.Combine(g_strPrjDir, "OnBatPDF.txt");
            if (System.IO.File.Exists(strFlag))
                System.IO.File.Delete(strFlag);
        }
        /// <summary>
        /// Skips the tick while a step is still running, so a step that outlasts the timer interval
        /// is never re-entered.
        /// </summary>
        private void m_TimerPDF_Tick(object sender, EventArgs e)
        {
            if (!ExistOnBatPDF_Flag())
            {
                OnBatPDF_Step();
            }

        }
        private bool ExistOnBatPDF_Flag()
        {
            string strFlag = System.IO.Path.Combine(g_strPrjDir, "OnBatPDF.txt");
            bool bExist = System.IO.File.Exists(strFlag);
            return bExist;
        }
        /// <summary>
        /// Resolves a conditional template list of the form
        /// "[Name=Value]Template|[Name=Value]Template" to the first template whose condition holds.
        /// </summary>
        private string Xpdf_Trans(string strXpdf)
        {
            // Only strings with a '|' after position 0 are treated as conditions; anything else,
            // including a single bracketed condition, is returned unchanged.
            if (!(strXpdf.IndexOf('|') > 0))
                return strXpdf;

            ArrayList arrName = new ArrayList();
            ArrayList arrValue = new ArrayList();
            SplitSeralValue(SerialValueFromXml(), ref arrName, ref arrValue);

            string strRet = string.Empty;
            string[] strAry = strXpdf.Split('|');
            foreach (string strCondition in strAry)
            {
                // Example: "[A=1]x.docx" loses "[" to give "A=1]x.docx", then splits on ']' into
                // "A=1" and "x.docx".
                string[] strValue = strCondition.Replace("[", "").Split(']');
                if (strValue.Length < 2)
                    continue;

                // "A=1" splits into the display name "A" and the expected value "1"; parts without
                // both halves are skipped.
                string[] strIfThen = strValue[0].Split('=');
                if (strIfThen.Length < 2)
                    continue;

                string strDisplayName = strIfThen[0];
                string strIfValue = strIfThen[1];
                string strThenValue = strValue[1];

                string strGetValue = GetValueByDisplayName(strDisplayName, ref arrName, ref arrValue);
                // Exact, case-sensitive comparison. With "[A=1]x.docx|[A=0]y.docx" and A holding
                // "0", the first test fails and "y.docx" is returned.
                if (0 == strGetValue.CompareTo(strIfValue))
                {
                    strRet = strThenValue;
                    break;
                }
            }

            // Empty when no condition matches, so callers then combine an empty name with their
            // base folder.
            return strRet;
        }
        /// <summary>
        /// Regenerates the main tender PDF, the 保证金委托书 PDF when enabled, and the 答疑说明文件 PDF for
        /// versions above 0, all inside one FrmProgressBar dialog.
        /// </summary>
        private void OnMakeAllPDF()
        {
            if (!CheckProjectBeSaved())
                return;

            FrmProgressBar fpb = new FrmProgressBar();
            // The callback holds the real work; the dialog's result (OK, Cancel with
            // fpb.Exception, or Abort) chooses the message after it closes.
            fpb.Progress = new FrmProgressBar.ProgressCallback(delegate (FrmProgressBar ctrl)
            {
                //模拟进度条滚动
                ctrl.MaxValue = 100;
                ctrl.MinValue = 0;
                ctrl.CurrentValue = 0;
                System.Threading.Thread.Sleep(100);

                //生成文件

                OnMakeSinglePDF("招标文件文字部分.pdf");

                System.Collections.ArrayList arrName = new System.Collections.ArrayList();
                System.Collections.ArrayList arrValue = new System.Collections.ArrayList();
                // Fresh name/value pairs are read so the deposit check sees the values saved in
                // the current project XML.
                SplitSeralValue(SerialValueFromXml(), ref arrName, ref arrValue);

                // The deposit letter is produced only when the 投标保证金是否委托代收代退 value is exactly "1".
                if (0 == CommonBLL.GetValue(arrName, arrValue, "投标保证金是否委托代收代退").CompareTo("1"))
                {                    
                    OnMakeSinglePDF("保证金委托书.pdf");
                }
                if (g_nCurrentVersion > 0)
                {
                    // Passing false converts without a second progress dialog nested inside this
                    // one.
                    OnMakeDYPDF("答疑说明文件", false);
                }


                ctrl.Info = "正在批量生成PDF文件...";

                // Cosmetic progress: 100 steps of 5 ms, about half a second, followed by a
                // one-second pause at 100%.
                for (int i = 0; i < 100; i++)
                {
                    ctrl.PercentInfo = i.ToString() + "%";
                    ctrl.CurrentValue = i;//当前值
                    System.Threading.Thread.Sleep(5);
                }
                ctrl.CurrentValue = 100;
                System.Threading.Thread.Sleep(1000);
            });

            switch (fpb.ShowDialog())
            {
                case DialogResult.OK:
                    // The project is saved only on OK, which keeps the "generated" values set by
                    // the individual makers.
                    OnSaveProject();
                    MessageBox.Show("PDF文件已生成！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + fpb.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }

            // Refreshes the PDF page whatever the dialog result was.
            OnInitPdfPage();
        }
        /// <summary>
        /// Fills the tender template into strDstWord. Version 0 fills the template directly; later
        /// versions compare with the previous project so the document can show amendments.
        /// </summary>
        private string GetZBOrDYDocFile(string strSrcWord, string strDstWord, ref ArrayList arrName, ref ArrayList arrValue)
        {
            if (g_nCurrentVersion == 0)
                return YDWord.GetZBDocFile(g_strPrjDir, strSrcWord, strDstWord, ref arrName, ref arrValue);
            // A negative version returns the destination path without filling anything, so the
            // caller then converts whatever file is at that path.
            if (g_nCurrentVersion < 0)
                return strDstWord;
            ArrayList arrDYName = new ArrayList();
            ArrayList arrDYOldValue = new ArrayList();
            ArrayList arrDYNewValue = new ArrayList();
            ArrayList arrDocumentName = new ArrayList();
            ArrayList arrParaName = new ArrayList();

            // Collects the changed values against the previous project version; these lists drive
            // the amendment document built by GetDYDocFile.
            ComparePreProject(ref arrDYName, ref arrDYOldValue, ref arrDYNewValue, ref arrDocumentName, ref arrParaName);
            return YDWord.GetDYDocFile(g_strPrjDir, strSrcWord, strDstWord, ref arrName, ref arrValue, ref arrDYName, ref arrDYOldValue, ref arrDYNewValue, ref arrDocumentName);
        }

        /// <summary>
        /// Generates one PDF, without a progress dialog, for the first project item whose pdf
        /// attribute ends with strPdfName; used by OnMakeAllPDF.
        /// </summary>
        private void OnMakeSinglePDF(string strPdfName)
        {
            if (!CheckProjectBeSaved())
                return;

            string strPdfSavePath = string.Empty;
            XmlNodeList nItemList = g_strXmlPrj.SelectNodes(@"lantenia/fileinfo/item[@pdf]");
            XmlNode nItem = null;
            foreach (XmlNode nItemTmp in nItemList)
            {
                string strTmp = XmlTools.XmlHelper.GetAttributeInnerTxt(nItemTmp, "pdf");
                // Suffix match, first item in document order wins; with no match the method
                // returns without any message.
                if (strTmp.EndsWith(strPdfName))
                {
                    nItem = nItemTmp;
                    break;
                }
            }

            if (null == nItem)
                return;

            string strXpdf = XmlTools.XmlHelper.GetAttributeInnerTxt(nItem, "xpdf");
            string strPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(nItem, "pdf");
            string strSignPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(nItem, "signpdf");

            strXpdf = Xpdf_Trans(strXpdf);

            string strSrcWord = Path.Combine(g_strWebRoot, strXpdf);
            string strDstWord = Path.Combine(g_strPrjDir, strXpdf);

            // Deletes an earlier filled copy so a failed fill cannot leave an old document to be
            // converted.
            if (File.Exists(strDstWord))
                File.Delete(strDstWord);


            // g_strMakingPDF holds the relative output path used below for the PDF destination.
            g_strMakingPDF = strPdf;

            if (!Directory.Exists(Path.GetDirectoryName(strDstWord)))
                Directory.CreateDirectory(Path.GetDirectoryName(strDstWord));

            // The 答疑说明文件 item is built from a different template by OnMakeDYPDF, with a progress
            // dialog.
            if (strPdf.Contains(@"答疑说明文件"))
            {
                OnMakeDYPDF(strPdfName, true);
                return;
            }

            ArrayList arrName = new ArrayList();
            ArrayList arrValue = new ArrayList();
            SplitSeralValue(SerialValueFromXml(), ref arrName, ref arrValue);
            bool bIsBZJ = false;

            if (strPdf.Contains(@"保证金委托书"))
            {
                // The deposit letter uses its own filler and its result is not checked, so
                // strDstWord keeps the path passed in.
                YDWord.GetBZJFile(strSrcWord, strDstWord, arrName, arrValue);
                bIsBZJ = true;
            }
            else
            {
                strDstWord = GetZBOrDYDocFile(strSrcWord, strDstWord, ref arrName, ref arrValue);
            }



            // An empty path means the fill produced no document, so nothing is converted.
            if (string.IsNullOrEmpty(strDstWord))
                return;

            // In print mode (g_bSaveAsPdf false) this method stops after filling the Word
            // document.
            if (g_bSaveAsPdf)
            {
                strSrcWord = strDstWord;

                string strDstPdf = Path.Combine(g_strPrjDir, g_strMakingPDF);

                if (!Directory.Exists(Path.GetDirectoryName(strDstPdf)))
                    Directory.CreateDirectory(Path.GetDirectoryName(strDstPdf));

                PDFHelper.MSWord2PDF(strSrcWord, strDstPdf);


                bool bOkPrice = true;
                string strPriceWord = Path.Combine(g_strPrjDir, @"word\第七章发包人提供的资料自拟文档.doc");
                string strPricePdf = Path.Combine(g_strPrjDir, @"pdf\第七章发包人提供的资料自拟文档.pdf");
                // Price list choice: when the Word source exists, or when neither file exists,
                // InsertPriceListPDF gets false; true only when only the ready-made PDF exists.
                if (System.IO.File.Exists(strPriceWord))
                {
                    bOkPrice = InsertPriceListPDF(strDstPdf, false);
                }
                else
                {
                    if (System.IO.File.Exists(strPricePdf))
                    {
                        bOkPrice = InsertPriceListPDF(strDstPdf, true);
                    }
                    else
                    {
                        bOkPrice = InsertPriceListPDF(strDstPdf, false);
                    }
                }

                // A failed price-list insertion leaves the "generated" value unchanged.
                if (!bOkPrice)
                    return;
                // The value is set only when the PDF is really on disk, e.g. a failed conversion
                // leaves it at its previous value.
                if (System.IO.File.Exists(strDstPdf))
                {
                    if (bIsBZJ)
                    {                        
                        SetValueByDisplayName("保证金委托书签章文件是否已生成", "1");
                    }
                    else
                    {                        
                        SetValueByDisplayName("招标文件签章文件是否已生成", "1");
                    }
                }
            }

        }

        /// <summary>
        /// Interactive version of OnMakeSinglePDF: the same item lookup and template fill, then
        /// conversion inside a progress dialog with result messages, or shell printing when
        /// g_bSaveAsPdf is false.
        /// </summary>
        private void OnMakePDF(string strPdfName)
        {
            if (!CheckProjectBeSaved())
                return;

            XmlNodeList nItemList = g_strXmlPrj.SelectNodes(@"lantenia/fileinfo/item[@pdf]");
            XmlNode nItem = null;
            foreach (XmlNode nItemTmp in nItemList)
            {
                string strTmp = XmlTools.XmlHelper.GetAttributeInnerTxt(nItemTmp, "pdf");
                if (strTmp.EndsWith(strPdfName))
                {
                    nItem = nItemTmp;
                    break;
                }
            }

            if (null == nItem)
                return;

            string strXpdf = XmlTools.XmlHelper.GetAttributeInnerTxt(nItem, "xpdf");
            string strPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(nItem, "pdf");
            string strSignPdf = XmlTools.XmlHelper.GetAttributeInnerTxt(nItem, "signpdf");

            strXpdf = Xpdf_Trans(strXpdf);

            string strSrcWord = Path.Combine(g_strWebRoot, strXpdf);
            string strDstWord = Path.Combine(g_strPrjDir, strXpdf);

            if (File.Exists(strDstWord))
                File.Delete(strDstWord);


            g_strMakingPDF = strPdf;

            if (!Directory.Exists(Path.GetDirectoryName(strDstWord)))
                Directory.CreateDirectory(Path.GetDirectoryName(strDstWord));

            if (strPdf.Contains(@"答疑说明文件"))
            {
                OnMakeDYPDF(strPdfName, true);
                return;
            }

            ArrayList arrName = new ArrayList();
            ArrayList arrValue = new ArrayList();
            SplitSeralValue(SerialValueFromXml(), ref arrName, ref arrValue);
            bool bIsBZJ = false;

            if (strPdf.Contains(@"保证金委托书"))
            {
                YDWord.GetBZJFile(strSrcWord, strDstWord, arrName, arrValue);
                bIsBZJ = true;
            }
            else
            {
                // Returns the filled document path, an amended one for versions above 0, or empty
                // on failure.
                strDstWord = GetZBOrDYDocFile(strSrcWord, strDstWord, ref arrName, ref arrValue);
            }



            if (string.IsNullOrEmpty(strDstWord))
                return;

            if (g_bSaveAsPdf)
            {
                strSrcWord = strDstWord;

                string strDstPdf = Path.Combine(g_strPrjDir, g_strMakingPDF);

                if (!Directory.Exists(Path.GetDirectoryName(strDstPdf)))
                    Directory.CreateDirectory(Path.GetDirectoryName(strDstPdf));

                FrmProgressBar fpb = new FrmProgressBar();
                fpb.Progress = new FrmProgressBar.ProgressCallback(delegate (FrmProgressBar ctrl)
                {
                    // Reset before conversion; the loop below exits only once converterOk becomes
                    // true again.
                    converterOk = false;
                    //生成文件
                    PDFHelper.MSWord2PDF(strSrcWord, strDstPdf);

                    ctrl.Info = "正在生成PDF文件...";

                    // Progress is updated only when status changes from lastStatus, and the 50 ms
                    // sleep applies only after such a change.
                    while(!converterOk)
                    {
                        
                        if (lastStatus != status)
                        {
                            ctrl.TimerValue = time.ToString();
                            lastStatus = status;
                            ctrl.PercentInfo = lastStatus.ToString() + "%";
                            ctrl.CurrentValue = lastStatus;//当前值

                            System.Threading.Thread.Sleep(50);
                        }

                    }
                    // When fail is set the callback returns before forcing the bar to 99.
                    if (fail)
                    {
                        return;
                    }
                    ctrl.TimerValue = "00:00:00";
                    ctrl.CurrentValue = 99;
                });
                // The dialog blocks until the callback ends; its result is kept because the price
                // list is inserted before the result message is shown.
                DialogResult dlgResult = fpb.ShowDialog();

                bool bOkPrice = true;
                string strPriceWord = Path.Combine(g_strPrjDir, @"word\第七章发包人提供的资料自拟文档.doc");
                string strPricePdf = Path.Combine(g_strPrjDir, @"pdf\第七章发包人提供的资料自拟文档.pdf");
                if (System.IO.File.Exists(strPriceWord))
                {
                    bOkPrice = InsertPriceListPDF(strDstPdf, false);
                }
                else
                {
                    if (System.IO.File.Exists(strPricePdf))
                    {
                        bOkPrice = InsertPriceListPDF(strDstPdf, true);
                    }
                    else
                    {
                        bOkPrice = InsertPriceListPDF(strDstPdf, false);
                    }
                }

                // Returning here skips the result message, the project save and the page refresh.
                if (!bOkPrice)
                    return;
                switch (dlgResult)
                {
                    case DialogResult.OK:
                        MessageBox.Show("签章文件已生成！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case DialogResult.Cancel:
                        MessageBox.Show("处理异常，因为:\n\n" + fpb.Exception);
                        break;
                    case DialogResult.Abort:
                        MessageBox.Show("用户终止");
                        break;
                }





                // The "generated" value and the project save depend only on the PDF existing,
                // whatever the dialog result.
                if (System.IO.File.Exists(strDstPdf))
                {
                    if (bIsBZJ)
                    {
                        SetValueByDisplayName("保证金委托书签章文件是否已生成", "1");
                    }
                    else
                    {
                        SetValueByDisplayName("招标文件签章文件是否已生成", "1");
                    }
                    OnSaveProject();
                }
                else
                {
                    MessageBox.Show(this, "PDF未能生成！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                OnInitPdfPage();
            }
            else
            {
                // Print mode: hands the filled document to its registered application to print;
                // the process is not recorded in g_ArrMarkWordApp, so the batch Word cleanup never
                // ends it.
                Process p = new Process();
                p.StartInfo.FileName = strDstWord;
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.Verb = "print";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.Start();
            }


        }

        /// <summary>
        /// Builds the 答疑说明文件 amendment document from the differences to the previous project
        /// version, plus the project's own appended content file, and converts it to
        /// zip\答疑说明文件.pdf.
        /// </summary>
        private void OnMakeDYPDF(string strPdfName, bool bShowProgressBar)
        {
            if (!CheckProjectBeSaved())
                return;

            string strDYModelPath = Path.Combine(g_strWebRoot, @"答疑说明文件.docx");

            string strDstWord = Path.Combine(g_strPrjDir, @"word\答疑说明文件.docx");

            string strDYAppendPath = Path.Combine(g_strPrjDir, @"word\答疑说明文件自拟内容部分.doc");

            ArrayList arrDYName = new ArrayList();
            ArrayList arrDYOldValue = new ArrayList();
            ArrayList arrDYNewValue = new ArrayList();
            ArrayList arrDocumentName = new ArrayList();
            ArrayList arrParaName = new ArrayList();

            // The five lists are filled here and passed through to GetDYDescriptionFile, which
            // uses them to build the document body.
            ComparePreProject(ref arrDYName, ref arrDYOldValue, ref arrDYNewValue, ref  arrDocumentName, ref  arrParaName);

            strDstWord = YDWord.GetDYDescriptionFile(strDYModelPath, strDstWord, ref arrDYName, ref arrDYOldValue, ref arrDYNewValue, ref arrDocumentName, ref arrParaName, strDYAppendPath);

            // An empty path means no document was produced, so no PDF, message or flag update
            // follows.
            if (string.IsNullOrEmpty(strDstWord))
                return;

            string strSrcWord = strDstWord;

            string strDstPdf = Path.Combine(g_strPrjDir, @"zip\答疑说明文件.pdf");

            if (!Directory.Exists(Path.GetDirectoryName(strDstPdf)))
                Directory.CreateDirectory(Path.GetDirectoryName(strDstPdf));



            // Callers that already show progress, such as OnMakeAllPDF, pass false and get a plain
            // synchronous conversion.
            if (bShowProgressBar)
            {
                FrmProgressBar fpb = new FrmProgressBar();
                fpb.Progress = new FrmProgressBar.ProgressCallback(delegate (FrmProgressBar ctrl)
                {
                    converterOk = false;
                    PDFHelper.MSWord2PDF(strSrcWord, strDstPdf);

                    ctrl.Info = "正在生成PDF文件...";

                    // Same polling as in OnMakePDF: the loop ends only once converterOk is true,
                    // and the bar follows status changes.
                    while (!converterOk)
                    {

                        if (lastStatus != status)
                        {
                            ctrl.TimerValue = time.ToString();
                            lastStatus = status;
                            ctrl.PercentInfo = lastStatus.ToString() + "%";
                            ctrl.CurrentValue = lastStatus;//当前值

                            System.Threading.Thread.Sleep(50);
                        }

                    }
                    if (fail)
                    {
                        return;
                    }
                    ctrl.TimerValue = "00:00:00";
                    ctrl.CurrentValue = 99;

                });

                switch (fpb.ShowDialog())
                {
                    case DialogResult.OK:
                        MessageBox.Show("答疑说明PDF文件已生成！", "成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    case DialogResult.Cancel:
                        MessageBox.Show("处理异常，因为:\n\n" + fpb.Exception);
                        break;
                    case DialogResult.Abort:
                        MessageBox.Show("用户终止");
                        break;
                }
            }
            else
            {
                PDFHelper.MSWord2PDF(strSrcWord, strDstPdf);
            }
            // The flag and the save follow the file's existence, so a cancelled or failed
            // conversion leaves them untouched and shows the error below.
            if (System.IO.File.Exists(strDstPdf))
            {
                SetValueByDisplayName("答疑说明签章文件是否已生成", "1");
                OnSaveProject();
            }
            else
            {
                MessageBox.Show(this, "答疑说明PDF未能生成。", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            OnInitPdfPage();
        }

        /// <summary>
        /// Builds the 商务标文件 bill PDF from the qd subfolder of the project temp folder; the name
        /// argument is not used to find the files.
        /// </summary>
        private void OnMakeQdPDF(string strPdfName)
        {
            string strPrjTmpDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strBQdHome = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + @"ydtmp~\qd");
            if (System.IO.Directory.Exists(strBQdHome))
            {
                string strBillQdFile = Path.Combine(strBQdHome, "zb.enzf");
                string strBillQdCoverFile = Path.Combine(strBQdHome, "cover.jpg");
                string strBillQdListFile = Path.Combine(strBQdHome, "totaldescription.pdf");
                // All three inputs (zb.enzf, cover.jpg, totaldescription.pdf) must exist; if any
                // is missing nothing is generated and no message is shown.
                if (System.IO.File.Exists(strBillQdFile) && System.IO.File.Exists(strBillQdCoverFile) && System.IO.File.Exists(strBillQdListFile))
                {
                    // Records the bill file path in g_strBillPath before generation.
                    g_strBillPath = strBillQdFile;

                    string strBillPath = Path.Combine(strPrjTmpDir, @"zip\商务标文件.pdf");

                    BLL.BILLBLL billTool = new BLL.BILLBLL();
                    // Always writes to zip\商務 path inside the temp folder, the same path OnBatPDF
                    // queued for this item.
                    billTool.GenZBBillPDF(strBillQdFile, strBillPath, strBillQdCoverFile, strBillQdListFile);
                }
            }

            OnInitPdfPage();
        }
        private void OnSignPDF(string strPdf)
        {
            bool bOk = false;
            if (string.IsNullOrEmpty(strPdf))
                return;

            // Turns the short name into its full path in the temp folder; an unknown name gives an
            // empty path, which is still passed to the signing form.
            strPdf = GetPdfSavePath(strPdf);

            FrmSign fSign = new FrmSign();
            fSign.SetPdf(strPdf);
            // Signing happens modally in FrmSign; the PDF page is refreshed after it closes so it
            // shows any signatures.
            fSign.ShowDialog(this);
            bool bSigned = fSign.GetSignCount() > 0;

            OnInitPdfPage();
        }
        /// <summary>
        /// Deletes both the saved PDF and its upsrc file for the named item, removing each from the
        /// pack list as well, then reloads the web view.
        /// </summary>
        private void OnDeletePDF(string strPdf)
        {
            if (string.IsNullOrEmpty(strPdf))
                return;

            string strPdfPathSrc = GetPdfSavePath(strPdf);
            // Each file is removed from the pack only when it existed, so a missing file leaves
            // the pack list unchanged.
            if (File.Exists(strPdfPathSrc))
            {
                File.Delete(strPdfPathSrc);
                RemovePackFile(strPdfPathSrc);
            }

            string strPdfUpsrc = GetPdfUpsrc(strPdf);
            if (File.Exists(strPdfUpsrc))
            {
                File.Delete(strPdfUpsrc);
                RemovePackFile(strPdfUpsrc);
            }

            WebMain.Navigate(WebMain.Url.ToString());
        }

        /// <summary>
        /// Removes the deposit letter PDF and sets both deposit values to "0", so the letter is
        /// neither enabled nor marked as generated.
        /// </summary>
        private void OnDeleteBZJPDF(string strPdf)
        {
            string strPdfPath = Path.Combine(g_strPrjDir, @"zip\保证金委托书.pdf");
            if (File.Exists(strPdfPath))
                File.Delete(strPdfPath);
            SetValueByDisplayName("投标保证金是否委托代收代退", "0");
            SetValueByDisplayName("保证金委托书签章文件是否已生成", "0");

        }

        /// <summary>
        /// Sets the 是否需要负责人答辩 value to "0"; no file is deleted.
        /// </summary>
        private void OnDeleteFbzbFZRDB()
        {

            SetValueByDisplayName("是否需要负责人答辩", "0");
        }

        /// <summary>
        /// Resolves a PDF name to its full path in the temp folder: the save attribute wins over
        /// pdf, e.g. pdf "zip\a.pdf" with no save gives &lt;temp folder&gt;\zip\a.pdf.
        /// </summary>
        private string GetPdfSavePath(string strPdf)
        {
            XmlNodeList nItemList = GetPdfNodes();

            foreach (XmlNode nItemTmp in nItemList)
            {
                string strPdfValue = XmlTools.XmlHelper.GetAttributeInnerTxt(nItemTmp, "pdf");
                string strSave = XmlTools.XmlHelper.GetAttributeInnerTxt(nItemTmp, "save");

                // First item whose pdf ends with the name wins, so "a.pdf" also matches an earlier
                // "xa.pdf".
                if (strPdfValue.EndsWith(strPdf))
                {
                    if (string.IsNullOrEmpty(strSave))
                        return Path.Combine(GetProjectDir(), strPdfValue);
                    else
                        return Path.Combine(GetProjectDir(), strSave);
                }
            }

            // Empty when no item matches; callers check File.Exists on it, which is false for an
            // empty path.
            return string.Empty;
        }

        /// <summary>
        /// Returns the upsrc path of the first item whose pdf ends with the name, or empty when
        /// that item has no upsrc or no item matches.
        /// </summary>
        private string GetPdfUpsrc(string strPdf)
        {
            XmlNodeList nItemList = GetPdfNodes();

            foreach (XmlNode nItemTmp in nItemList)
            {
                string strPdfValue = XmlTools.XmlHelper.GetAttributeInnerTxt(nItemTmp, "pdf");
                string strUpScr = XmlTools.XmlHelper.GetAttributeInnerTxt(nItemTmp, "upsrc");

                if (strPdfValue.EndsWith(strPdf))
                {
                    if (string.IsNullOrEmpty(strUpScr))
                        return string.Empty;
                    else
                        return Path.Combine(GetProjectDir(), strUpScr);
                }
            }

            return string.Empty;
        }

        private XmlNodeList GetPdfNodes()
        {
            return g_strXmlPrj.SelectNodes(@"lantenia/fileinfo/item[@pdf]");
        }

        /// <summary>
        /// Same folder that OnBatPDF and OnMakeQdPDF build inline: the project file's folder plus
        /// its name without extension plus "ydtmp~".
        /// </summary>
        private string GetProjectDir()
        {
            string strPrjTmpDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            return strPrjTmpDir;
        }
        /// <summary>
        /// Polls the browser's current document and hooks each newly loaded page once; the
        /// comparison with g_WebBtnClose keeps a page's button from getting the click handler added
        /// again on later ticks.
        /// </summary>
        private void m_Timer_Tick(object sender, EventArgs e)
        {
            g_htmlDoc = WebMain.Document;

            string strHtmlName = g_htmlDoc.Url.ToString().ToLower();
            HtmlElement htBtn = g_htmlDoc.All["ACAD_Btn"];
            if (null != htBtn && !htBtn.Equals(g_WebBtnClose))
            {
                g_WebBtnClose = htBtn;
                htBtn.Click += new HtmlElementEventHandler(this.HtmlBtnClose_Click);
                // Changes the button's value so the page can see the button has been hooked.
                htBtn.SetAttribute("value", "ACAD_Btn_Catch");

                g_Text_AcadCmd = g_htmlDoc.All["ACAD_Cmd"];
                g_Text_AcadTxt = g_htmlDoc.All["ACAD_Txt"];
                string str = SerialValueFromXml();
                g_Text_AcadTxt.SetAttribute("value", str);
                // The serialized project data goes into ACAD_Txt before the command "initdata" is
                // set and OnNetDialog is invoked, so the page script can read the data when it
                // runs.
                g_Text_AcadCmd.SetAttribute("value", "initdata");
                g_htmlDoc.InvokeScript("OnNetDialog");
                OnUrlPageLoad(g_htmlDoc.Url.ToString());
                // A pending validation request runs CheckData once on the next hooked page and is
                // then cleared.
                if (g_bValidate)
                {
                    g_bValidate = false;
                    g_htmlDoc.InvokeScript("CheckData");
                }
            }
        }

        /// <summary>
        /// Reads the page's form data through its SerialData script and stores it in the project
        /// XML.
        /// </summary>
        private void SaveHtmlInput()
        {
            if (null != g_htmlDoc)
            {
                try
                {
                    // Any exception, such as a page without that script returning null, is
                    // swallowed, and the project XML keeps its previous values.
                    string str = g_htmlDoc.InvokeScript("SerialData").ToString();
                    SerialValueToXml(str);
                }
                catch (System.Exception)
                {

                }
            }
        }
    }
}
