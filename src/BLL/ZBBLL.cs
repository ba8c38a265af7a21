/*
 * Builds a bid-document editing tree and a project XML document from two parallel lists, one of
 * bid-variable names and one of their values. BindZBFileTree and generateZBXML each first copy the
 * caller's lists into the shared g_ArrName/g_ArrValue state. Every later GetBiaoShuValue lookup
 * therefore reads the values passed by the most recent of those two calls, including lookups made
 * from BindNodeFromXML and the element builders. The tree comes from the category's groups in the
 * XML template, recursing through nodes whose type is tree, and SetSelectNode later picks a
 * chapter in it by file name. generateZBXML assembles the XiangMuInfo document, and
 * getZBInfoElement turns the stored values into numbered ZBInfoMx bookmark entries.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Data.OleDb;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace ZBTools.BLL
{
    partial class ZBBLL
    {
        //标书值，保证模板修改时生成文件对应值相同
        //资格审查方式
        bool g_IsZHPG;

        //招标类别
        int g_nZBCategory;
        //获取招投标书数据
        private string GetBiaoShuValue(string strItemName)
        {
            // Searches the shared name list from the start and stops at the first exact match, so
            // a duplicated name only ever yields its first value.
            string strValue = string.Empty;
            for (int i = 0; i < g_ArrName.Count; i++)
            {
                // string.Compare without options is case-sensitive and uses the current culture.
                // The value is read from the same index in g_ArrValue, so the two lists must stay
                // aligned index for index.
                if (0 == string.Compare(strItemName, g_ArrName[i].ToString()))
                {
                    strValue = g_ArrValue[i].ToString();
                    break;
                }
            }
            // An absent name yields an empty string, never null, so callers can use CompareTo or
            // == on the result. An empty string is not equal to "0" or "1", so in every two-way
            // choice below a missing value takes the else branch.
            return strValue;
        }
        #region 标书制作的方法
        //加载招标文件文档树
        //ArrName:标书变量名称
        //ArrValue:标书变量内容
        public void BindZBFileTree(System.Windows.Forms.TreeView zbTree, ref System.Collections.ArrayList ArrName, ref System.Collections.ArrayList ArrValue, int nDYType)
        {
            // Replaces rather than appends: the shared lists are cleared and refilled from the
            // caller's lists, so values from an earlier call cannot show up in this tree. The ref
            // parameters are only read, never reassigned.
            g_ArrName.Clear();
            g_ArrValue.Clear();
            g_ArrName.AddRange(ArrName);
            g_ArrValue.AddRange(ArrValue);
            // The template path comes from FileBLL. Load throws on a missing or malformed file,
            // and that happens before the tree is touched.
            string strFile = FileBLL.GetZBXmlTemplatePath();

            XmlDataDocument xmlDoc = new XmlDataDocument();
            xmlDoc.Load(strFile);
            string strCataGory = string.Empty;
            //招标类别
            switch (GetBiaoShuValue("招标类别"))
            {
                // Category codes "0" to "3" map to the catagory value used to pick template
                // groups. Any other value, including a missing one, leaves strCataGory empty, so
                // the query below matches only groups whose catagory attribute is empty.
                case "0":
                    strCataGory = "kc";
                    break;
                case "1":
                    strCataGory = "sj";
                    break;
                case "2":
                    strCataGory = "sj2";
                    break;
                case "3":
                    strCataGory = "jc";
                    break;
            }
            //招标方式资格审查方式
            string strZHZ = GetBiaoShuValue("招标方式及资格审查方式组合值");
            //取文档请求结点
            XmlNodeList groupList = xmlDoc.SelectNodes(string.Format("lantenia/filetree/group[@catagory='{0}']", strCataGory));
            // This return comes before Nodes.Clear, so when no group matches the category, the
            // tree keeps whatever it showed before.
            if (groupList == null || groupList.Count == 0)
                return;
            zbTree.Nodes.Clear();
            // Holds the top-level node of the current run of same-name groups across loop
            // iterations. Null means no named group has been seen yet.
            System.Windows.Forms.TreeNode tnChild = null;
            //标书制作，投标文件不生成
            foreach (XmlNode node in groupList)
            {
                // Groups without a non-empty name are skipped without resetting tnChild. A
                // same-name group that comes after them therefore still merges into the earlier
                // node.
                bool isAdd = true;
                if (node.Attributes["name"] == null)
                {
                    continue;
                }
                else if (string.IsNullOrEmpty(node.Attributes["name"].Value))
                {
                    continue;
                }
                // Template groups that share a name and arrive one after another become one
                // top-level node: a repeat binds its chapters into it. Only a change of name from
                // the previous group starts a new node, so later same-name runs are not merged in.
                if (tnChild == null || tnChild.Text != node.Attributes["name"].Value)
                {
                    // Top-level nodes use image 2 and selected image 3 from the tree's image list.
                    // Expand is called before the node is in the tree, so it opens as soon as it
                    // is added.
                    tnChild = new System.Windows.Forms.TreeNode(node.Attributes["name"].Value, 2, 3);
                    // The node's Name holds whatever PageUrl_Trans returns for this url and the
                    // combination value. SetSelectNode later matches on this Name.
                    if (node.Attributes["url"] != null)
                        tnChild.Name = PageUrl_Trans(node.Attributes["url"].Value, strZHZ);
                    if (node.Attributes["bookmark"] != null)
                        tnChild.Tag = node.Attributes["bookmark"].Value;
                    tnChild.Expand();
                    // The deposit-delegation chapter is hidden only when the stored answer is
                    // exactly "0"; an empty or any other value keeps it.
                    if (tnChild.Text == "保证金委托书")
                    {
                        if (GetBiaoShuValue("投标保证金是否委托代收代退") == "0") //招标文件前缺省选择了否//
                            isAdd = false;
                    }
                    // The Q&A chapter is shown only when nDYType is at least 1. For example, 0 or
                    // any negative value hides it.
                    if (tnChild.Text == "答疑说明文件")
                    {
                        if (nDYType < 1)//按照中心要求，如果招标文件为第一次发放则不需要答疑//
                            isAdd = false;
                    }
                    // Children are bound even for a hidden node, and tnChild still points at it.
                    // Later consecutive groups with the same name therefore fill a node that is
                    // never shown.
                    BindNodeFromXML(tnChild, node.ChildNodes, strZHZ);
                    if (isAdd)
                        zbTree.Nodes.Add(tnChild);
                }
                else
                    BindNodeFromXML(tnChild, node.ChildNodes, strZHZ);
            }
            // Only reached when at least one group matched; it takes the filled tree out of the
            // Tab order.
            zbTree.TabStop = false;
        }
        //档树动态绑定函数
        private void BindNodeFromXML(System.Windows.Forms.TreeNode tn, XmlNodeList xnlst, string strZHZ)
        {
            // Recursive walk: each element with a non-empty name and type="tree" becomes one child
            // of tn. Any other node is skipped together with its whole subtree.
            foreach (XmlNode xnode in xnlst)
            {
                bool isAdd = true;
                bool bContract = true;//是不是合同文件第四章//
                //取子节点属性和子节点下子节点,递归调用
                if (xnode.Attributes["name"] == null)
                {
                    continue;
                }
                else if (string.IsNullOrEmpty(xnode.Attributes["name"].Value))
                {
                    continue;
                }
                // A node whose type is anything other than "tree" is dropped, even when it has
                // tree-type children below it.
                if (xnode.Attributes["type"] == null)
                {
                    continue;
                }
                else if (xnode.Attributes["type"].Value != "tree")
                {
                    continue;
                }
                System.Windows.Forms.TreeNode tnChild = new System.Windows.Forms.TreeNode();
                tnChild.Text = xnode.Attributes["name"].Value;
                // The bookmark goes in Tag; a node without one keeps a null Tag.
                if (xnode.Attributes["bookmark"] != null)
                    tnChild.Tag = xnode.Attributes["bookmark"].Value;
                // Image indices are parsed with Convert.ToInt32, so a non-numeric value throws
                // FormatException and stops the whole binding. A missing or empty value keeps the
                // TreeView default.
                if (xnode.Attributes["imageindex"] != null && !string.IsNullOrEmpty(xnode.Attributes["imageindex"].Value))
                    tnChild.ImageIndex = Convert.ToInt32(xnode.Attributes["imageindex"].Value);
                if (xnode.Attributes["selectedimageindex"] != null && !string.IsNullOrEmpty(xnode.Attributes["selectedimageindex"].Value))
                    tnChild.SelectedImageIndex = Convert.ToInt32(xnode.Attributes["selectedimageindex"].Value);
                // The url is translated with the same combination value as the top-level nodes, so
                // every page name in the tree is resolved the same way.
                if (xnode.Attributes["url"] != null)
                    tnChild.Name = PageUrl_Trans(xnode.Attributes["url"].Value, strZHZ);//临时文件名称
                // A node whose template name contains the chapter-one marker shows the stored
                // chapter-one title instead. If that value is missing, the node text becomes
                // empty.
                if (xnode.Attributes["name"].Value.Contains("第一章"))
                {
                    tnChild.Text = GetBiaoShuValue("第一章标题描述");
                }
                //如果是第四章//
                if (xnode.Attributes["name"].Value.Contains("第四章"))
                {
                    //选择合同文本为通用范本//
                    if (0 == GetBiaoShuValue("采用合同格式").CompareTo("0"))
                    {
                    }
                    else//选择禁止条款 和补充合同文件//
                    {
                        // For any contract-format value other than "0", including a missing one,
                        // the chapter-four node points at upcontract.html. It is coloured to stand
                        // out, its bookmark is cleared, and bContract false stops its template
                        // children from being bound.
                        tnChild.Name = "upcontract.html";
                        tnChild.ForeColor = System.Drawing.Color.Blue;
                        tnChild.BackColor = System.Drawing.Color.LemonChiffon;
                        tnChild.Tag = "";

                        bContract = false;
                    }
                }
                //如果有子节点则递归调用，直到无子节点返回//
                if (xnode.HasChildNodes && bContract)
                    BindNodeFromXML(tnChild, xnode.ChildNodes, strZHZ);
                // Nested nodes start collapsed; only the top-level nodes are expanded, in
                // BindZBFileTree.
                tnChild.Collapse();
                if (isAdd)
                    tn.Nodes.Add(tnChild);
            }
        }
        //标书制作中，根据更改的标书信息，选择对应的张
        public void SetSelectNode(System.Windows.Forms.TreeView zbTree, string url)
        {
            // Matching uses bare file names, so directories and extensions in url and in node
            // Names are ignored.
            url = Path.GetFileNameWithoutExtension(url);

            // Searches two levels only. A top-level node that has children is never matched
            // itself; only its direct children are tested, and deeper nodes are not searched. The
            // first match in tree order wins, and if nothing matches the current selection is left
            // unchanged.
            foreach (System.Windows.Forms.TreeNode nd in zbTree.Nodes)
            {
                if (nd.Nodes.Count > 0)
                {
                    foreach (System.Windows.Forms.TreeNode tnd in nd.Nodes)
                    {
                        string strName = Path.GetFileNameWithoutExtension(tnd.Name);
                        // The match is a substring test in either direction. The url "ch2" selects
                        // a node named "ch21.html" because "ch21" contains "ch2", and the url
                        // "ch21" selects "ch2.html". An empty url is contained in every name, so
                        // it selects the first node that has a non-empty Name.
                        if (!string.IsNullOrEmpty(strName)
                            && (strName.IndexOf(url) >= 0 || url.IndexOf(strName) >= 0))
                        {
                            zbTree.SelectedNode = tnd;
                            return;
                        }
                    }
                }
                else
                {
                    // A top-level leaf is matched with the same rule as the children above.
                    string strName = Path.GetFileNameWithoutExtension(nd.Name);
                    if (!string.IsNullOrEmpty(strName)
                        && (strName.IndexOf(url) >= 0 || url.IndexOf(strName) >= 0))
                    {
                        zbTree.SelectedNode = nd;
                        return;
                    }
                }
            }
        }
        //根据用户标书设置，生成工程所基本格式的标书文件，文件保存在prjectFileInfoDir文件夹中
        public XmlDocument generateZBXML(ref System.Collections.ArrayList ArrName, ref System.Collections.ArrayList ArrValue, string strPrjDir, int nDYType, string strProjectZipDir, long handle)
        {
            // Same reset as in BindZBFileTree: the shared lists now hold this call's values, and
            // every element builder called below reads them through GetBiaoShuValue.
            g_ArrName.Clear();
            g_ArrValue.Clear();
            g_ArrName.AddRange(ArrName);
            g_ArrValue.AddRange(ArrValue);
            // nDYType is kept in shared state here, whereas BindZBFileTree only uses it locally.
            g_nDYType = nDYType;
            // An empty category becomes -1. A non-numeric one makes int.Parse throw before any XML
            // is built, and "2", for example, gives 2.
            g_nZBCategory = string.IsNullOrEmpty(GetBiaoShuValue("招标类别")) ? -1 : int.Parse(GetBiaoShuValue("招标类别"));

            //创建XML文档
            XmlDocument ProjectFileXML = new XmlDocument();
            //创建XML声明段落，并加入到XML文档中
            XmlDeclaration xmldecl;
            // The declaration is appended before the root so that it is the document's first
            // child.
            xmldecl = ProjectFileXML.CreateXmlDeclaration("1.0", "UTF-8", null);
            ProjectFileXML.AppendChild(xmldecl);

            //创建XiangMuInfo根节点，并加入到XML文档中
            System.Xml.XmlElement rootElem = ProjectFileXML.CreateElement("", "XiangMuInfo", "");
            // These project attributes come from the stored values. The attributes after them are
            // constants, written the same for every project.
            rootElem.SetAttribute("XiangMuMC", GetBiaoShuValue("项目名称"));
            rootElem.SetAttribute("BiaoDuanBM", GetBiaoShuValue("标段编号"));
            rootElem.SetAttribute("BiaoDuanMC", GetBiaoShuValue("标段名称"));
            rootElem.SetAttribute("ZhaoBiaoDL", GetBiaoShuValue("招标代理机构名称"));
            rootElem.SetAttribute("JianSheDW", GetBiaoShuValue("招标人名称"));
            rootElem.SetAttribute("AreaName", "南京全过程咨询服务");
            rootElem.SetAttribute("UseZBTempCode", "NJGCQGCFB");
            rootElem.SetAttribute("UseZBTempName", "南京全过程咨询服务范本");
            rootElem.SetAttribute("ProjectType", "1");
            rootElem.SetAttribute("BiaoDuanType", "1");
            rootElem.SetAttribute("Version", "4.0");
            rootElem.SetAttribute("SoftName", "益得");
            rootElem.SetAttribute("CheckNo", "");

            // XiangMuInfo holds an empty JingJiBiao and a BiaoShu element. BiaoShu's children
            // appear in the order they are appended below.
            ProjectFileXML.AppendChild(rootElem);
            System.Xml.XmlElement topElem = ProjectFileXML.CreateElement("", "JingJiBiao", "");
            rootElem.AppendChild(topElem);
            //招标文件信息
            System.Xml.XmlElement topElem2 = ProjectFileXML.CreateElement("", "BiaoShu", "");
            rootElem.AppendChild(topElem2);

            // ZBInfo is BiaoShu's first child. getZBInfoElement throws when the price limit is not
            // a decimal, and that aborts the whole document.
            topElem2.AppendChild(getZBInfoElement(ProjectFileXML));

            //招标过程
            System.Xml.XmlElement topElem4 = ProjectFileXML.CreateElement("", "PFMethod", "");
            topElem2.AppendChild(topElem4);

            // PFMethod's children follow a fixed order: the scoring setup, two or three review
            // elements, scoring, then rejection clauses.
            topElem4.AppendChild(getPBBFSetElement(ProjectFileXML));
            //招标文件流程形式
            ///判断是资格预审方式还是清标方式
            if (0 == GetBiaoShuValue("资格审查方式").CompareTo("0"))//已审
            {
                // The stored value "0" selects these two pre-qualification elements.
                topElem4.AppendChild(GetYSXingShiCheckElement(ProjectFileXML));
                topElem4.AppendChild(getYSXiangYingXingCheckElement(ProjectFileXML));
            }
            else //后审
            {
                // Any other value, including an empty one, adds these three post-qualification
                // elements instead.
                topElem4.AppendChild(GetHSXingShiCheckElement(ProjectFileXML));
                topElem4.AppendChild(GetHSZiGeCheckElement(ProjectFileXML));
                topElem4.AppendChild(getHSXiangYingXingCheckElement(ProjectFileXML));
            }
            //评分过程
            topElem4.AppendChild(getXXPSElement(ProjectFileXML));
            //废标处理过程
            topElem4.AppendChild(getFBTKElement(ProjectFileXML));
            //招标文件相关CAD
            topElem2.AppendChild(getZBFileCADElement(ProjectFileXML));
            //是否允许上传网址+允许上传网址数量
            topElem2.AppendChild(getNetFileElement(ProjectFileXML));
            //招标文件信息
            topElem2.AppendChild(getZBFileTender(ProjectFileXML, strPrjDir, strProjectZipDir, handle));

            // The document is only built in memory; nothing in this method saves it.
            return ProjectFileXML;
        }
        //开标信息设置xml增加投标总价和工期字段
        private XmlElement getKBInfoElement(XmlDocument pDoc)
        {
            // Three fixed KBInfoMx entries with IDs 1 to 3. No stored value is read, so the
            // element is the same for every project.
            System.Xml.XmlElement mElem = pDoc.CreateElement("", "KBInfo", "");

            System.Xml.XmlElement childElem1 = pDoc.CreateElement("", "KBInfoMx", "");
            childElem1.SetAttribute("ID", "1");
            childElem1.SetAttribute("MC", "投标总价");
            childElem1.SetAttribute("Type", "0");
            childElem1.SetAttribute("DW", "元");
            childElem1.SetAttribute("AttributeBeizhu", "Tbzj");
            mElem.AppendChild(childElem1);

            childElem1 = pDoc.CreateElement("", "KBInfoMx", "");
            childElem1.SetAttribute("ID", "2");
            childElem1.SetAttribute("MC", "工期");
            childElem1.SetAttribute("Type", "0");
            childElem1.SetAttribute("DW", "天");
            childElem1.SetAttribute("AttributeBeizhu", "Gq");
            mElem.AppendChild(childElem1);

            childElem1 = pDoc.CreateElement("", "KBInfoMx", "");
            childElem1.SetAttribute("ID", "3");
            childElem1.SetAttribute("MC", "负责人");
            childElem1.SetAttribute("Type", "1");
            childElem1.SetAttribute("DW", "");
            childElem1.SetAttribute("AttributeBeizhu", "Xmjl");
            mElem.AppendChild(childElem1);

            return mElem;
        }
        //保存招标文件信息到projectFile.xml中
        private XmlElement getZBInfoElement(XmlDocument pDoc)
        {
            // Each ZBInfoMx pairs a BookMarkName with its MarkValue, and Xh is a running counter
            // starting at 1. Because the K2 entry is optional, every entry after it shifts: 建设地点
            // is Xh 21 without K2 and 22 with it.
            System.Xml.XmlElement mElem = pDoc.CreateElement("", "ZBInfo", "");
            //计数器
            int nIdx = 1;

            System.Xml.XmlElement childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "招标文件的编制人姓名");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("招标文件编制人姓名"));
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "招标文件的编制人职称");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("招标文件编制人职称ID"));
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "招标文件的编制人注册资格");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("招标文件编制人注册资格ID"));
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "招标文件的编制人的上岗证号");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("招标文件编制人上岗证书"));
            mElem.AppendChild(childElem1);
            nIdx++;

            // The stored limit is multiplied by 10000 before it is written. For example, "150.5"
            // becomes 1505000.0, because decimal keeps the input's one decimal place.
            // decimal.Parse uses the current culture and throws on an empty or non-numeric value.
            decimal nBudget = decimal.Parse(GetBiaoShuValue("投标报价最高限价"));
            nBudget *= 10000;
            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "最高投标限价");
            childElem1.SetAttribute("MarkValue", nBudget.ToString());
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "服务期");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("全过程工程咨询服务期"));
            mElem.AppendChild(childElem1);
            nIdx++;
            //新增保障金委托收取标记
            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "保证金是否委托中心收取");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("投标保证金是否委托代收代退"));
            mElem.AppendChild(childElem1);
            nIdx++;
            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "需要缴纳的保证金");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("投标保证金的金额"));
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "保证金允许缴纳的方式");
            // The payment-method value starts at 905 and becomes 1929 only when the
            // credit-commitment option is stored as exactly "1".
            int ncheckvalue = 905;
            //标书制作：增加是否接收投标保证金委托代收保函
            if (GetBiaoShuValue("投标保证金委托代收代退形式信用承诺") == "1")//招标保函接收xml增加信用承诺
                ncheckvalue += 1024;
            childElem1.SetAttribute("MarkValue", ncheckvalue.ToString());
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "招标文件费用");
            // The document fee is always written as "0".
            childElem1.SetAttribute("MarkValue", "0");
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "开标时间");
            // Opening time and sale time pass through FormatTimeString. The two Q&A times below
            // are copied as stored.
            childElem1.SetAttribute("MarkValue", FormatTimeString(GetBiaoShuValue("投标截止时间")));
            mElem.AppendChild(childElem1);
            nIdx++;

            //简单格式中需要将源文时间转换成符合标准格式的时间
            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "招标文件发售时间");
            childElem1.SetAttribute("MarkValue", FormatTimeString(GetBiaoShuValue("招标文件发售时间")));
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "答疑截止时间");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("答疑时间"));
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "答疑结束时间");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("投标人提出疑问或澄清的截止时间"));
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "解密时长");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("解密时间"));
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "是否采用远程评标");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("是否采用远程评标"));
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "招标方式");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("招标方式"));
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            // Contract format "0" writes 1, and any other value, including an empty one, writes 2.
            // It is the same test that redirects chapter four to upcontract.html in the tree.
            string type = "1";
            //选择合同文本为通用范本//
            if (0 == GetBiaoShuValue("采用合同格式").CompareTo("0"))
            {
                type = "1";
            }
            else//选择禁止条款 和补充合同文件//
            {
                type = "2";
            }
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "采用的合同范本格式");
            childElem1.SetAttribute("MarkValue", type);
            mElem.AppendChild(childElem1);
            nIdx++;
            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            // The initial "1" is always overwritten: "0" gives 否 and any other value gives 是.
            string strLHTyes = "1";
            if (0 == GetBiaoShuValue("是否接受联合体投标").CompareTo("0"))
            {
                strLHTyes = "否";
            }
            else
            {
                strLHTyes = "是";
            }
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "是否接受联合体投标");
            childElem1.SetAttribute("MarkValue", strLHTyes);
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "评标办法");
            // The evaluation method is fixed text, the same for every project.
            childElem1.SetAttribute("MarkValue", "全过程电子化综合评估法");
            mElem.AppendChild(childElem1);
            nIdx++;

            // The K2 entry is written only when method two is stored as "1", and only then does
            // nIdx advance for it.
            if (0 == GetBiaoShuValue("评分标准评标基准价计算方法二").CompareTo("1"))
            {
                childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
                childElem1.SetAttribute("Xh", nIdx.ToString());
                childElem1.SetAttribute("BookMarkName", "K2");
                childElem1.SetAttribute("MarkValue", GetBiaoShuValue("评分标准评标基准价计算方法二K2值ID"));
                mElem.AppendChild(childElem1);
                nIdx++;
            }

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "建设地点");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("建设地点"));
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "项目投资估算");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("项目投资估算额"));
            mElem.AppendChild(childElem1);
            nIdx++;

            //标书制作：新增招标范围后，需要将招标范围传给标书供投标人投标使用
            string strzbfw = "";
            // The scope text has one line per ticked service, each written as label：value and
            // ending in \r\n, in the fixed order below. When nothing is ticked, MarkValue is an
            // empty string.
            if (0 == GetBiaoShuValue("招标范围项目策划勾选").CompareTo("1"))
            {
                strzbfw = string.Format("项目策划：{0}\r\n", GetBiaoShuValue("招标范围项目策划"));
            }
            if (0 == GetBiaoShuValue("招标范围工程设计勾选").CompareTo("1"))
            {
                strzbfw = string.Format("{0}工程设计：{1}\r\n", strzbfw, GetBiaoShuValue("招标范围工程设计"));
            }
            if (0 == GetBiaoShuValue("招标范围招标代理勾选").CompareTo("1"))
            {
                strzbfw = string.Format("{0}招标代理：{1}\r\n", strzbfw, GetBiaoShuValue("招标范围招标代理"));
            }
            if (0 == GetBiaoShuValue("招标范围造价咨询勾选").CompareTo("1"))
            {
                strzbfw = string.Format("{0}造价咨询：{1}\r\n", strzbfw, GetBiaoShuValue("招标范围造价咨询"));
            }
            if (0 == GetBiaoShuValue("招标范围工程监理勾选").CompareTo("1"))
            {
                strzbfw = string.Format("{0}工程监理：{1}\r\n", strzbfw, GetBiaoShuValue("招标范围工程监理"));
            }
            if (0 == GetBiaoShuValue("招标范围项目管理勾选").CompareTo("1"))
            {
                strzbfw = string.Format("{0}项目管理：{1}\r\n", strzbfw, GetBiaoShuValue("招标范围项目管理"));
            }
            if (0 == GetBiaoShuValue("招标范围其他勾选").CompareTo("1"))
            {
                // Within the 其他 line, ticked sub-items are joined with 、 and the first one gets no
                // separator. Ticking planning and BIM gives 其他：规划咨询、BIM咨询. The line is still
                // written when no sub-item is ticked, with nothing after the colon.
                string strzbfwqt = "";
                if (0 == GetBiaoShuValue("招标范围规划咨询勾选").CompareTo("1"))
                {
                    strzbfwqt = string.Format("{0}规划咨询", strzbfwqt);
                }
                if (0 == GetBiaoShuValue("招标范围工程勘察勾选").CompareTo("1"))
                {
                    if (string.IsNullOrEmpty(strzbfwqt))
                    {
                        strzbfwqt = string.Format("{0}工程勘察", strzbfwqt);
                    }
                    else
                    {
                        strzbfwqt = string.Format("{0}、工程勘察", strzbfwqt);
                    }
                }
                if (0 == GetBiaoShuValue("招标范围BIM咨询勾选").CompareTo("1"))
                {
                    if (string.IsNullOrEmpty(strzbfwqt))
                    {
                        strzbfwqt = string.Format("{0}BIM咨询", strzbfwqt);
                    }
                    else
                    {
                        strzbfwqt = string.Format("{0}、BIM咨询", strzbfwqt);
                    }
                }
                if (0 == GetBiaoShuValue("招标范围绿建咨询勾选").CompareTo("1"))
                {
                    if (string.IsNullOrEmpty(strzbfwqt))
                    {
                        strzbfwqt = string.Format("{0}绿建咨询", strzbfwqt);
                    }
                    else
                    {
                        strzbfwqt = string.Format("{0}、绿建咨询", strzbfwqt);
                    }
                }
                if (0 == GetBiaoShuValue("招标范围工程检测勾选").CompareTo("1"))
                {
                    if (string.IsNullOrEmpty(strzbfwqt))
                    {
                        strzbfwqt = string.Format("{0}工程检测", strzbfwqt);
                    }
                    else
                    {
                        strzbfwqt = string.Format("{0}、工程检测", strzbfwqt);
                    }
                }
                if (0 == GetBiaoShuValue("招标范围自填内容勾选").CompareTo("1"))
                {
                    if (string.IsNullOrEmpty(strzbfwqt))
                    {
                        // The free-text option adds the stored 招标范围其他 text as one more sub-item,
                        // joined the same way.
                        strzbfwqt = string.Format("{0}{1}", strzbfwqt, GetBiaoShuValue("招标范围其他"));
                    }
                    else
                    {
                        strzbfwqt = string.Format("{0}、{1}", strzbfwqt, GetBiaoShuValue("招标范围其他"));
                    }
                }
                strzbfw = string.Format("{0}其他：{1}\r\n", strzbfw, strzbfwqt);
            }
            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "招标范围");
            childElem1.SetAttribute("MarkValue", strzbfw);
            mElem.AppendChild(childElem1);
            nIdx++;

            //设置投标人参加本次招标的资格条件
            string strtbrzgyq = "3.1、投标人具备的资质及其等级必须满足下列条件之一，并在人员、设备、资金等方面具备相应的工程全过程服务咨询能力：\r\n";
            // Qualification text is a fixed heading, then one line per ticked qualification type,
            // then fixed boilerplate. The monitoring line embeds both the stored specialty and
            // grade.
            if (0 == GetBiaoShuValue("资格条件工程设计资质勾选").CompareTo("1"))
            {
                strtbrzgyq = string.Format("{0}建设行政主管部门颁发的且在有效期内的工程设计资质，具体为：{1}；\r\n", strtbrzgyq, GetBiaoShuValue("资格条件工程设计资质"));
            }
            if (0 == GetBiaoShuValue("资格条件工程监理资质勾选").CompareTo("1"))
            {
                strtbrzgyq = string.Format("{0}建设行政主管部门颁发的且在有效期内的{1}专业{2}级及以上或监理综合资质；\r\n", strtbrzgyq, GetBiaoShuValue("资格条件工程监理资质专业"), GetBiaoShuValue("资格条件工程监理资质等级"));
            }
            if (0 == GetBiaoShuValue("资格条件工程造价资质勾选").CompareTo("1"))
            {
                strtbrzgyq = string.Format("{0}建设行政主管部门颁发的且在有效期内的工程造价咨询{1}资质；\r\n", strtbrzgyq, GetBiaoShuValue("资格条件工程造价资质"));
            }
            // Conditions 3.1 to 3.3 are the same for every project. The stored other-requirements
            // value is appended last, without a trailing line break.
            strtbrzgyq = strtbrzgyq + "投标人还应满足下列条件：\r\n（1）投标人是依法注册登记的法人或者其他组织，并具有独立订立合同的能力；\r\n（2）投标人未处于被责令停业、投标资格被取消或者财产被接管、冻结和破产状态；\r\n（3）投标人没有因骗取中标等违法违规问题，被有关部门暂停投标资格并在暂停期内的。\r\n3.2、投标人不得有以下情形：\r\n（1）为招标人不具有独立法人资格的附属机构（单位）；\r\n（2）为本标段提供招标代理服务的；\r\n（3）与本标段的招标代理机构存在单位负责人为同一人的；\r\n（4）与本标段的招标代理机构存在相互控股或参股的；\r\n（5）与本标段其他投标人存在单位负责人为同一人或者存在控股、管理关系的；\r\n（6）全过程工程咨询服务投标人及其分包单位与本项目的工程总承包单位、施工单位存在利害关系；\r\n（7）法律法规规定的其它情形；\r\n3.3、符合法律法规规定的其它要求。\r\n" + GetBiaoShuValue("资格条件其他要求");
            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "投标人资格要求");
            childElem1.SetAttribute("MarkValue", strtbrzgyq);
            mElem.AppendChild(childElem1);
            nIdx++;

            string strzgsc = "";
            // The review text opens with the stored lead-person requirement embedded in fixed item
            // 1, followed by the option text chosen for sub-item (3).
            strzgsc = "1、投标人拟派项目总负责人须具备：" + GetBiaoShuValue("资格条件项目负责人必须具备条件") + "，且必须满足下列条件：\r\n（1）项目总负责人不得同时在两个或者两个以上单位受聘或者执业。\r\n（2）项目总负责人无行贿犯罪行为记录；或有行贿犯罪行为记录，但自记录之日起已超过5年的。\r\n（3）注册监理工程师担任项目总负责人的：";
            // Each option is tested on its own, so when both are ticked both sentences are
            // appended.
            if (0 == GetBiaoShuValue("资格条件注册监理工程师担任项目总负责人选择项一勾选").CompareTo("1"))
            {
                strzgsc += "必须为无在监。\r\n";
            }
            if (0 == GetBiaoShuValue("资格条件注册监理工程师担任项目总负责人选择项二勾选").CompareTo("1"))
            {
                strzgsc += "允许设区市内有2项及以下在监项目，但必须获得在监项目的建设单位的书面同意。\r\n";
            }
            // Sub-item (4) is added only when the other-requirements value is neither empty nor a
            // single /.
            if (string.IsNullOrEmpty(GetBiaoShuValue("资格条件项目总负责人其他要求")) || GetBiaoShuValue("资格条件项目总负责人其他要求") == "/")
            {
            }
            else
            {
                strzgsc = strzgsc + "（4）" + GetBiaoShuValue("资格条件项目总负责人其他要求") + "\r\n";
            }

            // Collects one line per ticked role requirement. If none is ticked, item 2 is written
            // with / instead of a list.
            string strzgqtqt = "";

            if (0 == GetBiaoShuValue("资格条件项目咨询机构项目策划负责人要求勾选").CompareTo("1"))
            {
                strzgqtqt = string.Format("{0}项目策划负责人：{1}\r\n", strzgqtqt, GetBiaoShuValue("资格条件项目咨询机构项目策划负责人要求"));
            }
            if (0 == GetBiaoShuValue("资格条件项目咨询机构工程设计负责人要求勾选").CompareTo("1"))
            {
                strzgqtqt = string.Format("{0}工程设计负责人：{1}\r\n", strzgqtqt, GetBiaoShuValue("资格条件项目咨询机构工程设计负责人要求"));
            }
            if (0 == GetBiaoShuValue("资格条件项目咨询机构总监理工程师要求勾选").CompareTo("1"))
            {
                strzgqtqt = string.Format("{0}总监理工程师：{1}\r\n", strzgqtqt, GetBiaoShuValue("资格条件项目咨询机构总监理工程师要求"));
            }
            if (0 == GetBiaoShuValue("资格条件项目咨询机构招标代理负责人要求勾选").CompareTo("1"))
            {
                strzgqtqt = string.Format("{0}招标代理负责人：{1}\r\n", strzgqtqt, GetBiaoShuValue("资格条件项目咨询机构招标代理负责人要求"));
            }
            if (0 == GetBiaoShuValue("资格条件项目咨询机构造价咨询负责人要求勾选").CompareTo("1"))
            {
                strzgqtqt = string.Format("{0}造价咨询负责人：{1}\r\n", strzgqtqt, GetBiaoShuValue("资格条件项目咨询机构造价咨询负责人要求"));
            }
            if (0 == GetBiaoShuValue("资格条件项目咨询机构项目管理负责人要求勾选").CompareTo("1"))
            {
                strzgqtqt = string.Format("{0}项目管理负责人：{1}\r\n", strzgqtqt, GetBiaoShuValue("资格条件项目咨询机构项目管理负责人要求"));
            }
            if (0 == GetBiaoShuValue("资格条件项目咨询机构其他负责人要求勾选").CompareTo("1"))
            {
                strzgqtqt = string.Format("{0}其他负责人：{1}\r\n", strzgqtqt, GetBiaoShuValue("资格条件项目咨询机构其他负责人要求"));
            }
            if (string.IsNullOrEmpty(strzgqtqt))
            {
                strzgsc += "2、项目咨询机构其他管理人员要求：/ \r\n";
            }
            else
            {
                // A non-empty list is followed by an extra \r\n, which leaves a blank line before
                // item 3.
                strzgsc = strzgsc + "2、项目咨询机构其他管理人员要求：\r\n" + strzgqtqt + "\r\n";
            }
            // The item 3 heading is always written. The company and lead-person performance blocks
            // follow only when ticked, each with its stored standard.
            strzgsc += "3、投标人及其拟派项目总负责人的业绩要求：\r\n";
            if (0 == GetBiaoShuValue("资格条件投标人及其拟派项目总负责人的业绩要求企业勾选").CompareTo("1"))
            {
                strzgsc = string.Format("{0}企业（或联合体投标的牵头方）承担过类似全过程工程咨询服务或类似单项工程咨询服务（满足下列条件之一）\r\n业绩认定标准：\r\n{1}\r\n", strzgsc, GetBiaoShuValue("资格条件企业类似业绩认定标准"));
            }
            if (0 == GetBiaoShuValue("资格条件投标人及其拟派项目总负责人的业绩要求项目负责人勾选").CompareTo("1"))
            {
                strzgsc = string.Format("{0}项目总负责人承担过类似全过程工程咨询服务或类似单项工程咨询服务（满足下列条件之一）\r\n业绩认定标准：\r\n{1}\r\n", strzgsc, GetBiaoShuValue("资格条件项目负责人类似业绩认定标准"));
            }
            // A non-empty remark is appended after one more line break.
            if (!string.IsNullOrEmpty(GetBiaoShuValue("投标人及其拟派项目总负责人的业绩要求备注")))
            {
                strzgsc = string.Format("{0}\r\n{1}", strzgsc, GetBiaoShuValue("投标人及其拟派项目总负责人的业绩要求备注"));
            }
            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "资格审查办法");
            childElem1.SetAttribute("MarkValue", strzgsc);
            mElem.AppendChild(childElem1);
            nIdx++;

            string strpfbzyl = "";
            // Baseline mode is 1 when direct determination is ticked, otherwise 2, including when
            // the value is missing.
            if (0 == GetBiaoShuValue("评分标准评标基准价计算方法的确定直接确定").CompareTo("1"))
            {
                strpfbzyl = "1";
            }
            else
            {
                strpfbzyl = "2";
            }
            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "评标基准值方式");
            childElem1.SetAttribute("MarkValue", strpfbzyl);
            mElem.AppendChild(childElem1);
            nIdx++;

            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());
            childElem1.SetAttribute("BookMarkName", "投标有效期");
            childElem1.SetAttribute("MarkValue", GetBiaoShuValue("投标有效期"));
            mElem.AppendChild(childElem1);
            nIdx++;
            childElem1 = pDoc.CreateElement("", "ZBInfoMx", "");
            childElem1.SetAttribute("Xh", nIdx.ToString());//全流程电子化改造使用纸质bms及保证金【是否零提供
            childElem1.SetAttribute("BookMarkName", "是否零提供");
            // The last entry is always 1, independent of the stored values.
            childElem1.SetAttribute("MarkValue", "1");
            mElem.AppendChild(childElem1);
            nIdx++;
            // generateZBXML appends the returned ZBInfo as the first child of BiaoShu.
            return mElem;
        }
        #endregion

    }
}
