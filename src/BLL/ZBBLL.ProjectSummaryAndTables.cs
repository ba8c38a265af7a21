/*
 * Builds parts of a tender XML document, keeps the recent-project list in a summary XML file,
 * turns scoring-rule JSON into DataTables, and parses URL query strings. The element builders take
 * the target XmlDocument and return elements for the caller to attach. One builder reads settings
 * through GetBiaoShuValue and the field g_nDYType to decide which file entries to add. Every
 * project-list method loads the summary file from FileBLL.GetZBProjectSummaryXmlPath, edits it in
 * memory and saves it back, so no state is kept between calls. Each list entry is an ITEM with
 * ProjectName, ProjectPath and LastTime attributes. The scoring methods go from JSON to XML
 * through Json.NET and read each "rows" element into one table row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using DevExpress.XtraNavBar;
using XmlTools;
using System.Windows.Forms;
using ZBTools.Model;
using System.Xml;
using System.Collections.Specialized;
using System.Web;
using Newtonsoft.Json;

namespace ZBTools.BLL
{
    partial class ZBBLL
    {
        /// <summary>
        /// Appends eighteen FBTKMX children to pFBTK, with Xh running from 1 to 18 in order and one
        /// fixed clause text in FBNR each. It returns the same element it was given, so the ref
        /// argument and the return value are one object. Calling it twice on the same element
        /// appends a second set of eighteen.
        /// </summary>
        private XmlElement getFBTKMXElement(XmlDocument pDoc, ref XmlElement pFBTK)
        {
            // The local is reused for each clause. Every CreateElement call makes a new node, so
            // nodes already appended are not changed. The empty prefix and namespace URI give
            // elements with no namespace.
            XmlElement oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "1");
            oFBTKMX.SetAttribute("FBNR", "投标文件中的投标函未加盖投标人的公章；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "2");
            oFBTKMX.SetAttribute("FBNR", "投标文件中的投标函未加盖企业法定代表人（或企业法定代表人委托代理人）印章（或签字）的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "3");
            oFBTKMX.SetAttribute("FBNR", "投标函加盖企业法定代表人委托代理人印章（或签字），企业法定代表人委托代理人没有合法、有效的委托书（原件）的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "4");
            oFBTKMX.SetAttribute("FBNR", "投标人及项目总负责人资质条件不符合国家有关规定，或不满足招标文件规定的资格条件的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "5");
            oFBTKMX.SetAttribute("FBNR", "组成联合体投标未提供联合体各方共同投标协议的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "6");
            oFBTKMX.SetAttribute("FBNR", "在同一招标项目中，联合体成员以自己名义单独投标或者参加其他联合体投标的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "7");
            oFBTKMX.SetAttribute("FBNR", "投标报价低于成本或者高于招标文件设定的最高投标限价的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "8");
            oFBTKMX.SetAttribute("FBNR", "同一投标人提交两个及以上不同的投标文件或者投标报价的，但招标文件要求提交备选投标的除外；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "9");
            oFBTKMX.SetAttribute("FBNR", "未按照招标文件规定的计价方法进行投标报价的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "10");
            oFBTKMX.SetAttribute("FBNR", "未按招标文件要求提供投标保证金的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "11");
            oFBTKMX.SetAttribute("FBNR", "投标文件载明的招标项目完成期限超过招标文件规定的期限的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "12");
            oFBTKMX.SetAttribute("FBNR", "明显不符合技术规范、技术标准的要求的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "13");
            oFBTKMX.SetAttribute("FBNR", "投标文件提出了不能满足招标文件要求或招标人不能接受的咨询服务费用结算和支付办法的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "14");
            oFBTKMX.SetAttribute("FBNR", "未按招标文件要求提供电子投标文件，或者投标文件未能解密且按照招标文件明确的投标文件解密失败的补救方案补救不成功的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "15");
            oFBTKMX.SetAttribute("FBNR", "不同投标人的投标文件以及投标文件制作过程出现了评标委员会认为不应当雷同的情况的；");
            pFBTK.AppendChild(oFBTKMX);
            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "16");
            oFBTKMX.SetAttribute("FBNR", "以他人的名义投标、串通投标、以行贿手段谋取中标或者以其他弄虚作假方式投标的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "17");
            oFBTKMX.SetAttribute("FBNR", "项目全过程工程咨询实施方案存在明显技术错误、或者不符合招标文件有关暗标要求的；");
            pFBTK.AppendChild(oFBTKMX);

            oFBTKMX = pDoc.CreateElement("", "FBTKMX", "");
            oFBTKMX.SetAttribute("Xh", "18");
            oFBTKMX.SetAttribute("FBNR", "投标文件关键内容模糊、无法辩认的。");
            pFBTK.AppendChild(oFBTKMX);

            return pFBTK;
        }
        /// <summary>
        /// Returns an empty ZBFileCAD element owned by pDoc but not attached to any parent; the
        /// caller must append it.
        /// </summary>
        private XmlElement getZBFileCADElement(XmlDocument pDoc)
        {
            XmlElement ele = pDoc.CreateElement("", "ZBFileCAD", "");
            return ele;
        }
        /// <summary>
        /// Builds a ZBFileTender element with one to three ZBFile children. The text-part entry is
        /// always first. The deposit-delegation and Q&amp;A entries depend on settings. Xh stays
        /// gapless whichever entries appear. For example, with the deposit setting "1" and
        /// g_nDYType 0, the entries are Xh 1 and 2. With the deposit setting not "1" and g_nDYType
        /// 2, the Q&amp;A entry gets Xh 2.
        /// </summary>
        private XmlElement getZBFileTender(XmlDocument pDoc, string strPrjDir, string strPrjZipDir, long handle)
        {
            // nNum is the next Xh to hand out and is incremented only after an entry is appended.
            int nNum = 1;
            XmlElement ele = pDoc.CreateElement("", "ZBFileTender", "");

            XmlElement oZBFile = pDoc.CreateElement("", "ZBFile", "");
            oZBFile.SetAttribute("Xh", nNum.ToString());
            oZBFile.SetAttribute("FileName", "招标文件文字部分");
            // All entries share FileLx 1. TenderLx tells them apart: 1 for the text part, 7 for
            // the deposit delegation, 8 for the Q&A file.
            oZBFile.SetAttribute("FileLx", "1");
            oZBFile.SetAttribute("TenderLx", "1");//招标文件文字部分
            oZBFile.SetAttribute("TenderName", "招标文件文字部分.pdf");
            ele.AppendChild(oZBFile);
            nNum++;

            // CompareTo returns 0 only when the setting equals "1". Any other value leaves out the
            // delegation entry.
            if (0 == GetBiaoShuValue("投标保证金是否委托代收代退").CompareTo("1"))
            {
                // 委托书
                oZBFile = pDoc.CreateElement("", "ZBFile", "");
                oZBFile.SetAttribute("Xh", nNum.ToString());
                oZBFile.SetAttribute("FileName", "保证金委托书");
                oZBFile.SetAttribute("FileLx", "1");
                oZBFile.SetAttribute("TenderLx", "7");//保证金委托书
                oZBFile.SetAttribute("TenderName", "保证金委托书.pdf");
                ele.AppendChild(oZBFile);
                nNum++;
            }

            // Any positive g_nDYType adds the Q&A entry; zero or a negative value does not.
            if (g_nDYType > 0)
            {
                // 答疑说明文件
                oZBFile = pDoc.CreateElement("", "ZBFile", "");
                oZBFile.SetAttribute("Xh", nNum.ToString());
                oZBFile.SetAttribute("FileName", "答疑说明文件");
                oZBFile.SetAttribute("FileLx", "1");
                oZBFile.SetAttribute("TenderLx", "8");//答疑说明文件
                oZBFile.SetAttribute("TenderName", "答疑说明文件.pdf");
                ele.AppendChild(oZBFile);
                nNum++;
            }

            return ele;
        }

        public string SetNavNodeSelect(NavBarControl xnb, string strUrl)
        {
            return "";
        }
        public string FormatTimeString(string strTime)
        {
            // Convert.ToDateTime parses with the current culture and throws FormatException on
            // text it cannot read. The output uses a literal T between the date and the time.
            return Convert.ToDateTime(strTime).ToString("yyyy-MM-ddTHH:mm:ss");
        }
        /// <summary>
        /// Returns the project list as a JSON array of flat objects, or an empty string, not "[]",
        /// when the root has no ITEM children. A load failure is not caught and reaches the caller.
        /// </summary>
        public string GetZBProjectSummaryJson()
        {
            string path = FileBLL.GetZBProjectSummaryXmlPath();
            XmlDataDocument xmldoc = new XmlDataDocument();
            xmldoc.Load(path);
            XmlNode lanteniaNode = xmldoc.DocumentElement;
            string jsonString = "";
            XmlNodeList fileLists = lanteniaNode.SelectNodes("ITEM");
            if (fileLists != null && fileLists.Count > 0)
            {
                List<string> array = new List<string>();
                foreach (XmlNode _file in fileLists)
                {
                    // Json.NET writes an ITEM as
                    // {"ITEM":{"@ProjectName":"A","@ProjectPath":"p","@LastTime":"t"}}. The next
                    // three steps strip "{\"ITEM\":", drop the final brace and remove the @
                    // attribute markers. The result is
                    // {"ProjectName":"A","ProjectPath":"p","LastTime":"t"}.
                    string str = JsonConvert.SerializeXmlNode(_file);
                    // Serialized strings of 10 characters or fewer are added as produced, without
                    // unwrapping.
                    if (str.Length > 10)
                    {
                        str = str.Replace("{\"ITEM\":", "");
                        str = str.Substring(0, str.Length - 1);
                        str = str.Replace("\"@", "\"");
                    }
                    array.Add(str);
                }
                jsonString = "[" + string.Join(",", array.ToArray()) + "]";
            }
            return jsonString;
        }
        // A path as an XPath string literal: one holding an apostrophe is joined with concat()
        // from quoted pieces, so any path makes a valid query.
        private static string XPathLiteral(string text)
        {
            // For example, O'Brien becomes concat('O',"'",'Brien'), and abc becomes 'abc'.
            return text.Contains("'") ? "concat('" + text.Replace("'", "',\"'\",'") + "')" : "'" + text + "'";
        }
        /// <summary>
        /// Removes the first ITEM whose ProjectPath matches either spelling of path. It returns
        /// true only when an item was removed and the file saved. It returns false when nothing
        /// matches or when loading, searching or saving throws. Only the first match is removed, so
        /// a duplicate entry stays.
        /// </summary>
        public Boolean DeleteZBProjectSummary(string path)
        {
            bool result = false;
            try
            {
                XmlNode rootNode;//lantenia
                string fileName = FileBLL.GetZBProjectSummaryXmlPath();
                XmlDataDocument doc = new XmlDataDocument();
                doc.Load(fileName);
                rootNode = doc.DocumentElement;

                // Items are stored in two path forms. AddZBProjectSummary doubles backslashes,
                // while UpdateLastProject writes the path as given, so both spellings are tried.
                XmlNode oITEM = rootNode.SelectSingleNode("ITEM[@ProjectPath=" + XPathLiteral(path) + "]");
                if (oITEM == null)
                {
                    // For example, C:\a\b is retried as C:\\a\\b, the form AddZBProjectSummary
                    // stores.
                    oITEM = rootNode.SelectSingleNode("ITEM[@ProjectPath=" + XPathLiteral(path.Replace("\\", "\\\\")) + "]");
                }
                if (oITEM != null)
                {
                    rootNode.RemoveChild(oITEM);
                    // The file is saved only after a removal, so a miss leaves it untouched.
                    doc.Save(fileName);
                    return true;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Inserts a new ITEM at the front of the list without checking for an existing entry, so
        /// adding the same path twice leaves two items. It returns false on any exception,
        /// including a null ProjectPath.
        /// </summary>
        public Boolean AddZBProjectSummary(ProjectModel model)
        {
            bool result = false;
            try
            {
                XmlNode rootNode;//lantenia
                string fileName = FileBLL.GetZBProjectSummaryXmlPath();
                XmlDataDocument doc = new XmlDataDocument();
                doc.Load(fileName);
                rootNode = doc.DocumentElement;


                XmlElement aNode = doc.CreateElement("ITEM");
                aNode.SetAttribute("ProjectName", model.ProjectName);
                // Backslashes are doubled, so C:\prj\a.xml is stored as C:\\prj\\a.xml; lookups
                // elsewhere try this form second.
                aNode.SetAttribute("ProjectPath", model.ProjectPath.Replace("\\", "\\\\"));
                // LastTime is stored as text in this Chinese date pattern. It is not the format
                // FormatTimeString produces.
                aNode.SetAttribute("LastTime", DateTime.Now.ToString("yyyy年MM月dd日HH:mm:ss"));

                //在根节点开头插入节点
                doc.DocumentElement.PrependChild(aNode);


                doc.Save(fileName);
                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Refreshes only LastTime of the matching item. The name and position are left as they
        /// are. It returns false when no item matches or an exception occurs.
        /// </summary>
        public Boolean UpdateZBProjectSummary(ProjectModel model)
        {
            bool result = false;
            try
            {
                XmlNode rootNode;//lantenia
                string fileName = FileBLL.GetZBProjectSummaryXmlPath();
                XmlDataDocument doc = new XmlDataDocument();
                doc.Load(fileName);
                rootNode = doc.DocumentElement;

                string ProjectPath = model.ProjectPath;
                XmlNode oITEM = rootNode.SelectSingleNode("ITEM[@ProjectPath=" + XPathLiteral(ProjectPath) + "]");
                if (oITEM == null)
                {
                    oITEM = rootNode.SelectSingleNode("ITEM[@ProjectPath=" + XPathLiteral(ProjectPath.Replace("\\", "\\\\")) + "]");
                }
                if (oITEM != null)
                {
                    XmlElement aNode = (XmlElement)oITEM;
                    aNode.SetAttribute("LastTime", DateTime.Now.ToString("yyyy年MM月dd日HH:mm:ss"));
                    doc.Save(fileName);
                    result = true;
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }


        /// <summary>
        /// Upsert for a project being opened. A listed project gets its name re-read from the
        /// project file and its LastTime refreshed. An unlisted one is prepended with the path as
        /// given, not doubled. Every exception is swallowed and nothing is returned, so callers
        /// cannot tell whether the file was saved.
        /// </summary>
        public void UpdateLastProject(string strPrjPath)
        {
            try
            {
                XmlNode rootNode;//lantenia
                string fileName = FileBLL.GetZBProjectSummaryXmlPath();
                XmlDataDocument doc = new XmlDataDocument();
                doc.Load(fileName);
                rootNode = doc.DocumentElement;

                XmlNode oITEM = rootNode.SelectSingleNode("ITEM[@ProjectPath=" + XPathLiteral(strPrjPath) + "]");
                if (oITEM == null)
                {
                    oITEM = rootNode.SelectSingleNode("ITEM[@ProjectPath=" + XPathLiteral(strPrjPath.Replace("\\", "\\\\")) + "]");
                }
                if (oITEM != null)
                {
                    // A project file that cannot be read (null) keeps the name already listed.
                    string strPrjName = GetXMMC(strPrjPath);
                    if (strPrjName != null) XmlHelper.SetAttributeInnerTxt(oITEM, "ProjectName", strPrjName);
                    XmlHelper.SetAttributeInnerTxt(oITEM, "LastTime", DateTime.Now.ToString("yyyy年MM月dd日HH:mm:ss"));
                    doc.Save(fileName);
                    // 如果XML文件中保存的项目路径不变，但是项目名称已经改变，使用下面的方法来更改要显示的项目内容
                }
                else
                {
                    XmlElement aNode = doc.CreateElement("ITEM");
                    // A null from GetXMMC, meaning an unreadable project file, is stored as an
                    // empty name.
                    aNode.SetAttribute("ProjectName", GetXMMC(strPrjPath) ?? "");
                    aNode.SetAttribute("ProjectPath", strPrjPath);
                    aNode.SetAttribute("LastTime", DateTime.Now.ToString("yyyy年MM月dd日HH:mm:ss"));
                    //在根节点开头插入节点
                    doc.DocumentElement.PrependChild(aNode);
                    doc.Save(fileName);
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Reads the value attribute of the displayfield item whose field is XMMC in the project
        /// XML. The result has three cases: the value, an empty string when the file loads but that
        /// item is absent, and null when loading or parsing throws. UpdateLastProject depends on
        /// telling null apart from empty.
        /// </summary>
        public string GetXMMC(string strPrjPath)
        {
            string strPrjName = string.Empty;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(strPrjPath);
                XmlNode oXMMC = doc.SelectSingleNode("lantenia/displayfield/item[@field='XMMC']");
                if (null != oXMMC)
                {
                    strPrjName = XmlTools.XmlHelper.GetAttributeInnerTxt(oXMMC, "value");
                }
            }
            catch (Exception ex)
            {
                strPrjName = null;
            }
            return strPrjName;
        }
        /// <summary>
        /// Only the GUID and creation time are set here. The path fields stay unset until
        /// UpdateProjectModel fills them.
        /// </summary>
        public ProjectModel InitProjectModel()
        {
            ProjectModel model = new ProjectModel()
            {
                strGuid = Guid.NewGuid().ToString(),
                CreateTime = DateTime.Now,
            };
            return model;
        }
        /// <summary>
        /// Derives all path fields from one project path. For example, D:\bid\north.xml gives
        /// ProjectName "north", ProjectDir "D:\bid" and TempDir "D:\bid\northydtbtmp~". The name
        /// comes from the file name, not from the XMMC value. For a root path, GetDirectoryName
        /// returns null and Path.Combine then throws.
        /// </summary>
        public void UpdateProjectModel(ProjectModel model, string projectPath)
        {
            model.ProjectPath = projectPath;
            model.ProjectName = Path.GetFileNameWithoutExtension(projectPath);
            model.ProjectDir = Path.GetDirectoryName(projectPath);
            //标书生成文件默认保存到工程名加tmp~目录
            model.TempDir = System.IO.Path.Combine(model.ProjectDir, model.ProjectName + "ydtbtmp~");
        }
        /// <summary>
        /// Appends two fixed entries to each of the four parallel lists. Each entry has a name,
        /// empty old and new values and a page file, so index n in every list describes one item.
        /// The lists are not cleared, so a second call appends duplicates.
        /// </summary>
        public void ComparePreProject(ref ArrayList ArrName, ref ArrayList ArrOldValue, ref ArrayList ArrNewValue, ref ArrayList ArrPageName)
        {
            ArrName.Add("招标内容");
            ArrOldValue.Add("");
            ArrNewValue.Add("");
            ArrPageName.Add("2.html");

            ArrName.Add("付款条件");
            ArrOldValue.Add("");
            ArrNewValue.Add("");
            ArrPageName.Add("5.html");

        }
        /// <summary>
        /// Fills g_ArrName and g_ArrValue from the given lists, then builds a four-column table
        /// from four scoring categories in a fixed order. Each category reads a method ID and a
        /// JSON setting. ID "2" uses GetZJPFMS, "3" uses GetDJPFMS and "4" uses GetDJZJPFMS. Any
        /// other ID, including empty, adds no rows for that category. The ref lists themselves are
        /// not modified.
        /// </summary>
        public DataTable GetXXPSDetail(ref ArrayList ArrName, ref ArrayList ArrNewValue)
        {
            //先清除值
            g_ArrName.Clear();
            // Clearing first keeps entries from an earlier call from piling up ahead of the new
            // ones.
            g_ArrValue.Clear();
            g_ArrName.AddRange(ArrName);
            g_ArrValue.AddRange(ArrNewValue);

            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("TYPE");
            dt.Columns.Add("PSYS");
            dt.Columns.Add("PSBZ");
            string strPSBZ = string.Empty;
            //业绩评分解析
            string strPFMethod = GetBiaoShuValue("详细评审业绩评分方法ID");
            strPSBZ = GetBiaoShuValue("详细评审业绩评分");
            switch (strPFMethod)
            {
                case "2":
                    GetZJPFMS(ref dt, "业绩评分", strPSBZ);
                    break;
                case "3":
                    GetDJPFMS(ref dt, "业绩评分", strPSBZ);
                    break;
                case "4":
                    GetDJZJPFMS(ref dt, "业绩评分", strPSBZ);
                    break;
            }
            //财务状况评分解析
            strPFMethod = GetBiaoShuValue("详细评审财务状况评分方法ID");
            strPSBZ = GetBiaoShuValue("详细评审财务状况评分");
            switch (strPFMethod)
            {
                case "2":
                    GetZJPFMS(ref dt, "财务状况评分", strPSBZ);
                    break;
                case "3":
                    GetDJPFMS(ref dt, "财务状况评分", strPSBZ);
                    break;
                case "4":
                    GetDJZJPFMS(ref dt, "财务状况评分", strPSBZ);
                    break;
            }
            //信誉评分解析
            strPFMethod = GetBiaoShuValue("详细评审信誉评分方法ID");
            strPSBZ = GetBiaoShuValue("详细评审信誉评分");
            switch (strPFMethod)
            {
                case "2":
                    GetZJPFMS(ref dt, "信誉评分", strPSBZ);
                    break;
                case "3":
                    GetDJPFMS(ref dt, "信誉评分", strPSBZ);
                    break;
                case "4":
                    GetDJZJPFMS(ref dt, "信誉评分", strPSBZ);
                    break;
            }

            //服务评分解析
            strPFMethod = GetBiaoShuValue("详细评审服务评分方法ID");
            strPSBZ = GetBiaoShuValue("详细评审服务评分");
            switch (strPFMethod)
            {
                case "2":
                    GetZJPFMS(ref dt, "服务评分", strPSBZ);
                    break;
                case "3":
                    GetDJPFMS(ref dt, "服务评分", strPSBZ);
                    break;
                case "4":
                    GetDJZJPFMS(ref dt, "服务评分", strPSBZ);
                    break;
            }
            return dt;
        }
        /// <summary>
        /// Converts the JSON under a "root" element. Each element of the "rows" array becomes one
        /// "rows" node and one table row. Every row must hold PingFenYinSu, PingFenBiaoZhun,
        /// ZuiGaoFen and ZuiDiFen. If one is missing, InnerText is read on null and the
        /// NullReferenceException leaves GetXXPSDetail uncaught.
        /// </summary>
        private void GetZJPFMS(ref DataTable dt, string strType, string strJson)
        {
            if (string.IsNullOrEmpty(strJson))
                return;
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode rootNode = doc.SelectSingleNode("root");
            XmlNodeList _lists = rootNode.SelectNodes("rows");
            foreach (XmlNode _node in _lists)
            {
                //评估因素
                XmlNode oPGYS = _node.SelectSingleNode("PingFenYinSu");
                string strPGYS = oPGYS.InnerText;
                //评估标准
                XmlNode oPGBZ = _node.SelectSingleNode("PingFenBiaoZhun");
                string strPGBZ = oPGBZ.InnerText;
                //最高分
                XmlNode oZGF = _node.SelectSingleNode("ZuiGaoFen");
                string strZGF = oZGF.InnerText;
                //最低分
                XmlNode oZDF = _node.SelectSingleNode("ZuiDiFen");
                string strZDF = oZDF.InnerText;


                // For example, standard "X" with ZuiGaoFen 10 becomes "X", a newline, then
                // "（满分10分）".
                strPGBZ = string.Format("{0}\n（满分{1}分）", strPGBZ, strZGF);

                DataRow dr = dt.NewRow();
                // The count is taken before Add, so IDs are 1-based and continue across
                // categories. After two rows from one category, the next category's first row gets
                // ID 3.
                dr["ID"] = dt.Rows.Count + 1;
                dr["TYPE"] = strType;
                dr["PSYS"] = strPGYS;
                dr["PSBZ"] = strPGBZ;
                dt.Rows.Add(dr);
            }
        }
        /// <summary>
        /// Same row handling as GetZJPFMS, but the standard is followed by fixed points for the
        /// four grades. The YouFen, LiangFen, ZhongFen and ChaFen fields must all be present.
        /// </summary>
        private void GetDJPFMS(ref DataTable dt, string strType, string strJson)
        {
            if (string.IsNullOrEmpty(strJson))
                return;
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode rootNode = doc.SelectSingleNode("root");
            XmlNodeList _lists = rootNode.SelectNodes("rows");
            foreach (XmlNode _node in _lists)
            {
                //评估因素
                XmlNode oPGYS = _node.SelectSingleNode("PingFenYinSu");
                string strPGYS = oPGYS.InnerText;
                //评估标准
                XmlNode oPGBZ = _node.SelectSingleNode("PingFenBiaoZhun");
                string strPGBZ = oPGBZ.InnerText;
                //优秀
                XmlNode oYFen = _node.SelectSingleNode("YouFen");
                string strYF = oYFen.InnerText;
                //良好
                XmlNode oLFen = _node.SelectSingleNode("LiangFen");
                string strLF = oLFen.InnerText;
                //中等
                XmlNode oZFen = _node.SelectSingleNode("ZhongFen");
                string strZF = oZFen.InnerText;
                //差
                XmlNode oCFen = _node.SelectSingleNode("ChaFen");
                string strCF = oCFen.InnerText;

                // For example, points 10, 8, 5 and 2 give "优(~10);良(~8);中(~5);差(~2);无(~0)". The
                // last grade is always zero.
                string strDJFen = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", strYF, strLF, strZF, strCF);
                strPGBZ = string.Format("{0}\n（等级分：{1}）", strPGBZ, strDJFen);

                DataRow dr = dt.NewRow();
                dr["ID"] = dt.Rows.Count + 1;
                dr["TYPE"] = strType;
                dr["PSYS"] = strPGYS;
                dr["PSBZ"] = strPGBZ;
                dt.Rows.Add(dr);
            }
        }
        /// <summary>
        /// Same row handling again, with a min–max range per grade. All eight Max and Min fields
        /// must be present.
        /// </summary>
        private void GetDJZJPFMS(ref DataTable dt, string strType, string strJson)
        {
            if (string.IsNullOrEmpty(strJson))
                return;
            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode rootNode = doc.SelectSingleNode("root");
            XmlNodeList _lists = rootNode.SelectNodes("rows");
            foreach (XmlNode _node in _lists)
            {
                //评估因素
                XmlNode oPGYS = _node.SelectSingleNode("PingFenYinSu");
                string strPGYS = oPGYS.InnerText;
                //评估标准
                XmlNode oPGBZ = _node.SelectSingleNode("PingFenBiaoZhun");
                string strPGBZ = oPGBZ.InnerText;
                //优秀
                XmlNode oYMaxFen = _node.SelectSingleNode("YouMaxFen");
                string strYMaxFen = oYMaxFen.InnerText;
                XmlNode oYMinFen = _node.SelectSingleNode("YouMinFen");
                string strYMinFen = oYMinFen.InnerText;
                //良好
                XmlNode oLMaxFen = _node.SelectSingleNode("LiangMaxFen");
                string strLMaxFen = oLMaxFen.InnerText;
                XmlNode oLMinFen = _node.SelectSingleNode("LiangMinFen");
                string strLMinFen = oLMinFen.InnerText;
                //中等
                XmlNode oZMaxFen = _node.SelectSingleNode("ZhongMaxFen");
                string strZMaxFen = oZMaxFen.InnerText;
                XmlNode oZMinFen = _node.SelectSingleNode("ZhongMinFen");
                string strZMinFen = oZMinFen.InnerText;
                //差
                XmlNode oCMaxFen = _node.SelectSingleNode("ChaMaxFen");
                string strCMaxFen = oCMaxFen.InnerText;
                XmlNode oCMinFen = _node.SelectSingleNode("ChaMinFen");
                string strCMinFen = oCMinFen.InnerText;

                // Each range prints the minimum first. For example, YouMinFen 8 and YouMaxFen 10
                // give "优(8~10)", and the list ends with "无(0~0)".
                string strDJFen = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", strYMinFen, strYMaxFen, strLMinFen, strLMaxFen, strZMinFen, strZMaxFen, strCMinFen, strCMaxFen);
                strPGBZ = string.Format("{0}\n（等级区间分：{1}）", strPGBZ, strDJFen);

                DataRow dr = dt.NewRow();
                dr["ID"] = dt.Rows.Count + 1;
                dr["TYPE"] = strType;
                dr["PSYS"] = strPGYS;
                dr["PSBZ"] = strPGBZ;
                dt.Rows.Add(dr);
            }
        }
        /// <summary>
        /// Creates the project's temp directory, together with any missing parent folders. Nothing
        /// is done when TempDir is empty, when a file of that name exists, or when the folder
        /// already exists. Exceptions from CreateDirectory reach the caller.
        /// </summary>
        private void CreateZBtempDir(ProjectModel model)
        {
            if (string.IsNullOrEmpty(model.TempDir) || System.IO.File.Exists(model.TempDir))
                return;
            string folder = model.TempDir;
            if (System.IO.Directory.Exists(folder)) return;
            System.IO.Directory.CreateDirectory(folder);
        }

        public NameValueCollection GetQueryString(string queryString)
        {
            // A null encoding makes MyUrlDeCode guess between UTF-8 and gb2312 for each key and
            // each value.
            return GetQueryString(queryString, null, true);
        }

        /// <summary>
        /// Splits on '&amp;' and, within each segment, on the first '='. For example,
        /// "a=1&amp;b=x=y&amp;c" gives a="1", b="x=y" and c=null. Keys compare case-insensitively,
        /// and a repeated key keeps its last value. A null queryString throws at the first Replace.
        /// </summary>
        public NameValueCollection GetQueryString(string queryString, Encoding encoding, bool isEncoded)
        {
            // Every '?' is removed, including any inside keys or values, not only a leading one.
            queryString = queryString.Replace("?", "");
            NameValueCollection result = new NameValueCollection(StringComparer.OrdinalIgnoreCase);
            if (!string.IsNullOrEmpty(queryString))
            {
                int count = queryString.Length;
                // The inner while leaves i on the '&' or at the end, and the for loop's i++ then
                // steps past that '&'. Two '&' in a row give an entry with an empty key and a null
                // value.
                for (int i = 0; i < count; i++)
                {
                    int startIndex = i;
                    int index = -1;
                    while (i < count)
                    {
                        char item = queryString[i];
                        if (item == '=')
                        {
                            if (index < 0)
                            {
                                index = i;
                            }
                        }
                        else if (item == '&')
                        {
                            break;
                        }
                        i++;
                    }
                    string key = null;
                    string value = null;
                    if (index >= 0)
                    {
                        key = queryString.Substring(startIndex, index - startIndex);
                        // For "a=1", index is 1 and i ends at 3, so the value has length 1 and is
                        // "1".
                        value = queryString.Substring(index + 1, (i - index) - 1);
                    }
                    else
                    {
                        key = queryString.Substring(startIndex, i - startIndex);
                    }
                    if (isEncoded)
                    {
                        result[MyUrlDeCode(key, encoding)] = MyUrlDeCode(value, encoding);
                    }
                    else
                    {
                        result[key] = value;
                    }
                    // When the string ends in '&', an empty entry with no key is added; the
                    // last pair keeps its value.
                    if ((i == (count - 1)) && (queryString[i] == '&'))
                    {
                        result[null] = string.Empty;
                    }
                }
            }
            return result;
        }
        /// <summary>
        /// Decodes with the given encoding, or guesses one when encoding is null. A null input
        /// returns null, so keys written without '=' keep a null value.
        /// </summary>
        public static string MyUrlDeCode(string str, Encoding encoding)
        {
            if (str == null)
                return null;
            if (encoding == null)
            {
                Encoding utf8 = Encoding.UTF8;
                // 用utf-8编码进行url解码  
                string code = HttpUtility.UrlDecode(str.ToUpper(), utf8);
                // 如果两次解码结果相同则为utf-8编码，否则为gb2312编码  
                string encode = HttpUtility.UrlEncode(code, utf8).ToUpper();
                // If the upper-cased text is unchanged after decoding and re-encoding as UTF-8, it
                // is treated as UTF-8; any other result, including bytes that are not valid UTF-8,
                // falls back to gb2312. The final decode uses the original text.
                if (str.ToUpper() == encode)
                    encoding = Encoding.UTF8;
                else
                    encoding = Encoding.GetEncoding("gb2312");
            }
            return HttpUtility.UrlDecode(str, encoding);
        }
        #region 备选方案选择用

        /// <summary>
        /// Returns a 20-column table holding only the rows whose IsSelect is yes, true or 1, in any
        /// case. An empty or null JSON returns the columns with no rows.
        /// </summary>
        public DataTable GetJLFASelectDataTableFromJson(string strJson)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("Xh");
            dt.Columns.Add("IsSelect");
            //列表值
            dt.Columns.Add("Psys");
            dt.Columns.Add("Psbz");
            dt.Columns.Add("MaxDF");
            dt.Columns.Add("MinDF");
            dt.Columns.Add("YouFen");
            dt.Columns.Add("LiangFen");
            dt.Columns.Add("ZhongFen");
            dt.Columns.Add("ChaFen");
            dt.Columns.Add("YouMaxFen");
            dt.Columns.Add("YouMinFen");
            dt.Columns.Add("LiangMaxFen");
            dt.Columns.Add("LiangMinFen");
            dt.Columns.Add("ZhongMaxFen");
            dt.Columns.Add("ZhongMinFen");
            dt.Columns.Add("ChaMaxFen");
            dt.Columns.Add("ChaMinFen");
            //评分标准
            dt.Columns.Add("PingFenMethod");
            dt.Columns.Add("PingFenDescription");
            if (string.IsNullOrEmpty(strJson))
                return dt;

            XmlDocument doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode rootNode = doc.SelectSingleNode("root");
            XmlNodeList _lists = rootNode.SelectNodes("rows");

            foreach (XmlNode _node in _lists)
            {
                //序号
                XmlNode oXh = _node.SelectSingleNode("Xh");
                string strXh = oXh.InnerText;

                //是否为选中项
                XmlNode oIsSelect = _node.SelectSingleNode("IsSelect");
                // A row without IsSelect defaults to "0" and is dropped.
                string strIsSelect = "0";
                if (oIsSelect != null)
                {
                    strIsSelect = oIsSelect.InnerText;
                }

                //列表值
                //评估因素
                XmlNode oPsys = _node.SelectSingleNode("Psys");
                // Every field from Psys through PingFenDescription is read before the selection
                // filter. A missing one throws NullReferenceException even for a row that would be
                // dropped.
                string strPsys = oPsys.InnerText;
                //评估标准
                XmlNode oPsbz = _node.SelectSingleNode("Psbz");
                string strPsbz = oPsbz.InnerText;
                //分数范围最大
                XmlNode oMaxDF = _node.SelectSingleNode("MaxDF");
                string strMaxDF = oMaxDF.InnerText;
                //分数范围最小
                XmlNode oMinDF = _node.SelectSingleNode("MinDF");
                string strMinDF = oMinDF.InnerText;
                //级别分优良中差
                XmlNode oYouFen = _node.SelectSingleNode("YouFen");
                string strYouFen = oYouFen.InnerText;

                XmlNode oLiangFen = _node.SelectSingleNode("LiangFen");
                string strLiangFen = oLiangFen.InnerText;

                XmlNode oZhongFen = _node.SelectSingleNode("ZhongFen");
                string strZhongFen = oZhongFen.InnerText;

                XmlNode oChaFen = _node.SelectSingleNode("ChaFen");
                string strChaFen = oChaFen.InnerText;
                //级别分区间优良中差
                XmlNode oYouMaxFen = _node.SelectSingleNode("YouMaxFen");
                string strYouMaxFen = oYouMaxFen.InnerText;
                XmlNode oYouMinFen = _node.SelectSingleNode("YouMinFen");
                string strYouMinFen = oYouMinFen.InnerText;

                XmlNode oLiangMaxFen = _node.SelectSingleNode("LiangMaxFen");
                string strLiangMaxFen = oLiangMaxFen.InnerText;
                XmlNode oLiangMinFen = _node.SelectSingleNode("LiangMinFen");
                string strLiangMinFen = oLiangMinFen.InnerText;

                XmlNode oZhongMaxFen = _node.SelectSingleNode("ZhongMaxFen");
                string strZhongMaxFen = oZhongMaxFen.InnerText;
                XmlNode oZhongMinFen = _node.SelectSingleNode("ZhongMinFen");
                string strZhongMinFen = oZhongMinFen.InnerText;

                XmlNode oChaMaxFen = _node.SelectSingleNode("ChaMaxFen");
                string strChaMaxFen = oChaMaxFen.InnerText;
                XmlNode oChaMinFen = _node.SelectSingleNode("ChaMinFen");
                string strChaMinFen = oChaMinFen.InnerText;

                XmlNode oPingFenMethod = _node.SelectSingleNode("PingFenMethod");
                string strPingFenMethod = oPingFenMethod.InnerText;

                XmlNode oPingFenDescription = _node.SelectSingleNode("PingFenDescription");
                string strPingFenDescription = oPingFenDescription.InnerText;

                // Json.NET writes a JSON boolean true as the text "true", so a boolean flag
                // matches here as well.
                switch (strIsSelect.ToLower())
                {
                    case "yes":
                    case "true":
                    case "1":
                        DataRow dr = dt.NewRow();
                        // Kept rows are renumbered from 1, and the Xh read from the input is not
                        // stored. IsSelect keeps its original text, such as "True".
                        dr["Xh"] = dt.Rows.Count + 1;
                        dr["IsSelect"] = strIsSelect;
                        dr["Psys"] = strPsys;
                        dr["Psbz"] = strPsbz;
                        dr["MaxDF"] = strMaxDF;
                        dr["MinDF"] = strMinDF;
                        dr["YouFen"] = strYouFen;
                        dr["LiangFen"] = strLiangFen;
                        dr["ZhongFen"] = strZhongFen;
                        dr["ChaFen"] = strChaFen;
                        dr["YouMaxFen"] = strYouMaxFen;
                        dr["YouMinFen"] = strYouMinFen;
                        dr["LiangMaxFen"] = strLiangMaxFen;
                        dr["LiangMinFen"] = strLiangMinFen;
                        dr["ZhongMaxFen"] = strZhongMaxFen;
                        dr["ZhongMinFen"] = strZhongMinFen;
                        dr["ChaMaxFen"] = strChaMaxFen;
                        dr["ChaMinFen"] = strChaMinFen;
                        dr["PingFenMethod"] = strPingFenMethod;
                        dr["PingFenDescription"] = strPingFenDescription;
                        dt.Rows.Add(dr);
                        break;
                }
            }
            return dt;
        }
        #endregion
    }
}
