/*
 * Takes documents the user picks for a bid project, stores them under fixed names in a scratch
 * folder named after the project file, and moves that folder's files into and out of the project's
 * XML data. Each On... upload handler first requires a saved project. It then copies the chosen
 * file into the "word" subfolder of "<project name>ydtmp~", after deleting the earlier Word and
 * PDF copies. Next it runs a FrmProgressBar whose callback does the follow-up work, and finally it
 * reloads WebMain. OnUpPDF and OnViewPDF work through the paths that GetPdfSavePath and
 * GetPdfUpsrc return for a key. PackProjectFile syncs the package list with the scratch folder,
 * and UnPackProjectFile writes the items of g_strXmlPrj back into it, with IsPathUnderDir keeping
 * each write inside the folder.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;
using System.Xml;
using Aspose.Words;
using ICSharpCode.SharpZipLib.Zip;

namespace ZBTools
{
    public partial class ZBFrm : RibbonForm
    {
        //////////////////////////////////////////////////////////////////////////
        /// 自拟合同条款上传WORD处理
        private void OnUpContractFile(string strFile)
        {
            // Returns before any dialog opens when CheckProjectBeSaved reports false, so nothing
            // is copied for an unsaved project; g_strPrjPath, used below to place the scratch
            // folder, is only read after this check passes.
            if (CheckProjectBeSaved() == false)
                return;

            // openDlg is a form member reused by every handler, so each one sets Title and Filter
            // again before showing it; the caller's text becomes the dialog title.
            openDlg.Title = strFile;
            openDlg.Filter = "WORD格式自拟合同(*.doc;*docx)|*.doc;*.docx";
            if (DialogResult.OK != openDlg.ShowDialog())
                return;

            string strTmp = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            // Example: for g_strPrjPath "D:\bid\P1.prj" these paths are "D:\bid\P1ydtmp~",
            // "D:\bid\P1ydtmp~\word" and "D:\bid\P1ydtmp~\pdf".
            string strDirWord = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\word");
            string strDirPDF = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\pdf");
            // Directory.CreateDirectory also creates the missing ydtmp~ parent, so both subfolders
            // exist before any file is written.
            if (!Directory.Exists(strDirWord))
                Directory.CreateDirectory(strDirWord);
            if (!Directory.Exists(strDirPDF))
                Directory.CreateDirectory(strDirPDF);

            // The stored name is fixed, so a second upload replaces the first. The bytes are
            // copied unchanged, so a .docx source is saved under this .doc name.
            string strDst = Path.Combine(strDirWord, "第四章合同条款及格式自拟.doc");
            string strDstPDF = Path.Combine(strDirPDF, "第四章合同条款及格式自拟.pdf");

            // The PDF in the pdf subfolder is removed together with the Word copy, so a PDF made
            // from an earlier upload does not stay beside the new Word file.
            if (File.Exists(strDst))
                File.Delete(strDst);
            if (File.Exists(strDstPDF))
                File.Delete(strDstPDF);

            // Reads the whole source into memory and writes it out in one step. An exception here,
            // such as one from a locked source file, leaves the handler before the progress dialog
            // opens.
            File.WriteAllBytes(strDst, File.ReadAllBytes(openDlg.FileName));

            FrmProgressBar frmProgressBar = new FrmProgressBar();
            // FrmProgressBar runs ProgressBarContractFile and closes with a result. OK shows
            // success, Cancel shows the text of frmProgressBar.Exception, and Abort reports that
            // the user stopped; any other result shows no message.
            frmProgressBar.Progress = new FrmProgressBar.ProgressCallback(ProgressBarContractFile);
            switch (frmProgressBar.ShowDialog())
            {
                case DialogResult.OK:
                    MessageBox.Show("添加成功！");
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + frmProgressBar.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }

            // Reloads the page at the current URL so it reflects the new file; this runs whatever
            // the progress dialog returned.
            WebMain.Navigate(WebMain.Url.ToString());
        }

        /// <summary>
        /// Follows the same steps as OnUpContractFile for the special-terms document, but it runs
        /// ProgressBarContractSpecialFile and ends with WebMain.Refresh instead of navigating to
        /// the current URL.
        /// </summary>
        private void OnupContractSpecialItemsFile(string strFile)
        {
            if (CheckProjectBeSaved() == false)
                return;

            openDlg.Title = strFile;
            openDlg.Filter = "WORD格式自拟专用条款(*.doc;*docx)|*.doc;*.docx";
            if (DialogResult.OK != openDlg.ShowDialog())
                return;

            string strTmp = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strDirWord = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\word");
            string strDirPDF = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\pdf");
            if (!Directory.Exists(strDirWord))
                Directory.CreateDirectory(strDirWord);
            if (!Directory.Exists(strDirPDF))
                Directory.CreateDirectory(strDirPDF);

            // Fixed target name for the special-terms document; uploading again replaces the
            // previous copy.
            string strDst = Path.Combine(strDirWord, "第四章合同条款及格式示范文本专用条款.doc");
            string strDstPDF = Path.Combine(strDirPDF, "第四章合同条款及格式示范文本专用条款.pdf");

            if (File.Exists(strDst))
                File.Delete(strDst);
            if (File.Exists(strDstPDF))
                File.Delete(strDstPDF);

            File.WriteAllBytes(strDst, File.ReadAllBytes(openDlg.FileName));

            FrmProgressBar frmProgressBar = new FrmProgressBar();
            // Only the callback differs from the other handlers; the copy to strDst has already
            // finished before it runs.
            frmProgressBar.Progress = new FrmProgressBar.ProgressCallback(ProgressBarContractSpecialFile);
            switch (frmProgressBar.ShowDialog())
            {
                case DialogResult.OK:
                    MessageBox.Show("添加成功！");
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + frmProgressBar.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }

            WebMain.Refresh();
        }

        //////////////////////////////////////////////////////////////////////////
        /// 发包人其他要求自拟文档上传WORD处理
        private void OnupFBRQTYQFile(string strFile)
        {
            if (CheckProjectBeSaved() == false)
                return;

            openDlg.Title = strFile;
            openDlg.Filter = "WORD格式范本(*.doc;*docx)|*.doc;*.docx";
            if (DialogResult.OK != openDlg.ShowDialog())
                return;

            string strTmp = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strDirWord = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\word");
            string strDirPDF = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\pdf");
            if (!Directory.Exists(strDirWord))
                Directory.CreateDirectory(strDirWord);
            if (!Directory.Exists(strDirPDF))
                Directory.CreateDirectory(strDirPDF);

            // Fixed target name for the employer's other-requirements document; the PDF name in
            // the pdf subfolder uses the same base name.
            string strDst = Path.Combine(strDirWord, "第六章发包人其他要求自拟文档.doc");
            string strDstPDF = Path.Combine(strDirPDF, "第六章发包人其他要求自拟文档.pdf");

            if (File.Exists(strDst))
                File.Delete(strDst);
            if (File.Exists(strDstPDF))
                File.Delete(strDstPDF);

            File.WriteAllBytes(strDst, File.ReadAllBytes(openDlg.FileName));

            FrmProgressBar frmProgressBar = new FrmProgressBar();
            // ProgressBarFBRQTYQFile runs inside the progress dialog after the Word copy is in
            // place.
            frmProgressBar.Progress = new FrmProgressBar.ProgressCallback(ProgressBarFBRQTYQFile);
            switch (frmProgressBar.ShowDialog())
            {
                case DialogResult.OK:
                    MessageBox.Show("添加成功！");
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + frmProgressBar.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }

            WebMain.Refresh();
        }

        //////////////////////////////////////////////////////////////////////////
        /// 发包人要求附件清单自拟文档上传WORD处理
        private void OnupFBRYQFJQDFile(string strFile)
        {
            if (CheckProjectBeSaved() == false)
                return;

            openDlg.Title = strFile;
            openDlg.Filter = "WORD格式范本(*.doc;*docx)|*.doc;*.docx";
            if (DialogResult.OK != openDlg.ShowDialog())
                return;

            string strTmp = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strDirWord = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\word");
            string strDirPDF = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\pdf");
            if (!Directory.Exists(strDirWord))
                Directory.CreateDirectory(strDirWord);
            if (!Directory.Exists(strDirPDF))
                Directory.CreateDirectory(strDirPDF);

            // Fixed target name for the employer-requirements attachment list.
            string strDst = Path.Combine(strDirWord, "第六章发包人要求附件清单自拟文档.doc");
            string strDstPDF = Path.Combine(strDirPDF, "第六章发包人要求附件清单自拟文档.pdf");

            if (File.Exists(strDst))
                File.Delete(strDst);
            if (File.Exists(strDstPDF))
                File.Delete(strDstPDF);

            File.WriteAllBytes(strDst, File.ReadAllBytes(openDlg.FileName));

            FrmProgressBar frmProgressBar = new FrmProgressBar();
            // ProgressBarFBRYQFJQDFile runs inside the progress dialog; its outcome chooses the
            // message below.
            frmProgressBar.Progress = new FrmProgressBar.ProgressCallback(ProgressBarFBRYQFJQDFile);
            switch (frmProgressBar.ShowDialog())
            {
                case DialogResult.OK:
                    MessageBox.Show("添加成功！");
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + frmProgressBar.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }

            WebMain.Refresh();
        }

        //////////////////////////////////////////////////////////////////////////
        /// 发包人提供的资料自拟文档上传WORD或PDF处理
        private void OnupFBRTGDCLFile(string strFile)
        {
            if (CheckProjectBeSaved() == false)
                return;

            openDlg.Title = strFile;
            // This handler accepts PDF files as well as Word files, and the stored name depends on
            // which type was picked.
            openDlg.Filter = "WORD或PDF格式(*.doc;*docx;*.pdf)|*.doc;*docx;*.pdf";
            if (DialogResult.OK != openDlg.ShowDialog())
                return;
            // A second check after the dialog returns OK: if the chosen file no longer exists, the
            // handler returns before deleting anything.
            if (File.Exists(openDlg.FileName) == false)
                return;

            // These three paths sit under g_strPrjDir rather than in the folder derived from
            // g_strPrjPath, and they cover both the Word and PDF forms an earlier upload may have
            // left there. All three are removed before the new copy is made.
            string strDirWordForword = Path.Combine(g_strPrjDir, "word\\第七章发包人提供的资料自拟文档.doc");
            string strDirPDFForPDF = Path.Combine(g_strPrjDir, "word\\第七章发包人提供的资料自拟文档.pdf");
            string strDirPDFForword = Path.Combine(g_strPrjDir, "pdf\\第七章发包人提供的资料自拟文档.pdf");

            if (File.Exists(strDirWordForword))
                File.Delete(strDirWordForword);
            if (File.Exists(strDirPDFForPDF))
                File.Delete(strDirPDFForPDF);
            if (File.Exists(strDirPDFForword))
                File.Delete(strDirPDFForword);

            string strTmp = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strDirWord = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\word");
            string strDirPDF = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\pdf");
            if (!Directory.Exists(strDirWord))
                Directory.CreateDirectory(strDirWord);
            if (!Directory.Exists(strDirPDF))
                Directory.CreateDirectory(strDirPDF);

            // Starting values only; the switch below sets strDst again according to the chosen
            // file's extension.
            string strDst = Path.Combine(strDirWord, "第七章发包人提供的资料自拟文档.doc");
            string strDstPDF = Path.Combine(strDirPDF, "第七章发包人提供的资料自拟文档.pdf");

            int nFileType = 0;

            FileInfo objFileInfo = new FileInfo(openDlg.FileName);
            // The target name follows the chosen file's type. A Word file is kept as .doc and a
            // PDF file is kept as .pdf in the word folder, and ProgressBarFBRTGDCLFile later
            // picks up whichever is present. An extension outside the filter falls through to
            // default and keeps the .doc name.
            switch (objFileInfo.Extension.ToLower())
            {
                case ".doc":
                case ".docx":
                    nFileType = 1;
                    strDst = Path.Combine(strDirWord, "第七章发包人提供的资料自拟文档.doc");
                    break;
                // Example: "scan.PDF" becomes ".pdf" after ToLower, so the copy lands as
                // 第七章发包人提供的资料自拟文档.pdf in the word subfolder.
                case ".pdf":
                    nFileType = 0;
                    strDst = Path.Combine(strDirWord, "第七章发包人提供的资料自拟文档.pdf");
                    break;
                default:
                    break;
            }

            // Deletes whichever target the switch picked, plus the PDF in the pdf subfolder,
            // before the new copy is written.
            if (File.Exists(strDst))
                File.Delete(strDst);
            if (File.Exists(strDstPDF))
                File.Delete(strDstPDF);

            File.WriteAllBytes(strDst, File.ReadAllBytes(openDlg.FileName));

            FrmProgressBar frmProgressBar = new FrmProgressBar();
            // ProgressBarFBRTGDCLFile runs once the copy is made, whether the copy is a .doc or a
            // .pdf.
            frmProgressBar.Progress = new FrmProgressBar.ProgressCallback(ProgressBarFBRTGDCLFile);
            switch (frmProgressBar.ShowDialog())
            {
                case DialogResult.OK:
                    MessageBox.Show("添加成功！");
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + frmProgressBar.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }

            WebMain.Refresh();
        }

        //////////////////////////////////////////////////////////////////////////
        /// 近年发生的重大诉讼及仲裁情况范本格式上传WORD处理
        private void OnupZDSSJZCFile(string strFile)
        {
            if (CheckProjectBeSaved() == false)
                return;

            openDlg.Title = strFile;
            openDlg.Filter = "WORD格式范本(*.doc;*docx)|*.doc;*.docx";
            if (DialogResult.OK != openDlg.ShowDialog())
                return;

            string strTmp = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strDirWord = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\word");
            string strDirPDF = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\pdf");
            if (!Directory.Exists(strDirWord))
                Directory.CreateDirectory(strDirWord);
            if (!Directory.Exists(strDirPDF))
                Directory.CreateDirectory(strDirPDF);

            // Fixed target name for the litigation and arbitration form of the commercial section.
            string strDst = Path.Combine(strDirWord, "第八章商务标近年发生的重大诉讼及仲裁情况范本格式.doc");
            string strDstPDF = Path.Combine(strDirPDF, "第八章商务标近年发生的重大诉讼及仲裁情况范本格式.pdf");

            if (File.Exists(strDst))
                File.Delete(strDst);
            if (File.Exists(strDstPDF))
                File.Delete(strDstPDF);

            File.WriteAllBytes(strDst, File.ReadAllBytes(openDlg.FileName));

            FrmProgressBar frmProgressBar = new FrmProgressBar();
            // ProgressBarZDSSJZCFile handles the follow-up work for this form.
            frmProgressBar.Progress = new FrmProgressBar.ProgressCallback(ProgressBarZDSSJZCFile);
            switch (frmProgressBar.ShowDialog())
            {
                case DialogResult.OK:
                    MessageBox.Show("添加成功！");
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + frmProgressBar.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }

            WebMain.Refresh();
        }

        //////////////////////////////////////////////////////////////////////////
        /// 近期承接完成/正在实施的项目情况表范本格式上传WORD处理
        private void OnupXCJXMQKFile(string strFile)
        {
            if (CheckProjectBeSaved() == false)
                return;

            openDlg.Title = strFile;
            openDlg.Filter = "WORD格式范本(*.doc;*docx)|*.doc;*.docx";
            if (DialogResult.OK != openDlg.ShowDialog())
                return;

            string strTmp = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strDirWord = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\word");
            string strDirPDF = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\pdf");
            if (!Directory.Exists(strDirWord))
                Directory.CreateDirectory(strDirWord);
            if (!Directory.Exists(strDirPDF))
                Directory.CreateDirectory(strDirPDF);

            // Fixed target name for the table of projects under way and newly taken on.
            string strDst = Path.Combine(strDirWord, "第八章商务标正在实施和新承接的项目情况表范本格式.doc");
            string strDstPDF = Path.Combine(strDirPDF, "第八章商务标正在实施和新承接的项目情况表范本格式.pdf");

            if (File.Exists(strDst))
                File.Delete(strDst);
            if (File.Exists(strDstPDF))
                File.Delete(strDstPDF);

            File.WriteAllBytes(strDst, File.ReadAllBytes(openDlg.FileName));

            FrmProgressBar frmProgressBar = new FrmProgressBar();
            // ProgressBarXCJXMQKFile handles the follow-up work for this table.
            frmProgressBar.Progress = new FrmProgressBar.ProgressCallback(ProgressBarXCJXMQKFile);
            switch (frmProgressBar.ShowDialog())
            {
                case DialogResult.OK:
                    MessageBox.Show("添加成功！");
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + frmProgressBar.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }

            WebMain.Refresh();
        }

        //////////////////////////////////////////////////////////////////////////
        /// 拟投入本招标项目的主要施工机械设备情况表范本格式上传WORD处理
        private void OnupNTRBZBXMFile(string strFile)
        {
            if (CheckProjectBeSaved() == false)
                return;

            openDlg.Title = strFile;
            openDlg.Filter = "WORD格式范本(*.doc;*docx)|*.doc;*.docx";
            if (DialogResult.OK != openDlg.ShowDialog())
                return;

            string strTmp = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strDirWord = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\word");
            string strDirPDF = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\pdf");
            if (!Directory.Exists(strDirWord))
                Directory.CreateDirectory(strDirWord);
            if (!Directory.Exists(strDirPDF))
                Directory.CreateDirectory(strDirPDF);

            // Fixed target name for the table of main construction equipment planned for the
            // project.
            string strDst = Path.Combine(strDirWord, "第八章商务标拟投入本招标项目的主要施工机械设备情况表范本格式.doc");
            string strDstPDF = Path.Combine(strDirPDF, "第八章商务标拟投入本招标项目的主要施工机械设备情况表范本格式.pdf");

            if (File.Exists(strDst))
                File.Delete(strDst);
            if (File.Exists(strDstPDF))
                File.Delete(strDstPDF);

            File.WriteAllBytes(strDst, File.ReadAllBytes(openDlg.FileName));

            FrmProgressBar frmProgressBar = new FrmProgressBar();
            // ProgressBarNTRBZBXMFile handles the follow-up work for this table.
            frmProgressBar.Progress = new FrmProgressBar.ProgressCallback(ProgressBarNTRBZBXMFile);
            switch (frmProgressBar.ShowDialog())
            {
                case DialogResult.OK:
                    MessageBox.Show("添加成功！");
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + frmProgressBar.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }

            WebMain.Refresh();
        }

        //////////////////////////////////////////////////////////////////////////
        /// 企业或工程总承包项目经理等人员的行贿犯罪查询告知函范本格式上传WORD处理
        private void OnupXHFZCXGZHFile(string strFile)
        {
            if (CheckProjectBeSaved() == false)
                return;

            openDlg.Title = strFile;
            openDlg.Filter = "WORD格式范本(*.doc;*docx)|*.doc;*.docx";
            if (DialogResult.OK != openDlg.ShowDialog())
                return;

            string strTmp = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strDirWord = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\word");
            string strDirPDF = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\pdf");
            if (!Directory.Exists(strDirWord))
                Directory.CreateDirectory(strDirWord);
            if (!Directory.Exists(strDirPDF))
                Directory.CreateDirectory(strDirPDF);

            // Fixed target name for the bribery-record inquiry notice form.
            string strDst = Path.Combine(strDirWord, "第八章商务标企业或工程总承包项目经理等人员的行贿犯罪查询告知函范本格式.doc");
            string strDstPDF = Path.Combine(strDirPDF, "第八章商务标企业或工程总承包项目经理等人员的行贿犯罪查询告知函范本格式.pdf");

            if (File.Exists(strDst))
                File.Delete(strDst);
            if (File.Exists(strDstPDF))
                File.Delete(strDstPDF);

            File.WriteAllBytes(strDst, File.ReadAllBytes(openDlg.FileName));

            FrmProgressBar frmProgressBar = new FrmProgressBar();
            // ProgressBarXHFZCXGZHFile handles the follow-up work for this form.
            frmProgressBar.Progress = new FrmProgressBar.ProgressCallback(ProgressBarXHFZCXGZHFile);

            switch (frmProgressBar.ShowDialog())
            {
                case DialogResult.OK:
                    MessageBox.Show("添加成功！");
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + frmProgressBar.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }

            WebMain.Refresh();
        }

        //////////////////////////////////////////////////////////////////////////
        /// 其他资料上传WORD处理
        private void OnupOtherEconmicFile(string strFile)
        {
            if (CheckProjectBeSaved() == false)
                return;

            openDlg.Title = strFile;
            openDlg.Filter = "WORD格式其他资料范本(*.doc;*docx)|*.doc;*.docx";
            if (DialogResult.OK != openDlg.ShowDialog())
                return;

            string strTmp = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strDirWord = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\word");
            string strDirPDF = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\pdf");
            if (!Directory.Exists(strDirWord))
                Directory.CreateDirectory(strDirWord);
            if (!Directory.Exists(strDirPDF))
                Directory.CreateDirectory(strDirPDF);

            // Fixed target name for the other-materials form of the commercial section.
            string strDst = Path.Combine(strDirWord, "第八章商务标其他资料范本格式.doc");
            string strDstPDF = Path.Combine(strDirPDF, "第八章商务标其他资料范本格式.pdf");

            if (File.Exists(strDst))
                File.Delete(strDst);
            if (File.Exists(strDstPDF))
                File.Delete(strDstPDF);

            File.WriteAllBytes(strDst, File.ReadAllBytes(openDlg.FileName));

            FrmProgressBar frmProgressBar = new FrmProgressBar();
            // ProgressBarOtherEconmicFile handles the follow-up work for this form.
            frmProgressBar.Progress = new FrmProgressBar.ProgressCallback(ProgressBarOtherEconmicFile);
            switch (frmProgressBar.ShowDialog())
            {
                case DialogResult.OK:
                    MessageBox.Show("添加成功！");
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + frmProgressBar.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }

            WebMain.Refresh();
        }

        //////////////////////////////////////////////////////////////////////////
        /// 答疑说明文件的上传WORD处理
        private void OnUpDYFile(string strFile)
        {
            if (CheckProjectBeSaved() == false)
                return;
            openDlg.Title = strFile;
            openDlg.Filter = "WORD格式自拟合同(*.doc;*docx)|*.doc;*.docx";
            if (DialogResult.OK != openDlg.ShowDialog())
                return;

            string strTmp = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            string strDirWord = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\word");
            string strDirPDF = Path.Combine(Path.GetDirectoryName(g_strPrjPath), Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~\\pdf");
            if (!Directory.Exists(strDirWord))
                Directory.CreateDirectory(strDirWord);
            if (!Directory.Exists(strDirPDF))
                Directory.CreateDirectory(strDirPDF);

            // Fixed target name for the Q&A clarification text. OnViewPDF looks up a key
            // containing this name in the pdf folder under g_strPrjDir.
            string strDst = Path.Combine(strDirWord, "答疑说明文件自拟内容部分.doc");
            string strDstPDF = Path.Combine(strDirPDF, "答疑说明文件自拟内容部分.pdf");

            if (File.Exists(strDst))
                File.Delete(strDst);
            if (File.Exists(strDstPDF))
                File.Delete(strDstPDF);

            File.WriteAllBytes(strDst, File.ReadAllBytes(openDlg.FileName));

            FrmProgressBar frmProgressBar = new FrmProgressBar();
            frmProgressBar.Progress = new FrmProgressBar.ProgressCallback(ProgressBarDYFile);
            switch (frmProgressBar.ShowDialog())
            {
                case DialogResult.OK:
                    // Unlike the other handlers, the success message here has a caption and an
                    // information icon.
                    MessageBox.Show("添加成功！","成功",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
                    break;
                case DialogResult.Cancel:
                    MessageBox.Show("处理异常，因为:\n\n" + frmProgressBar.Exception);
                    break;
                case DialogResult.Abort:
                    MessageBox.Show("用户终止");
                    break;
            }
            
            // Reloads the current URL, as OnUpContractFile does, instead of calling Refresh.
            WebMain.Navigate(WebMain.Url.ToString());
        }

        //////////////////////////////////////////////////////////////////////////
        private void OnUpPDF(string strPdf)
        {
            if (CheckProjectBeSaved() == false)
                return;

            openDlg.Title = strPdf;
            // The file types offered depend on the key passed in, through GetUploadFilter.
            openDlg.Filter = GetUploadFilter(strPdf);

            if (DialogResult.OK != openDlg.ShowDialog())
                return;

            // The saved PDF location for this key comes from GetPdfSavePath, the same lookup
            // OnViewPDF uses to find the file to preview.
            string path = GetPdfSavePath(strPdf);

            // The old file is deleted and its folder created before any conversion. For an
            // extension that the switch below does not convert, no file remains at this path
            // afterwards.
            if (File.Exists(path))
                File.Delete(path);
            Directory.CreateDirectory(Path.GetDirectoryName(path));

            // When GetPdfUpsrc returns a path, the upload is also stored there unchanged, whatever
            // its type and whether or not the conversion below succeeds.
            string strBasePath = GetPdfUpsrc(strPdf);
            if (!string.IsNullOrEmpty(strBasePath))
            {
                if (File.Exists(strBasePath))
                    File.Delete(strBasePath);
                Directory.CreateDirectory(Path.GetDirectoryName(strBasePath));
                File.WriteAllBytes(strBasePath, File.ReadAllBytes(openDlg.FileName));
            }

            FileInfo objFileInfo = new FileInfo(openDlg.FileName);
            // Example: "scan.JPG" gives ".jpg", so it takes the image-conversion branch.
            switch (objFileInfo.Extension.ToLower())
            {
                case ".pdf":
                    File.WriteAllBytes(path, File.ReadAllBytes(openDlg.FileName));
                    break;
                case ".jpg":

                    // The progress window opens modeless over this form and stays at a fixed 70 of
                    // 0–100; nothing moves it forward during the conversion.
                    g_FrmProgress.SetTitle("上传 jpg 文件");
                    g_FrmProgress.SetMessage("正在生成PDF文件......");
                    g_FrmProgress.SetRange(0, 100);
                    g_FrmProgress.SetPos(70);
                    g_FrmProgress.g_FrmZB = this;
                    g_FrmProgress.Show(this);
                    // Pauses the UI thread for 50 ms before the blocking conversion starts.
                    System.Threading.Thread.Sleep(50);
                    // The progress window is closed also when the conversion throws.
                    try { PDFHelper.Jpg2PDF(openDlg.FileName, path); }
                    finally { g_FrmProgress.SetClose(); }
                    break;
                case ".doc":
                case ".docx":
                    // Same progress handling as the jpg branch, but for Word files converted
                    // through PDFHelper.MSWord2PDF.
                    g_FrmProgress.SetTitle("上传 word 文件");
                    g_FrmProgress.SetMessage("正在生成PDF文件......");
                    g_FrmProgress.SetRange(0, 100);
                    g_FrmProgress.SetPos(70);
                    g_FrmProgress.g_FrmZB = this;
                    g_FrmProgress.Show(this);
                    System.Threading.Thread.Sleep(50);
                    try { PDFHelper.MSWord2PDF(openDlg.FileName, path); }
                    finally { g_FrmProgress.SetClose(); }
                    break;
                // A list file is not converted, so nothing is written at path. It is kept only at
                // the GetPdfUpsrc location when that lookup returned a path, and OnViewPDF refuses
                // to preview this extension.
                case ".enzf":
                    break;
                default:
                    break;
            }

            // Reloads the current URL so the page shows the new upload state.
            WebMain.Navigate(WebMain.Url.ToString());
        }

        /// <summary>
        /// Opens the stored PDF for a key in a view-only FrmSign dialog. A key with the .enzf
        /// extension only gets a message.
        /// </summary>
        private void OnViewPDF(string strPdf)
        {
            // A null or empty key leaves without any message.
            if (string.IsNullOrEmpty(strPdf))
                return;
            // string.Compare with ignoreCase true, so ".ENZF" and ".enzf" both match.
            if( string.Compare(Path.GetExtension(strPdf),".enzf",true)==0 )
            {
                MessageBox.Show(this, "清单文件无法直接预览\r\n\r\n请到制作标书页面生成PDF再预览。", "不可预览", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                string strPath = GetPdfSavePath(strPdf);
                // A key containing this name is sent to the fixed PDF under g_strPrjDir\pdf
                // instead of the GetPdfSavePath result.
                if (strPdf.Contains("答疑说明文件自拟内容部分"))
                    strPath =Path.Combine( g_strPrjDir, "pdf\\答疑说明文件自拟内容部分.pdf");
                // When no file is at the resolved path, nothing is shown and no message appears.
                if (File.Exists(strPath))
                {
                    FrmSign frmSign = new FrmSign();
                    frmSign.SetViewOnlyPdf(strPath);
                    frmSign.ShowDialog(this);
                } 
            }
           
        }

        /// <summary>
        /// Makes the package's file list match the scratch folder: entries for files no longer
        /// present are removed, and each remaining file is updated or added.
        /// </summary>
        private void PackProjectFile()
        {
            int nPercentage = 0;
            string[] listFile = new string[0];
            string strPrjPath = Path.GetDirectoryName(g_strPrjPath);
            // The same "<project name>ydtmp~" folder that the upload handlers write into.
            string resultFileName = Path.Combine(strPrjPath, Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");

            // When the scratch folder does not exist, listFile stays empty and
            // RemovePackFilesNotIn is called with an empty array.
            if (Directory.Exists(resultFileName))
            {
                listFile = GetFiles(resultFileName);
            }
            if (listFile.Length > 0)
            {
                // Drops zbwj.doc and body.zip from the list, so they are neither added nor kept by
                // the steps below.
                listFile = SkipProjectFile(listFile);
            }
            //删除(多余文件)
            RemovePackFilesNotIn(listFile);
            //添加(文件列表)
            foreach (string strItem in listFile)
            {
                // HasPackFile decides for each path between UpdatePackFile and AddPackFile. The
                // removal step has already run with the same list, so both steps see identical
                // input.
                if (HasPackFile(strItem))
                {
                    UpdatePackFile(strItem);
                }
                else
                {
                    AddPackFile(strItem);
                }
            }
        }

        /// <summary>
        /// Rebuilds the scratch folder "&lt;project name&gt;ydtmp~" beside the project file from
        /// the "lantenia/file/item" nodes of g_strXmlPrj, one file per item. Files already in the
        /// folder are overwritten when a name matches; files with no matching item are left in
        /// place.
        /// </summary>
        private void UnPackProjectFile()
        {
            // The output folder is the same scratch folder that PackProjectFile reads, so a pack
            // after an unpack sees these files.
            string strDir = Path.GetDirectoryName(g_strPrjPath);
            string strOutDir = Path.Combine(strDir, Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            if (!Directory.Exists(strOutDir))
            {
                Directory.CreateDirectory(strOutDir);
            }

            // The XPath is relative to g_strXmlPrj, so items are found only under a lantenia
            // element at that level; if none match, the loop does nothing.
            XmlNodeList filenodelist = g_strXmlPrj.SelectNodes("lantenia/file/item");
            foreach (XmlNode itemnode in filenodelist)
            {
                string name = XmlTools.XmlHelper.GetAttributeInnerTxt(itemnode, "name");
                string size = XmlTools.XmlHelper.GetAttributeInnerTxt(itemnode, "size");
                string lastwrite = XmlTools.XmlHelper.GetAttributeInnerTxt(itemnode,"lastwrite");
                string lastwriteutc = XmlTools.XmlHelper.GetAttributeInnerTxt(itemnode, "lastwriteutc");
                string md5 = XmlTools.XmlHelper.GetAttributeInnerTxt(itemnode, "md5");
                // The item's text is the Base64 file content. Malformed text throws
                // FormatException, which is not caught here, so the loop stops with the earlier
                // files already written.
                byte[] buffer = Convert.FromBase64String(itemnode.InnerText);
                string outfile = Path.Combine(strOutDir, name);
                // Names that resolve outside the output folder, such as "..\x.doc", or that
                // resolve to the folder itself, are skipped without writing anything.
                if (!IsPathUnderDir(strOutDir, outfile))
                    continue;
                // Names with subfolders, such as "word\a.doc", need their folder created before
                // the write.
                Directory.CreateDirectory(Path.GetDirectoryName(outfile));
                File.WriteAllBytes(outfile, buffer);
                // Set after the write, because WriteAllBytes gives the file the current time.
                // Convert.ToDateTime parses the attribute with the current culture.
                File.SetLastWriteTimeUtc(outfile, Convert.ToDateTime(lastwriteutc));
            }
        }

        /// <summary>
        /// Reports whether strPath resolves to somewhere strictly inside strBaseDir. Both paths are
        /// made absolute first, so ".." segments are resolved before the prefix test.
        /// </summary>
        private static bool IsPathUnderDir(string strBaseDir, string strPath)
        {
            // Trims any trailing separators and adds exactly one. Example: base "D:\p\aydtmp~"
            // becomes "D:\p\aydtmp~\", so "D:\p\aydtmp~2\x" fails the test even though it shares
            // the text before the separator.
            string strFullBase = Path.GetFullPath(strBaseDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            string strFullPath = Path.GetFullPath(strPath);
            // Ordinal and case-insensitive, so "D:\P\AYDTMP~\x" counts as inside "d:\p\aydtmp~".
            // The base path alone lacks the added separator and returns false.
            return strFullPath.StartsWith(strFullBase, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Returns the input paths in their original order, minus those that contain the zbwj.doc
        /// or body.zip name right after a "ydtmp~" folder.
        /// </summary>
        private string[] SkipProjectFile(string[] strArrFile)
        {
            System.Collections.ArrayList arrSkip = new System.Collections.ArrayList();

            foreach (string strPath in strArrFile)
            {
                // Case-insensitive substring test. "D:\p\aydtmp~\ZBWJ.doc" is dropped, and so is
                // "...ydtmp~\zbwj.docx", because the text still contains the pattern.
                // "D:\p\aydtmp~\word\zbwj.doc" is kept, because "word\" breaks the pattern.
                if (strPath.ToLower().IndexOf("ydtmp~\\zbwj.doc") > 0)
                {
                    continue;
                }
                if (strPath.ToLower().IndexOf("ydtmp~\\body.zip") > 0)
                {
                    continue;
                }
                arrSkip.Add(strPath);
            }
            // Converts the ArrayList back to a string array for PackProjectFile; an empty input
            // gives an empty array.
            return (string[])arrSkip.ToArray(typeof(string));
        }
    }
}
