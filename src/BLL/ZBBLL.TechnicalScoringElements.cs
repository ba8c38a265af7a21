/*
 * Builds the technical scoring part of an XML evaluation document by turning stored bid settings
 * into a flat run of TechCS elements under a parent element that the caller supplies. One header
 * element is written first. Each scoring section is then read as a JSON string through
 * GetBiaoShuValue, turned into a DataTable by GetJLFASelectDataTableFromJson, and written out one
 * element per row. Two sections are always written; each later section is written only when its
 * tick flag reads "1". A single counter numbers every row across all sections, so the order of the
 * blocks fixes each item's serial number. Rows whose scoring method is 3 or 4 have their score
 * range and grade text rebuilt from per-grade columns.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using System.Windows;
using System.Web;
using System.Xml;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using System.Diagnostics.Eventing.Reader;
using System.Management;
using System.Data.SqlClient;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using static ZBTools.BLL.ZBBLL;
using System.Runtime.Remoting.Contexts;
using DevExpress.XtraBars;

namespace ZBTools.BLL
{
    partial class ZBBLL
    {
         /// <summary>
         /// Appends TechCS children to pTechEs and returns that same element. pTechEs is never
         /// reassigned, so the ref argument and the return value refer to one node. pTechEs must
         /// belong to pDoc, because every child is made with pDoc.CreateElement and
         /// XmlNode.AppendChild throws ArgumentException for a node created by another document.
         /// Calling the method twice on the same parent appends a second full set of children
         /// instead of replacing the first.
         /// </summary>
         private XmlElement getTechCSElement(XmlDocument pDoc, ref XmlElement pTechEs)
        {
            // Holds the raw JSON text of whichever section is being read. It is overwritten right
            // before each conversion and has no meaning between sections.
            string pzbzq = "";
            // Starts as an empty placeholder. Each section replaces it with the table built from
            // that section's JSON, so rows from one section never carry into the next.
            DataTable dtpz = new DataTable("json");
            // The one serial counter for the whole method. The header uses its starting value 1
            // without advancing it, so the first scored row becomes "1.1". Each appended row then
            // adds one, which keeps numbers unique and gap-free across all sections. For example,
            // three outline rows give 1.1 to 1.3, and two organisation rows after them give 1.4
            // and 1.5.
            int index = 1;//起始索引
            // Header element with serial "1". The same variable is reused for every row element
            // below; this is harmless because each earlier element has already been appended to
            // pTechEs when the variable is reassigned.
            XmlElement pTechEs1 = pDoc.CreateElement("", "TechCS", "");
            pTechEs1.SetAttribute("Xh", index.ToString());
            // The header's title is a fixed literal and does not come from any stored setting,
            // unlike the titles of the rows below.
            pTechEs1.SetAttribute("Psys", "全过程工程咨询服务实施方案（含项目总负责人答辩）");
            // The header's Psbz is a single space rather than an empty string. Row elements
            // instead carry whatever Psbz text their source row holds.
            pTechEs1.SetAttribute("Psbz", " ");
            // The header's upper bound comes from the stored technical total. A null or empty
            // value becomes "0"; any other text, numeric or not, is copied unchanged. The setting
            // is fetched twice, once for the test and once for the value.
            pTechEs1.SetAttribute("MaxDF", string.IsNullOrEmpty(GetBiaoShuValue("评分标准技术标总分")) ? "0" : GetBiaoShuValue("评分标准技术标总分")); //评分区间最大值
            // The header's lower bound is always "0", no matter what the rows below hold.
            pTechEs1.SetAttribute("MinDF", "0");//评分区间最小值
            // The header gets TechPWS "0" and, on the next line, PingFenMethod "0". Every row
            // below gets TechPWS "4" and its own method from the source data, so these two
            // attributes differ between the header and the scored rows.
            pTechEs1.SetAttribute("TechPWS", "0");
            pTechEs1.SetAttribute("PingFenMethod", "0");
            pTechEs1.SetAttribute("PFDMapUrl", "");
            // IsMustPass is "0" here and on every row this method writes. The map URL, map
            // description and grade text are left empty on the header.
            pTechEs1.SetAttribute("IsMustPass", "0");
            pTechEs1.SetAttribute("PFDDangCi", "");
            pTechEs1.SetAttribute("PFDMapDesp", "");
            // The header is appended before any row, so it is always the first TechCS child, even
            // when every section yields no rows at all.
            pTechEs.AppendChild(pTechEs1);
            // The first two sections are read with no condition; only the later sections check a
            // tick flag first.
            pzbzq = GetBiaoShuValue("评分标准全过程工程咨询服务总纲评价评分标准");
            // The rows of the returned table are read by column name. The table must therefore
            // contain Psys, Psbz, MaxDF, MinDF and PingFenMethod, because the DataRow indexer
            // throws ArgumentException for a missing column. A table with zero rows adds nothing
            // and leaves the counter unchanged.
            dtpz = GetJLFASelectDataTableFromJson(pzbzq);
            // Rows are written in table order, so the order of the JSON entries sets the serial
            // numbers within this section.
            for (int i = 0; i < dtpz.Rows.Count; i++)
            {
                // The serial is formatted from the shared counter before the element is built. The
                // counter is advanced only at the end of the loop body, after the append, so the
                // element always carries the number it was formatted with.
                string pzbxh = string.Format("1.{0}", index.ToString());
                // Calling ToString on a DBNull cell yields an empty string. A null field in the
                // JSON therefore becomes an empty attribute value instead of raising an error.
                string psys = dtpz.Rows[i]["Psys"].ToString();
                string psbz = dtpz.Rows[i]["Psbz"].ToString();
                // These two bounds are written as they stand unless the scoring method below
                // recalculates them.
                string maxdf = dtpz.Rows[i]["MaxDF"].ToString();
                string mindf = dtpz.Rows[i]["MinDF"].ToString();
                // The method code is compared as text. Only the exact strings "3" and "4" trigger
                // a rebuild; values such as " 3" or "3.0" fall through and are written unchanged.
                string pingfenmethod = dtpz.Rows[i]["PingFenMethod"].ToString();
                // The grade text stays empty for any method other than 3 and 4, and that empty
                // string is still written as the PFDDangCi attribute.
                string pfddangci = "";
                switch (pingfenmethod)
                {
                    // Method 3 carries a single ceiling for each grade: excellent, good, fair and
                    // poor.
                    case "3":
                        {
                            // These grade columns are read only inside this branch, so they need
                            // to exist only when a row uses method 3. An empty or null cell
                            // becomes "0", so the grade text never shows a blank bound.
                            string youfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouFen"].ToString()) ? "0" : dtpz.Rows[i]["YouFen"].ToString();
                            string liangfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangFen"].ToString();
                            string zhongfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongFen"].ToString();
                            string chafen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaFen"].ToString();
                            // For method 3 the row's own MaxDF and MinDF are discarded. The
                            // ceiling of the top grade becomes the maximum, and the minimum is
                            // forced to "0".
                            maxdf = youfen;
                            mindf = "0";
                            // Worked example: YouFen 10, LiangFen 8, ZhongFen 6 and an empty
                            // ChaFen give MaxDF "10", MinDF "0" and the text
                            // 优(~10);良(~8);中(~6);差(~0);无(~0). Each grade lists only its upper
                            // bound, and the closing 无 grade is always zero.
                            pfddangci = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                            break;
                        }
                    // Method 4 gives each of the four grades its own lower and upper bound.
                    case "4":
                        {
                            // As with method 3, these eight columns are read only for method-4
                            // rows, and each empty cell defaults to "0".
                            string youmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMaxFen"].ToString();
                            string youminfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMinFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMinFen"].ToString();
                            string liangmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMaxFen"].ToString();
                            string liangminfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMinFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMinFen"].ToString();
                            string zhongmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMaxFen"].ToString();
                            string zhongminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMinFen"].ToString();
                            string chamaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMaxFen"].ToString();
                            string chaminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMinFen"].ToString();
                            // Only the maximum is replaced, by the top grade's upper bound. Unlike
                            // method 3, the row's own MinDF is kept exactly as it came from the
                            // data.
                            maxdf = youmaxfen;
                            // Each grade prints as lower~upper, in the order excellent, good,
                            // fair, poor, followed by a fixed 无(0~0). Example: bounds 8–10, 6–8,
                            // 4–6 and 0–4 give 优(8~10);良(6~8);中(4~6);差(0~4);无(0~0) and MaxDF "10",
                            // with MinDF left at the row's value.
                            pfddangci = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youminfen, youmaxfen, liangminfen, liangmaxfen, zhongminfen, zhongmaxfen, chaminfen, chamaxfen);
                            break;
                        }
                    // Any other method code, including an empty one, keeps the row's MaxDF and
                    // MinDF and leaves the grade text empty.
                    default:
                        break;
                }
                // A fresh element is created for each row. CreateElement only creates it; the
                // element does not enter the tree until AppendChild runs below.
                pTechEs1 = pDoc.CreateElement("", "TechCS", "");
                pTechEs1.SetAttribute("Xh", pzbxh);
                pTechEs1.SetAttribute("Psys", psys);
                pTechEs1.SetAttribute("Psbz", psbz);
                pTechEs1.SetAttribute("MinDF", mindf);
                pTechEs1.SetAttribute("MaxDF", maxdf); //评分区间最大值
                // Every row gets TechPWS "4", whatever its section or method, unlike the header's
                // "0".
                pTechEs1.SetAttribute("TechPWS", "4");
                pTechEs1.SetAttribute("PingFenMethod", pingfenmethod); //评分方法
                pTechEs1.SetAttribute("PFDMapUrl", "");
                pTechEs1.SetAttribute("IsMustPass", "0");
                // Holds the grade text built in the switch, or an empty string for methods that
                // have no grades.
                pTechEs1.SetAttribute("PFDDangCi", pfddangci);
                pTechEs1.SetAttribute("PFDMapDesp", "");
                // Rows are appended as siblings of the header, not nested inside it; only the
                // "1.n" serial ties them to item 1.
                pTechEs.AppendChild(pTechEs1);
                // Advancing the counter here, after the append, keeps numbering continuous into
                // the next section's loop.
                index++;
            }
            // The second section, also read with no condition. It reuses the same string and table
            // variables, replacing the first section's content.
            pzbzq = GetBiaoShuValue("评分标准全过程工程咨询服务组织方案评分标准");
            dtpz = GetJLFASelectDataTableFromJson(pzbzq);
            // Same per-row handling as the first section. Numbering carries on from where the
            // first section stopped: after rows 1.1 to 1.3, the first row here is 1.4.
            for (int i = 0; i < dtpz.Rows.Count; i++)
            {
                string pzbxh = string.Format("1.{0}", index.ToString());
                string psys = dtpz.Rows[i]["Psys"].ToString();
                string psbz = dtpz.Rows[i]["Psbz"].ToString();
                string maxdf = dtpz.Rows[i]["MaxDF"].ToString();
                string mindf = dtpz.Rows[i]["MinDF"].ToString();
                string pingfenmethod = dtpz.Rows[i]["PingFenMethod"].ToString();
                string pfddangci = "";
                switch (pingfenmethod)
                {
                    case "3":
                        {
                            string youfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouFen"].ToString()) ? "0" : dtpz.Rows[i]["YouFen"].ToString();
                            string liangfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangFen"].ToString();
                            string zhongfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongFen"].ToString();
                            string chafen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaFen"].ToString();
                            // Same method-3 rule as above: the row's MinDF is overwritten with "0"
                            // even when the source supplies a different value.
                            maxdf = youfen;
                            mindf = "0";
                            pfddangci = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                            break;
                        }
                    case "4":
                        {
                            string youmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMaxFen"].ToString();
                            string youminfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMinFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMinFen"].ToString();
                            string liangmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMaxFen"].ToString();
                            string liangminfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMinFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMinFen"].ToString();
                            string zhongmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMaxFen"].ToString();
                            string zhongminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMinFen"].ToString();
                            string chamaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMaxFen"].ToString();
                            string chaminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMinFen"].ToString();
                            // For method 4 the maximum again follows the top grade's upper bound,
                            // so a MaxDF column value that differs from YouMaxFen is not written.
                            maxdf = youmaxfen;
                            pfddangci = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youminfen, youmaxfen, liangminfen, liangmaxfen, zhongminfen, zhongmaxfen, chaminfen, chamaxfen);
                            break;
                        }
                    default:
                        break;
                }
                // Built the same way as in the first section. A change to the attribute set has to
                // be repeated in every section's copy of this block if all TechCS rows are to stay
                // alike.
                pTechEs1 = pDoc.CreateElement("", "TechCS", "");
                pTechEs1.SetAttribute("Xh", pzbxh);
                pTechEs1.SetAttribute("Psys", psys);
                pTechEs1.SetAttribute("Psbz", psbz);
                pTechEs1.SetAttribute("MinDF", mindf);
                pTechEs1.SetAttribute("MaxDF", maxdf); //评分区间最大值
                pTechEs1.SetAttribute("TechPWS", "4");
                pTechEs1.SetAttribute("PingFenMethod", pingfenmethod); //评分方法
                pTechEs1.SetAttribute("PFDMapUrl", "");
                pTechEs1.SetAttribute("IsMustPass", "0");
                pTechEs1.SetAttribute("PFDDangCi", pfddangci);
                pTechEs1.SetAttribute("PFDMapDesp", "");
                pTechEs.AppendChild(pTechEs1);
                // The counter moves on, so the optional sections below continue the same sequence.
                index++;
            }
            //添加项目策划评分标准
            if (GetBiaoShuValue("评分标准技术部分项目策划勾选").CompareTo("1") == 0)
            {
                // Reached only when the flag read just above compares equal to "1" as a string;
                // any other text, including an empty string, skips the section. A skipped section
                // reads no JSON, writes no rows and leaves the counter alone, so the next included
                // section carries on with no gap in the numbers.
                pzbzq = GetBiaoShuValue("评分标准项目策划评分标准");
                dtpz = GetJLFASelectDataTableFromJson(pzbzq);
                // An included section whose table has no rows also leaves no trace in the output;
                // the rows here are numbered from wherever the counter stands.
                for (int i = 0; i < dtpz.Rows.Count; i++)
                {
                    string pzbxh = string.Format("1.{0}", index.ToString());
                    string psys = dtpz.Rows[i]["Psys"].ToString();
                    string psbz = dtpz.Rows[i]["Psbz"].ToString();
                    string maxdf = dtpz.Rows[i]["MaxDF"].ToString();
                    string mindf = dtpz.Rows[i]["MinDF"].ToString();
                    string pingfenmethod = dtpz.Rows[i]["PingFenMethod"].ToString();
                    string pfddangci = "";
                    switch (pingfenmethod)
                    {
                        case "3":
                            {
                                string youfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouFen"].ToString()) ? "0" : dtpz.Rows[i]["YouFen"].ToString();
                                string liangfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangFen"].ToString();
                                string zhongfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongFen"].ToString();
                                string chafen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaFen"].ToString();
                                maxdf = youfen;
                                // As in every method-3 branch, the minimum is forced to zero so
                                // the score range runs from 0 to the excellent ceiling.
                                mindf = "0";
                                pfddangci = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                                break;
                            }
                        case "4":
                            {
                                string youmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMaxFen"].ToString();
                                string youminfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMinFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMinFen"].ToString();
                                string liangmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMaxFen"].ToString();
                                string liangminfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMinFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMinFen"].ToString();
                                string zhongmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMaxFen"].ToString();
                                string zhongminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMinFen"].ToString();
                                string chamaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMaxFen"].ToString();
                                string chaminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMinFen"].ToString();
                                maxdf = youmaxfen;
                                // Missing bounds were already turned into "0" above, so a method-4
                                // row with no poor-grade data prints 差(0~0).
                                pfddangci = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youminfen, youmaxfen, liangminfen, liangmaxfen, zhongminfen, zhongmaxfen, chaminfen, chamaxfen);
                                break;
                            }
                        default:
                            break;
                    }
                    pTechEs1 = pDoc.CreateElement("", "TechCS", "");
                    pTechEs1.SetAttribute("Xh", pzbxh);
                    pTechEs1.SetAttribute("Psys", psys);
                    pTechEs1.SetAttribute("Psbz", psbz);
                    pTechEs1.SetAttribute("MinDF", mindf);
                    pTechEs1.SetAttribute("MaxDF", maxdf); //评分区间最大值
                    pTechEs1.SetAttribute("TechPWS", "4");
                    pTechEs1.SetAttribute("PingFenMethod", pingfenmethod); //评分方法
                    pTechEs1.SetAttribute("PFDMapUrl", "");
                    pTechEs1.SetAttribute("IsMustPass", "0");
                    pTechEs1.SetAttribute("PFDDangCi", pfddangci);
                    pTechEs1.SetAttribute("PFDMapDesp", "");
                    pTechEs.AppendChild(pTechEs1);
                    index++;
                }
            }
            //添加工程招标代理评分标准
            if (GetBiaoShuValue("评分标准技术部分工程招标代理勾选").CompareTo("1") == 0)
            {
                // This section's JSON is fetched only after its flag check passes. It must follow
                // the same column layout as every other section, because the row code below reads
                // the same column names.
                pzbzq = GetBiaoShuValue("评分标准招标代理评分标准");
                dtpz = GetJLFASelectDataTableFromJson(pzbzq);
                for (int i = 0; i < dtpz.Rows.Count; i++)
                {
                    // Serials from this section continue the shared sequence. If the fixed
                    // sections produced 1.1 to 1.5 and planning added 1.6, the first row here is
                    // 1.7.
                    string pzbxh = string.Format("1.{0}", index.ToString());
                    string psys = dtpz.Rows[i]["Psys"].ToString();
                    string psbz = dtpz.Rows[i]["Psbz"].ToString();
                    string maxdf = dtpz.Rows[i]["MaxDF"].ToString();
                    string mindf = dtpz.Rows[i]["MinDF"].ToString();
                    string pingfenmethod = dtpz.Rows[i]["PingFenMethod"].ToString();
                    string pfddangci = "";
                    switch (pingfenmethod)
                    {
                        case "3":
                            {
                                string youfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouFen"].ToString()) ? "0" : dtpz.Rows[i]["YouFen"].ToString();
                                string liangfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangFen"].ToString();
                                string zhongfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongFen"].ToString();
                                string chafen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaFen"].ToString();
                                // A method-3 row in this section also has its MaxDF taken from
                                // YouFen, whatever its own MaxDF cell held.
                                maxdf = youfen;
                                mindf = "0";
                                pfddangci = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                                break;
                            }
                        case "4":
                            {
                                string youmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMaxFen"].ToString();
                                string youminfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMinFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMinFen"].ToString();
                                string liangmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMaxFen"].ToString();
                                string liangminfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMinFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMinFen"].ToString();
                                string zhongmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMaxFen"].ToString();
                                string zhongminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMinFen"].ToString();
                                string chamaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMaxFen"].ToString();
                                string chaminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMinFen"].ToString();
                                // The top grade's upper bound becomes MaxDF here as well; the
                                // lower bounds appear only inside the grade text.
                                maxdf = youmaxfen;
                                pfddangci = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youminfen, youmaxfen, liangminfen, liangmaxfen, zhongminfen, zhongmaxfen, chaminfen, chamaxfen);
                                break;
                            }
                        default:
                            break;
                    }
                    pTechEs1 = pDoc.CreateElement("", "TechCS", "");
                    pTechEs1.SetAttribute("Xh", pzbxh);
                    pTechEs1.SetAttribute("Psys", psys);
                    pTechEs1.SetAttribute("Psbz", psbz);
                    pTechEs1.SetAttribute("MinDF", mindf);
                    pTechEs1.SetAttribute("MaxDF", maxdf); //评分区间最大值
                    pTechEs1.SetAttribute("TechPWS", "4");
                    pTechEs1.SetAttribute("PingFenMethod", pingfenmethod); //评分方法
                    pTechEs1.SetAttribute("PFDMapUrl", "");
                    pTechEs1.SetAttribute("IsMustPass", "0");
                    pTechEs1.SetAttribute("PFDDangCi", pfddangci);
                    pTechEs1.SetAttribute("PFDMapDesp", "");
                    // Appended after all earlier sections' rows, so document order matches serial
                    // order.
                    pTechEs.AppendChild(pTechEs1);
                    index++;
                }
            }
            //添加工程设计评分标准
            if (GetBiaoShuValue("评分标准技术部分工程设计勾选").CompareTo("1") == 0)
            {
                // Handled like the sections above: fetch the JSON, convert it to a table, then
                // write one TechCS per row.
                pzbzq = GetBiaoShuValue("评分标准工程设计评分标准");
                dtpz = GetJLFASelectDataTableFromJson(pzbzq);
                for (int i = 0; i < dtpz.Rows.Count; i++)
                {
                    string pzbxh = string.Format("1.{0}", index.ToString());
                    string psys = dtpz.Rows[i]["Psys"].ToString();
                    string psbz = dtpz.Rows[i]["Psbz"].ToString();
                    string maxdf = dtpz.Rows[i]["MaxDF"].ToString();
                    string mindf = dtpz.Rows[i]["MinDF"].ToString();
                    string pingfenmethod = dtpz.Rows[i]["PingFenMethod"].ToString();
                    string pfddangci = "";
                    // This switch has no default branch. A method other than 3 or 4 still leaves
                    // maxdf, mindf and the empty grade text as they were, which matches what the
                    // sections with a default branch do.
                    switch (pingfenmethod)
                    {
                        case "3":
                            {
                                string youfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouFen"].ToString()) ? "0" : dtpz.Rows[i]["YouFen"].ToString();
                                string liangfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangFen"].ToString();
                                string zhongfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongFen"].ToString();
                                string chafen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaFen"].ToString();
                                maxdf = youfen;
                                mindf = "0";
                                // Method-3 grade text for this section, following the same
                                // ~ceiling pattern with the 无 grade fixed at zero.
                                pfddangci = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                                break;
                            }
                        case "4":
                            {
                                string youmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMaxFen"].ToString();
                                string youminfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMinFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMinFen"].ToString();
                                string liangmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMaxFen"].ToString();
                                string liangminfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMinFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMinFen"].ToString();
                                string zhongmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMaxFen"].ToString();
                                string zhongminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMinFen"].ToString();
                                string chamaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMaxFen"].ToString();
                                string chaminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMinFen"].ToString();
                                maxdf = youmaxfen;
                                // Method-4 grade text for this section, with each grade shown as
                                // lower~upper.
                                pfddangci = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youminfen, youmaxfen, liangminfen, liangmaxfen, zhongminfen, zhongmaxfen, chaminfen, chamaxfen);
                                break;
                            }
                    }
                    pTechEs1 = pDoc.CreateElement("", "TechCS", "");
                    pTechEs1.SetAttribute("Xh", pzbxh);
                    pTechEs1.SetAttribute("Psys", psys);
                    pTechEs1.SetAttribute("Psbz", psbz);
                    pTechEs1.SetAttribute("MinDF", mindf);
                    pTechEs1.SetAttribute("MaxDF", maxdf); //评分区间最大值
                    pTechEs1.SetAttribute("TechPWS", "4");
                    pTechEs1.SetAttribute("PingFenMethod", pingfenmethod); //评分方法
                    pTechEs1.SetAttribute("PFDMapUrl", "");
                    pTechEs1.SetAttribute("IsMustPass", "0");
                    pTechEs1.SetAttribute("PFDDangCi", pfddangci);
                    pTechEs1.SetAttribute("PFDMapDesp", "");
                    pTechEs.AppendChild(pTechEs1);
                    // The counter keeps running, so the number a later section starts from depends
                    // on which earlier flags were on.
                    index++;
                }
            }
            //添加工程监理评分标准
            if (GetBiaoShuValue("评分标准技术部分工程监理勾选").CompareTo("1") == 0)
            {
                // Numbering example: if the fixed sections gave 1.1 to 1.5, planning was off,
                // tendering agency gave 1.6 and 1.7, and design gave 1.8, then this section's
                // first row is 1.9.
                pzbzq = GetBiaoShuValue("评分标准工程监理评分标准");
                dtpz = GetJLFASelectDataTableFromJson(pzbzq);
                for (int i = 0; i < dtpz.Rows.Count; i++)
                {
                    string pzbxh = string.Format("1.{0}", index.ToString());
                    string psys = dtpz.Rows[i]["Psys"].ToString();
                    string psbz = dtpz.Rows[i]["Psbz"].ToString();
                    string maxdf = dtpz.Rows[i]["MaxDF"].ToString();
                    string mindf = dtpz.Rows[i]["MinDF"].ToString();
                    string pingfenmethod = dtpz.Rows[i]["PingFenMethod"].ToString();
                    string pfddangci = "";
                    // Like the design section, this switch has no default branch. Unmatched method
                    // codes pass straight through with the row's own bounds and an empty grade
                    // text.
                    switch (pingfenmethod)
                    {
                        case "3":
                            {
                                string youfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouFen"].ToString()) ? "0" : dtpz.Rows[i]["YouFen"].ToString();
                                string liangfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangFen"].ToString();
                                string zhongfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongFen"].ToString();
                                string chafen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaFen"].ToString();
                                maxdf = youfen;
                                mindf = "0";
                                pfddangci = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                                break;
                            }
                        case "4":
                            {
                                string youmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMaxFen"].ToString();
                                string youminfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMinFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMinFen"].ToString();
                                string liangmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMaxFen"].ToString();
                                string liangminfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMinFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMinFen"].ToString();
                                string zhongmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMaxFen"].ToString();
                                string zhongminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMinFen"].ToString();
                                string chamaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMaxFen"].ToString();
                                string chaminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMinFen"].ToString();
                                maxdf = youmaxfen;
                                // Only the excellent maximum feeds MaxDF; the other grades' bounds
                                // are kept solely in PFDDangCi.
                                pfddangci = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youminfen, youmaxfen, liangminfen, liangmaxfen, zhongminfen, zhongmaxfen, chaminfen, chamaxfen);
                                break;
                            }
                    }
                    pTechEs1 = pDoc.CreateElement("", "TechCS", "");
                    pTechEs1.SetAttribute("Xh", pzbxh);
                    pTechEs1.SetAttribute("Psys", psys);
                    pTechEs1.SetAttribute("Psbz", psbz);
                    pTechEs1.SetAttribute("MinDF", mindf);
                    pTechEs1.SetAttribute("MaxDF", maxdf); //评分区间最大值
                    pTechEs1.SetAttribute("TechPWS", "4");
                    pTechEs1.SetAttribute("PingFenMethod", pingfenmethod); //评分方法
                    pTechEs1.SetAttribute("PFDMapUrl", "");
                    pTechEs1.SetAttribute("IsMustPass", "0");
                    pTechEs1.SetAttribute("PFDDangCi", pfddangci);
                    pTechEs1.SetAttribute("PFDMapDesp", "");
                    pTechEs.AppendChild(pTechEs1);
                    // Advancing after the append keeps this section's last number one below the
                    // next included section's first.
                    index++;
                }
            }
            //添加工程造价咨询评分标准
            if (GetBiaoShuValue("评分标准技术部分造价咨询勾选").CompareTo("1") == 0)
            {
                // Read only when its flag is exactly "1". The table is then processed by the same
                // column-name rules as all other sections.
                pzbzq = GetBiaoShuValue("评分标准造价咨询评分标准");
                dtpz = GetJLFASelectDataTableFromJson(pzbzq);
                for (int i = 0; i < dtpz.Rows.Count; i++)
                {
                    string pzbxh = string.Format("1.{0}", index.ToString());
                    string psys = dtpz.Rows[i]["Psys"].ToString();
                    string psbz = dtpz.Rows[i]["Psbz"].ToString();
                    string maxdf = dtpz.Rows[i]["MaxDF"].ToString();
                    string mindf = dtpz.Rows[i]["MinDF"].ToString();
                    string pingfenmethod = dtpz.Rows[i]["PingFenMethod"].ToString();
                    string pfddangci = "";
                    switch (pingfenmethod)
                    {
                        case "3":
                            {
                                string youfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouFen"].ToString()) ? "0" : dtpz.Rows[i]["YouFen"].ToString();
                                string liangfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangFen"].ToString();
                                string zhongfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongFen"].ToString();
                                string chafen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaFen"].ToString();
                                maxdf = youfen;
                                // As in every method-3 branch, MinDF is pinned to "0" here no
                                // matter what the source row held.
                                mindf = "0";
                                pfddangci = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                                break;
                            }
                        case "4":
                            {
                                string youmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMaxFen"].ToString();
                                string youminfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMinFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMinFen"].ToString();
                                string liangmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMaxFen"].ToString();
                                string liangminfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMinFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMinFen"].ToString();
                                string zhongmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMaxFen"].ToString();
                                string zhongminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMinFen"].ToString();
                                string chamaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMaxFen"].ToString();
                                string chaminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMinFen"].ToString();
                                maxdf = youmaxfen;
                                // The format string has eight placeholders, filled pairwise as
                                // lower then upper bound for each grade, so the argument order
                                // matters. Swapping a pair would print the bounds reversed.
                                pfddangci = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youminfen, youmaxfen, liangminfen, liangmaxfen, zhongminfen, zhongmaxfen, chaminfen, chamaxfen);
                                break;
                            }
                        default:
                            break;
                    }
                    pTechEs1 = pDoc.CreateElement("", "TechCS", "");
                    pTechEs1.SetAttribute("Xh", pzbxh);
                    pTechEs1.SetAttribute("Psys", psys);
                    pTechEs1.SetAttribute("Psbz", psbz);
                    pTechEs1.SetAttribute("MinDF", mindf);
                    pTechEs1.SetAttribute("MaxDF", maxdf); //评分区间最大值
                    pTechEs1.SetAttribute("TechPWS", "4");
                    pTechEs1.SetAttribute("PingFenMethod", pingfenmethod); //评分方法
                    pTechEs1.SetAttribute("PFDMapUrl", "");
                    pTechEs1.SetAttribute("IsMustPass", "0");
                    pTechEs1.SetAttribute("PFDDangCi", pfddangci);
                    pTechEs1.SetAttribute("PFDMapDesp", "");
                    // The element joins the same flat list of siblings under pTechEs as every
                    // earlier row.
                    pTechEs.AppendChild(pTechEs1);
                    index++;
                }
            }
            //添加工程项目管理评分标准
            if (GetBiaoShuValue("评分标准技术部分项目管理勾选").CompareTo("1") == 0)
            {
                // Same pattern as the sections above; this table's rows follow whatever serial the
                // earlier included sections left on the counter.
                pzbzq = GetBiaoShuValue("评分标准项目管理评分标准");
                dtpz = GetJLFASelectDataTableFromJson(pzbzq);
                for (int i = 0; i < dtpz.Rows.Count; i++)
                {
                    string pzbxh = string.Format("1.{0}", index.ToString());
                    string psys = dtpz.Rows[i]["Psys"].ToString();
                    string psbz = dtpz.Rows[i]["Psbz"].ToString();
                    string maxdf = dtpz.Rows[i]["MaxDF"].ToString();
                    string mindf = dtpz.Rows[i]["MinDF"].ToString();
                    string pingfenmethod = dtpz.Rows[i]["PingFenMethod"].ToString();
                    string pfddangci = "";
                    switch (pingfenmethod)
                    {
                        case "3":
                            {
                                string youfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouFen"].ToString()) ? "0" : dtpz.Rows[i]["YouFen"].ToString();
                                string liangfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangFen"].ToString();
                                string zhongfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongFen"].ToString();
                                string chafen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaFen"].ToString();
                                maxdf = youfen;
                                mindf = "0";
                                // Each grade shows only its ceiling, so a missing LiangFen, for
                                // example, appears as 良(~0).
                                pfddangci = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                                break;
                            }
                        case "4":
                            {
                                string youmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMaxFen"].ToString();
                                string youminfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMinFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMinFen"].ToString();
                                string liangmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMaxFen"].ToString();
                                string liangminfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMinFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMinFen"].ToString();
                                string zhongmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMaxFen"].ToString();
                                string zhongminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMinFen"].ToString();
                                string chamaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMaxFen"].ToString();
                                string chaminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMinFen"].ToString();
                                maxdf = youmaxfen;
                                // Method-4 grade text again ends with the constant 无(0~0),
                                // whatever the row data holds.
                                pfddangci = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youminfen, youmaxfen, liangminfen, liangmaxfen, zhongminfen, zhongmaxfen, chaminfen, chamaxfen);
                                break;
                            }
                        default:
                            break;
                    }
                    pTechEs1 = pDoc.CreateElement("", "TechCS", "");
                    pTechEs1.SetAttribute("Xh", pzbxh);
                    pTechEs1.SetAttribute("Psys", psys);
                    pTechEs1.SetAttribute("Psbz", psbz);
                    pTechEs1.SetAttribute("MinDF", mindf);
                    pTechEs1.SetAttribute("MaxDF", maxdf); //评分区间最大值
                    pTechEs1.SetAttribute("TechPWS", "4");
                    pTechEs1.SetAttribute("PingFenMethod", pingfenmethod); //评分方法
                    pTechEs1.SetAttribute("PFDMapUrl", "");
                    pTechEs1.SetAttribute("IsMustPass", "0");
                    pTechEs1.SetAttribute("PFDDangCi", pfddangci);
                    pTechEs1.SetAttribute("PFDMapDesp", "");
                    pTechEs.AppendChild(pTechEs1);
                    index++;
                }
            }
            //添加工程其他评分标准
            if (GetBiaoShuValue("评分标准技术部分其他勾选").CompareTo("1") == 0)
            {
                // This section is included on the same "1" test as the other optional sections,
                // and its rows follow the same numbering rules.
                pzbzq = GetBiaoShuValue("评分标准其他评分标准");
                dtpz = GetJLFASelectDataTableFromJson(pzbzq);
                for (int i = 0; i < dtpz.Rows.Count; i++)
                {
                    string pzbxh = string.Format("1.{0}", index.ToString());
                    string psys = dtpz.Rows[i]["Psys"].ToString();
                    string psbz = dtpz.Rows[i]["Psbz"].ToString();
                    string maxdf = dtpz.Rows[i]["MaxDF"].ToString();
                    string mindf = dtpz.Rows[i]["MinDF"].ToString();
                    string pingfenmethod = dtpz.Rows[i]["PingFenMethod"].ToString();
                    string pfddangci = "";
                    switch (pingfenmethod)
                    {
                        case "3":
                            {
                                string youfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouFen"].ToString()) ? "0" : dtpz.Rows[i]["YouFen"].ToString();
                                string liangfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangFen"].ToString();
                                string zhongfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongFen"].ToString();
                                string chafen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaFen"].ToString();
                                maxdf = youfen;
                                mindf = "0";
                                // Method-3 grade text built from the four ceilings, each already
                                // defaulted to "0" when its cell was blank.
                                pfddangci = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                                break;
                            }
                        case "4":
                            {
                                string youmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMaxFen"].ToString();
                                string youminfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMinFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMinFen"].ToString();
                                string liangmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMaxFen"].ToString();
                                string liangminfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMinFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMinFen"].ToString();
                                string zhongmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMaxFen"].ToString();
                                string zhongminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMinFen"].ToString();
                                string chamaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMaxFen"].ToString();
                                string chaminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMinFen"].ToString();
                                maxdf = youmaxfen;
                                // The top grade's upper bound has just become MaxDF, so the range
                                // written for a method-4 row runs from the row's MinDF up to
                                // YouMaxFen.
                                pfddangci = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youminfen, youmaxfen, liangminfen, liangmaxfen, zhongminfen, zhongmaxfen, chaminfen, chamaxfen);
                                break;
                            }
                        default:
                            break;
                    }
                    pTechEs1 = pDoc.CreateElement("", "TechCS", "");
                    pTechEs1.SetAttribute("Xh", pzbxh);
                    pTechEs1.SetAttribute("Psys", psys);
                    pTechEs1.SetAttribute("Psbz", psbz);
                    pTechEs1.SetAttribute("MinDF", mindf);
                    pTechEs1.SetAttribute("MaxDF", maxdf); //评分区间最大值
                    pTechEs1.SetAttribute("TechPWS", "4");
                    pTechEs1.SetAttribute("PingFenMethod", pingfenmethod); //评分方法
                    pTechEs1.SetAttribute("PFDMapUrl", "");
                    pTechEs1.SetAttribute("IsMustPass", "0");
                    pTechEs1.SetAttribute("PFDDangCi", pfddangci);
                    pTechEs1.SetAttribute("PFDMapDesp", "");
                    pTechEs.AppendChild(pTechEs1);
                    // The counter moves past this row so the next included section continues the
                    // sequence.
                    index++;
                }
            }
            //添加工程项目合同与信息管理评分标准
            if (GetBiaoShuValue("评分标准技术部分项目合同与信息管理勾选").CompareTo("1") == 0)
            {
                // Included only when its flag reads "1"; the steps that follow mirror every other
                // optional section.
                pzbzq = GetBiaoShuValue("评分标准项目合同与信息管理评分标准");
                dtpz = GetJLFASelectDataTableFromJson(pzbzq);
                for (int i = 0; i < dtpz.Rows.Count; i++)
                {
                    string pzbxh = string.Format("1.{0}", index.ToString());
                    string psys = dtpz.Rows[i]["Psys"].ToString();
                    string psbz = dtpz.Rows[i]["Psbz"].ToString();
                    string maxdf = dtpz.Rows[i]["MaxDF"].ToString();
                    string mindf = dtpz.Rows[i]["MinDF"].ToString();
                    string pingfenmethod = dtpz.Rows[i]["PingFenMethod"].ToString();
                    string pfddangci = "";
                    switch (pingfenmethod)
                    {
                        case "3":
                            {
                                string youfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouFen"].ToString()) ? "0" : dtpz.Rows[i]["YouFen"].ToString();
                                string liangfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangFen"].ToString();
                                string zhongfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongFen"].ToString();
                                string chafen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaFen"].ToString();
                                maxdf = youfen;
                                mindf = "0";
                                // The four ceilings appear in grade order from excellent down to
                                // poor, and the 无 grade is always written as ~0.
                                pfddangci = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                                break;
                            }
                        case "4":
                            {
                                string youmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMaxFen"].ToString();
                                string youminfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMinFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMinFen"].ToString();
                                string liangmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMaxFen"].ToString();
                                string liangminfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMinFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMinFen"].ToString();
                                string zhongmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMaxFen"].ToString();
                                string zhongminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMinFen"].ToString();
                                string chamaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMaxFen"].ToString();
                                string chaminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMinFen"].ToString();
                                maxdf = youmaxfen;
                                // The eight bounds are placed as lower~upper pairs, from excellent
                                // down to poor.
                                pfddangci = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youminfen, youmaxfen, liangminfen, liangmaxfen, zhongminfen, zhongmaxfen, chaminfen, chamaxfen);
                                break;
                            }
                        default:
                            break;
                    }
                    pTechEs1 = pDoc.CreateElement("", "TechCS", "");
                    pTechEs1.SetAttribute("Xh", pzbxh);
                    pTechEs1.SetAttribute("Psys", psys);
                    pTechEs1.SetAttribute("Psbz", psbz);
                    pTechEs1.SetAttribute("MinDF", mindf);
                    pTechEs1.SetAttribute("MaxDF", maxdf); //评分区间最大值
                    pTechEs1.SetAttribute("TechPWS", "4");
                    pTechEs1.SetAttribute("PingFenMethod", pingfenmethod); //评分方法
                    pTechEs1.SetAttribute("PFDMapUrl", "");
                    pTechEs1.SetAttribute("IsMustPass", "0");
                    pTechEs1.SetAttribute("PFDDangCi", pfddangci);
                    pTechEs1.SetAttribute("PFDMapDesp", "");
                    pTechEs.AppendChild(pTechEs1);
                    index++;
                }
            }
            //添加项目总负责人答辩评分标准
            if (GetBiaoShuValue("评分标准技术部分项目总负责人答辩勾选").CompareTo("1") == 0)
            {
                // The last optional section, so when it is included its rows always carry the
                // highest serial numbers.
                pzbzq = GetBiaoShuValue("评分标准项目总负责人答辩评分标准");
                dtpz = GetJLFASelectDataTableFromJson(pzbzq);
                for (int i = 0; i < dtpz.Rows.Count; i++)
                {
                    string pzbxh = string.Format("1.{0}", index.ToString());
                    string psys = dtpz.Rows[i]["Psys"].ToString();
                    string psbz = dtpz.Rows[i]["Psbz"].ToString();
                    string maxdf = dtpz.Rows[i]["MaxDF"].ToString();
                    string mindf = dtpz.Rows[i]["MinDF"].ToString();
                    string pingfenmethod = dtpz.Rows[i]["PingFenMethod"].ToString();
                    string pfddangci = "";
                    switch (pingfenmethod)
                    {
                        case "3":
                            {
                                string youfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouFen"].ToString()) ? "0" : dtpz.Rows[i]["YouFen"].ToString();
                                string liangfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangFen"].ToString();
                                string zhongfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongFen"].ToString();
                                string chafen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaFen"].ToString();
                                maxdf = youfen;
                                mindf = "0";
                                // Same method-3 output as the earlier sections: only ceilings are
                                // printed, and MinDF was set to "0" just above.
                                pfddangci = string.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                                break;
                            }
                        case "4":
                            {
                                string youmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMaxFen"].ToString();
                                string youminfen = string.IsNullOrEmpty(dtpz.Rows[i]["YouMinFen"].ToString()) ? "0" : dtpz.Rows[i]["YouMinFen"].ToString();
                                string liangmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMaxFen"].ToString();
                                string liangminfen = string.IsNullOrEmpty(dtpz.Rows[i]["LiangMinFen"].ToString()) ? "0" : dtpz.Rows[i]["LiangMinFen"].ToString();
                                string zhongmaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMaxFen"].ToString();
                                string zhongminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ZhongMinFen"].ToString();
                                string chamaxfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMaxFen"].ToString();
                                string chaminfen = string.IsNullOrEmpty(dtpz.Rows[i]["ChaMinFen"].ToString()) ? "0" : dtpz.Rows[i]["ChaMinFen"].ToString();
                                maxdf = youmaxfen;
                                // Same method-4 output as the earlier sections: MaxDF follows
                                // YouMaxFen and the grade text lists all four ranges.
                                pfddangci = string.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youminfen, youmaxfen, liangminfen, liangmaxfen, zhongminfen, zhongmaxfen, chaminfen, chamaxfen);
                                break;
                            }
                        default:
                            break;
                    }
                    pTechEs1 = pDoc.CreateElement("", "TechCS", "");
                    pTechEs1.SetAttribute("Xh", pzbxh);
                    pTechEs1.SetAttribute("Psys", psys);
                    pTechEs1.SetAttribute("Psbz", psbz);
                    pTechEs1.SetAttribute("MinDF", mindf);
                    pTechEs1.SetAttribute("MaxDF", maxdf); //评分区间最大值
                    pTechEs1.SetAttribute("TechPWS", "4");
                    pTechEs1.SetAttribute("PingFenMethod", pingfenmethod); //评分方法
                    pTechEs1.SetAttribute("PFDMapUrl", "");
                    pTechEs1.SetAttribute("IsMustPass", "0");
                    pTechEs1.SetAttribute("PFDDangCi", pfddangci);
                    pTechEs1.SetAttribute("PFDMapDesp", "");
                    pTechEs.AppendChild(pTechEs1);
                    // After the final increment, index holds one more than the number of rows
                    // written, plus the starting 1 used by the header.
                    index++;
                }
            }
            // Returns the parent passed in, now holding the header followed by every written row
            // in section order.
            return pTechEs;
        }
    }
}
