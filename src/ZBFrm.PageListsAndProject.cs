/*
 * Feeds the form's embedded web pages and handles opening, creating and saving project files. Each
 * page initializer builds a DataTable describing one or more documents (file name, whether a file
 * exists, signature state, display name) and serializes it with Json.NET. It hands the JSON over
 * by writing it into g_Text_AcadTxt, writing a command name into g_Text_AcadCmd, and then invoking
 * the page script of that name. SetValueByDisplayName uses the same channel to push field values
 * and also records them in the project XML. The new, open, save and save-as handlers share
 * g_strPrjPath, g_strPrjDir, g_strXmlPrj and g_nCurrentVersion: opening loads the XML and then
 * unpacks the working folder beside the .yqzf file, while saving packs first and then writes the
 * XML.
 */
using System;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System.IO;

using ZBTools.Model;
using ZBTools.BLL;
using System.Xml;
using XmlTools;
using System.Collections;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using HtmlEngine;
using Newtonsoft.Json;
using Ionic.Zip;
using ICSharpCode.SharpZipLib.Zip;
namespace ZBTools
{
    public partial class ZBFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        //附件，补充清单及清标意见生成
        private void OnInitContractSpeicalItemsUploadPage()
        {
            // Builds a one-row table for the page; Json.NET writes a DataTable as an array of row
            // objects, so the page receives [{strFileName, HasPDF, NodeName, Up}] with all four
            // values as strings.
            DataTable dCols = new DataTable("json");//a表，用于初始化Web页面
            dCols.Columns.Add("strFileName", typeof(string));
            dCols.Columns.Add("HasPDF", typeof(string));
            dCols.Columns.Add("NodeName", typeof(string));
            dCols.Columns.Add("Up", typeof(string));

            string strPrjPath = g_strPrjDir;//当前项目目录
            string strDocPath = string.Empty;//对应word存放路径
            strDocPath = Path.Combine(strPrjPath, "word\\第四章合同条款及格式示范文本专用条款.doc");

            string strDoc = Path.GetFileName(strDocPath);
            // HasPDF is filled from whether the Word file exists, not a PDF; with the file present
            // the row reads strFileName = 第四章合同条款及格式示范文本专用条款.doc and HasPDF = 是.
            string strHasPdf = File.Exists(strDocPath) ? "是" : "否";
            DataRow newRow = dCols.NewRow();
            newRow["strFileName"] = strDoc;
            newRow["HasPDF"] = strHasPdf;
            newRow["NodeName"] = "第四章 合同专用条款-自拟";
            newRow["Up"] = "1";
            dCols.Rows.Add(newRow);
            //生成json
            string sJson = JsonConvert.SerializeObject(dCols);
            // InvokeScript runs the page function before returning, so the payload and command
            // name must already be in the two inputs when it is called; the script reads them from
            // there.
            g_Text_AcadTxt.SetAttribute("value", sJson);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF");
            g_htmlDoc.InvokeScript("InitMakePDF");
        }
        //其他经济文件资料上传
        private void OnInitOtherEconmicFileUploadPage()
        {
            // Same single-row pattern as the contract page, pointing at the chapter-eight
            // other-materials template and again testing only the .doc for HasPDF.
            DataTable dCols = new DataTable("json");//a表，用于初始化Web页面
            dCols.Columns.Add("strFileName", typeof(string));
            dCols.Columns.Add("HasPDF", typeof(string));
            dCols.Columns.Add("NodeName", typeof(string));
            dCols.Columns.Add("Up", typeof(string));

            string strPrjPath = g_strPrjDir;//当前项目目录
            string strDocPath = string.Empty;//对应word存放路径
            strDocPath = Path.Combine(strPrjPath, "word\\第八章商务标其他资料范本格式.doc");

            string strDoc = Path.GetFileName(strDocPath);
            string strHasPdf = File.Exists(strDocPath) ? "是" : "否";
            DataRow newRow = dCols.NewRow();
            newRow["strFileName"] = strDoc;
            newRow["HasPDF"] = strHasPdf;
            newRow["NodeName"] = "第八章 商务标其他资料-范本格式";
            newRow["Up"] = "1";
            dCols.Rows.Add(newRow);
            //生成json
            string sJson = JsonConvert.SerializeObject(dCols);
            g_Text_AcadTxt.SetAttribute("value", sJson);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF");
            g_htmlDoc.InvokeScript("InitMakePDF");
        }
        //发包人的其他要求文件上传
        private void OnInitFBRQTYQFileUploadPage()
        {
            // Same single-row pattern, but this page is started through InitMakePDF1, so the
            // script name written and invoked here must exist on the loaded page.
            DataTable dCols = new DataTable("json");//a表，用于初始化Web页面
            dCols.Columns.Add("strFileName", typeof(string));
            dCols.Columns.Add("HasPDF", typeof(string));
            dCols.Columns.Add("NodeName", typeof(string));
            dCols.Columns.Add("Up", typeof(string));

            string strPrjPath = g_strPrjDir;//当前项目目录
            string strDocPath = string.Empty;//对应word存放路径
            strDocPath = Path.Combine(strPrjPath, "word\\第六章发包人其他要求自拟文档.doc");

            string strDoc = Path.GetFileName(strDocPath);
            string strHasPdf = File.Exists(strDocPath) ? "是" : "否";
            DataRow newRow = dCols.NewRow();
            newRow["strFileName"] = strDoc;
            newRow["HasPDF"] = strHasPdf;
            newRow["NodeName"] = "第六章 发包人其他要求-自拟文档";
            newRow["Up"] = "1";
            dCols.Rows.Add(newRow);
            //生成json
            string sJson = JsonConvert.SerializeObject(dCols);
            g_Text_AcadTxt.SetAttribute("value", sJson);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF1");
            g_htmlDoc.InvokeScript("InitMakePDF1");
        }
        //发包人要求附件清单自拟文档
        private void OnInitFBRYQFJQDFileUploadPage()
        {
            // Same pattern again, started through the InitMakePDF2 entry point of its page.
            DataTable dCols = new DataTable("json");//a表，用于初始化Web页面
            dCols.Columns.Add("strFileName", typeof(string));
            dCols.Columns.Add("HasPDF", typeof(string));
            dCols.Columns.Add("NodeName", typeof(string));
            dCols.Columns.Add("Up", typeof(string));

            string strPrjPath = g_strPrjDir;//当前项目目录
            string strDocPath = string.Empty;//对应word存放路径
            strDocPath = Path.Combine(strPrjPath, "word\\第六章发包人要求附件清单自拟文档.doc");

            string strDoc = Path.GetFileName(strDocPath);
            string strHasPdf = File.Exists(strDocPath) ? "是" : "否";
            DataRow newRow = dCols.NewRow();
            newRow["strFileName"] = strDoc;
            newRow["HasPDF"] = strHasPdf;
            newRow["NodeName"] = "第六章 发包人要求附件清单-自拟文档";
            newRow["Up"] = "1";
            dCols.Rows.Add(newRow);
            //生成json
            string sJson = JsonConvert.SerializeObject(dCols);
            g_Text_AcadTxt.SetAttribute("value", sJson);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF2");
            g_htmlDoc.InvokeScript("InitMakePDF2");
        }
        //发包人提供的资料自拟文档
        private void OnInitFBRTGDCLFileUploadPage()
        {
            // Unlike the other single-file pages, this one reports the PDF name but accepts either
            // the .doc or the .pdf as present.
            DataTable dCols = new DataTable("json");//a表，用于初始化Web页面
            dCols.Columns.Add("strFileName", typeof(string));
            dCols.Columns.Add("HasPDF", typeof(string));
            dCols.Columns.Add("NodeName", typeof(string));
            dCols.Columns.Add("Up", typeof(string));

            string strPrjPath = g_strPrjDir;//当前项目目录
            string strPdfPath = string.Empty;//对应pdf存放路径
            string strDocPath = string.Empty;//对应word存放路径
            strDocPath = Path.Combine(strPrjPath, "word\\第七章发包人提供的资料自拟文档.doc");
            strPdfPath = Path.Combine(strPrjPath, "word\\第七章发包人提供的资料自拟文档.pdf");

            // strFileName shows the .pdf name even when only the .doc exists.
            string strDoc = Path.GetFileName(strPdfPath);
            string strHasPdf = "否";
            // The two checks only ever raise the flag, so HasPDF is 是 when either file exists: doc
            // only gives 是, pdf only gives 是, neither gives 否.
            if (File.Exists(strDocPath))
            {
                strHasPdf = "是";
            }
            if (File.Exists(strPdfPath))
            {
                strHasPdf = "是";
            }
            DataRow newRow = dCols.NewRow();
            newRow["strFileName"] = strDoc;
            newRow["HasPDF"] = strHasPdf;
            newRow["NodeName"] = "第七章 发包人提供的资料-自拟文档";
            newRow["Up"] = "1";
            dCols.Rows.Add(newRow);
            //生成json
            string sJson = JsonConvert.SerializeObject(dCols);
            g_Text_AcadTxt.SetAttribute("value", sJson);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF1");
            g_htmlDoc.InvokeScript("InitMakePDF1");
        }
        //近年发生的重大诉讼及仲裁情况
        private void OnInitZDSSJZCFileUploadPage()
        {
            // Builds the row for the chapter-eight litigation and arbitration template and starts
            // its page through InitMakePDF1.
            DataTable dCols = new DataTable("json");//a表，用于初始化Web页面
            dCols.Columns.Add("strFileName", typeof(string));
            dCols.Columns.Add("HasPDF", typeof(string));
            dCols.Columns.Add("NodeName", typeof(string));
            dCols.Columns.Add("Up", typeof(string));

            string strPrjPath = g_strPrjDir;//当前项目目录
            string strDocPath = string.Empty;//对应word存放路径
            strDocPath = Path.Combine(strPrjPath, "word\\第八章商务标近年发生的重大诉讼及仲裁情况范本格式.doc");

            string strDoc = Path.GetFileName(strDocPath);
            string strHasPdf = File.Exists(strDocPath) ? "是" : "否";
            DataRow newRow = dCols.NewRow();
            newRow["strFileName"] = strDoc;
            newRow["HasPDF"] = strHasPdf;
            newRow["NodeName"] = "第八章 商务标近年发生的重大诉讼及仲裁情况-范本格式";
            newRow["Up"] = "1";
            dCols.Rows.Add(newRow);
            //生成json
            string sJson = JsonConvert.SerializeObject(dCols);
            g_Text_AcadTxt.SetAttribute("value", sJson);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF1");
            g_htmlDoc.InvokeScript("InitMakePDF1");
        }
        //现场机械设备投入情况
        private void OnInitXCJXMQKFileUploadPage()
        {
            // Builds the row for the chapter-eight table of ongoing and newly undertaken projects
            // and starts its page through InitMakePDF2.
            DataTable dCols = new DataTable("json");//a表，用于初始化Web页面
            dCols.Columns.Add("strFileName", typeof(string));
            dCols.Columns.Add("HasPDF", typeof(string));
            dCols.Columns.Add("NodeName", typeof(string));
            dCols.Columns.Add("Up", typeof(string));

            string strPrjPath = g_strPrjDir;//当前项目目录
            string strDocPath = string.Empty;//对应word存放路径
            strDocPath = Path.Combine(strPrjPath, "word\\第八章商务标正在实施和新承接的项目情况表范本格式.doc");

            string strDoc = Path.GetFileName(strDocPath);
            string strHasPdf = File.Exists(strDocPath) ? "是" : "否";
            DataRow newRow = dCols.NewRow();
            newRow["strFileName"] = strDoc;
            newRow["HasPDF"] = strHasPdf;
            newRow["NodeName"] = "第八章 商务标正在实施和新承接的项目情况表-范本格式";
            newRow["Up"] = "1";
            dCols.Rows.Add(newRow);
            //生成json
            string sJson = JsonConvert.SerializeObject(dCols);
            g_Text_AcadTxt.SetAttribute("value", sJson);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF2");
            g_htmlDoc.InvokeScript("InitMakePDF2");
        }
        //企业或工程总承包项目经理等人员的行贿犯罪查询
        private void OnInitXHFZCXGZHFileUploadPage()
        {
            // Builds the row for the bribery-record inquiry notice template, the only page here
            // started through InitMakePDF3.
            DataTable dCols = new DataTable("json");//a表，用于初始化Web页面
            dCols.Columns.Add("strFileName", typeof(string));
            dCols.Columns.Add("HasPDF", typeof(string));
            dCols.Columns.Add("NodeName", typeof(string));
            dCols.Columns.Add("Up", typeof(string));

            string strPrjPath = g_strPrjDir;//当前项目目录
            string strDocPath = string.Empty;//对应word存放路径
            strDocPath = Path.Combine(strPrjPath, "word\\第八章商务标企业或工程总承包项目经理等人员的行贿犯罪查询告知函范本格式.doc");

            string strDoc = Path.GetFileName(strDocPath);
            string strHasPdf = File.Exists(strDocPath) ? "是" : "否";
            DataRow newRow = dCols.NewRow();
            newRow["strFileName"] = strDoc;
            newRow["HasPDF"] = strHasPdf;
            newRow["NodeName"] = "第八章 商务标企业、工程总承包项目经理等人员的行贿犯罪查询告知函-范本格式";
            newRow["Up"] = "1";
            dCols.Rows.Add(newRow);
            //生成json
            string sJson = JsonConvert.SerializeObject(dCols);
            g_Text_AcadTxt.SetAttribute("value", sJson);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF3");
            g_htmlDoc.InvokeScript("InitMakePDF3");
        }
        //答疑说明文件内容上传生成修改项
        private void OnInitDysmUploadPage()
        {
            // This table has an extra HasWord column so the page can show Word and PDF presence
            // separately.
            DataTable dCols = new DataTable("json");//a表，用于初始化Web页面
            dCols.Columns.Add("strFileName", typeof(string));
            dCols.Columns.Add("HasWord", typeof(string));
            dCols.Columns.Add("HasPDF", typeof(string));
            dCols.Columns.Add("NodeName", typeof(string));
            dCols.Columns.Add("Up", typeof(string));

            string strPrjPath = g_strPrjDir;//当前项目目录
            // One row is added per fileinfo item marked dy='1'; the node itself is not read, so
            // every row points at the same fixed Word and PDF paths, and with no matching item the
            // page gets an empty array.
            XmlNodeList xnl = g_strXmlPrj.SelectNodes("lantenia/fileinfo/item[@dy='1']");
            string strDocFile, strPdfFile, strPdfName, strHasDoc, strHasPdf;
            DataRow newRow;
            foreach (XmlNode xn in xnl)
            {
                strDocFile = Path.Combine(strPrjPath, "word\\答疑说明文件自拟内容部分.doc");
                strPdfFile = Path.Combine(strPrjPath, "pdf\\答疑说明文件自拟内容部分.pdf");
                strPdfFile = Path.Combine(strPrjPath, strPdfFile);
                strDocFile = Path.Combine(strPrjPath, strDocFile);
                strPdfName = Path.GetFileName(strPdfFile);
                strHasDoc = File.Exists(strDocFile) ? "是" : "否";
                strHasPdf = File.Exists(strPdfFile) ? "是" : "否";
                newRow = dCols.NewRow();
                newRow["strFileName"] = strPdfName;
                newRow["HasWord"] = strHasDoc;
                newRow["HasPDF"] = strHasPdf;
                newRow["NodeName"] = "答疑说明文件-自拟内容";
                newRow["Up"] = "1";
                dCols.Rows.Add(newRow);
            }
            //生成答疑说明数据
            ArrayList alField = new ArrayList();
            ArrayList alOldVal = new ArrayList();
            ArrayList alNewVal = new ArrayList();
            ArrayList alOldTable = new ArrayList();
            ArrayList alNewTable = new ArrayList();
            // ComparePreProject fills five parallel lists in which entry i of each describes the
            // same changed field, so the loop below reads them all by one index and relies on
            // their counts being equal.
            ComparePreProject(ref alField, ref alOldVal, ref alNewVal, ref alOldTable, ref alNewTable);
            DataTable dColsDY = new DataTable("dyjson");

            dColsDY.Columns.Add("FieldName", typeof(string));
            dColsDY.Columns.Add("DocumentName", typeof(string));
            dColsDY.Columns.Add("OldContent", typeof(string));
            dColsDY.Columns.Add("NewContent", typeof(string));
            int nAl;
            DataRow newRowDY;
            string strXmName, strNewVal, strOldVal;
            for (nAl = 0; nAl < alField.Count; nAl++)
            {
                newRowDY = dColsDY.NewRow();
                strXmName = alField[nAl].ToString();
                // Fields whose name contains 总分 are compared as numbers: a row is dropped when the
                // old or new value is empty, or when both parse to the same number. For example,
                // old 95.50 and new 95.5 differ as strings but have a difference of 0, so they
                // produce no row.
                if (strXmName.Contains("总分"))
                {
                    //存在精度不一或总分为空情况。导致错误。
                    strNewVal = alNewVal[nAl].ToString();
                    strOldVal = alOldVal[nAl].ToString();
                    if (string.IsNullOrEmpty(strNewVal))
                    {
                        continue;
                    }
                    if (string.IsNullOrEmpty(strOldVal))
                    {
                        continue;
                    }
                    // The 1e-9 tolerance absorbs differences in precision only; a real change such
                    // as 80 to 80.01 still passes and is listed.
                    if (Math.Abs(double.Parse(strNewVal)-double.Parse(strOldVal))<0.000000001)
                    {
                        continue;
                    }
                }
                newRowDY["FieldName"] = strXmName;
                // The old and new table names are joined with an HTML line break so the page shows
                // them on two lines of one cell.
                newRowDY["DocumentName"] = string.Format("{0}<br />{1}", alOldTable[nAl].ToString(), alNewTable[nAl].ToString());
                newRowDY["OldContent"] = alOldVal[nAl].ToString();
                newRowDY["NewContent"] = alNewVal[nAl].ToString();
                dColsDY.Rows.Add(newRowDY);
            }

            //生成json
            string sJson = JsonConvert.SerializeObject(dCols);
            string strJsonDY = JsonConvert.SerializeObject(dColsDY);
            //显示
            g_Text_AcadTxt.SetAttribute("value", sJson);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF");
            g_htmlDoc.InvokeScript("InitMakePDF");
            //答疑数据
            g_Text_AcadTxt.SetAttribute("value", strJsonDY);
            g_Text_AcadCmd.SetAttribute("value", "InitAutoGenerate");
            g_htmlDoc.InvokeScript("InitAutoGenerate");
        }
        //请投标人确认
        private void OnInitQdPage()
        {
            // Lists the filetree items marked up='2' together with their signature state; Up is
            // sent as 1 for every row, whatever the item says.
            DataTable dCols = new DataTable("json");//a表，用于初始化Web页面
            dCols.Columns.Add("strFileName", typeof(string));
            dCols.Columns.Add("HasPDF", typeof(string));
            dCols.Columns.Add("Sign", typeof(string));
            dCols.Columns.Add("HasSign", typeof(string));
            dCols.Columns.Add("NodeName", typeof(string));
            dCols.Columns.Add("Up", typeof(string));
            XmlNodeList xnl = g_strXmlPrj.SelectNodes("lantenia/filetree/item[@up='2']");
            string strSignFile;
            string strPdfFile;
            string strSaveFile;
            string strPdf;
            string strHasPdf;
            string strHasSign;
            DataRow newRow;
            foreach (XmlNode xn in xnl)
            {
                strSignFile = XmlHelper.GetAttributeInnerTxt(xn, "signpdf");
                strPdfFile = XmlHelper.GetAttributeInnerTxt(xn, "pdf");
                strSaveFile = XmlHelper.GetAttributeInnerTxt(xn, "save");
                // The displayed name comes from the pdf attribute, but when a save attribute is
                // present the existence and signature checks use that path instead. For example,
                // pdf=pdf\a.pdf with save=pdf\a_s.pdf shows a.pdf while checking a_s.pdf.
                strPdfFile = Path.Combine(g_strPrjDir, strPdfFile);
                strPdf = Path.GetFileName(strPdfFile);
                //计算实际对应PDF名称
                if (!string.IsNullOrEmpty(strSaveFile))
                    strPdfFile = Path.Combine(g_strPrjDir, strSaveFile);
                //是否存在PDF
                strHasPdf = File.Exists(strPdfFile) ? "是" : "否";
                // HasSign needs both signpdf equal to 1 and a true IsPackFileSign; the &&
                // short-circuits, so IsPackFileSign is not called for items that need no
                // signature.
                strHasSign = (strSignFile=="1")&&IsPackFileSign(strPdfFile)? "是" : "否";
                newRow = dCols.NewRow();
                newRow["strFileName"] = strPdf;
                newRow["HasPDF"] = strHasPdf;
                newRow["HasSign"] = strHasSign;
                newRow["Sign"] = strSignFile;
                newRow["NodeName"] = XmlHelper.GetAttributeInnerTxt(xn, "name");
                newRow["Up"] = "1";
                dCols.Rows.Add(newRow);
            }
            //生成json
            string sJson = JsonConvert.SerializeObject(dCols);
            g_Text_AcadTxt.SetAttribute("value", sJson);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF");
            g_htmlDoc.InvokeScript("InitMakePDF");
        }
        //初始化PDF页面
        private void OnInitPdfPage()
        {
            // Unlike the confirmation list, Up is taken from each item's attribute, and the
            // signature count is read by opening the PDF in the axPDF control.
            DataTable dCols = new DataTable("json");//a表，用于初始化Web页面
            dCols.Columns.Add("strFileName", typeof(string));
            dCols.Columns.Add("HasPDF", typeof(string));
            dCols.Columns.Add("Sign", typeof(string));
            dCols.Columns.Add("HasSign", typeof(string));
            dCols.Columns.Add("Up", typeof(string));
            dCols.Columns.Add("NodeName", typeof(string));

            // PDFs are looked up in the unpacked folder beside the project file; for C:\p\a.yqzf
            // that is C:\p\aydtmp~, empty in a new project not yet saved.
            string strPrjPath = g_strPrjDir;//当前项目临时目录
            // Every fileinfo item with a pdf attribute is a candidate, and three filters below can
            // drop it before a row is built.
            XmlNodeList xnl = g_strXmlPrj.SelectNodes("lantenia/fileinfo/item[@pdf]");
            string strPdfFile, strPdf, strUp, strXPdf, strHasPdf, strHasSign, strSignFile, strPdfUrl;
            DataRow newRow;
            foreach (XmlNode xn in xnl)
            {
                strPdfFile = XmlHelper.GetAttributeInnerTxt(xn, "pdf");
                strPdf = Path.GetFileName(strPdfFile);
                strUp = XmlHelper.GetAttributeInnerTxt(xn, "up");
                strXPdf = XmlHelper.GetAttributeInnerTxt(xn, "xpdf");
                strSignFile = XmlHelper.GetAttributeInnerTxt(xn, "signpdf");
                strPdfUrl = XmlHelper.GetAttributeInnerTxt(xn, "pdfurl");

                //是否为静态网页
                if (0 != strPdfUrl.CompareTo("pdf"))
                {
                    continue;
                }
                //是否为委托文件
                if (strPdf.Contains("保证金委托书"))
                {
                    // The delegation flag is re-read from the serialized form values each time
                    // such an item is met; the document is kept only when 投标保证金是否委托代收代退 equals 1
                    // and skipped for any other value.
                    ArrayList alField = new ArrayList();
                    ArrayList alValue = new ArrayList();
                    SplitSeralValue(SerialValueFromXml(), ref alField, ref alValue);
                    string strWtsValue = GetValueByDisplayName("投标保证金是否委托代收代退", ref alField, ref alValue);
                    if (0 == strWtsValue.CompareTo("1"))
                    {
                        //委托时保留
                    }
                    else//无需委托直接跳过
                    {
                        continue;
                    }
                }
                //未答疑时跳过答疑说明
                if (strPdf.Contains("答疑说明") && g_nCurrentVersion < 1)
                {
                    continue;
                }

                strPdfFile = Path.Combine(strPrjPath, strPdfFile);
                strHasPdf = File.Exists(strPdfFile) ? "是" : "否";
                strHasSign = "否";
                // The file is opened in the PDF control only to count signatures and is closed
                // straight after, so the control holds no file between rows; a missing file keeps
                // HasSign at 否 without touching the control.
                if (File.Exists(strPdfFile))
                {
                    axPDF.WebOpenLocalFile(strPdfFile);
                    strHasSign = (axPDF.SignatureCount() > 0) ? "是" : "否";
                    axPDF.WebClose();
                }

                newRow = dCols.NewRow();
                newRow["strFileName"] = strPdf;
                newRow["HasPDF"] = strHasPdf;
                newRow["HasSign"] = strHasSign;
                newRow["Sign"] = strSignFile;
                newRow["Up"] = strUp;
                newRow["NodeName"] = XmlHelper.GetAttributeInnerTxt(xn, "name");
                dCols.Rows.Add(newRow);
            }
            //生成json
            string sJson = JsonConvert.SerializeObject(dCols);
            g_Text_AcadTxt.SetAttribute("value", sJson);
            g_Text_AcadCmd.SetAttribute("value", "InitMakePDF");
            g_htmlDoc.InvokeScript("InitMakePDF");
        }

        //根据字段显示名称添,设置值
        public void SetValueByDisplayName(string strName, string strValue)
        {
            // Wraps the single pair in one-element arrays so both overloads share the same page
            // hand-off and XML update.
            string[] strArrName=new string[1];
            string[] strArrValue = new string[1];
            strArrName[0] = strName;
            strArrValue[0] = strValue;
            SetValueByDisplayName(strArrName, strArrValue);
        }
        //根据字段显示名称添,设置值
        private void SetValueByDisplayName(string[] strArrName, string[] strArrValue)
        {
            // When the page or either input is not ready, the method returns before the loop, so
            // nothing is written to the XML either.
            if (null == g_htmlDoc || null == g_Text_AcadCmd || null == g_Text_AcadTxt) return;
            StringBuilder sbVal = new StringBuilder();
            // strArrValue must hold at least as many entries as strArrName, because both are read
            // with the same index i.
            for (int i = 0; i < strArrName.Length; i++)
            {
                // Pairs are written as name\bvalue and separated by \f, with a separator only
                // before the second and later pairs. For example, names {A, B} with values {1, 2}
                // give A\b1\fB\b2.
                if (sbVal.Length > 0)
                    sbVal.Append("\f");
                sbVal.Append(strArrName[i]).Append("\b").Append(strArrValue[i]);
                //同时保存到XML数据中
                SetXmlDisplay(strArrName[i],strArrValue[i]);//对应记录到XML中
            }
            // The command input carries initdata, while the script actually invoked is
            // OnNetDialog.
            g_Text_AcadTxt.SetAttribute("value", sbVal.ToString());
            g_Text_AcadCmd.SetAttribute("value", "initdata");
            g_htmlDoc.InvokeScript("OnNetDialog");
        }
        //标准参数
        public string GetFieldValueByDspName(string strFieldName)
        {
            // Reads from the project XML rather than the page, so it returns what is stored there,
            // for instance by SetXmlDisplay.
            return GetXmlDisplay(strFieldName);
        }
        //设置字段
        public void SetFieldValueByDspName(string strFieldName, string strJson)
        {
            // strJson is passed on as a plain value inside the \b and \f framing, so it must not
            // contain either of those two characters.
            SetValueByDisplayName(strFieldName, strJson);
        }

        //新建项目
        private void bNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // With a project open the user has three choices. No drops the changes. Yes saves, and
            // still aborts if the save dialog was cancelled and the path is still empty. Cancel
            // aborts at once. Only No and a completed save reach RemoveProjectDir.
            if (g_bProject)
            {
                SaveHtmlInput();//保存Html界面中负载数据
                DialogResult dr=MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.No == dr)
                {
                }
                else if (DialogResult.Yes == dr)
                {
                    bSave_ItemClick(null, null);
                    if (string.IsNullOrEmpty(g_strPrjPath)) return;
                }
                else
                    return;
                RemoveProjectDir();
            }
            // The new project starts from jl_zb.xml beside the executable and has no file path and
            // no working folder until the first save picks a name.
            g_CurrentProject = zbBLL.InitProjectModel();
            g_strPrjPath = string.Empty;
            g_strXmlPrj = new XmlDocument();
            SetControlState(true);
            string strHomeDir = Path.GetDirectoryName(Application.ExecutablePath);
            string strPathJlzb = Path.Combine(strHomeDir, "jl_zb.xml");
            g_strXmlPrj.Load(strPathJlzb);
            g_strPrjDir = string.Empty;
            FixGuidAndCreateTime();
            FixDisplayNameValue();
            // Version 0 keeps clarification documents out of OnInitPdfPage.
            g_nCurrentVersion = 0;
            WebMain.Navigate(g_strWebRoot+"\\基本信息.html");
            // g_nNewPrjCount numbers untitled projects: at 0 the title has no number and the
            // counter becomes 1, so the next new project shows 新建招标项目 1.
            this.Text = string.Format("新建招标项目 {0}- 南京全过程工程咨询服务网上招标文件制作工具[{1}]", g_nNewPrjCount <= 0 ? "" : string.Format("{0} ", g_nNewPrjCount), g_ToolVersion);
            g_nNewPrjCount++;
        }

        //打开项目文件
        private void bOpen_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The save prompt mirrors bNew_ItemClick, but both accepted answers also disable the
            // controls before the old working folder is removed. The controls are re-enabled only
            // once a file is chosen, so cancelling the open dialog leaves them disabled.
            if (g_bProject)
            {
                SaveHtmlInput();//保存Html界面中负载数据
                DialogResult dr = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.No == dr)
                {
                    SetControlState(false);
                }
                else if (DialogResult.Yes == dr)
                {
                    bSave_ItemClick(null, null);
                    if (string.IsNullOrEmpty(g_strPrjPath)) return;
                    SetControlState(false);
                }
                else
                    return;
                RemoveProjectDir();
            }
            openDlg.Title = "打开全过程工程招标项目文件";
            openDlg.Filter = "全过程工程招标项目文件(*.yqzf)|*.yqzf";
            if (DialogResult.OK != openDlg.ShowDialog()) return;
            SetControlState(true);
            g_strPrjPath = openDlg.FileName;
            // The working folder sits beside the chosen file and is named after it, without the
            // extension, plus ydtmp~.
            g_strPrjDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath),
                                        Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");

            // The XML is loaded first, then the working folder is created and unpacked into, and
            // only then is the version read from the loaded XML for the title and page logic.
            g_strXmlPrj.Load(g_strPrjPath);
            FixDisplayNameValue();
            //解包
            CreateProjectDir();
            UnPackProjectFile();
            FixGuidAndCreateTime();

            VersionHistory vHistory = new VersionHistory(g_strXmlPrj);
            g_nCurrentVersion = vHistory.GetCurrentVersion();
            AfterLoadProject();
            WebMain.Navigate(g_strWebRoot + "\\基本信息.html");
        #region 底部显示项目名称及标段编号
            // The status bar shows the section number in brackets followed by the section name;
            // for example, number A1 and name X give [A1]X.
            ArrayList alField = new ArrayList();
            ArrayList alValue = new ArrayList();
            SplitSeralValue(this.SerialValueFromXml(), ref alField, ref alValue);
            string strSegName = CommonBLL.GetValue(alField, alValue, "标段名称");
            string strSegNum = CommonBLL.GetValue(alField, alValue, "标段编号");
            barProjectInfo.Caption = string.Format("[{0}]{1}", strSegNum, strSegName);
        #endregion
            // A positive version adds the clarification round to the title; for example, version 2
            // ends the title with 第[2]次答疑.
            if (g_nCurrentVersion>0)
                this.Text = string.Format("{0} - 南京全过程工程咨询服务网上招标文件制作工具[{2}] - 第[{1}]次答疑", g_strPrjPath, g_nCurrentVersion, g_ToolVersion);
            else
                this.Text = string.Format("{0} - 南京全过程工程咨询服务网上招标文件制作工具[{1}]", g_strPrjPath, g_ToolVersion);
        }

        //打开保存过的项目文件
        private void OnOpenProject(string strPrjPath)
        {
            // Opens a path passed in directly rather than through the dialog, with the same save
            // prompt and the same load order as bOpen_ItemClick.
            if (g_bProject)
            {
                SaveHtmlInput();//保存Html界面中负载数据
                DialogResult dr = MessageBox.Show("是否保存当前工程？", "", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (DialogResult.No == dr)
                {
                    SetControlState(false);
                }
                else if (DialogResult.Yes == dr)
                {
                    bSave_ItemClick(null, null);
                    if (string.IsNullOrEmpty(g_strPrjPath)) return;
                    SetControlState(false);
                }
                else
                    return;
                RemoveProjectDir();
            }
            // A path that no longer exists shows a warning and falls back to the open dialog; by
            // then, if the user answered Yes or No above, the previous project's folder has
            // already been removed.
            if (!File.Exists(strPrjPath))
            {
                MessageBox.Show(this, "工程文件不存在，可能已被移除！\n\n   " + strPrjPath, "工程文件缺失", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                bOpen_ItemClick(null, null);
                return;
            }
            SetControlState(true);
            g_strPrjPath = strPrjPath;
            g_strPrjDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath),
                                        Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");

            g_strXmlPrj.Load(g_strPrjPath);
            FixDisplayNameValue();
            //解包
            CreateProjectDir();
            UnPackProjectFile();
            FixGuidAndCreateTime();

            VersionHistory vHistory = new VersionHistory(g_strXmlPrj);
            g_nCurrentVersion = vHistory.GetCurrentVersion();
            AfterLoadProject();
            WebMain.Navigate(g_strWebRoot + "\\基本信息.html");

            #region 底部显示项目名称及标段编号
            ArrayList alField = new ArrayList();
            ArrayList alValue = new ArrayList();
            SplitSeralValue(this.SerialValueFromXml(), ref alField, ref alValue);
            string strSegName = CommonBLL.GetValue(alField, alValue, "标段名称");
            string strSegNum = CommonBLL.GetValue(alField, alValue, "标段编号");
            barProjectInfo.Caption = string.Format("[{0}]{1}", strSegNum, strSegName);
            #endregion
            if (g_nCurrentVersion > 0)
                this.Text = string.Format("{0} - 南京全过程工程咨询服务网上招标文件制作工具[{2}] - 第[{1}]次答疑", g_strPrjPath, g_nCurrentVersion, g_ToolVersion);
            else
                this.Text = string.Format("{0} - 南京全过程工程咨询服务网上招标文件制作工具[{1}]", g_strPrjPath, g_ToolVersion);
        }
        #region 基础工作
        //数据初始化
        private void AfterLoadProject()
        {
            InitTab(true);
        }
        //保存项目
        private void bSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // An empty path after OnSaveProject means the save dialog was cancelled, so no success
            // message is shown.
            OnSaveProject();
            if (string.IsNullOrEmpty(g_strPrjPath)) return;
            MessageBox.Show(this, "保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        //保存项目
        private void OnSaveProject()
        {
            // Page input has to be pulled into the XML before packing and saving, otherwise the
            // last edits are lost. It is read before the save dialog, which reloads the page.
            SaveHtmlInput();//保存Html界面中负载数据
            // Only a project without a path asks for a file name, and this also sets its working
            // folder beside the chosen file.
            if (string.IsNullOrEmpty(g_strPrjPath))
            {
                saveDlg.Title = "保存项目文件";
                saveDlg.Filter = "全过程工程招标项目文件(*.yqzf)|*.yqzf";
                if (DialogResult.OK != saveDlg.ShowDialog()) return;
                g_strPrjPath = saveDlg.FileName;
                g_strPrjDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath),
                          Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            }
            else
            {
            }
            // Packing runs before the XML is written, so whatever it puts into g_strXmlPrj becomes
            // part of the saved file.
            PackProjectFile();
            g_strXmlPrj.Save(g_strPrjPath);
            // The version is re-read from the XML just saved so that the title reflects it.
            VersionHistory vHistory = new VersionHistory(g_strXmlPrj);
            g_nCurrentVersion = vHistory.GetCurrentVersion(); 
            #region 底部显示项目名称及标段编号
            ArrayList alField = new ArrayList();
            ArrayList alValue = new ArrayList();
            SplitSeralValue(this.SerialValueFromXml(), ref alField, ref alValue);
            string strSegName = CommonBLL.GetValue(alField, alValue, "标段名称");
            string strSegNum = CommonBLL.GetValue(alField, alValue, "标段编号");
            barProjectInfo.Caption = string.Format("[{0}]{1}", strSegNum, strSegName);
            #endregion
            if (g_nCurrentVersion > 0)
                this.Text = string.Format("{0} - 南京全过程工程咨询服务网上招标文件制作工具[{2}] - 答疑 [{1}]", g_strPrjPath, g_nCurrentVersion, g_ToolVersion);
            else
                this.Text = string.Format("{0} - 南京全过程工程咨询服务网上招标文件制作工具[{1}]", g_strPrjPath, g_ToolVersion);
            // Runs last, so the recent-projects list is updated only after the file has been
            // written.
            UpdateLastProject();//刷新最近项目
        }

        //另存为
        private void bSaveAs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Save As always asks for a name, even when the project already has one.
            SaveHtmlInput();//保存Html界面中负载数据
            saveDlg.Title = "另存项目文件";
            saveDlg.Filter = "全过程工程招标项目文件(*.yqzf)|*.yqzf";
            if (DialogResult.OK != saveDlg.ShowDialog()) return;
            //确定新目录
            string strPrdPath = g_strPrjPath;
            string strOldDir = g_strPrjDir;//原始保存文件
            g_strPrjPath = saveDlg.FileName;
            g_strPrjDir = Path.Combine(Path.GetDirectoryName(g_strPrjPath),
                          Path.GetFileNameWithoutExtension(g_strPrjPath) + "ydtmp~");
            //拷贝新目录
            try
            {
                // An existing folder for the new name is reused as it is and nothing is copied
                // into it; only a newly created folder is hidden and receives a copy of the old
                // one.
                if (Directory.Exists(g_strPrjDir))
                {

                }
                else
                {
                    Directory.CreateDirectory(g_strPrjDir);
                    File.SetAttributes(g_strPrjDir, FileAttributes.Hidden);//隐藏文件夹
                    // A project never saved, or saved once without files, has no folder to copy.
                    if (Directory.Exists(strOldDir)) CommonBLL.CopyFolderTo(strOldDir, g_strPrjDir);
                }
            }
            catch (Exception ee)
            {
                // A failed copy stops before saving and keeps the project under its old name.
                MessageBox.Show(ee.Message, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                g_strPrjPath = strPrdPath;
                g_strPrjDir = strOldDir;
                return;
            }
            //保存数据
            PackProjectFile();
            g_strXmlPrj.Save(g_strPrjPath);

            VersionHistory vHistory = new VersionHistory(g_strXmlPrj);
            g_nCurrentVersion = vHistory.GetCurrentVersion(); 

            if (g_nCurrentVersion > 0)
                this.Text = string.Format("{0} - 南京全过程工程咨询服务网上招标文件制作工具[{2}] - 答疑 [{1}]", g_strPrjPath, g_nCurrentVersion, g_ToolVersion);
            else
                this.Text = string.Format("{0} - 南京全过程工程咨询服务网上招标文件制作工具[{1}]", g_strPrjPath, g_ToolVersion);
            UpdateLastProject();//刷新最近项目
            MessageBox.Show(this, "保存成功！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        //附件文件类型过滤器，用于上传PDF选择框
        private string GetUploadFilter(string strPdf)
        {
            // Finds the upload filter for a document by matching the end of each group item's pdf
            // attribute; the first match in document order wins.
            string strFilter = string.Empty;
            XmlNodeList xnl = g_strXmlPrj.SelectNodes("lantenia/filetree/group/item[@up]");
            foreach (XmlNode xn in xnl)
            {
                // EndsWith is a suffix match, so a.pdf also matches xa.pdf; callers must pass
                // enough of the name to tell items apart.
                if (XmlHelper.GetAttributeInnerTxt(xn, "pdf").EndsWith(strPdf))
                {
                    strFilter = XmlHelper.GetAttributeInnerTxt(xn, "filter");
                    break;
                }
            }
            // No matching item, or a matching item with an empty filter attribute, falls back to a
            // PDF-only filter.
            if (string.IsNullOrEmpty(strFilter))
                strFilter = "PDF文档|*.pdf";
            return strFilter;
        }
        #endregion
    }
}
