/*
 * Builds pieces of a tender-configuration XML tree as detached XmlElement objects. Each one is
 * created through the XmlDocument passed in and handed back for the caller to attach. The
 * file-composition builder emits a flat list of TBFileMx rows. Their FileCatalog values form a
 * three-part outline (1, 2, 3), and optional rows are switched on when GetBiaoShuValue returns "1"
 * for a key. The blind-bid settings builder turns looked-up text into two attributes and fills the
 * rest with constants. The four review-standard builders each emit a CBPS element with a PSType
 * and a fixed, numbered list of CBPSMX criteria rows; the methods keep no state between calls, and
 * GetBiaoShuValue is their only shared input.
 */
using System;
using System.Xml;
using System.Windows.Forms;
using ZBTools;
using Aspose.Words.Tables;
using System.Data.Odbc;
using Aspose.Words;
using ZBTools.BLL;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;

namespace ZBTools.BLL
{
    internal partial class ZBBLL
    {
        #region [可选，可无]文件设置
        /// <summary>
        /// 生成[文件组成]
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement getTBFileTenderElement(XmlDocument pDoc)
        {
            // The container is created by pDoc but not inserted into it; the caller must append
            // the returned element. Because every row below is also created by pDoc, AppendChild
            // onto this container is allowed.
            XmlElement pTBFileTenderElement = pDoc.CreateElement("", "TBFileTender", "");
            // iXah is the running Xh sequence over all TBFileMx rows. It is advanced after each
            // appended row, so Xh stays gap-free when optional rows are skipped, unlike
            // FileCatalog, which is fixed in places. The first three rows always take Xh 1, 2 and
            // 3.
            int iXah = 1;
            // rXmlEl is reused as the variable for every row; each CreateElement call makes a new
            // element, so rows already appended are not changed by later SetAttribute calls.
            XmlElement rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
            rXmlEl.SetAttribute("Xh", iXah.ToString());
            rXmlEl.SetAttribute("FileName", "封面");
            rXmlEl.SetAttribute("FileLx", "12");
            // FileBase64 is written as an empty string on every row this method builds.
            rXmlEl.SetAttribute("FileBase64", "");
            rXmlEl.SetAttribute("FileCatalog", "0");
            rXmlEl.SetAttribute("DisplayType", "1");
            rXmlEl.SetAttribute("IsNeedQianZhang", "1");
            pTBFileTenderElement.AppendChild(rXmlEl);

            iXah++;
            rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
            rXmlEl.SetAttribute("Xh", iXah.ToString());
            rXmlEl.SetAttribute("FileName", "商务标");
            // Section header rows (商务标, 经济标, 技术标) carry FileLx -1 and a single-level FileCatalog;
            // the rows under each header use dotted catalogs that start with the header's number.
            rXmlEl.SetAttribute("FileLx", "-1");
            rXmlEl.SetAttribute("FileBase64", "");
            rXmlEl.SetAttribute("FileCatalog", "1");
            rXmlEl.SetAttribute("DisplayType", "1");
            rXmlEl.SetAttribute("IsNeedQianZhang", "1");
            pTBFileTenderElement.AppendChild(rXmlEl);

            iXah++;
            rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
            rXmlEl.SetAttribute("Xh", iXah.ToString());
            rXmlEl.SetAttribute("FileName", "商务标封面");
            rXmlEl.SetAttribute("FileLx", "12");
            rXmlEl.SetAttribute("FileBase64", "");
            rXmlEl.SetAttribute("FileCatalog", "1.1");
            rXmlEl.SetAttribute("DisplayType", "1");
            rXmlEl.SetAttribute("IsNeedQianZhang", "1");
            pTBFileTenderElement.AppendChild(rXmlEl);

            // From here, each optional row is appended only when GetBiaoShuValue returns a string
            // that String.CompareTo reports equal to "1"; any other value, including an empty
            // string, drops the row. Trace: with the next two switches off, iXah is still 4 when
            // 投标保证金 is built, so that row gets Xh 4 but FileCatalog 1.6.
            iXah = iXah + 1;
            // One switch controls two rows: 投标函 (1.2) and 投标函附录 (1.3) appear together or not at
            // all.
            if (0 == GetBiaoShuValue("构成投标文件的材料商务标投标函及投标函附录").CompareTo("1"))
            {
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "投标函");
                rXmlEl.SetAttribute("FileLx", "12");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", "1.2");
                rXmlEl.SetAttribute("DisplayType", "1");
                rXmlEl.SetAttribute("IsNeedQianZhang", "1");
                pTBFileTenderElement.AppendChild(rXmlEl);

                iXah = iXah + 1;
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "投标函附录");
                rXmlEl.SetAttribute("FileLx", "12");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", "1.3");
                rXmlEl.SetAttribute("DisplayType", "1");
                rXmlEl.SetAttribute("IsNeedQianZhang", "1");
                pTBFileTenderElement.AppendChild(rXmlEl);

                // Advancing after each append keeps iXah pointing at the next free Xh for
                // whichever row comes next.
                iXah = iXah + 1;
            }
            // This single switch likewise adds both 法定代表人身份证明 (1.4) and 授权委托书 (1.5). Their catalog
            // numbers are literals, so a skipped pair leaves a gap in FileCatalog but not in Xh.
            if (0 == GetBiaoShuValue("构成投标文件的材料商务标法定代表人身份证明").CompareTo("1"))
            {
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "法定代表人身份证明");
                rXmlEl.SetAttribute("FileLx", "12");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", "1.4");
                rXmlEl.SetAttribute("DisplayType", "1");
                rXmlEl.SetAttribute("IsNeedQianZhang", "1");
                pTBFileTenderElement.AppendChild(rXmlEl);

                iXah = iXah + 1;
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "授权委托书");
                rXmlEl.SetAttribute("FileLx", "12");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", "1.5");
                rXmlEl.SetAttribute("DisplayType", "1");
                rXmlEl.SetAttribute("IsNeedQianZhang", "1");
                pTBFileTenderElement.AppendChild(rXmlEl);

                iXah = iXah + 1;
            }

            // 投标保证金 is appended unconditionally and is always catalogued 1.6, whichever earlier
            // switches were on.
            rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
            rXmlEl.SetAttribute("Xh", iXah.ToString());
            rXmlEl.SetAttribute("FileName", "投标保证金");
            rXmlEl.SetAttribute("FileLx", "12");
            rXmlEl.SetAttribute("FileBase64", "");
            rXmlEl.SetAttribute("FileCatalog", "1.6");
            rXmlEl.SetAttribute("DisplayType", "1");
            rXmlEl.SetAttribute("IsNeedQianZhang", "1");
            pTBFileTenderElement.AppendChild(rXmlEl);

            iXah = iXah + 1;
            // indexXh numbers only the two optional plan tables that follow, packing them from
            // 1.7. Both on gives 1.7 and 1.8; only 拟分包计划表 on gives it 1.7. The rows after them use
            // literal catalogs, not indexXh.
            int indexXh = 7;
            if (0 == GetBiaoShuValue("构成投标文件的材料商务标拟再发包计划表").CompareTo("1"))
            {
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "拟再发包计划表");
                rXmlEl.SetAttribute("FileLx", "12");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", string.Format("1.{0}", indexXh.ToString()));
                rXmlEl.SetAttribute("DisplayType", "1");
                // From this row on, the business-section rows carry IsNeedQianZhang "0", while the
                // rows before it carry "1".
                rXmlEl.SetAttribute("IsNeedQianZhang", "0");
                pTBFileTenderElement.AppendChild(rXmlEl);
                iXah = iXah + 1;
                indexXh++;
            }

            // 拟分包计划表 takes whatever indexXh the previous block left: 1.8 if 拟再发包计划表 was emitted,
            // otherwise 1.7.
            if (0 == GetBiaoShuValue("构成投标文件的材料商务标拟分包计划表").CompareTo("1"))
            {
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "拟分包计划表");
                rXmlEl.SetAttribute("FileLx", "12");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", string.Format("1.{0}", indexXh.ToString()));
                rXmlEl.SetAttribute("DisplayType", "1");
                rXmlEl.SetAttribute("IsNeedQianZhang", "0");
                pTBFileTenderElement.AppendChild(rXmlEl);

                iXah = iXah + 1;
                indexXh++;
            }


            rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
            rXmlEl.SetAttribute("Xh", iXah.ToString());
            rXmlEl.SetAttribute("FileName", "资格审查资料");
            rXmlEl.SetAttribute("FileLx", "12");
            rXmlEl.SetAttribute("FileBase64", "");
            // 资格审查资料 is unconditional and its FileCatalog is the literal 1.11 rather than a value
            // from indexXh, so its number does not shift with the switches above. The same text
            // 1.11 appears as PFDMapUrl of the 业绩要求 criterion in GetHSZiGeCheckElement.
            rXmlEl.SetAttribute("FileCatalog", "1.11");
            rXmlEl.SetAttribute("DisplayType", "1");
            rXmlEl.SetAttribute("IsNeedQianZhang", "0");
            pTBFileTenderElement.AppendChild(rXmlEl);
            iXah = iXah + 1;
            indexXh++;


            // 其他资料 is a parent row. Its TBFileOther children are attached to rXmlEl, and rXmlEl is
            // marked with DisplayType 10 instead of 1. If this switch is on but none of the three
            // sub-switches are, the row is still appended, with no children.
            if (0 == GetBiaoShuValue("构成投标文件的材料商务标其他资料").CompareTo("1"))
            {
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "其他资料");
                rXmlEl.SetAttribute("FileLx", "12");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", "1.12");//指不可动，暗标编号用
                rXmlEl.SetAttribute("DisplayType", "10");
                rXmlEl.SetAttribute("IsNeedQianZhang", "0");
                // indexXh2 is a separate Xh sequence for the TBFileOther children and restarts at
                // 1 under this parent. For example, with only the second and third sub-switches
                // on, those children get Xh 1 and 2.
                int indexXh2 = 1;
                XmlElement rTBFileOtherElement = null;

                if (0 == GetBiaoShuValue("构成投标文件的材料商务标其他资料近年发生的重大诉讼及仲裁情况").CompareTo("1"))
                {
                    // Each sub-switch adds one TBFileOther child with an empty OtherFileBase64.
                    // The sub-switches are consulted only inside this branch, that is, only when
                    // the 其他资料 switch itself is "1".
                    rTBFileOtherElement = pDoc.CreateElement("", "TBFileOther", "");
                    rTBFileOtherElement.SetAttribute("Xh", indexXh2.ToString());
                    rTBFileOtherElement.SetAttribute("FileName", "近年发生的重大诉讼及仲裁情况");
                    rTBFileOtherElement.SetAttribute("OtherFileBase64", "");
                    rXmlEl.AppendChild(rTBFileOtherElement);
                    indexXh2++;
                }

                if (0 == GetBiaoShuValue("构成投标文件的材料商务标其他资料正在实施和新承接的项目情况表").CompareTo("1"))
                {
                    rTBFileOtherElement = pDoc.CreateElement("", "TBFileOther", "");
                    rTBFileOtherElement.SetAttribute("Xh", indexXh2.ToString());
                    rTBFileOtherElement.SetAttribute("FileName", "正在实施和新承接的项目情况表");
                    rTBFileOtherElement.SetAttribute("OtherFileBase64", "");
                    rXmlEl.AppendChild(rTBFileOtherElement);
                    indexXh2++;
                }

                if (0 == GetBiaoShuValue("构成投标文件的材料商务标其他资料自拟内容").CompareTo("1"))
                {
                    rTBFileOtherElement = pDoc.CreateElement("", "TBFileOther", "");
                    rTBFileOtherElement.SetAttribute("Xh", indexXh2.ToString());
                    // For the free-form entry, FileName is not a fixed label. It is the text
                    // GetBiaoShuValue returns for the separate 其他资料内容 key, so an empty lookup
                    // gives a child with an empty FileName.
                    rTBFileOtherElement.SetAttribute("FileName", GetBiaoShuValue("构成投标文件的材料商务标其他资料内容"));
                    rTBFileOtherElement.SetAttribute("OtherFileBase64", "");
                    rXmlEl.AppendChild(rTBFileOtherElement);
                    indexXh2++;
                }

                // The parent takes the next iXah only now, after its children are numbered; the
                // children's Xh values come from indexXh2 and do not consume iXah.
                pTBFileTenderElement.AppendChild(rXmlEl);
                iXah = iXah + 1;
                indexXh++;
            }

            // The economic section header is unconditional and always catalogued 2, with Xh
            // continuing from wherever the business section ended.
            rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
            rXmlEl.SetAttribute("Xh", iXah.ToString());
            rXmlEl.SetAttribute("FileName", "经济标");
            rXmlEl.SetAttribute("FileLx", "-1");
            rXmlEl.SetAttribute("FileBase64", "");
            rXmlEl.SetAttribute("FileCatalog", "2");
            rXmlEl.SetAttribute("DisplayType", "1");
            rXmlEl.SetAttribute("IsNeedQianZhang", "1");
            pTBFileTenderElement.AppendChild(rXmlEl);

            // The economic cover is also unconditional and fixed at 2.1, so the optional economic
            // rows below start at 2.2.
            iXah++;
            rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
            rXmlEl.SetAttribute("Xh", iXah.ToString());
            rXmlEl.SetAttribute("FileName", "经济标封面");
            rXmlEl.SetAttribute("FileLx", "12");
            rXmlEl.SetAttribute("FileBase64", "");
            rXmlEl.SetAttribute("FileCatalog", "2.1");
            rXmlEl.SetAttribute("DisplayType", "1");
            rXmlEl.SetAttribute("IsNeedQianZhang", "1");
            pTBFileTenderElement.AppendChild(rXmlEl);

            iXah = iXah + 1;
            // indexXh is reset to 2 so the optional economic rows are packed after the fixed 2.1
            // cover. For example, if only 投标分项报价汇总表 and 各投标分项报价明细表 are on, they get 2.2 and 2.3.
            indexXh = 2;
            if (0 == GetBiaoShuValue("构成投标文件的材料经济标工程总承包报价").CompareTo("1"))
            {
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "工程总承包报价");
                rXmlEl.SetAttribute("FileLx", "12");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", string.Format("2.{0}", indexXh.ToString()));
                rXmlEl.SetAttribute("DisplayType", "1");
                rXmlEl.SetAttribute("IsNeedQianZhang", "0");
                pTBFileTenderElement.AppendChild(rXmlEl);
                iXah = iXah + 1;
                indexXh = indexXh + 1;
            }
            // Each optional economic row is tested on its own, and indexXh grows only when a row
            // is actually emitted, so the catalog numbers stay contiguous.
            if (0 == GetBiaoShuValue("构成投标文件的材料经济标投标分项报价汇总表").CompareTo("1"))
            {
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "投标分项报价汇总表");
                rXmlEl.SetAttribute("FileLx", "12");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", string.Format("2.{0}", indexXh.ToString()));
                rXmlEl.SetAttribute("DisplayType", "1");
                rXmlEl.SetAttribute("IsNeedQianZhang", "0");
                pTBFileTenderElement.AppendChild(rXmlEl);
                iXah = iXah + 1;
                indexXh = indexXh + 1;
            }
            // indexXh is not advanced after this row; the technical section below resets it to 2
            // before using it.
            if (0 == GetBiaoShuValue("构成投标文件的材料经济标各投标分项报价明细表").CompareTo("1"))
            {
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "各投标分项报价明细表");
                rXmlEl.SetAttribute("FileLx", "12");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", string.Format("2.{0}", indexXh.ToString()));
                rXmlEl.SetAttribute("DisplayType", "1");
                rXmlEl.SetAttribute("IsNeedQianZhang", "0");
                pTBFileTenderElement.AppendChild(rXmlEl);

                iXah = iXah + 1;
            }
            // Unlike the other two section headers, the technical header carries IsNeedQianZhang
            // "0". All technical rows use FileLx 7 instead of 12.
            rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
            rXmlEl.SetAttribute("Xh", iXah.ToString());
            rXmlEl.SetAttribute("FileName", "技术标");
            rXmlEl.SetAttribute("FileLx", "-1");
            rXmlEl.SetAttribute("FileBase64", "");
            rXmlEl.SetAttribute("FileCatalog", "3");
            rXmlEl.SetAttribute("DisplayType", "1");
            rXmlEl.SetAttribute("IsNeedQianZhang", "0");
            pTBFileTenderElement.AppendChild(rXmlEl);

            iXah++;
            rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
            rXmlEl.SetAttribute("Xh", iXah.ToString());
            rXmlEl.SetAttribute("FileName", "技术标封面");
            rXmlEl.SetAttribute("FileLx", "7");
            rXmlEl.SetAttribute("FileBase64", "");
            rXmlEl.SetAttribute("FileCatalog", "3.1");
            rXmlEl.SetAttribute("DisplayType", "1");
            rXmlEl.SetAttribute("IsNeedQianZhang", "0");
            pTBFileTenderElement.AppendChild(rXmlEl);

            iXah = iXah + 1;
            // indexXh is reset again so the two optional technical rows pack from 3.2 after the
            // 3.1 cover: 项目管理组织方案 becomes 3.2 when 设计文件 is off and 3.3 when it is on.
            indexXh = 2;
            if (0 == GetBiaoShuValue("构成投标文件的材料技术标设计文件").CompareTo("1"))
            {
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "设计文件");
                rXmlEl.SetAttribute("FileLx", "7");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", string.Format("3.{0}", indexXh.ToString()));
                rXmlEl.SetAttribute("DisplayType", "1");
                rXmlEl.SetAttribute("IsNeedQianZhang", "0");
                pTBFileTenderElement.AppendChild(rXmlEl);

                iXah = iXah + 1;
                indexXh = indexXh + 1;
            }

            if (0 == GetBiaoShuValue("构成投标文件的材料技术标项目管理组织方案").CompareTo("1"))
            {
                rXmlEl = pDoc.CreateElement("", "TBFileMx", "");
                rXmlEl.SetAttribute("Xh", iXah.ToString());
                rXmlEl.SetAttribute("FileName", "项目管理组织方案");
                rXmlEl.SetAttribute("FileLx", "7");
                rXmlEl.SetAttribute("FileBase64", "");
                rXmlEl.SetAttribute("FileCatalog", string.Format("3.{0}", indexXh.ToString()));
                rXmlEl.SetAttribute("DisplayType", "1");
                rXmlEl.SetAttribute("IsNeedQianZhang", "0");
                pTBFileTenderElement.AppendChild(rXmlEl);

                iXah = iXah + 1;
            }
            // Child order in the returned element matches Xh order, because each row is appended
            // directly after its Xh is set.
            return pTBFileTenderElement;
        }

        /// <summary>
        /// 生成[暗标设置]
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement getPBBFSetElement(XmlDocument pDoc)
        {
            // Builds one PBBFSet element. Only TechAB and IsAllowZGYS depend on GetBiaoShuValue;
            // every other attribute is a constant string.
            XmlElement pPBBFSetElement = pDoc.CreateElement("", "PBBFSet", "");

            string isTechAB = "";
            // TechAB becomes "0" only when the looked-up text is exactly 不采用 under the ordinal ==
            // comparison; any other value, including an empty string, makes it "1".
            if (GetBiaoShuValue("实施方案暗标编制要求") == "不采用")
            {
                isTechAB = "0";
            }
            else
            {
                isTechAB = "1";
            }

            pPBBFSetElement.SetAttribute("PBBFCode", "QGCDZHF");//标书编号
            // The looked-up text is copied unchanged, with no mapping to "0" or "1", so the
            // attribute holds whatever is stored under 资格审查方式.
            pPBBFSetElement.SetAttribute("IsAllowZGYS", GetBiaoShuValue("资格审查方式"));//是否开启资格预审

            pPBBFSetElement.SetAttribute("TechAB", isTechAB);//技术标是否暗标

            pPBBFSetElement.SetAttribute("EconPFLX", "3");//经济标评分类型
            pPBBFSetElement.SetAttribute("TechPFLX", "1");//技术标评分类型

            pPBBFSetElement.SetAttribute("ZHPFLX", "1");//综合评分类型
            pPBBFSetElement.SetAttribute("QTPFLX", "1");//其他评分类型
            pPBBFSetElement.SetAttribute("PWS", "0");//保留小数点后有效位数：0为除外
            pPBBFSetElement.SetAttribute("EconomicPWS", "0");//经济标：保留小数点后有效位数：0为除外
            pPBBFSetElement.SetAttribute("ZhPWS", "0");//综合标：保留小数点后有效位数：0为除外
            pPBBFSetElement.SetAttribute("QTPWS", "0");//其他：保留小数点后有效位数：0为除外

            pPBBFSetElement.SetAttribute("TechPassRate", "0");//技术标商务标最低中标偏离率（％）
            pPBBFSetElement.SetAttribute("TechAllPassRate", "0");//技术标商务标最高中标偏离率（％）
            pPBBFSetElement.SetAttribute("TechPassPoint", "0");//技术标最低得分要求
            pPBBFSetElement.SetAttribute("ZiGeYsPassPoint", "0");//资格审查资料最低得分要求
            pPBBFSetElement.SetAttribute("IsDaFenPanDingPass", "0");//是否需大分判定
            pPBBFSetElement.SetAttribute("bIsNeedShuangXinFeng", "0");//是否需要设置双信封

            pPBBFSetElement.SetAttribute("Remark", "0");//文件设置说明
            return pPBBFSetElement;
        }
        #endregion [可选，可无]文件设置

        #region 评标规则，不用考虑动态调整 暂时不用的

        /// <summary>
        /// 生成[ 形式性评审标准]
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement GetYSXingShiCheckElement(XmlDocument pDoc)
        {
            // Builds the five-row formal-review list under a CBPS element with PSType 4. Nothing
            // here is looked up, so every call produces the same content.
            XmlElement pYSXingShiCheckElement = pDoc.CreateElement("", "CBPS", "");
            pYSXingShiCheckElement.SetAttribute("PSType", "4");

            // itemXh numbers the CBPSMX rows 1 to 5 in append order. Each block sets Xh, bumps the
            // counter, then appends, so inserting a block shifts the Xh of every row after it.
            int itemXh = 1;
            XmlElement itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "投标人名称");
            itemXmlEl.SetAttribute("PSBZ", "与营业执照、资质证书、安全生产许可证一致");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            // PFDMapUrl 1.1 is the same text as the FileCatalog of the 商务标封面 row built in
            // getTBFileTenderElement.
            itemXmlEl.SetAttribute("PFDMapUrl", "1.1");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXingShiCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "投标文件的数据电文");
            itemXmlEl.SetAttribute("PSBZ", "“e路阳光”可接受的数据电文格式，数字证书认证符合要求");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            // This row's PFDMapUrl is the literal SJDW rather than a catalog number.
            itemXmlEl.SetAttribute("PFDMapUrl", "SJDW");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXingShiCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "联合体投标人");
            itemXmlEl.SetAttribute("PSBZ", "提交联合体协议书，并明确联合体牵头人");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            // This row and the two after it use PFDMapUrl "0". For the same rows,
            // GetHSXingShiCheckElement uses 1.3 for 联合体投标人 and an empty string for the other two.
            itemXmlEl.SetAttribute("PFDMapUrl", "0");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXingShiCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "暗标");
            itemXmlEl.SetAttribute("PSBZ", "符合招标文件第二章有关暗标的编制要求");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "0");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXingShiCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "报价唯一");
            itemXmlEl.SetAttribute("PSBZ", "只能有一个投标文件及有效报价（招标文件要求提交备选投标的除外）");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "0");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXingShiCheckElement.AppendChild(itemXmlEl);

            return pYSXingShiCheckElement;
        }

        /// <summary>
        /// 生成[ 响应性评审标准]
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement getYSXiangYingXingCheckElement(XmlDocument pDoc)
        {
            // Builds the responsiveness list: a CBPS element with PSType 6 and seven CBPSMX rows
            // numbered 1 to 7. All rows have PingFenMethod 1, IsMustPass 1 and an empty PFDMapUrl.
            XmlElement pYSXiangYingXingCheckElement = pDoc.CreateElement("", "CBPS", "");
            pYSXiangYingXingCheckElement.SetAttribute("PSType", "6");

            int itemXh = 1;
            XmlElement itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "服务范围");
            itemXmlEl.SetAttribute("PSBZ", "符合第二章“投标人须知”第1.3.1项规定");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXiangYingXingCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "服务期限");
            itemXmlEl.SetAttribute("PSBZ", "符合第二章“投标人须知”第1.3.2项规定");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXiangYingXingCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "投标报价");
            itemXmlEl.SetAttribute("PSBZ", "符合第二章“投标人须知”第3.2项规定");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXiangYingXingCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "投标有效期");
            // This is the only looked-up value in the review lists. The stored validity period
            // gets the 天 suffix, so a stored 90 yields 90天 and an empty value yields just 天.
            itemXmlEl.SetAttribute("PSBZ", string.Format("{0}天", GetBiaoShuValue("投标有效期")));
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXiangYingXingCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "投标保证金");
            itemXmlEl.SetAttribute("PSBZ", "符合第二章“投标人须知”第3.4.1项规定");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXiangYingXingCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "权利义务");
            itemXmlEl.SetAttribute("PSBZ", "符合第四章“合同条款及格式”规定");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXiangYingXingCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "其他");
            itemXmlEl.SetAttribute("PSBZ", "无本章“评标办法”第3.2.2条所列情形");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pYSXiangYingXingCheckElement.AppendChild(itemXmlEl);

            return pYSXiangYingXingCheckElement;
        }

        /// <summary>
        /// 生成[商务标形式性评审]
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement GetHSXingShiCheckElement(XmlDocument pDoc)
        {
            // Emits the same five criteria, PSBZ texts and PSType 4 as GetYSXingShiCheckElement;
            // only the PFDMapUrl values differ. The two lists are separate copies, so editing one
            // does not change the other.
            XmlElement pHSXingShiCheckElement = pDoc.CreateElement("", "CBPS", "");
            pHSXingShiCheckElement.SetAttribute("PSType", "4");

            int itemXh = 1;
            XmlElement itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "投标人名称");
            itemXmlEl.SetAttribute("PSBZ", "与营业执照、资质证书、安全生产许可证一致");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "1.1");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSXingShiCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "投标文件的数据电文");
            itemXmlEl.SetAttribute("PSBZ", "“e路阳光”可接受的数据电文格式，数字证书认证符合要求");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "SJDW");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSXingShiCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "联合体投标人");
            itemXmlEl.SetAttribute("PSBZ", "提交联合体协议书，并明确联合体牵头人");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            // 1.3 is the FileCatalog that getTBFileTenderElement gives to 投标函附录, a row it emits
            // only when the 投标函及投标函附录 switch is "1".
            itemXmlEl.SetAttribute("PFDMapUrl", "1.3");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSXingShiCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "暗标");
            itemXmlEl.SetAttribute("PSBZ", "符合招标文件第二章有关暗标的编制要求");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSXingShiCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "报价唯一");
            itemXmlEl.SetAttribute("PSBZ", "只能有一个投标文件及有效报价（招标文件要求提交备选投标的除外）");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSXingShiCheckElement.AppendChild(itemXmlEl);

            return pHSXingShiCheckElement;
        }

        /// <summary>
        /// 生成[商务标 资格性评审]
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement GetHSZiGeCheckElement(XmlDocument pDoc)
        {
            // Builds the qualification list: a CBPS element with PSType 5 and seven CBPSMX rows
            // numbered 1 to 7, all with fixed texts.
            XmlElement pHSZiGeCheckElement = pDoc.CreateElement("", "CBPS", "");
            pHSZiGeCheckElement.SetAttribute("PSType", "5");

            int itemXh = 1;

            XmlElement itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "营业执照");
            itemXmlEl.SetAttribute("PSBZ", "具备有效的营业执照");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSZiGeCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "资质等级");
            itemXmlEl.SetAttribute("PSBZ", "符合第二章“投标人须知”第1.4.1项规定");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSZiGeCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            // Several PSYS values in this list end with a space, and SetAttribute writes that
            // space into the attribute text as it stands.
            itemXmlEl.SetAttribute("PSYS", "项目负责人 ");
            itemXmlEl.SetAttribute("PSBZ", "符合第二章“投标人须知”第1.4.1项规定");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSZiGeCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "联合体投标人 ");
            itemXmlEl.SetAttribute("PSBZ", "符合第二章“投标人须知”第1.4.2项规定");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSZiGeCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "业绩要求 ");
            itemXmlEl.SetAttribute("PSBZ", "符合第二章“投标人须知”第1.4.1项规定");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            // 1.11 is the same text as the literal FileCatalog of 资格审查资料, which
            // getTBFileTenderElement appends regardless of any switch.
            itemXmlEl.SetAttribute("PFDMapUrl", "1.11");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSZiGeCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "信誉要求 ");
            itemXmlEl.SetAttribute("PSBZ", "符合第二章“投标人须知”第1.4.1项规定");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSZiGeCheckElement.AppendChild(itemXmlEl);

            itemXmlEl = pDoc.CreateElement("", "CBPSMX", "");
            itemXmlEl.SetAttribute("Xh", itemXh.ToString());
            itemXmlEl.SetAttribute("PSYS", "其他要求 ");
            itemXmlEl.SetAttribute("PSBZ", "符合第二章“投标人须知”第1.4.1项规定");
            itemXmlEl.SetAttribute("PingFenMethod", "1");
            itemXmlEl.SetAttribute("IsMustPass", "1");
            itemXmlEl.SetAttribute("PFDMapUrl", "");
            itemXmlEl.SetAttribute("PFDMapDesp", "");
            itemXh = itemXh + 1;
            pHSZiGeCheckElement.AppendChild(itemXmlEl);

            return pHSZiGeCheckElement;
        }

        #endregion 评标规则，不用考虑动态调整 暂时不用的
    }
}
