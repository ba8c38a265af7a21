/*
 * Produces Word documents with Aspose.Words. Each public builder copies a template to the
 * destination path, opens the copy, fills "{name}" placeholders from two parallel lists of item
 * names and values, grows template tables by cloning rows, and saves back over the copy. Contract
 * text, a table of contents and multi-line values are written by Range.Replace callbacks. These
 * callbacks take their input from the static fields m_ContractPath and m_ReplaceValue, so each
 * field is set just before the Replace call that reads it. Tables are found by their position in
 * the whole document and rows by index, so every template must keep the table order and row layout
 * the code expects.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Drawing;
using System.Xml;
using System.IO;
using Aspose.Words;
using Aspose.Words.Tables;
using Aspose.Words.Fields;
using Aspose.Words.Replacing;
using ZBTools.BLL;
using Newtonsoft.Json;
using ZBTools.Helper;
namespace ZBTools
{
    /// <summary>
    /// Every member is static, and the replace callbacks share the fields below with the builders.
    /// Two documents built at once on different threads would therefore overwrite each other's
    /// pending values.
    /// </summary>
    public class YDWord
    {
        private static string m_PBXZPath = string.Empty; 
        //合同文本路径
        private static string m_ContractPath = string.Empty;
        /// <summary>
        /// Holds the text the next replace callback writes in place of its match.
        /// SetReplaceWithNewLine and GetDYDocFile set it just before each Range.Replace, and every
        /// callback clears it after writing, so within one Replace call only the first match
        /// receives the text.
        /// </summary>
        private static string m_ReplaceValue = string.Empty;
 
        /// <summary>
        /// Fills the document's first table with one row per entry of five parallel lists and
        /// appends an optional Word file. It returns strDestPath, or an empty string when the user
        /// declines a blank result or a step inside the try throws. Every list must be at least as
        /// long as ArrName. The lists are taken by ref but are only read.
        /// </summary>
        public static string GetDYDescriptionFile(
            string strTempletPath,
            string strDestPath,
            ref ArrayList ArrName,
            ref ArrayList ArrDYOldValue,
            ref ArrayList ArrDYNewValue,
            ref ArrayList ArrDocumentName,
            ref ArrayList ArrParaName,
            string strCusWordPath)
        {
            bool bIsContinue = true;
            // Only when there are no entries and nothing to append would the output hold just the
            // template, so the user is asked first. A custom file that exists skips the question
            // even with no entries, and File.Exists returns false for a null path.
            if (ArrName.Count < 1 && !File.Exists(strCusWordPath))
            {
                DialogResult dr = MessageBox.Show("答疑说明文件没有内容，确认制作空白的答疑说明PDF文件吗？",
                    "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                // OK goes on to build a file that holds only the template and any appended file;
                // Cancel leads to the empty return below.
                if (DialogResult.OK == dr)
                {
                    bIsContinue = true;
                }
                else
                {
                    bIsContinue = false;
                }
            }

            // This return happens before the copy, so an existing file at strDestPath is left as
            // it was.
            if (!bIsContinue) return "";

            string strDir = Path.GetDirectoryName(strDestPath);
            // The folder is created first because File.Copy does not create missing directories.
            if(!Directory.Exists(strDir))
                Directory.CreateDirectory(strDir);

            // The copy overwrites any earlier output. Like the open below, it runs outside the
            // try, so a missing template or a locked destination throws to the caller instead of
            // showing a message.
            File.Copy(strTempletPath, strDestPath, true);
            // The document is opened from the copy, so every edit below goes to that copy until it
            // is saved back to the same path.
            Document doc = new Document(strDestPath);

            // The builder moves between cells with MoveToCell, and its paragraph and cell settings
            // stay in effect for the next cell unless set again. That is why AddDYDescriptionCell
            // sets alignment for every cell it writes.
            DocumentBuilder builder = new DocumentBuilder(doc);
            // The first table anywhere in the document receives the rows. AddTableRow clones its
            // last row, so that row supplies the formatting of every added row.
            Aspose.Words.Tables.Table table = (Aspose.Words.Tables.Table)doc.GetChild(NodeType.Table, 0, true);

            try
            {
                #region 生成word格式的答疑说明

                // nIndex is both the number shown in column 0 and the row written to. With a
                // header at row 0 and one template row at row 1, entry 1 fills row 1 itself. Each
                // AddTableRow call first appends room for the next entry, so one empty row is left
                // at the end.
                int nIndex = 1;

                for (int intsum = 0; intsum < ArrName.Count; intsum++)
                {
                    string strTitle = ArrName[intsum].ToString();
                    // Old and new values go through ReplaceBRToWriteLine, so "<br>" variants
                    // stored in the values reach the cell as "\n" characters instead of literal
                    // tags.
                    string strText1 = ReplaceBRToWriteLine(ArrDYOldValue[intsum].ToString());
                    string strText2 = ReplaceBRToWriteLine(ArrDYNewValue[intsum].ToString());
                    // The chapter cell carries the document name and the paragraph name separated
                    // by "\n"; for example, "A" and "B" become "A\nB".
                    string strChapname = string.Format("{0}\n{1}", ArrDocumentName[intsum].ToString(), ArrParaName[intsum].ToString());
                    // Total-score rows are kept only when the new value exceeds the old one by at
                    // least 1e-9. So unchanged or lowered totals and blank values are left out. A
                    // non-numeric value throws; the catch then shows the message and returns an
                    // empty path, as for a cancel.
                    if (strTitle.Contains("总分"))
                    {
                        if (string.IsNullOrEmpty(strText2) || string.IsNullOrEmpty(strText1) ||
                            Double.Parse(strText2) - Double.Parse(strText1) < 0.000000001)
                        {
                            continue;
                        }
                    }
                    // The row is appended before writing, so row nIndex already exists and the new
                    // clone waits for the next entry. Skipped entries add no row and do not
                    // advance nIndex, so the numbering has no gaps.
                    AddTableRow(table);
                    AddDYDescriptionCell(builder, nIndex, nIndex.ToString(), strChapname,strTitle, strText1, strText2);
                    nIndex++;
                }

                //追加需要提出答疑的文件目录
                //“doc\需要提出答疑的文件目录.doc”
                builder.MoveToDocumentEnd();
                // The extra document is added after the last section with its own formatting. A
                // null, empty or nonexistent path is passed over without a message.
                if (!string.IsNullOrEmpty(strCusWordPath))
                {
                    if (File.Exists(strCusWordPath))
                        doc.AppendDocument(new Document(strCusWordPath), ImportFormatMode.KeepSourceFormatting);
                }

                // Saving over strDestPath keeps the same path that is returned on success.
                doc.Save(strDestPath);
               
                #endregion
            }
            catch (Exception ex)
            {
                // On failure the copied template already sits at strDestPath, so only the empty
                // return value tells the caller that filling did not finish.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return "";
            }
            return strDestPath;
        }

        /// <summary>
        /// 制作招标文件
        /// </summary>
        /// <param name="strTempletPath">招标文件模板路径</param>
        /// <param name="strDestPath">生成word路径</param>
        /// <param name="ArrName">从表结点绑定数组</param>
        /// <param name="ArrValue">数据绑定数组</param>
        /// <returns>生成word路径</returns>
        public static string GetZBDocFile(string strProjectDir,string strTempletPath, string strDestPath, ref ArrayList ArrName, ref ArrayList ArrValue)
        {
            // Builds the main file in this order: copy the template, check the self-written
            // contract when that format is chosen, fill placeholders and the scoring table, splice
            // in chapter four, then add a table of contents and save. The two folders are used to
            // find the contract model template beside strTempletPath and to place the generated
            // contract beside strDestPath.
            string strSrcDir = Path.GetDirectoryName(strTempletPath);
            string strDstDir = Path.GetDirectoryName(strDestPath);
            try
            {
                // Any copy failure is rethrown as a plain Exception that carries only the fixed
                // message, so callers see neither the path nor the underlying exception type.
                File.Copy(strTempletPath, strDestPath, true);
            }
            catch (Exception)
            {
                throw new Exception("模板文件不存在或者没有访问权限！");
            }
           // The check runs after the copy, so when it fails the unfilled template copy remains at
           // strDestPath and the method returns an empty path.
           if (!CheckHasContractFile(ArrName, ArrValue, strProjectDir))
            {
                MessageBox.Show("未上传第四章合同自拟文本！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return "";
            }
            // Placeholders and the scoring table are filled before the contract is inserted.
            // SetPFMethodToWord and the row helpers find tables by document position, the inserted
            // contract can contain tables, and any placed ahead of the target would shift those
            // positions.
            Document doc = new Document(strDestPath);

            //替换基本标段
            SetTempletReplace(doc, ArrName, ArrValue,true);
            //评分方法
            SetPFMethodToWord(doc, ArrName, ArrValue);

            #region 合同及保函文本处理
            //获取合同范本
            string strSrcFile = string.Empty;//范本文件路径
            string strDstFile = string.Empty;//制作生成路径
            string strLocalFile = string.Empty;//本地文件名称
            //专用合同条款 示范文本
            strLocalFile = "第四章合同范本.doc";
            // A value of exactly "0" for "采用合同格式" builds the contract from the model template.
            // "1", an empty string from a missing item, or any other value takes the self-written
            // file from the project's word folder. CheckHasContractFile checks that file only for
            // "1".
            if (0 == GetBiaoShuValue("采用合同格式", ArrName, ArrValue).CompareTo("0"))
            {
                // The model template must sit beside the main template under this fixed name. The
                // generated contract is written beside the output and overwrites any earlier one.
                strSrcFile = Path.Combine(strSrcDir, strLocalFile);
                strDstFile = Path.Combine(strDstDir, strLocalFile);
                //制作合同文本
                GetContactTempletFile(strSrcFile, strDstFile, strProjectDir, ArrName, ArrValue);
            }
            else
            {
                strDstFile = Path.Combine(strProjectDir, @"word\第四章合同条款及格式自拟.doc");
            }
            // This must happen after GetContactTempletFile, which points the field at the
            // special-items file while building the contract. The assignment here points it back
            // at the finished contract before the callback below opens it.
            m_ContractPath = strDstFile;

            // For every match, the callback opens the file named by m_ContractPath, copies its
            // body after the paragraph holding the marker and removes that paragraph.
            doc.Range.Replace(new Regex(@"\[CONTRACTCONTENTREPLACE\]"),
                new InsertDocumentAtReplaceHandler(), false);
            try
            {
                // ReplaceWithTableOfContentsEvaluator inserts the field and updates every field in
                // the document. If that throws, the marker is removed instead, so it never shows
                // up as literal text.
                doc.Range.Replace(new Regex(@"\[TABLEOFCONTENTSREPLACE\]"),
                    new ReplaceWithTableOfContentsEvaluator(), false);
            }
            catch (Exception)
            {
                //目录替换有可能失败（代码安全性校验等问题进行），统一处理
                doc.Range.Replace(new Regex(@"\[TABLEOFCONTENTSREPLACE\]"), "");
            }
            #endregion

            doc.Save(strDestPath);
            return strDestPath;
        }

        /// <summary>
        /// 判断是否上传自拟文本
        /// </summary>
        /// <returns></returns>
        public static bool CheckHasContractFile(ArrayList ArrName,ArrayList ArrValue,string strPrjDir)
        {
            // Only the value "1" for "采用合同格式" requires the self-written contract file. "0", a
            // missing item or any other value returns true without touching the disk.
            string strDstFile = string.Empty;//制作生成路径
            if (0 == GetBiaoShuValue("采用合同格式", ArrName, ArrValue).CompareTo("1"))
            {
                strDstFile = Path.Combine(strPrjDir, @"word\第四章合同条款及格式自拟.doc");
                if (File.Exists(strDstFile))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 根据模板获取招标文件
        /// </summary>
        /// <param name="strTempletPath">招标文件模板路径</param>
        /// <param name="strDestPath">生成word路径</param>
        /// <param name="ArrName">从表结点绑定数组</param>
        /// <param name="ArrValue">数据绑定数组</param>
        /// <returns>生成word路径</returns>
        public static string GetBZJFile(string strTempletPath, string strDestPath,
             ArrayList ArrName, ArrayList ArrValue)
        {
            // Follows the same copy, open, replace and save sequence as the other builders, but
            // with bHasTable false, so only placeholder text changes and no table grows. Every
            // failure throws to the caller, and the copy overwrites strDestPath.
            File.Copy(strTempletPath, strDestPath, true);
            Document doc = new Document(strDestPath);
            SetTempletReplace(doc, ArrName, ArrValue,false);
            doc.Save(strDestPath);
            return strDestPath;
        }

        /// <summary>
        /// 根据模板生成合同文件
        /// </summary>
        private static string GetContactTempletFile(string strTempletPath, string strDestPath,string strProjectDir,
            ArrayList ArrName, ArrayList ArrValue)
        {
            // Builds chapter four from the model template into strDestPath and fills its
            // special-items marker. A missing template shows a message and returns an empty path
            // without creating the file.
            if (!File.Exists(strTempletPath))
            {
                MessageBox.Show("未找到合同示范文本模板，请关闭当前工程并重新打开工具尝试！",
                            "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }
            File.Copy(strTempletPath, strDestPath, true);
            Document doc = new Document(strDestPath);

            string strDestFile = string.Empty;
            //书中内容替换
            SetTempletReplace(doc, ArrName, ArrValue,false);

            //专用条款
            strDestFile = Path.Combine(strProjectDir, @"word\第四章合同条款及格式示范文本专用条款.doc");
            //判断拿到文件给的合同范本是否存在
            if (File.Exists(strDestFile))
            {
                // Pointing the shared field at the special-items file is what makes the callback
                // below insert that file. Both callers reset the field to the finished contract
                // afterwards.
                m_ContractPath = strDestFile;
                doc.Range.Replace(new Regex(@"\[CONTRACTSPECIALITEMSCONTENTREPLACE\]"),
                    new InsertDocumentAtReplaceHandler(), false);
            }
            else
            { //判断合同范本不存在则需要清空掉域信息
                // Without the file, the marker is replaced by empty text so it does not survive
                // into the contract.
                doc.Range.Replace(new Regex(@"\[CONTRACTSPECIALITEMSCONTENTREPLACE\]"), "");
            }
            doc.Save(strDestPath);
            return strDestPath;
        }

        /// <summary>
        /// Copies every Body child of every section of srcDoc, in order, to just after
        /// insertAfterNode. Each copy becomes the next anchor, so the source order is kept.
        /// Headers, footers and section settings of srcDoc are not copied, because only Body
        /// children are visited.
        /// </summary>
        private static void InsertDocument(Node insertAfterNode, Document srcDoc)
        {
            // Validation check code only. We are inserting a paragraph or a table in this example.
            if (!insertAfterNode.NodeType.Equals(NodeType.Paragraph) && !insertAfterNode.NodeType.Equals(NodeType.Table))
                throw new ArgumentException("定义的插入节点有误！");


            // The anchor's parent is the story that receives the copies, which is why only
            // paragraphs and tables are accepted as anchors.
            CompositeNode dstStory = insertAfterNode.ParentNode;  //合同材料插入的父节点

            // One importer serves all nodes, so styles and lists from srcDoc are mapped into the
            // target once. KeepSourceFormatting keeps the source's appearance instead of taking
            // the target's styles of the same name.
            NodeImporter importer = new NodeImporter(srcDoc, insertAfterNode.Document, ImportFormatMode.KeepSourceFormatting);    //导入模式：保留源格式

            foreach (Section srcSection in srcDoc.Sections)
            {
                foreach (Node srcNode in srcSection.Body)
                {
                    // Skip the node if it is the last empty paragraph in a section.
                    if (srcNode.NodeType.Equals(NodeType.Paragraph))
                    {  //如果是段落
                        Paragraph para = (Paragraph)srcNode;
                        // An empty paragraph that ends a source section is skipped, so joining
                        // several sections does not leave a blank line at each join.
                        if (para.IsEndOfSection && !para.HasChildNodes)
                            continue;
                    }

                    Node newNode = importer.ImportNode(srcNode, true); //复制节点和子节点

                    dstStory.InsertAfter(newNode, insertAfterNode);
                    // Moving the anchor forward keeps the copies in source order; inserting every
                    // node after the first anchor would reverse them.
                    insertAfterNode = newNode;
                }
            }
        }

        /// <summary>
        /// Returns the value paired with the first name equal to strItemName under string.Compare
        /// (culture-aware, case-sensitive), or an empty string when none matches. Callers that pass
        /// the result to decimal.Parse therefore throw when the item is missing.
        /// </summary>
        private static string GetBiaoShuValue(string strItemName, ArrayList ArrName, ArrayList ArrValue)
        {
            string str = string.Empty;
            for (int i = 0; i < ArrName.Count; i++)
            {
                if (0 == string.Compare(strItemName, ArrName[i].ToString()))
                {
                    str = ArrValue[i].ToString();
                    break;
                }
            }
            return str;
        }

        /// <summary>
        /// 获取带答疑替换内容的招标文件
        /// </summary>
        public static string GetDYDocFile(string strProjectDir,string strTempletPath, string strDestPath,
              ref ArrayList ArrName, ref ArrayList ArrValue,
              ref ArrayList ArrDYName,ref ArrayList ArrDYOldValue, 
              ref ArrayList ArrDYNewValue, ref ArrayList ArrDocumentName
            )
        {
            // Follows the same flow as GetZBDocFile with one extra first step: each entry of
            // ArrDYName has its placeholder replaced by its new value in red. That step runs
            // before SetTempletReplace, so those placeholders are gone when the ordinary values
            // are filled, and the document keeps the ArrDYName values. ArrDYNewValue must be at
            // least as long as ArrDYName.
            string strSrcDir = Path.GetDirectoryName(strTempletPath);
            string strDstDir = Path.GetDirectoryName(strDestPath);

            try
            {
                File.Copy(strTempletPath, strDestPath, true);
            }
            catch (Exception)
            {
                throw new Exception("模板文件不存在或者没有访问权限！");
            }

            if (!CheckHasContractFile(ArrName, ArrValue, strProjectDir))
            {
                MessageBox.Show("未上传第四章合同自拟文本！", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error );
                return "";
            }

            // The list decides, per placeholder, between the callback that splits the value into
            // paragraphs and the one that writes a single run.
            ArrayList ArrRowNames = GetMulitLineRowText();

            Document doc = new Document(strDestPath);
            #region 替换答疑信息
            for (int indexdy = 0; indexdy < ArrDYName.Count; indexdy++)
            {
                // The braced name is used as a regex pattern. .NET treats a brace not followed by
                // a count as a literal, so "{name}" matches the placeholder as long as the name
                // holds no other regex metacharacters such as "(" or ".".
                string strReplaceRegex = "{"+ArrDYName[indexdy].ToString()+"}";
                string strReplaceValue = ArrDYNewValue[indexdy].ToString();
                #region 日期格式化对应的文字
                // Three date items are rewritten by GetChineseDate type 0 before replacement; for
                // example, a time of 9:05 ends as "9时5分". An empty value stays empty, and text
                // DateTime.Parse cannot read throws out of this method.
                if (0 == strReplaceRegex.CompareTo("{投标人提出疑问或澄清的截止时间}"))
                {
                    strReplaceValue = GetChineseDate(strReplaceValue, 0);
                }
                if (0 == strReplaceRegex.CompareTo("{投标截止时间}"))
                {
                    strReplaceValue = GetChineseDate(strReplaceValue, 0);
                }
                if (0 == strReplaceRegex.CompareTo("{评标时间}"))
                {
                    strReplaceValue = GetChineseDate(strReplaceValue, 0);
                }
                #endregion 日期格式化对应的文字
                // Set for each entry just before its Replace call. The callback reads it at the
                // match and clears it afterwards.
                m_ReplaceValue = strReplaceValue;

                // Multi-line entries are split on line breaks and "<br />" into separate red
                // paragraphs; all other entries are written as one red run.
                if (ArrRowNames.Contains(strReplaceRegex))
                {
                    doc.Range.Replace(new Regex(strReplaceRegex),
               new ReplaceWithDYNRWithBREvaluator(), false);
                }
                else
                {
                    doc.Range.Replace(new Regex(strReplaceRegex),
                         new ReplaceWithDYNREvaluator(), false);
                }
            }
            #endregion 替换答疑信息

           
            //替换基本标段
            SetTempletReplace(doc, ArrName, ArrValue,true);
            //评分方法
            SetPFMethodToWord(doc, ArrName, ArrValue);
            
            #region 合同及保函文本处理
            //获取合同范本
            string strSrcFile = string.Empty;//范本文件路径
            string strDstFile = string.Empty;//制作生成路径
            string strLocalFile = string.Empty;//本地文件名称
            //专用合同条款 示范文本
            strLocalFile = "第四章合同范本.doc";
            if (0 == GetBiaoShuValue("采用合同格式", ArrName, ArrValue).CompareTo("0"))
            {
                strSrcFile = Path.Combine(strSrcDir, strLocalFile);
                strDstFile = Path.Combine(strDstDir, strLocalFile);

                GetContactTempletFile(strSrcFile, strDstFile, strProjectDir, ArrName, ArrValue);
            }
            else
            {
                strDstFile = Path.Combine(strProjectDir, @"word\第四章合同条款及格式自拟.doc");
            }
            // Set after GetContactTempletFile, which leaves the field pointing at the
            // special-items file, so that the callback below inserts the finished contract.
            m_ContractPath = strDstFile;

            doc.Range.Replace(new Regex(@"\[CONTRACTCONTENTREPLACE\]"),
                    new InsertDocumentAtReplaceHandler(), false);

            try
            {
                doc.Range.Replace(new Regex(@"\[TABLEOFCONTENTSREPLACE\]"),
                    new ReplaceWithTableOfContentsEvaluator(), false);
            }
            catch (Exception)
            {
                doc.Range.Replace(new Regex(@"\[TABLEOFCONTENTSREPLACE\]"), "");//目录替换有可能失败（代码安全性校验等问题进行），统一处理
            }
            #endregion

            doc.Save(strDestPath);
            return strDestPath;
        }    

        #region 预制Word文件更改处理

        /// <summary>
        /// 通用替换处理
        /// </summary>
        /// <param name="aDoc">Word文件</param>
        /// <param name="ArrName">替换名称参数</param>
        /// <param name="ArrValue">替换值参数</param>
        /// <param name="bHasTable">Word文件是否有通过表格的形式替换参数</param>
        public static void SetTempletReplace(Document adoc,
            ArrayList ArrName, ArrayList ArrValue,bool bHasTable)
        {
            // Replaces each "{name}" across the whole document with its value, in list order.
            // ArrValue must be at least as long as ArrName. When bHasTable is true, two items also
            // add rows to fixed tables. Three date items are reformatted, multi-line items go
            // through a callback, and all others go through literal replacement.
            ArrayList ArrRowNames = GetMulitLineRowText();

            int nLength = ArrName.Count;

            for (int i = 0; i < nLength; i++)
            {
                string strReplaceRegex = "{" + ArrName[i].ToString() + "}";

                //替换评审事项,可能存在多行TK_CONTENT
                string strReplaceValue = ArrValue[i].ToString();
                bool bHasNewLine = false;
                // Matching uses the braced form, so GetMulitLineRowText must list names with their
                // braces.
                if (ArrRowNames.Contains(strReplaceRegex))
                    bHasNewLine = true;
                // GetZBDocFile and GetDYDocFile pass true; GetBZJFile and GetContactTempletFile
                // pass false, so their documents never receive these rows.
                if (bHasTable)
                {
                    //招标文件中的评审事项：需要补充的其他内容
                    if (0 == strReplaceRegex.CompareTo("{第二章需要补充的其他内容}"))
                    {
                        // The value is JSON. SetPlusItemsToWord turns it into a note row plus one
                        // row per record at the end of the document's first table.
                        SetPlusItemsToWord(adoc, strReplaceValue);
                    }
                    //投标函附录自拟内容
                    if (0 == strReplaceRegex.CompareTo("{投标函附录自拟内容}"))
                    {
                        //正常招标 第三章
                        //资格后审招标 第二章
                        string strZBType = ZBTools.BLL.CommonBLL.GetValue(ArrName, ArrValue,"招标方式及资格审查方式组合值");
                        // The value "6" of "招标方式及资格审查方式组合值" sends the rows to the fourth table
                        // (index 3). Every other value, including an empty one, sends them to the
                        // third (index 2).
                        switch (strZBType)
                        {
                            case "6":SetTBHPlusItemsToWord(adoc, strReplaceValue,3);
                                break;
                            default:
                                SetTBHPlusItemsToWord(adoc, strReplaceValue,2);
                                break;
                        }
                    }
                }
                
                #region//日期转中文显示

                // Reformatting happens after the table step, so the table builders above get the
                // raw value. It happens for every caller, whatever bHasTable is.
                if (0 == strReplaceRegex.CompareTo("{投标人提出疑问或澄清的截止时间}"))
                {
                    strReplaceValue = GetChineseDate(strReplaceValue, 0);
                }

                if (0 == strReplaceRegex.CompareTo("{投标截止时间}"))
                {
                    strReplaceValue = GetChineseDate(strReplaceValue, 0);
                }

                if (0 == strReplaceRegex.CompareTo("{评标时间}"))
                {
                    strReplaceValue = GetChineseDate(strReplaceValue, 0);
                }

                #endregion//日期转中文显示

                // A value whose placeholder is in the multi-line list keeps its line breaks as
                // paragraphs, through the shared field and ReplaceWithHtmlBREvaluator.
                if(bHasNewLine)
                {
                    SetReplaceWithNewLine(adoc, strReplaceRegex, strReplaceValue);
                }
                else
                {
                    // Single-line values have "\r\n" pairs removed rather than turned into spaces,
                    // so "A\r\nB" becomes "AB". The two false flags ask for a literal,
                    // case-insensitive, not whole-word match of the placeholder.
                    adoc.Range.Replace(strReplaceRegex, strReplaceValue.Replace("\r\n", ""), false, false);
                }
                    
            }
        }

        /// <summary>
        /// 替换Word域中字符，处理换行功能
        /// </summary>
        /// <param name="adoc"></param>
        private static void SetReplaceWithNewLine(Document adoc, string strReplaceRegex, string strReplaceValue)
        {
            // The value must be in the shared field before Replace starts, because the callback
            // receives only the match and not the text to write.
            m_ReplaceValue = strReplaceValue;
            adoc.Range.Replace(new Regex(strReplaceRegex),
                    new ReplaceWithHtmlBREvaluator(), false); 
        }
        /// <summary>
        /// 评审事项表格增加Html换行功能
        /// </summary>
        public static void SetPlusItemsToWord(Document aDoc, string strJson)
        {
            // Works on the document's first table. nRowIndex = t.Rows.Count is the index the row
            // appended by AddTableRow will take; for example, 5 for a table of 5 rows.
            int nTableIndex = 0;
            Aspose.Words.Tables.Table t = (Aspose.Words.Tables.Table)aDoc.GetChild(NodeType.Table, nTableIndex, true);
            DocumentBuilder builder = new DocumentBuilder(aDoc);

            ZBBLL bll = new ZBBLL();
            DataTable dt = bll.GetMultiRowDataTableFromJson(strJson);

            int nRowIndex = t.Rows.Count;
            //增加说明
            AddTableRow(t); //默认添加行为模式，取得复制，填入数据，避免表头说明添加后格式不正确
            // The note row joins its three cells. Cell 0 starts a horizontal merge (First) and
            // cells 1 and 2 continue it (Previous), so the note spans columns 0 to 2.
            AddTableCellText(builder, nTableIndex, nRowIndex, 0, "注：本表下列内容为招标人需要补充的其它内容，不做为评标依据和评标标准使用。", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 2, "", "", ParagraphAlignment.Left, false, Color.Black, CellMerge.Previous);

            nRowIndex++;
            // With no records, only the note row is added.
            if (dt.Rows.Count < 1)
                return;

            // Each record appends a row at the end and fills it; in the 5-row example, the records
            // land in rows 6, 7 and so on. The data table must have columns Xh, TKName and
            // TKContent.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                AddTableRow(t);
                // Clones come from the current last row, which for the first record is the merged
                // note row. Each cell is therefore set back to First to drop the inherited
                // Previous merge.
                AddTableCellText(builder, nTableIndex, nRowIndex + i, 0, dt.Rows[i]["Xh"].ToString(), "", ParagraphAlignment.Center, false, Color.Blue, CellMerge.First);
                AddTableCellText(builder, nTableIndex, nRowIndex + i, 1, dt.Rows[i]["TKName"].ToString(), "", ParagraphAlignment.Center, false, Color.Blue, CellMerge.First);
                AddTableCellText(builder, nTableIndex, nRowIndex + i, 2, dt.Rows[i]["TKContent"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First);
            }
            
        }
        /// <summary>
        /// 投标函附录需要补充的其他内容
        /// </summary>
        public static void SetTBHPlusItemsToWord(Document aDoc, string strJson,int nTableIndex)
        {
            // Appends one row per record at the end of table nTableIndex, cloning the last row
            // each time, with no note row. An empty record list leaves the table unchanged.
            // SetTempletReplace passes 2 or 3 as the index.
            Aspose.Words.Tables.Table t = (Aspose.Words.Tables.Table)aDoc.GetChild(NodeType.Table, nTableIndex, true);
            DocumentBuilder builder = new DocumentBuilder(aDoc);

            ZBBLL bll = new ZBBLL();
            DataTable dt = bll.GetMultiRowDataTableFromJson(strJson);

            // The row count before adding is the index of the first appended row, so record i
            // lands at nRowIndex + i.
            int nRowIndex = t.Rows.Count;
            if (dt.Rows.Count < 1)
                return;

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                AddTableRow(t);
                AddTableCellText(builder, nTableIndex, nRowIndex + i, 0, dt.Rows[i]["Xh"].ToString(), "", ParagraphAlignment.Center, false, Color.Blue, CellMerge.First);
                AddTableCellText(builder, nTableIndex, nRowIndex + i, 1, dt.Rows[i]["TKName"].ToString(), "", ParagraphAlignment.Center, false, Color.Blue, CellMerge.First);
                AddTableCellText(builder, nTableIndex, nRowIndex + i, 2, dt.Rows[i]["TKContent"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First);
            }
        }
        
        /// <summary>
        /// 合同条款及格式用户可编辑的表格 需要补充的其他内容
        /// </summary>
        /// <param name="aDoc"></param>
        /// <param name="strJson"></param>
        public static void SetContractPayItemsToWord(Document aDoc, string strJson)
        {
            // Inserts payment rows into the document's second table, above its last row. Records
            // are inserted in reverse right after row Count-2 so they end up in source order. For
            // 6 rows and records A, B and C: C goes to row 5, then B and then A are inserted at
            // row 5. That gives A, B, C in rows 5 to 7 and pushes the former last row to 8.
            int nTableIndex = 1;
            Aspose.Words.Tables.Table t = (Aspose.Words.Tables.Table)aDoc.GetChild(NodeType.Table, nTableIndex, true);
            DocumentBuilder builder = new DocumentBuilder(aDoc);

            ZBBLL bll = new ZBBLL();
            DataTable dt = bll.GetContractRowDataTableFromJson(strJson);
            int nRowIndex = t.Rows.Count;
            //候两行为表头据此添加
            int nTempRowIndex = nRowIndex - 2;

            if (dt.Rows.Count < 1)
                return;
            //必须反转插入，因为默认是按上到下添加
            for (int i = dt.Rows.Count-1; i >-1; i--)
            {
                AddTableRow(t, nTempRowIndex);
                // Each inserted row is always at nTempRowIndex + 1, because each insertion pushes
                // the earlier ones down. The columns PayCount, PayTime, PayScale and PaySum must
                // exist in the data table.
                AddTableCellText(builder, nTableIndex, nTempRowIndex + 1, 0, dt.Rows[i]["PayCount"].ToString(), "", ParagraphAlignment.Center, false, Color.Blue, CellMerge.First);
                AddTableCellText(builder, nTableIndex, nTempRowIndex + 1, 1, dt.Rows[i]["PayTime"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First);
                AddTableCellText(builder, nTableIndex, nTempRowIndex + 1, 2, dt.Rows[i]["PayScale"].ToString(), "", ParagraphAlignment.Center, false, Color.Blue, CellMerge.First);
                AddTableCellText(builder, nTableIndex, nTempRowIndex + 1, 3, dt.Rows[i]["PaySum"].ToString(), "", ParagraphAlignment.Right, false, Color.Blue, CellMerge.First);
            }
        }
        /// <summary>
        /// 处理评分方法在word中的处理
        /// </summary>
        /// <param name="aDoc"></param>
        /// <param name="strJson"></param>
        private static void SetPFMethodToWord(Document aDoc, ArrayList ArrName, ArrayList ArrValue)
        {
            #region 评分方法
            // Writes the scoring rules into the document's second table. Writing starts in its
            // last existing row, and each later row is appended by cloning the current last row,
            // with nRowIndex tracking the row being written. Columns 0 and 1 form groups: the
            // first row of a group sets vertical merge First and holds the section number and
            // heading, and later rows set Previous so those cells span the group. Columns 2 and 3
            // carry the item and its standard.
            int nTableIndex = 1;
            Aspose.Words.Tables.Table t = (Aspose.Words.Tables.Table)aDoc.GetChild(NodeType.Table, nTableIndex, true);
            DocumentBuilder builder = new DocumentBuilder(aDoc);

            ZBBLL bll = new ZBBLL();
            string strJson = string.Empty;
            string strPSYS = string.Empty;
            string strPSBZ = string.Empty;
            DataTable dt = new DataTable();
            string strCellPSYS = "";
            string strCellPSBZ = "";
            string strCellText = "";
            //单元格不包括标题共十行
            int nRowIndex = t.Rows.Count - 1;
            //增加子行起始
            int nEmtryRowIndex = 1;
            //技术部分项目管理方案评审子项
            bool bHasTechnicalData = false;

            //投标文件的技术部分，业务能力服务总纲合计
            if(decimal.Parse(GetBiaoShuValue("评分标准技术部分全过程工程咨询服务总纲评价总分",ArrName,ArrValue))>0)
            {
                // This first block writes into the existing last row instead of appending, and
                // only when its JSON yields rows. Its total item is parsed with decimal.Parse, so
                // a missing or non-numeric total throws out of the calling builder.
                strJson = GetBiaoShuValue("评分标准全过程工程咨询服务总纲评价评分标准", ArrName, ArrValue);
                dt = bll.GetJLFASelectDataTableFromJson(strJson);
                if (dt.Rows.Count > 0)
                {
                    strPSYS = dt.Rows[0]["Psys"].ToString();
                    strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                    // "2.2.3" and the heading with the "评分标准技术标总分" value start the technical
                    // group. bHasTechnicalData records that the next block only needs to continue
                    // it.
                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "2.2.3", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, 
                        string.Format("全过程工程咨询服务实施方案（含项目总负责人答辩）评分标准<br />{0} 分", GetBiaoShuValue("评分标准技术标总分", ArrName, ArrValue)), 
                        "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    nEmtryRowIndex++;
                    bHasTechnicalData = true;
                }
                // Further rows of a block continue the group with Previous in columns 0 and 1 and
                // hold one rule each. The standard column joins Psbz and PingFenDescription with
                // "<br />", which AddTableCellText splits into separate paragraphs.
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;
                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, dt.Rows[i]["Psys"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, string.Format("{0}<br />{1}",dt.Rows[i]["Psbz"].ToString(),dt.Rows[i]["PingFenDescription"].ToString()),
                        "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                }
            }
            // The second block appends its row whenever its total is positive. It continues the
            // group started above, or starts the "2.2.3" group itself when the first block wrote
            // nothing.
            if (decimal.Parse(GetBiaoShuValue("评分标准技术部分全过程工程咨询服务组织方案总分", ArrName, ArrValue)) > 0)
            {
                strJson = GetBiaoShuValue("评分标准全过程工程咨询服务组织方案评分标准", ArrName, ArrValue);
                dt = bll.GetJLFASelectDataTableFromJson(strJson);
                if (dt.Rows.Count > 0)
                {
                    strPSYS = dt.Rows[0]["Psys"].ToString();
                    strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                }
                // Appending before writing makes nRowIndex + 1 the fresh clone; every later block
                // follows this append-then-fill order.
                AddTableRow(t);
                nRowIndex = nRowIndex + 1;
                if (bHasTechnicalData)
                {
                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                }
                else
                {
                    
                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "2.2.3", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1,
                        string.Format("全过程工程咨询服务实施方案（含项目总负责人答辩）评分标准<br />{0} 分", GetBiaoShuValue("评分标准技术标总分", ArrName, ArrValue)),
                        "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    
                }
                nEmtryRowIndex++;
                for (int i = 1; i < dt.Rows.Count; i++)
                {
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;
                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, dt.Rows[i]["Psys"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, string.Format("{0}<br />{1}", dt.Rows[i]["Psbz"].ToString(), dt.Rows[i]["PingFenDescription"].ToString()),
                        "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                }
            }
            // The remaining technical blocks need both their checkbox item equal to "1" and a
            // positive total. They always continue the group and never start it, and their order
            // here is their row order in the table.
            if (GetBiaoShuValue("评分标准技术部分项目策划勾选",ArrName,ArrValue).CompareTo("1")==0)
            {
                if (decimal.Parse(GetBiaoShuValue("评分标准技术部分项目策划总分", ArrName, ArrValue)) > 0)
                {
                    strJson = GetBiaoShuValue("评分标准项目策划评分标准", ArrName, ArrValue);
                    dt = bll.GetJLFASelectDataTableFromJson(strJson);
                    if (dt.Rows.Count > 0)
                    {
                        strPSYS = dt.Rows[0]["Psys"].ToString();
                        strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                    }
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;

                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

                    nEmtryRowIndex++;
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        AddTableRow(t);
                        nRowIndex = nRowIndex + 1;
                        AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 2, dt.Rows[i]["Psys"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 3, string.Format("{0}<br />{1}", dt.Rows[i]["Psbz"].ToString(), dt.Rows[i]["PingFenDescription"].ToString()),
                            "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    }
                }
            }
            if (GetBiaoShuValue("评分标准技术部分工程招标代理勾选", ArrName, ArrValue).CompareTo("1")==0)
            {
                if (decimal.Parse(GetBiaoShuValue("评分标准技术部分工程招标代理总分", ArrName, ArrValue)) > 0)
                {
                    strJson = GetBiaoShuValue("评分标准招标代理评分标准", ArrName, ArrValue);
                    dt = bll.GetJLFASelectDataTableFromJson(strJson);
                    if (dt.Rows.Count > 0)
                    {
                        strPSYS = dt.Rows[0]["Psys"].ToString();
                        strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                    }
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;

                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

                    nEmtryRowIndex++;
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        AddTableRow(t);
                        nRowIndex = nRowIndex + 1;
                        AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 2, dt.Rows[i]["Psys"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 3, string.Format("{0}<br />{1}", dt.Rows[i]["Psbz"].ToString(), dt.Rows[i]["PingFenDescription"].ToString()),
                            "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    }
                }
            }

            if (GetBiaoShuValue("评分标准技术部分工程设计勾选", ArrName, ArrValue).CompareTo("1")==0)
            {
                if (decimal.Parse(GetBiaoShuValue("评分标准技术部分工程设计总分", ArrName, ArrValue)) > 0)
                {
                    strJson = GetBiaoShuValue("评分标准工程设计评分标准", ArrName, ArrValue);
                    dt = bll.GetJLFASelectDataTableFromJson(strJson);
                    if (dt.Rows.Count > 0)
                    {
                        strPSYS = dt.Rows[0]["Psys"].ToString();
                        strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                    }
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;

                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

                    nEmtryRowIndex++;
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        AddTableRow(t);
                        nRowIndex = nRowIndex + 1;
                        AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 2, dt.Rows[i]["Psys"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 3, string.Format("{0}<br />{1}", dt.Rows[i]["Psbz"].ToString(), dt.Rows[i]["PingFenDescription"].ToString()),
                            "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    }
                }
            }
            if (GetBiaoShuValue("评分标准技术部分工程监理勾选", ArrName, ArrValue).CompareTo("1") == 0)
            {
                if (decimal.Parse(GetBiaoShuValue("评分标准技术部分工程监理总分", ArrName, ArrValue)) > 0)
                {
                    strJson = GetBiaoShuValue("评分标准工程监理评分标准", ArrName, ArrValue);
                    dt = bll.GetJLFASelectDataTableFromJson(strJson);
                    if (dt.Rows.Count > 0)
                    {
                        strPSYS = dt.Rows[0]["Psys"].ToString();
                        strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                    }
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;

                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

                    nEmtryRowIndex++;
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        AddTableRow(t);
                        nRowIndex = nRowIndex + 1;
                        AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 2, dt.Rows[i]["Psys"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 3, string.Format("{0}<br />{1}", dt.Rows[i]["Psbz"].ToString(), dt.Rows[i]["PingFenDescription"].ToString()),
                            "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    }
                }
            }

            if (GetBiaoShuValue("评分标准技术部分造价咨询勾选", ArrName, ArrValue).CompareTo("1") == 0)
            {
                if (decimal.Parse(GetBiaoShuValue("评分标准技术部分造价咨询总分", ArrName, ArrValue)) > 0)
                {
                    strJson = GetBiaoShuValue("评分标准造价咨询评分标准", ArrName, ArrValue);
                    dt = bll.GetJLFASelectDataTableFromJson(strJson);
                    if (dt.Rows.Count > 0)
                    {
                        strPSYS = dt.Rows[0]["Psys"].ToString();
                        strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                    }
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;

                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

                    nEmtryRowIndex++;
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        AddTableRow(t);
                        nRowIndex = nRowIndex + 1;
                        AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 2, dt.Rows[i]["Psys"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 3, string.Format("{0}<br />{1}", dt.Rows[i]["Psbz"].ToString(), dt.Rows[i]["PingFenDescription"].ToString()),
                            "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    }
                }
            }

            if (GetBiaoShuValue("评分标准技术部分项目管理勾选", ArrName, ArrValue).CompareTo("1") == 0)
            {
                if (decimal.Parse(GetBiaoShuValue("评分标准技术部分项目管理总分", ArrName, ArrValue)) > 0)
                {
                    strJson = GetBiaoShuValue("评分标准项目管理评分标准", ArrName, ArrValue);
                    dt = bll.GetJLFASelectDataTableFromJson(strJson);
                    if (dt.Rows.Count > 0)
                    {
                        strPSYS = dt.Rows[0]["Psys"].ToString();
                        strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                    }
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;

                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

                    nEmtryRowIndex++;
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        AddTableRow(t);
                        nRowIndex = nRowIndex + 1;
                        AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 2, dt.Rows[i]["Psys"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 3, string.Format("{0}<br />{1}", dt.Rows[i]["Psbz"].ToString(), dt.Rows[i]["PingFenDescription"].ToString()),
                            "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    }
                }
            }

            if (GetBiaoShuValue("评分标准技术部分其他勾选", ArrName, ArrValue).CompareTo("1") == 0)
            {
                if (decimal.Parse(GetBiaoShuValue("评分标准技术部分其他总分", ArrName, ArrValue)) > 0)
                {
                    strJson = GetBiaoShuValue("评分标准其他评分标准", ArrName, ArrValue);
                    dt = bll.GetJLFASelectDataTableFromJson(strJson);
                    if (dt.Rows.Count > 0)
                    {
                        strPSYS = dt.Rows[0]["Psys"].ToString();
                        strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                    }
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;

                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

                    nEmtryRowIndex++;
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        AddTableRow(t);
                        nRowIndex = nRowIndex + 1;
                        AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 2, dt.Rows[i]["Psys"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 3, string.Format("{0}<br />{1}", dt.Rows[i]["Psbz"].ToString(), dt.Rows[i]["PingFenDescription"].ToString()),
                            "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    }
                }
            }

            if (GetBiaoShuValue("评分标准技术部分项目合同与信息管理勾选", ArrName, ArrValue).CompareTo("1") == 0)
            {
                if (decimal.Parse(GetBiaoShuValue("评分标准技术部分项目合同与信息管理总分", ArrName, ArrValue)) > 0)
                {
                    strJson = GetBiaoShuValue("评分标准项目合同与信息管理评分标准", ArrName, ArrValue);
                    dt = bll.GetJLFASelectDataTableFromJson(strJson);
                    if (dt.Rows.Count > 0)
                    {
                        strPSYS = dt.Rows[0]["Psys"].ToString();
                        strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                    }
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;

                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

                    nEmtryRowIndex++;
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        AddTableRow(t);
                        nRowIndex = nRowIndex + 1;
                        AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 2, dt.Rows[i]["Psys"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 3, string.Format("{0}<br />{1}", dt.Rows[i]["Psbz"].ToString(), dt.Rows[i]["PingFenDescription"].ToString()),
                            "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    }
                }
            }

            if (GetBiaoShuValue("评分标准技术部分项目总负责人答辩勾选", ArrName, ArrValue).CompareTo("1") == 0)
            {
                if (decimal.Parse(GetBiaoShuValue("评分标准技术部分项目总负责人答辩总分", ArrName, ArrValue)) > 0)
                {
                    strJson = GetBiaoShuValue("评分标准项目总负责人答辩评分标准", ArrName, ArrValue);
                    dt = bll.GetJLFASelectDataTableFromJson(strJson);
                    if (dt.Rows.Count > 0)
                    {
                        strPSYS = dt.Rows[0]["Psys"].ToString();
                        strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                    }
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;

                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, strPSYS, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

                    nEmtryRowIndex++;
                    for (int i = 1; i < dt.Rows.Count; i++)
                    {
                        AddTableRow(t);
                        nRowIndex = nRowIndex + 1;
                        AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 2, dt.Rows[i]["Psys"].ToString(), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                        AddTableCellText(builder, nTableIndex, nRowIndex, 3, string.Format("{0}<br />{1}", dt.Rows[i]["Psbz"].ToString(), dt.Rows[i]["PingFenDescription"].ToString()),
                            "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    }
                }
            }

            // A remark row closes the technical group. Cell 2 starts a horizontal merge that cell
            // 3 continues, so the remark spans both columns, while columns 0 and 1 still merge
            // upward.
            AddTableRow(t);
            nRowIndex = nRowIndex + 1;

            AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 2, " 备注：<br />1、评分因素由招标人根据项目的招标范围在招标文件中选择，并根据项目特点对各评分因素适当细化标分标准；按照优、良、中、差、无，分档设置，合理分配分值。<br />2、\t除缺少相应内容的评分点不得分外，最低分值不得低于评分点分值的70%。", "", ParagraphAlignment.Left, false, Color.Black, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 3, "", "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.Previous, CellMerge.First);

            #region/*********************商务标评分方法***********************/

            // bMaxDF decides whether the "项目总负责人" row starts the "2.2.4" group. It stays true only
            // when the first record's MaxDF parses to a value above zero; an empty MaxDF makes it
            // false without parsing.
            bool bMaxDF = true;//标识是否需要添加服务团队项目总负责人评分
            strJson = GetBiaoShuValue("评分标准服务团队项目总负责人评分标准", ArrName, ArrValue);
            dt = bll.GetDataTableFromJson(strJson);
            if (dt.Rows.Count > 0)
            {
                strPSYS = dt.Rows[0]["Psys"].ToString();
                strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
                string strMaxDF = dt.Rows[0]["MaxDF"].ToString();
                if(string.IsNullOrEmpty(strMaxDF))bMaxDF = false ;
                else if(decimal.Parse(strMaxDF)<=0) bMaxDF = false ;
                if(bMaxDF)
                {
                    AddTableRow(t);
                    nRowIndex = nRowIndex + 1;

                    // Column 0 starts the vertical group "2.2.4" and column 1 the heading with the
                    // team total; later rows continue both with Previous.
                    AddTableCellText(builder, nTableIndex, nRowIndex, 0, "2.2.4", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 1,
                        string.Format("全过程工程咨询服务团队评分标准<br />{0} 分", GetBiaoShuValue("评分标准商务部分服务团队总分", ArrName, ArrValue)),
                        "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.First);
                    // Cell 2 holds a fixed label and cell 3 the joined Psbz and PingFenDescription
                    // of the first record only.
                    AddTableCellText(builder, nTableIndex, nRowIndex, 2, "项目总负责人", "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
                    AddTableCellText(builder, nTableIndex, nRowIndex, 3, strPSBZ, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

                    nEmtryRowIndex++;

                }

            }
            // strDesc1 collects the text for the staffing row from two JSON items. When the first
            // item has no rows, or its MaxDF is empty or not above zero, its part becomes the
            // "（0分）" line.
            string strDesc1 = "1、项目组各专业负责人<br />";

            strJson = GetBiaoShuValue("评分标准服务团队负责人配置情况评分标准", ArrName, ArrValue);
            dt = bll.GetDataTableFromJson(strJson);
            if (dt.Rows.Count > 0)
            {
                bMaxDF = true;
                string strMaxDF = dt.Rows[0]["MaxDF"].ToString();
                if (string.IsNullOrEmpty(strMaxDF)) bMaxDF = false;
                else if (decimal.Parse(strMaxDF) <= 0) bMaxDF = false;
                strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());
            }
            else
            {
                strDesc1 = "1、项目组各专业负责人（0分）<br />";
            }
            if (bMaxDF)
            {
                // Format adds another "<br />" after the heading's own, but empty pieces are
                // dropped when the cell is written, so no blank line appears.
                strDesc1 = string.Format("{0}<br />{1}", strDesc1, strPSBZ);
            }
            else
            {
                strDesc1 = "1、项目组各专业负责人（0分）";
            }
            // The second part is appended only when its own first record's MaxDF is above zero;
            // otherwise only its heading line stays.
            strDesc1 += "<br />2、项目组各专业成员<br />";
            strJson = GetBiaoShuValue("评分标准服务团队其他成员配置情况评分标准", ArrName, ArrValue);
            dt = bll.GetDataTableFromJson(strJson);
            if (dt.Rows.Count > 0)
            {
                strPSBZ = string.Format("{0}<br />{1}", dt.Rows[0]["Psbz"].ToString(), dt.Rows[0]["PingFenDescription"].ToString());

                bMaxDF = true;
                string strMaxDF = dt.Rows[0]["MaxDF"].ToString();
                if (string.IsNullOrEmpty(strMaxDF)) bMaxDF = false;
                else if (decimal.Parse(strMaxDF) <= 0) bMaxDF = false;
                if (bMaxDF)
                {
                    strDesc1 = string.Format("{0}<br />{1}<br />", strDesc1, strPSBZ);
                }
            }

            // The staffing row continues the business group in columns 0 and 1.
            AddTableRow(t);
            nRowIndex = nRowIndex + 1;

            AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 2, string.Format("人员（除项目总负责人以外）的配置", new object[] { }), "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 3, strDesc1, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
           
            nEmtryRowIndex++;

            AddTableRow(t);
            nRowIndex = nRowIndex + 1;

            AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 2, " 备注：<br />1、第（2）项各专业人员配备情况评分内容由招标人根据项目发包范围和内容需要选择，并根据项目特点明确具体的细化标分标准；", "", ParagraphAlignment.Left, false, Color.Black, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 3, "", "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.Previous, CellMerge.First);
           
            string strDesc2 = "";
            // Mode one ("1") writes a fixed sentence with 0.6 points per 1% above and 0.2 per 1%
            // below. Otherwise the two deduction items fill the sentence, where {1} (the below
            // item) comes first in the text and {0} (the above item) second. For example, above
            // "0.5" and below "0.3" read "…低于…扣 0.3分，…高于…扣 0.5分…".
            if (0 ==GetBiaoShuValue("投标报价评审模式一勾选",ArrName,ArrValue).CompareTo("1"))
            {
                strDesc2= "评标价等于评标基准价的得满分；偏离评标基准价的，评标价每高于评标基准价1%扣0.6分，评标价每低于评标基准价1%扣0.2分，偏离不足1%的，用插入法计算。";
            }
            else
            {
                strDesc2 =string.Format("评标价等于评标基准价的得满分；偏离评标基准价的，投标报价每低于评标基准价 1% 扣 {1}分，评标价每高于评标基准价 1% 扣 {0}分，偏离不足1%的，用插入法计算。",
                    GetBiaoShuValue("评分标准评标价高于基准价扣分标准",ArrName,ArrValue),
                    GetBiaoShuValue("评分标准评标价低于基准价扣分标准",ArrName,ArrValue));
            }

            AddTableRow(t);
            nRowIndex = nRowIndex + 1;

            AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            // Column 1 starts a new heading with the price total, while column 0 still continues
            // "2.2.4".
            AddTableCellText(builder, nTableIndex, nRowIndex, 1, string.Format("投标报价评审<br />{0} 分",GetBiaoShuValue("评分标准商务部分投标报价总分",ArrName,ArrValue)), "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 2, "投标报价评审", "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 3, strDesc2, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

            nEmtryRowIndex++;
           
            // The description item is written as given, so its "<br />" tags become separate
            // paragraphs in the cell.
            string strDesc3 = string.Format("{0}",GetBiaoShuValue("评标基准价计算方法描述",ArrName,ArrValue));
            AddTableRow(t);
            nRowIndex = nRowIndex + 1;

            AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 2, "评标基准价计算", "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 3, strDesc3, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

            nEmtryRowIndex++;
            
            // The rule texts for this row and the two rows after it come straight from their
            // items, and any "<br />" in them becomes a paragraph break.
            string strDesc4 = GetBiaoShuValue("评分标准企业业绩评分标准", ArrName, ArrValue);

            AddTableRow(t);
            nRowIndex = nRowIndex + 1;

            AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 1, string.Format("业绩评分标准<br />{0} 分", GetBiaoShuValue("评分标准商务部分业绩总分", ArrName, ArrValue)), "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 2, "企业业绩", "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 3, strDesc4, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

            nEmtryRowIndex++;

            string strDesc5 = GetBiaoShuValue("评分标准投标项目总负责人业绩评分标准", ArrName, ArrValue);

            AddTableRow(t);
            nRowIndex = nRowIndex + 1;

            AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 2, "投标项目总负责人业绩", "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 3, strDesc5, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

            nEmtryRowIndex++;

            AddTableRow(t);
            nRowIndex = nRowIndex + 1;

            AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            AddTableCellText(builder, nTableIndex, nRowIndex, 1, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            // Item value "1" writes the "√可以兼得" line; any other value, including a missing item,
            // writes "√不可以兼得". Cell 3 merges into cell 2, as in the remark rows.
            AddTableCellText(builder, nTableIndex, nRowIndex, 2,
                string.Format("企业业绩和项目总负责人业绩：<br />{0}",
                "1" == GetBiaoShuValue("企业业绩和项目总负责人业绩是否可以兼得",ArrName,ArrValue) ? "√可以兼得" : "√不可以兼得"), 
                "", ParagraphAlignment.Left, false, Color.Black, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 3, "", "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.Previous, CellMerge.First);

            string strDesc6 = GetBiaoShuValue("评分标准荣誉信用评分标准",ArrName,ArrValue);

            AddTableRow(t);
            nRowIndex = nRowIndex + 1;

            AddTableCellText(builder, nTableIndex, nRowIndex, 0, "", "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.Previous);
            // The last group heading carries the total from "评分标准商务部分信用总分", and its standard comes
            // straight from the item text.
            AddTableCellText(builder, nTableIndex, nRowIndex, 1, 
                string.Format("荣誉、信用<br />{0} 分", GetBiaoShuValue("评分标准商务部分信用总分", ArrName, ArrValue)), 
                "", ParagraphAlignment.Center, false, Color.Black, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 2, "企业荣誉、信用", "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);
            AddTableCellText(builder, nTableIndex, nRowIndex, 3, strDesc6, "", ParagraphAlignment.Left, false, Color.Blue, CellMerge.First, CellMerge.First);

            nEmtryRowIndex++;
            #endregion
            #endregion

           
        }
        #endregion

        /// <summary>
        /// 得到开标评标的PDF文件
        /// </summary>
        /// <param name="strTempletPath"></param>
        /// <param name="strDestPath"></param>
        /// <param name="ArrName"></param>
        /// <param name="ArrValue"></param>
        public static string GetPBMehtod(string strTempletPath, string strDestPath,
                                        ref ArrayList ArrName, ref ArrayList ArrValue)
        {
            // Fills the detail table (the document's first table) of the PB file. Four groups each
            // own one template row, starting at row 24. Records of each type are cloned from their
            // group's template and inserted below it, the template rows are removed at the end,
            // and two totals replace placeholders. GetXXPSDetail must supply TYPE, PSYS and PSBZ
            // columns.
            ZBTools.BLL.ZBBLL bll = new ZBBLL();
            DataTable dtPB = new DataTable();
            dtPB = bll.GetXXPSDetail(ref ArrName, ref ArrValue);            

            File.Copy(strTempletPath, strDestPath, true);
            Document doc = new Document(strDestPath);

            Aspose.Words.Tables.Table t = (Aspose.Words.Tables.Table)doc.GetChild(NodeType.Table, 0, true);
            DocumentBuilder builder = new DocumentBuilder(doc);
            // Row 24 is the first group's template; every position below is counted from it.
            int nDjIndex = 24;
            

            int nHjIndex = nDjIndex;
            Row rowTemplet = t.Rows[nDjIndex];
            //业绩评分
            DataRow[] dtYJPF = dtPB.Select("TYPE='业绩评分'");
            // Each record is inserted right after the one before, so rows keep the DataTable
            // order; for example, two records go to rows 25 and 26.
            foreach(DataRow dr in dtYJPF)
            {
                // Clone(true) copies the template row with its cells and content; AddPBMethodCell
                // then sets merges and writes columns 3 and 4 of the copy.
                Row newRow = (Row)rowTemplet.Clone(true);
                nDjIndex++;
                t.Rows.Insert(nDjIndex, newRow);

                AddPBMethodCell(builder, nDjIndex, dr["PSYS"].ToString(), dr["PSBZ"].ToString());
            }

            //财务评分
            nDjIndex++; 
            // After a group, nDjIndex + 1 is the next group's template row, pushed down by the
            // rows just inserted. With two records in the first group it sits at row 27 instead of
            // 25.
            int nCwIndex = nDjIndex;
            Row rowTemplet2 = t.Rows[nDjIndex];
            DataRow[] dtCWPF = dtPB.Select("TYPE='财务状况评分'");

            foreach (DataRow dr in dtCWPF)
            {
                Row newRow = (Row)rowTemplet2.Clone(true);
                nDjIndex++;
                t.Rows.Insert(nDjIndex, newRow);

                AddPBMethodCell(builder, nDjIndex, dr["PSYS"].ToString(), dr["PSBZ"].ToString());
            }

            //信誉评分
            nDjIndex++; 
            int nXyIndex = nDjIndex;
            Row rowTemplet3 = t.Rows[nDjIndex];
            DataRow[] dtXYPF = dtPB.Select("TYPE='信誉评分'");

            foreach (DataRow dr in dtXYPF)
            {
                Row newRow = (Row)rowTemplet3.Clone(true);
                nDjIndex++;
                t.Rows.Insert(nDjIndex, newRow);

                AddPBMethodCell(builder, nDjIndex, dr["PSYS"].ToString(), dr["PSBZ"].ToString());
            }

            //服务评分
            nDjIndex++;           
            int nFuIndex = nDjIndex;
            Row rowTemplet4 = t.Rows[nDjIndex];
            DataRow[] dtFWPF = dtPB.Select("TYPE='服务评分'");

            foreach (DataRow dr in dtFWPF)
            {
                Row newRow = (Row)rowTemplet4.Clone(true);
                nDjIndex++;
                t.Rows.Insert(nDjIndex, newRow);

                AddPBMethodCell(builder, nDjIndex, dr["PSYS"].ToString(), dr["PSBZ"].ToString());
            }      

            // Table index 0 in MoveToCell is the same table as t. The first record of each group
            // (template index + 1) is set to First in column 2, so the Previous cells below it
            // merge into it. Column 1 gets a new start only for the last group, so the column-1
            // cells of the first three groups keep continuing the merge of the row above them.
            builder.MoveToCell(0, nHjIndex + 1, 2, 0);
            builder.CellFormat.VerticalMerge = CellMerge.First;

            builder.MoveToCell(0, nCwIndex + 1, 2, 0);
            builder.CellFormat.VerticalMerge = CellMerge.First;

            builder.MoveToCell(0, nXyIndex + 1, 2, 0);
            builder.CellFormat.VerticalMerge = CellMerge.First;

            builder.MoveToCell(0, nFuIndex + 1, 1, 0);
            builder.CellFormat.VerticalMerge = CellMerge.First;

            builder.MoveToCell(0, nFuIndex + 1, 2, 0);
            builder.CellFormat.VerticalMerge = CellMerge.First;

            //删除模板
            t.Rows.Remove(rowTemplet);
            t.Rows.Remove(rowTemplet2);
            t.Rows.Remove(rowTemplet3);
            t.Rows.Remove(rowTemplet4);

            //替换价格与技术标基本信息
            string strText1 = string.Empty;
            string strText2 = string.Empty;
            // Without a break, the last matching entry wins. The second placeholder's name differs
            // from the item it is filled from.
            for (int i = 0; i < ArrName.Count; i++)
            {
                if (ArrName[i].ToString() == "详细评审报价评分")
                    strText1 = ArrValue[i].ToString();
                if (ArrName[i].ToString() == "详细评审招标文件响应评分")
                    strText2 = ArrValue[i].ToString();
            }
            // The two false flags ask for a literal, case-insensitive replacement of each fixed
            // placeholder.
            doc.Range.Replace("{详细评审报价评分}", strText1, false, false);
            doc.Range.Replace("{详细评审响应性评分}", strText2, false, false);

            doc.Save(strDestPath);
            return strDestPath;
        }

        /// <summary>
        /// Writes one record row in the first table. Columns 1 and 2 merge upward into the group
        /// cell, and columns 3 and 4 get the item and its standard, top-aligned, left-aligned and
        /// blue. The builder keeps these settings for its later writes.
        /// </summary>
        private static void AddPBMethodCell(DocumentBuilder builder, int nIndex, string strpsys, string strpsbz)
        {
            //合并
            builder.MoveToCell(0, nIndex, 1, 0);
            builder.CellFormat.VerticalMerge = CellMerge.Previous;

            //合并
            builder.MoveToCell(0, nIndex, 2, 0);
            builder.CellFormat.VerticalMerge = CellMerge.Previous;

            builder.MoveToCell(0, nIndex, 3, 0);
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Top ;
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            builder.Font.Color = Color.Blue;
            builder.Write(strpsys);

            builder.MoveToCell(0, nIndex, 4, 0);
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Top;
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            builder.Font.Color = Color.Blue;
            builder.Write(strpsbz);
        }

#region 将答疑说明转Word

        /// <summary>
        /// Writes one row of the first table in this column order: number, strarrname, strchapname,
        /// old value and new value. This differs from the parameter order. Every cell is vertically
        /// centred; only column 0 is centred horizontally.
        /// </summary>
        private static void AddDYDescriptionCell(DocumentBuilder builder, int nIndex, 
            string strxh, string strchapname, string strarrname,string stroldvalue,string strnewvalue)
        {
            builder.MoveToCell(0, nIndex, 0, 0);
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Center ;
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            builder.Write(strxh);

            builder.MoveToCell(0, nIndex, 1, 0);
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            builder.Write(strarrname); 

            builder.MoveToCell(0, nIndex, 2, 0);
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            builder.Write(strchapname);

            builder.MoveToCell(0, nIndex, 3, 0);
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            builder.Write(stroldvalue);

            builder.MoveToCell(0, nIndex, 4, 0);
            builder.ParagraphFormat.Alignment = ParagraphAlignment.Left;
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;
            builder.Write(strnewvalue);
        }
#endregion

        /// <summary>
        /// Formats a parsed date and time. Type 0 gives year, month, day, hour and minute without
        /// padding; type 1 gives only year, month and day; type 2 is zero-padded and adds seconds;
        /// any other type returns empty. For example, 9:05 gives "9时5分" for type 0 and "09时05分00秒"
        /// for type 2. DateTime.Parse uses the current culture and throws on text it cannot read.
        /// Null or empty input returns empty.
        /// </summary>
        public static string GetChineseDate(string strdate, int type)
        {
            string strDateResult = string.Empty;
            if (string.IsNullOrEmpty(strdate))
                return strDateResult;
            DateTime dt = DateTime.Parse(strdate);
            switch (type)
            {
                case 0:
                    strDateResult = string.Format("{0}年{1}月{2}日{3}时{4}分", dt.Year.ToString(),
                        dt.Month.ToString(), dt.Day.ToString(), dt.Hour.ToString(), dt.Minute.ToString());
                    break;
                case 1:
                    strDateResult = string.Format("{0}年{1}月{2}日",dt.Year.ToString(),
                        dt.Month.ToString(), dt.Day.ToString() );
                    break;
                case 2:
                    strDateResult = dt.ToString("yyyy年MM月dd日 HH时mm分ss秒");
                    break;
            }
            return strDateResult;
        }
        
        #region 投标函附件信息处理

        /// <summary>
        /// 投标函附件信息处理
        /// </summary>
        /// <param name="strSrcWord"></param>
        /// <param name="strDstWord"></param>
        /// <param name="ArrName"></param>
        /// <param name="ArrValue"></param>
        public static void GetTBFile(String strSrcWord, String strDstWord,
            ref ArrayList ArrName, ref ArrayList ArrValue)
        {
           // Builds the "{name}" to value map; a repeated name keeps its last value.
           Dictionary<String, String> dic = new  Dictionary<String, String>();
           int i;
           for (i = 0; i < ArrName.Count;i++ )
           {               
               dic["{"+ArrName[i].ToString()+"}"] = ArrValue[i].ToString();
            }
            try
            {
                Document doc = new Document(strSrcWord);
                DocumentBuilder builder = new DocumentBuilder(doc);
                foreach (String key in dic.Keys)
                {
                    try
                    {
                        #region 替换表格内容
                        // Table files are recognised by a marker in the source file's path
                        // together with the key. IndexOf must be greater than zero, so the marker
                        // cannot sit at the very start of the path.
                        if (strSrcWord.IndexOf(@"监理机构人员表") > 0 && key == @"{监理人员表}"
                        || strSrcWord.IndexOf(@"完税证明表") > 0 && key == @"{完税证明表}"
                        || strSrcWord.IndexOf(@"业绩资料表") > 0 && key == @"{业绩资料表}"
                        || strSrcWord.IndexOf(@"信誉资料表") > 0 && key == @"{获奖情况表}"
                        || strSrcWord.IndexOf(@"拟投入的监理设施与设备表") > 0 && key == @"{拟投入的设施与设备表}"
                        || strSrcWord.IndexOf(@"资质证明表") > 0 && key == @"{资质证明表}"
                        || strSrcWord.IndexOf(@"其他证明文件表") > 0 && key == @"{其他证明文件表}"
                        || strSrcWord.IndexOf(@"供应商认为需要提供的其他资格证明文件和商务资料") > 0 && key == @"{供应商认为需要提供的其他资格证明文件和商务资料表}"
                        || strSrcWord.IndexOf(@"供应商根据编制投标文件需要提供的其他相关文件") > 0 && key == @"{供应商根据编制投标文件需要提供的其他相关文件表}"
                        || strSrcWord.IndexOf(@"投标函及投标函附录") > 0 && key == @"{投标函附录表}"
                        || strSrcWord.IndexOf(@"投标人对合同的保留意见") > 0 && key == @"{合同保留意见表}"
                        )
                        {
                            Aspose.Words.Tables.Table t = (Aspose.Words.Tables.Table)doc.GetChild(NodeType.Table, 0, true);
                            // Rows go into the document's first table, starting below row 0,
                            // except for the two keys that WordTableAddRows starts at row 3.
                            int nRowIndex = WordTableAddRows(builder, t, key, dic[key], 0, 0);
                            //获奖评分与信誉评分共一张表
                            if (strSrcWord.IndexOf(@"信誉资料表") > 0
                                && key == @"{获奖情况表}")
                            {
                                // The second table of the same file gets the "{信誉情况表}" rows. If
                                // that item is missing, the lookup throws KeyNotFoundException;
                                // the per-key catch reports it, and since break was not reached,
                                // the loop carries on with the next key.
                                t = (Aspose.Words.Tables.Table)doc.GetChild(NodeType.Table, 1, true);
                                WordTableAddRows(builder, t, @"{信誉情况表}", dic[@"{信誉情况表}"], 1, 0);
                            }

                            // break ends the whole key loop, so keys enumerated after this one are
                            // not replaced in this file.
                            break;
                        }
                        #region 投标文件2017
                        if (strSrcWord.IndexOf(@"商务条款偏离表") > 0 && key == @"{商务条款偏离表}"
                        || strSrcWord.IndexOf(@"技术条款偏离表") > 0 && key == @"{技术条款偏离表}"
                        || strSrcWord.IndexOf(@"开标一览表") > 0 && key == @"{开标一览表}"
                        || strSrcWord.IndexOf(@"分项报价表") > 0 && key == @"{分项报价表}"
                        )
                        {
                            Aspose.Words.Tables.Table t = (Aspose.Words.Tables.Table)doc.GetChild(NodeType.Table, 0, true);
                            WordTableAddRows(builder, t, key, dic[key], 0, 0);
                            // These tables continue the loop instead, so other placeholders in the
                            // same file are still replaced.
                            continue;
                        }
                        #endregion 投标文件2017

                        // These keys are left out of text replacement, so their placeholders stay
                        // as they are in files not handled above.
                        if (key == "{监理人员表}"
                            || key == "{业绩资料表}"
                            || key == "{获奖情况表}"
                            || key == "{信誉情况表}"
                            || key == "{拟投入的设施与设备表}"
                            || key == "{投标人基本情况表}"
                            || key == "{招标人公钥}" || key == "{招标基本信息}" || key == "{加密锁信息}")
                        {
                            continue;
                        }
                        #endregion
                        //正则替换Word里的关键字
                        Regex reg = new Regex(key);
                        doc.Range.Replace(reg, dic[key]);
                    }
                    catch (Exception ex)
                    {
                        string strMessage = ex.ToString();
                        System.Windows.Forms.MessageBox.Show("转换Word出错！" + ex.Message);
                    }
                }

                // The old output is deleted before saving. An error while opening, deleting or
                // saving ends in the outer catch with only a message.
                if (File.Exists(strDstWord)) File.Delete(strDstWord);
                doc.Save(strDstWord);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// 处理投标文件投标人签字授权书中的复合行内容
        /// </summary>
        /// <param name="doc">处理的文件</param>
        /// <param name="aTable">表格</param>
        /// <param name="strText"></param>
        public static int AddNewWordTable(Document doc, DocumentBuilder builder,
            int afterTableIndex, string key, string json)
        {
            // Returns the number of table copies made. The JSON array is wrapped as
            // {"root":{"TotalRows":[...]}} so that Json.NET's XML conversion makes one TotalRows
            // element per array item. For example, [{"isSelect":true},{"isSelect":false}] yields
            // two elements, and only the first has isSelect text "true".
            int nSelectCount = 0;

            // Null or empty JSON is treated as an empty array.
            if (string.IsNullOrEmpty(json)) json = "[]";
            json = "{\"root\":{\"TotalRows\":" + json + "}}";
            // The wrapper gives Json.NET the single root property it needs to build an XML
            // document, and "root" becomes the document element.
            XmlDocument xmlDoc = JsonConvert.DeserializeXmlNode(json);
            XmlNode rootNode = xmlDoc.DocumentElement;
            if (rootNode == null) return nSelectCount;
            // Json.NET writes a JSON true as the text "true", so this XPath counts records whose
            // isSelect is true; a string "true" counts as well.
            XmlNodeList nodeList = rootNode.SelectNodes("TotalRows/isSelect[text()='true']");
            if (nodeList == null)
                return nSelectCount;
            int iLeft = 0;
            // With afterTableIndex 1, the existing table serves the first selected record, so one
            // copy fewer is made. For any other index, each selected record gets a copy.
            if (afterTableIndex == 1)
            {    //复制自拟合同文本的填空表格
                iLeft = 1;
            }
            for (int i = iLeft; i < nodeList.Count; i++)
            {
                
                // The source table stays at the same index because copies are inserted after it.
                // The page-break paragraph is inserted after the table last, so it lands between
                // the source table and the newest copy. The result reads source, break, copy,
                // break, copy.
                Aspose.Words.Tables.Table t = (Aspose.Words.Tables.Table)doc.GetChild(NodeType.Table, afterTableIndex, true);
               //复制表格
                Aspose.Words.Tables.Table table = (Aspose.Words.Tables.Table)t.Clone(true);

                //末尾添加新表
                t.ParentNode.InsertAfter(table, t);

                // A fresh paragraph gives the builder a position between the two tables, where the
                // page break puts the following copy on a new page.
                Paragraph para = new Paragraph(doc);
                t.ParentNode.InsertAfter(para, t);
                builder.MoveTo(para);
                builder.InsertBreak(BreakType.PageBreak);

                nSelectCount++;
            }
            nodeList = rootNode.SelectNodes("TotalRows");
            if (nodeList == null)
                return nSelectCount;
            List<XmlNode> lstnode = new List<XmlNode>();
            foreach (XmlNode node in nodeList)
            {

                // For "{监理人员表}", records with isZongjian "true" move to the front. Each is
                // inserted at position 0, so among them the later one ends first: A(true), B,
                // C(true) become C, A, B.
                if (key == "{监理人员表}")
                {
                    if (GetSingleNodeText(node, "isZongjian") == "true")
                    {
                        lstnode.Insert(0, node);
                    }
                    else
                    {
                        lstnode.Add(node);
                    }
                }
                else
                {
                    lstnode.Add(node);
                }
            }
            int nRowindex = 0;
            if (afterTableIndex == 1)
            {    //复制自拟合同文本的填空表格
                nRowindex = 0;
            }
            else
            {
                // The counter starts at afterTableIndex, or at 0 when that is 1, and rises once
                // per selected record before use.
                nRowindex = afterTableIndex;
            }
            foreach (XmlNode node in lstnode)
            {
                // isSelect is compared as text, so only a lower-case "true" selects a record.
                string strIsSelect = GetSingleNodeText(node, "isSelect");
                if (strIsSelect != null && strIsSelect == "true")
                {
                    nRowindex++;
                    // The counter is passed in the table-index slot, so each selected record fills
                    // the next table in the document, and the literal second and third numbers
                    // pick the row and column. With afterTableIndex 1 and three selected records,
                    // tables 1, 2 and 3 are filled (the source and its two copies). For another
                    // index k, the records fill tables k+1 onward, which are the copies.
                    switch (key)
                    {
                        case "{业绩资料表}":
                            AddTableCellText(builder, nRowindex, 0, 1, GetSingleNodeText(node, "BiaoDuanName"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 1, 1, GetSingleNodeText(node, "xiangmuArea"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 2, 1, GetSingleNodeText(node, "JianSheDanWeiName"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 3, 1, GetSingleNodeText(node, "fabaorenAddress"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 4, 1, GetSingleNodeText(node, "fabaorenPhone"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 5, 1, GetSingleNodeText(node, "TouziGuimo"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 6, 1, GetSingleNodeText(node, "KaiJungongDT"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 7, 1, GetSingleNodeText(node, "MainWork"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 8, 1, GetSingleNodeText(node, "xmQA"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 9, 1, GetSingleNodeText(node, "PName"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 10, 1, GetSingleNodeText(node, "XiangmuMiaoshu"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 11, 1, GetSingleNodeText(node, "XiangmuRemark"), "", ParagraphAlignment.Left, false);
                            break;
                        case "{监理人员表}":
                            AddTableCellText(builder, nRowindex, 0, 1, GetSingleNodeText(node, "ZJGangwei"), "", ParagraphAlignment.Left, false);
                            // The name cell becomes a link when the record carries a hyperlink
                            // value.
                            AddTableCellText(builder, nRowindex, 1, 1, GetSingleNodeText(node, "PeopleName"), GetSingleNodeText(node, "hyperlink"), ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 1, 3, GetSingleNodeText(node, "ZJSex"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 1, 5, GetSingleNodeText(node, "Age"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 2, 1, GetSingleNodeText(node, "ZhiCheng"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 2, 3, GetSingleNodeText(node, "ZhuceZhuanye"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 2, 5, GetSingleNodeText(node, "StudyZy"), "", ParagraphAlignment.Left, false);
                            // GetZhenghsu joins the selected certificate entries with "<br />",
                            // which the cell writer splits into paragraphs.
                            AddTableCellText(builder, nRowindex, 3, 1, GetZhenghsu(node, "JLZigeZS"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 4, 1, GetZhenghsu(node, "QTZhiYeInFo"), "", ParagraphAlignment.Left, false);
                            AddTableCellText(builder, nRowindex, 5, 1, GetZhenghsu(node, "GangweiZS"), "", ParagraphAlignment.Left, false);
                            break;
                    }
                }
            }
            return nSelectCount;
        }

        /// <summary>
        /// 根据JSON生成WORD中的表格
        /// </summary>
        /// <param name="doc">新word文件</param>
        /// <param name="aTable">源表格</param>
        /// <param name="key">描述</param>
        /// <param name="json">JSON</param>
        /// <returns></returns>
        public static int WordTableAddRows(DocumentBuilder builder, Table table,
            string key, string json, int tableIndex, int defaultRowIndex)
        {
            // Returns the index of the last row written, or the start row when nothing is
            // selected. Empty, null, "null" or "[]" JSON returns 0 without touching the table.
            // Cells are written to the document table at tableIndex, so the table argument must be
            // that same table; it is used only to append rows.
            if (string.IsNullOrEmpty(json) || json == "null" || json == "[]") return 0;
            json = "{\"root\":{\"TotalRows\":" + json + "}}";
            XmlDocument xmlDoc = JsonConvert.DeserializeXmlNode(json);
            XmlNode rootNode = xmlDoc.DocumentElement;
            if (rootNode == null) return 0;
            XmlNodeList nodeList = rootNode.SelectNodes("TotalRows");
            if (nodeList == null) return 0;
            int nSortIndex = defaultRowIndex ;
            int nRowIndex = nSortIndex;
            // These two keys start numbering and writing from row 3, so their first record goes to
            // row 4 with number 4.
            if (key == "{投标函附录表}" || key == "{合同保留意见表}")
            {
                nSortIndex = nRowIndex = 3;
            }
            List<XmlNode> lstnode = new List<XmlNode>();
            foreach (XmlNode node in nodeList)
            {

                // Records with isZongjian "true" move to the front, later ones ahead of earlier
                // ones, as in AddNewWordTable.
                if (key == "{监理人员表}")
                {
                    if (GetSingleNodeText(node, "isZongjian") == "true")
                    {
                        lstnode.Insert(0, node);
                    }
                    else
                    {
                        lstnode.Add(node); 
                    }
                }
                else
                {
                    lstnode.Add(node);
                }
            }
             
            foreach (XmlNode node in lstnode)
            {
                // Each selected record appends a clone of the last row, then writes row nRowIndex.
                // With defaultRowIndex 0 and a template row at 1, record one fills row 1, and the
                // clone becomes room for record two.
                string strIsSelect = GetSingleNodeText(node, "isSelect");
                if (strIsSelect != null && strIsSelect == "true")
                {
                    nSortIndex++;
                    nRowIndex++;

                    AddTableRow(table);
                    // Column 0 gets the running number, centred.
                    AddTableCellText(builder, tableIndex, nRowIndex, 0, nSortIndex.ToString());

                    //判断是否有连接值（特指企业信息，为了链接而添加）
                    String hyperlink = GetSingleNodeText(node, "hyperlink");
                    switch (key)
                    {
                        case "{监理人员表}":
                            AddTableCellText(builder, tableIndex, nRowIndex, 1, GetSingleNodeText(node, "PeopleName"),hyperlink);
                            AddTableCellText(builder, tableIndex, nRowIndex, 2, GetSingleNodeText(node, "ZJGangwei"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 3, GetSingleNodeText(node, "Age"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 4, GetSingleNodeText(node, "Xueli"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 5, GetSingleNodeText(node, "ZhuceZhuanye"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 6, GetSingleNodeText(node, "ZhiCheng"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 7, GetSingleNodeText(node, "ZyZsNameAndNO"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 8, GetSingleNodeText(node, "JlServiceStep"));
                            break;
                        
                        case "{业绩资料表}":
                            AddTableCellText(builder, tableIndex, nRowIndex, 1, GetSingleNodeText(node, "BiaoDuanName"), hyperlink);
                            AddTableCellText(builder, tableIndex, nRowIndex, 2, GetSingleNodeText(node, "YezhuInfo"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 3, GetSingleNodeText(node, "KaiJungongDT"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 4, GetSingleNodeText(node, "PName"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 5, GetSingleNodeText(node, "GongchengInfo"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 6, GetSingleNodeText(node, "HetongMoney"));
                            break;

                        case "{获奖情况表}":
                            // AwardGrade codes become labels through GetAwardGrade, and dates are
                            // reduced to year, month and day by GetChineseDate type 1.
                            AddTableCellText(builder, tableIndex, nRowIndex, 1, GetAwardGrade(GetSingleNodeText(node, "AwardGrade")));
                            AddTableCellText(builder, tableIndex, nRowIndex, 2, GetSingleNodeText(node, "AwardName"), hyperlink);
                            AddTableCellText(builder, tableIndex, nRowIndex, 3, GetSingleNodeText(node, "AwardProject"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 4, GetSingleNodeText(node, "AwardDepartment"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 5, GetChineseDate(GetSingleNodeText(node, "AwardDate"), 1));
                            AddTableCellText(builder, tableIndex, nRowIndex, 6, GetSingleNodeText(node, "WenJianNo"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 7, GetSingleNodeText(node, "remark"));
                            break;

                        case "{信誉情况表}":
                            AddTableCellText(builder, tableIndex, nRowIndex, 1, GetSingleNodeText(node, "AwardName"), hyperlink);
                            AddTableCellText(builder, tableIndex, nRowIndex, 2, GetSingleNodeText(node, "AwardDepartment"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 3, GetChineseDate(GetSingleNodeText(node, "AwardDate"), 1));
                            AddTableCellText(builder, tableIndex, nRowIndex, 4, GetSingleNodeText(node, "remark"));
                            break;

                        case "{财务情况表}":
                            AddTableCellText(builder, tableIndex, nRowIndex, 1, GetSingleNodeText(node, "MaterialName"), hyperlink);
                            AddTableCellText(builder, tableIndex, nRowIndex, 2, GetSingleNodeText(node, "CWYear"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 3, GetSingleNodeText(node, "ShenJiDanWeiName"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 4, GetSingleNodeText(node, "remark"));
                            break;

                        case "{拟投入的设施与设备表}":
                            AddTableCellText(builder, tableIndex, nRowIndex, 1, GetSingleNodeText(node, "EquipName"), hyperlink);
                            AddTableCellText(builder, tableIndex, nRowIndex, 2, GetSingleNodeText(node, "EquipGuiGe"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 3, GetSingleNodeText(node, "Amount"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 4, GetSingleNodeText(node, "remark"));
                            break;

                        case "{资质证明表}":
                            AddTableCellText(builder, tableIndex, nRowIndex, 1, GetSingleNodeText(node, "ZhengShuNo"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 2, GetSingleNodeText(node, "ShowZY"));
                            AddTableCellText(builder, tableIndex, nRowIndex, 3, GetChineseDate(GetSingleNodeText(node, "DeadlineDate"), 1));
                            break;                        
                    }
                }

                // The two keys below ignore isSelect: every record adds a row with a number,
                // TKName and TKContents, left-aligned.
                switch (key)
                {
                    case "{投标函附录表}":
                    case "{合同保留意见表}":
                        nSortIndex++;
                        nRowIndex++;
                        AddTableRow(table);
                        AddTableCellText(builder, tableIndex, nRowIndex, 0, nSortIndex.ToString());
                        AddTableCellText(builder, tableIndex, nRowIndex, 1, GetSingleNodeText(node, "TKName"), "", ParagraphAlignment.Left, false);
                        AddTableCellText(builder, tableIndex, nRowIndex, 2, GetSingleNodeText(node, "TKContents"), "", ParagraphAlignment.Left, false);
                        break;
                }
            }
            return nRowIndex;
        }
        /// <summary>
        /// 默认表格最后一行是模板
        /// </summary>
        /// <param name="table"></param>
        static void AddTableRow(Aspose.Words.Tables.Table table)
        {
            // Appends an empty clone of the last row, so the table must have at least one row; the
            // existing last row keeps its content.
            AddTableRow(table, table.Rows.Count - 1);
        }
       /// <summary>
       /// 默认表格某行为模板
       /// </summary>
       /// <param name="table"></param>
       /// <param name="rowIndex"></param>
        static void AddTableRow(Aspose.Words.Tables.Table table, int rowIndex)
        {
            //复制表格指定行
            //表格的行数索引是从0开始
            Aspose.Words.Tables.Row row = (Aspose.Words.Tables.Row)table.Rows[rowIndex].Clone(true);
        
            //清除复制表格行的数据
            foreach (Aspose.Words.Tables.Cell cell in row.Cells)
            {
                // Clearing removes every paragraph from each cloned cell, while the row keeps its
                // cell formatting, including merge settings.
                cell.RemoveAllChildren();
            }

            // The clone is inserted right after the source row, so repeated calls with the same
            // index stack new rows directly below it, newest first.
            table.Rows.Insert(rowIndex + 1, row);
        }

        /// <summary>
        /// Shorthand for a centred, not bold, plain-text cell.
        /// </summary>
        static void AddTableCellText(DocumentBuilder builder, int tableIndex, int rowIndex, int columnIndex, string cellText)
        {
            AddTableCellText(builder, tableIndex, rowIndex, columnIndex, cellText, "", ParagraphAlignment.Center, false);
        }

        static void AddTableCellText(DocumentBuilder builder, int tableIndex, int rowIndex, int columnIndex, string cellText, string cellUrl)
        {
            AddTableCellText(builder, tableIndex, rowIndex, columnIndex, cellText, cellUrl, ParagraphAlignment.Center, false);
        }

        static void AddTableCellText(DocumentBuilder builder, int tableIndex, int rowIndex, int columnIndex, string cellText, string cellUrl, bool isBold)
        {
            AddTableCellText(builder, tableIndex, rowIndex, columnIndex, cellText, cellUrl, ParagraphAlignment.Center, isBold);
        }

        /// <summary>
        /// Looks up the table by index on every call, empties the cell and writes into it with
        /// blue, vertically centred text. Unlike the two overloads below, it sets neither merge nor
        /// font name, so those keep whatever the builder last used.
        /// </summary>
        static void AddTableCellText(DocumentBuilder builder, int tableIndex, int rowIndex, int columnIndex, string cellText,
            string cellUrl, ParagraphAlignment align, bool isBold)
        {
            // Because the table is looked up by index for each cell, tables inserted earlier in
            // the document shift which table an index names.
            Aspose.Words.Tables.Table t = (Aspose.Words.Tables.Table)builder.Document.GetChild(NodeType.Table, tableIndex, true);

            // The cell is emptied first, so text written to it before, or cloned from a template
            // row, is replaced instead of appended to.
            t.Rows[rowIndex].Cells[columnIndex].RemoveAllChildren();
            builder.MoveToCell(tableIndex, rowIndex, columnIndex, 0);
            // The builder keeps its font and cell formatting between calls. So colour, bold,
            // alignment, underline and merge are set on every call and never inherited from the
            // previous cell.
            builder.Font.Color = Color.Blue; //从模板预制文件制转换到文件的颜色
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;

            builder.ParagraphFormat.Alignment = align;
            builder.Font.Bold = isBold;
            if (!string.IsNullOrEmpty(cellUrl))
            {
                // Underline is set in both branches because the builder's font settings persist
                // between calls; a link would otherwise leave later plain text underlined.
                builder.Font.Underline = Underline.Single;
                builder.InsertHyperlink(cellText, cellUrl, false);
            }
            else
            {
                builder.Font.Underline = Underline.None;
                // "<br />" splits the text into paragraphs, and empty pieces are dropped, so "A<br
                // /><br />B" gives two lines. Each piece ends with a paragraph break, which leaves
                // an empty last paragraph in the cell.
                if (cellText.Contains("<br />"))
                {
                    string[] split = cellText.Split(new string[] { "<br />" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string s in split)
                    {
                        builder.Writeln(s);  
                    }
                }
                else
                {
                    builder.Write(cellText);  
                }
            } 
        }

        /// <summary>
        /// Does the same as the overload above, and also sets a horizontal merge value, the font 宋体
        /// and a chosen colour.
        /// </summary>
        static void AddTableCellText(DocumentBuilder builder, int tableIndex, int rowIndex, int columnIndex, string cellText, string cellUrl, ParagraphAlignment align, bool isBold, Color fontColor, CellMerge cHorizontalMerge)
        {
            Aspose.Words.Tables.Table t = (Aspose.Words.Tables.Table)builder.Document.GetChild(NodeType.Table, tableIndex, true);

            t.Rows[rowIndex].Cells[columnIndex].RemoveAllChildren();

            builder.MoveToCell(tableIndex, rowIndex, columnIndex, 0);
            builder.CellFormat.HorizontalMerge = cHorizontalMerge;
            // The font name stays on the builder after this call, so later writes by the same
            // builder also use it.
            builder.Font.Name = "宋体";
            builder.Font.Color = fontColor; //从模板预制文件制转换到文件的颜色           
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;

            builder.ParagraphFormat.Alignment = align;
            builder.Font.Bold = isBold;
            if (!string.IsNullOrEmpty(cellUrl))
            {
                builder.Font.Underline = Underline.Single;
                builder.InsertHyperlink(cellText, cellUrl, false);
            }
            else
            {
                builder.Font.Underline = Underline.None;
                if (cellText.Contains("<br />"))
                {
                    string[] split = cellText.Split(new string[] { "<br />" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string s in split)
                    {
                        builder.Writeln(s);
                    }
                }
                else
                {
                    builder.Write(cellText);
                }
            } 
        }

        /// <summary>
        /// Does the same again and also sets vertical merge; SetPFMethodToWord uses it to build the
        /// column 0 and 1 groups.
        /// </summary>
        static void AddTableCellText(DocumentBuilder builder, int tableIndex, int rowIndex, int columnIndex, string cellText, string cellUrl, ParagraphAlignment align, bool isBold, Color fontColor,
            CellMerge cHorizontalMerge,CellMerge cVerticalMerge)
        {
            Aspose.Words.Tables.Table t = (Aspose.Words.Tables.Table)builder.Document.GetChild(NodeType.Table, tableIndex, true);

            t.Rows[rowIndex].Cells[columnIndex].RemoveAllChildren();

            builder.MoveToCell(tableIndex, rowIndex, columnIndex, 0); 
            builder.CellFormat.VerticalMerge = cVerticalMerge;
            builder.CellFormat.HorizontalMerge = cHorizontalMerge;
            builder.Font.Name = "宋体";
            builder.Font.Color = fontColor; //从模板预制文件制转换到文件的颜色           
            builder.CellFormat.VerticalAlignment = CellVerticalAlignment.Center;

            builder.ParagraphFormat.Alignment = align;
            builder.Font.Bold = isBold;
            if (!string.IsNullOrEmpty(cellUrl))
            {
                builder.Font.Underline = Underline.Single;
                builder.InsertHyperlink(cellText, cellUrl, false);
            }
            else
            {
                builder.Font.Underline = Underline.None;
                if (cellText.Contains("<br />"))
                {
                    string[] split = cellText.Split(new string[] { "<br />" }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string s in split)
                    {
                        builder.Writeln(s);
                    }
                }
                else
                {
                    builder.Write(cellText);
                }
            } 
        }
        /// <summary>
        /// Maps the codes "1", "2", "4" and "6" to the labels shown; any other code, including
        /// empty, is written as it is.
        /// </summary>
        private static string GetAwardGrade(String strType)
        {
            String strReturn = "";
            switch (strType)
            {
                case "1": strReturn = @"国家级"; break;
                case "2": strReturn = @"省部级"; break;
                case "4": strReturn = @"地市级"; break;
                case "6": strReturn = @"其他"; break;
                default: strReturn = strType; break;
            }
            return strReturn;
        }
        /// <summary>
        /// Builds one line per selected record: "主项" when IsMain is "1", otherwise "增项", then
        /// ZiZhiCode in full-width brackets, then ShowZY. Lines are joined with "&lt;br /&gt;", so
        /// records X and Y give "X-line&lt;br /&gt;Y-line".
        /// </summary>
        private static string GetZizhiLevelContents(String json)
        {
            string strContents = "";
            if (string.IsNullOrEmpty(json)) json = "[]";
            json = "{\"root\":{\"TotalRows\":" + json + "}}";
            XmlDocument xmlDoc = JsonConvert.DeserializeXmlNode(json);
            XmlNode rootNode = xmlDoc.DocumentElement;
            if (rootNode == null) return strContents;
            XmlNodeList nodeList = rootNode.SelectNodes("TotalRows");
            if (nodeList == null)
                return strContents;
            int nIndex = -1;
            foreach (XmlNode node in nodeList)
            {
                string strIsSelect = GetSingleNodeText(node, "isSelect");
                if (strIsSelect != null && strIsSelect == "true")
                {
                    nIndex++;
                    // nIndex starts at -1 so the separator is added only between lines, never
                    // before the first.
                    if (nIndex > 0)
                    {
                        strContents += "<br />";
                    }
                    strContents += (GetSingleNodeText(node, "IsMain") == "1" ? "主项" : "增项");
                    strContents = strContents + "（" + GetSingleNodeText(node, "ZiZhiCode") + "）";
                    strContents += GetSingleNodeText(node, "ShowZY");
                }
            }
            return strContents;
        }
        /// <summary>
        /// Collects the child elements named by type; Json.NET turns a JSON array property into
        /// repeated elements. Each selected entry becomes a line made of its name (ZhengName for
        /// "JLZigeZS", ShowZy otherwise) followed by ZhengNO in full-width brackets. Lines are
        /// joined by "&lt;br /&gt;". An entry whose reading throws is skipped.
        /// </summary>
        private static String GetZhenghsu(XmlNode node, string type)
        {
            string strContents = "";
            XmlNodeList nodeList = node.SelectNodes(type);
            if (nodeList == null || nodeList.Count == 0)
                return strContents;
            foreach (XmlNode picNode in nodeList)
            {
                try
                {
                    string strIsSelect = GetSingleNodeText(picNode, "isSelect");
                    if (strIsSelect != null && strIsSelect == "true")
                    {
                        if (strContents != "") strContents += "<br />";
                        if (type == "JLZigeZS")
                        {
                            strContents += GetSingleNodeText(picNode, "ZhengName");
                        }
                        else
                        {
                            strContents += GetSingleNodeText(picNode, "ShowZy");
                        }
                        strContents = strContents + "（" + GetSingleNodeText(picNode, "ZhengNO") + "）";
                    }
                }
                catch (Exception e)
                {
                    string strMsg = e.Message;
                }
            }
            return strContents;
        }

        /// <summary>
        /// Returns an empty string when the path matches nothing; otherwise returns the first
        /// match's InnerText, which joins the text of all its descendants.
        /// </summary>
        private static string GetSingleNodeText(XmlNode parentNode, string xpath)
        {
            XmlNode node = parentNode.SelectSingleNode(xpath);
            if (node == null)
                return "";
            return node.InnerText;
        }
        #endregion
        /// <summary>
        /// 将<BR>转成\n 
        /// 全大写情况兼容全小写情况
        /// </summary>
        /// <param name="strTxt"></param>
        /// <returns></returns>
        private static string ReplaceBRToWriteLine(string strTxt)
        {
            // Handles four spellings of the tag; others, such as "<BR/>", stay as they are. strTxt
            // must not be null, since Contains would throw.
            if (strTxt.Contains("<BR>")) strTxt = strTxt.Replace("<BR>", "\n");
            if (strTxt.Contains("<br>")) strTxt = strTxt.Replace("<br>", "\n");
            if (strTxt.Contains("<br/>")) strTxt = strTxt.Replace("<br/>", "\n");
            if (strTxt.Contains("<br />")) strTxt = strTxt.Replace("<br />", "\n");
            return strTxt;
        }

        #region PDF高级替换处理
        /// <summary>
        /// 初始化Aspose Pdf处时功能，初始化为首次执行耗时过长问题
        /// </summary>
        /// <returns></returns>
        public static bool InitAsposePDFChange(string strPath)
        {
            // Returns false without doing any work when the folder is empty or lacks
            // initPDFChange.doc. Otherwise the PDF path is set beside the source and the helper's
            // result is returned.
            if (string.IsNullOrEmpty(strPath)) return false;
            
            string strDocFile = Path.Combine(strPath, "initPDFChange.doc");
            string strPDFFile = Path.Combine(strPath, "initPDFChange.pdf");
            
            //判断拿到文件是否存在
            if (!File.Exists(strDocFile)) return false;

            return PDFHelper.MSWord2PDF(strDocFile,strPDFFile);
        }
        #endregion

        /// <summary>
        /// 获取多行文本
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetMulitLineRowText()
        {            
            // Builds a new list on every call. It is read only through Contains, so the repeated
            // entries have no effect. Adding a braced name switches that placeholder to the
            // paragraph-splitting callbacks in both SetTempletReplace and GetDYDocFile.
            return new ArrayList()
            {
                "{招标范围项目策划}",
                "{招标范围工程设计}",
                "{招标范围招标代理}",
                "{招标范围造价咨询}",
                "{招标范围工程监理}",
                "{招标范围项目管理}",
                "{招标范围其他}",

                "{资格条件工程设计资质}",
                "{资格条件项目负责人必须具备条件}",
                "{资格条件项目总负责人其他要求}",
                "{资格条件项目总负责人其他要求}",
                "{资格条件项目咨询机构项目策划负责人要求}",
                "{资格条件项目咨询机构工程设计负责人要求}",
                "{资格条件项目咨询机构总监理工程师要求}",
                "{资格条件项目咨询机构招标代理负责人要求}",
                "{资格条件项目咨询机构造价咨询负责人要求}",
                "{资格条件项目咨询机构项目管理负责人要求}",
                "{资格条件项目咨询机构其他负责人要求}",
                "{资格条件企业类似业绩认定标准}",
                "{资格条件项目负责人类似业绩认定标准}",
                "{资格条件其他要求}",

                "{联合体投标要求}",
                "{联合体投标描述}",
                "{联合体投标描述}",

                "{投标文件的组成扫描件其他资料内容}",
                "{投标文件的组成从诚信库获取的材料其他内容}",

                "{投标报价最高限价计算方法}",
                "{投标保证金形式描述}",
                "{投标保证金具体描述}",
                "{中标人是否要提供履约担保描述}",

                "{投标文件的组成扫描件其他资料内容}",
                "{暗标编制要求具体规定}",
                "{资格条件项目咨询机构其他管理人员要求备注}",
                "{投标人及其拟派项目总负责人的业绩要求备注}",

                "{评标基准价计算方法描述}",
                "{评分标准荣誉信用评分标准}",
                "{评分标准投标项目总负责人业绩评分标准}",
                "{评分标准企业业绩评分标准}",

                "{有关投标报价的其他要求}",
                "{设计计价原则}",
                "{施工计价原则}",
                "{采购计价原则}",
                "{报价清单其他说明}",
                "{投标函附录投标总报价组成}",

                "{投资人需求}",
                "{执行的相关现行建设工程规范规程和技术标准}",

                "{国家行业项目所在地规范名录}",
                "{国家行业项目所在地标准名录}",
                "{国家行业项目所在地规程名录}",
                "{执行的相关现行建设工程规范规程和技术标准其他}"
            };
        }

        #region 合同处理
        /// <summary>
        /// 用于合同模板处理,在Replace处理中单独处理合同格式,
        /// 将合同文档内容插入到关键字所在段落之后并删除该段落
        /// </summary>
        private class InsertDocumentAtReplaceHandler : IReplacingCallback
        {
            /// <summary>
            /// For every match, opens the file named by m_ContractPath afresh, copies its body
            /// after the paragraph holding the marker, and removes that paragraph along with any
            /// other text in it. The match must sit in a body-level paragraph, because
            /// InsertDocument accepts only paragraph or table anchors. Returning Skip leaves the
            /// match text alone, since its paragraph has already been removed.
            /// </summary>
            ReplaceAction IReplacingCallback.Replacing(Aspose.Words.Replacing.ReplacingArgs e)
            {
                // The path is read when the match is found, so the callback uses whatever
                // m_ContractPath holds at the moment Replace runs.
                Document subDoc = new Document(m_ContractPath);
                Paragraph para = (Paragraph)e.MatchNode.ParentNode;
                InsertDocument(para, subDoc);
                // Removing the paragraph drops the marker along with the line it stood on.
                para.Remove();
                return ReplaceAction.Skip;
            }
        }
        /// <summary>
        ///  多行文本替换处理类需要考虑换行符
        /// </summary>
        private class ReplaceWithDYNRWithBREvaluator : IReplacingCallback
        {
            ReplaceAction IReplacingCallback.Replacing(Aspose.Words.Replacing.ReplacingArgs e)
            {
                //换行符号需要替换处理
                DocumentBuilder builder = new DocumentBuilder((Document)e.MatchNode.Document);
                // The builder is placed at the matched node, so the written paragraphs go in at
                // the match, which is then replaced by empty text.
                builder.MoveTo(e.MatchNode);
                // "\r\n" is mapped before "\n" so that a CRLF pair becomes one separator rather
                // than "\r|", and the encoded pair is handled before "&#xA;" the same way. A
                // literal "|" in the value also splits. For example, "A\r\nB<br />C" becomes the
                // lines A, B and C.
                m_ReplaceValue = m_ReplaceValue.Replace("\r\n", "|");
                m_ReplaceValue = m_ReplaceValue.Replace("\n", "|");
                m_ReplaceValue = m_ReplaceValue.Replace("&#xD;&#xA;", "|");
                m_ReplaceValue = m_ReplaceValue.Replace("&#xA;", "|");
                m_ReplaceValue = m_ReplaceValue.Replace("<br />", "|");
                string[] ss = m_ReplaceValue.Split('|');
                for (int k = 0; k < ss.Length; k++)
                {
                    // Colour is set on a builder created for this match only, so other builders
                    // are not affected.
                    builder.Font.Color = Color.Red;//答疑重点显示为红色，便于前后比较
                    builder.Write(ss[k]);
                    // Writeln after each piece ends it with a paragraph break, so text that
                    // followed the placeholder starts a new paragraph.
                    builder.Writeln();
                }

                e.Replacement = "";
                m_ReplaceValue = "";
                return ReplaceAction.Replace;
            }
        }
        //表格中执行Html BR转WORD中换行处理
        private class ReplaceWithHtmlBREvaluator : IReplacingCallback
        {
            /// <summary>
            /// Splits the value the same way as ReplaceWithDYNRWithBREvaluator but writes in blue;
            /// SetReplaceWithNewLine uses it for ordinary multi-line values.
            /// </summary>
            ReplaceAction IReplacingCallback.Replacing(Aspose.Words.Replacing.ReplacingArgs e)
            {
                //换行符号需要替换处理
                DocumentBuilder builder = new DocumentBuilder((Document)e.MatchNode.Document);
                builder.MoveTo(e.MatchNode);
                m_ReplaceValue = m_ReplaceValue.Replace("\r\n", "|");
                m_ReplaceValue = m_ReplaceValue.Replace("\n", "|");
                m_ReplaceValue = m_ReplaceValue.Replace("&#xD;&#xA;", "|");
                m_ReplaceValue = m_ReplaceValue.Replace("&#xA;", "|");
                m_ReplaceValue = m_ReplaceValue.Replace("<br />", "|");
                string[] ss = m_ReplaceValue.Split('|');
                for (int k = 0; k < ss.Length; k++)
                {
                    builder.Font.Color = Color.Blue;//替换内容显示为蓝色
                    builder.Write(ss[k]);
                    builder.Writeln();
                }

                e.Replacement = "";
                m_ReplaceValue = "";
                return ReplaceAction.Replace;
            }
        }

        /// <summary>
        ///  替换域中字符设置为红色
        /// </summary>
        private class ReplaceWithDYNREvaluator : IReplacingCallback
        {
            /// <summary>
            /// Writes the whole value as one red run at the match position and replaces the match
            /// with empty text; line breaks in the value are not split into paragraphs.
            /// </summary>
            ReplaceAction IReplacingCallback.Replacing(
                Aspose.Words.Replacing.ReplacingArgs e)
            {
                DocumentBuilder builder = new DocumentBuilder((Document)e.MatchNode.Document);
                builder.MoveTo(e.MatchNode);
                builder.Font.Color = Color.Red;//答疑重点显示为红色，便于前后比较
                builder.Write(m_ReplaceValue);
                e.Replacement = "";
                m_ReplaceValue = "";
                return ReplaceAction.Replace;
            }
        }
        /// <summary>
        ///  替换目录关键字
        /// </summary>
        private class ReplaceWithTableOfContentsEvaluator : IReplacingCallback
        {
            ReplaceAction IReplacingCallback.Replacing(
                Aspose.Words.Replacing.ReplacingArgs e)
            {
                Document doc = (Document)e.MatchNode.Document;
                DocumentBuilder builder = new DocumentBuilder(doc);
                builder.MoveTo(e.MatchNode);
                // The switches ask for heading levels 1 to 3, hyperlinked entries, page numbers
                // hidden in web view, and paragraph outline levels. Updating the field and then
                // every field builds the entries and page numbers. A failure there propagates out
                // of Replace to the caller's catch.
                Field f = builder.InsertTableOfContents("\\o \"1-3\" \\h \\z \\u");
                f.Update();
                // UpdateFields refreshes every field in the document, not only the new table of
                // contents.
                doc.UpdateFields();
                e.Replacement = "";
                m_ReplaceValue = "";
                return ReplaceAction.Replace;
            }
        }
        #endregion
   
    }
}
