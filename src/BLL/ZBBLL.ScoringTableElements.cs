/*
 * Builds the scoring-criteria part of a bid-evaluation XML document. Each method turns one source
 * of scoring rows into flat child elements with a fixed attribute set, then appends them to a
 * parent node the caller supplies. Economic and technical rows come from DataTables passed in,
 * team, performance and credit rows come from values fetched by key through GetBiaoShuValue and
 * GetDataTableFromJson, and the Zhejiang technical rows come from a JSON string converted to XML.
 * The hierarchy lives only in the dotted Xh attribute (1, 1.1, 1.2), never in nesting. Every
 * element is created from pDoc, so each parent passed in must belong to that same document or
 * AppendChild throws.
 */
using System;
using System.Data;
using System.Xml;
using Newtonsoft.Json;
namespace ZBTools.BLL
{
    internal partial class ZBBLL
    {
        #region 开标大纲评标设定

        /// <summary>
        /// 生成经济指标评分标准
        /// </summary>
        /// <param name="pDoc">xml文档</param>
        /// <param name="pEcomicPS">EconomicPS节点</param>
        /// <param name="dt">经济专业标准datatable</param>
        /// <param name="strZXH">专业序号</param>
        /// <param name="strPFDMapUrl">评分大于该值的投标人才能进入经济标准计算文件</param>
        private void GetEcomicCSElement(XmlDocument pDoc, ref XmlElement pEcomicPS, DataTable dt, string strZXH, string strPFDMapUrl)
        {
            // One EconomicCS element per row, in row order; an empty table appends nothing. Xh
            // joins the subject number with the 1-based row position, so with strZXH "2" and three
            // rows the children get 2.1, 2.2 and 2.3.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int xh = i + 1;
                string strXh = string.Format("{0}.{1}", strZXH, xh.ToString());
                // Psys, Psbz, MaxDF and MinDF must exist as columns, because the DataRow indexer
                // throws for an unknown column name; a DBNull cell becomes an empty string through
                // ToString.
                string Psys = dt.Rows[i]["Psys"].ToString();
                string Psbz = dt.Rows[i]["Psbz"].ToString();
                string MaxDf = dt.Rows[i]["MaxDF"].ToString();
                string MinDF = dt.Rows[i]["MinDF"].ToString();

                // Empty prefix and namespace URI put the element in no namespace; CreateElement
                // only builds it, and it joins the tree at the AppendChild below.
                XmlElement pCS = pDoc.CreateElement("", "EconomicCS", "");
                pCS.SetAttribute("Xh", strXh);
                pCS.SetAttribute("Psys", Psys);
                pCS.SetAttribute("IsZJF", "0");//计算限价分必须是相对价格评分法
                pCS.SetAttribute("AutoCalc", "0");
                pCS.SetAttribute("DFFS", "1");//得分方式只能是按比例分
                pCS.SetAttribute("MinDF", "0");//投标人的最低评分值必须为0，如果为开口扣分的话，则不能大于最高评分
                // MaxDF is copied as text with no parsing and no default, so an empty cell writes
                // an empty attribute here, unlike the team rows, which fall back to "0".
                pCS.SetAttribute("MaxDF", MaxDf);
                pCS.SetAttribute("JZZGS", "");
                pCS.SetAttribute("JZZGSParams", "");
                pCS.SetAttribute("GS", "");
                pCS.SetAttribute("GSParams", "");
                pCS.SetAttribute("ZHDJGS", "");
                pCS.SetAttribute("ZHDJParams", "");
                pCS.SetAttribute("Psbz", Psbz);
                pCS.SetAttribute("EconomicPWS", "-3");//-3	相对价格模式
                pCS.SetAttribute("PingFenMethod", "2");
                pCS.SetAttribute("IsMustPass", "0");
                // The caller's threshold string is written unchanged on every row of the table.
                pCS.SetAttribute("PFDMapUrl", strPFDMapUrl);
                pCS.SetAttribute("PFDDangCi", "0");//分档分值
                pCS.SetAttribute("PFDMapDesp", "");
                // Children are added after any existing ones, so repeated calls on the same parent
                // keep earlier rows first; pEcomicPS itself is only appended to and never
                // reassigned.
                pEcomicPS.AppendChild(pCS);
            }
        }

        /// <summary>
        /// 生成技术指标评分标准
        /// </summary>
        /// <param name="pDoc">xml文档</param>
        /// <param name="pTechPS">TechPS节点</param>
        /// <param name="dt">技术专业标准datatable</param>
        /// <param name="strZXH">专业序号</param>
        /// <param name="strPFDMapUrl">评分大于该值的投标人才能进入经济标准计算文件</param>
        private void GetTechCSElement(XmlDocument pDoc, ref XmlElement pTechPS, DataTable dt, string strZXH, string strPFDMapUrl)
        {
            // One TechCS element per row, in row order. Xh is the plain 1-based row position (1,
            // 2, 3...), without the dotted prefix that the economic rows carry.
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int xh = i + 1;
                string strXh = xh.ToString();
                // These columns and PingFenMethod are read for every row. The grade columns are
                // read only inside the matching case, so a table that uses method 3 needs YouFen
                // through ChaFen, and one that uses method 4 needs the Max/Min pairs.
                string Psys = dt.Rows[i]["Psys"].ToString();
                string Psbz = dt.Rows[i]["Psbz"].ToString();
                string MaxDf = dt.Rows[i]["MaxDF"].ToString();
                string MinDF = dt.Rows[i]["MinDF"].ToString();
                string PingFenMethod = dt.Rows[i]["PingFenMethod"].ToString();
                string PFDDangCi = "";
                // PingFenMethod decides how the band text is built. Any value other than "3" or
                // "4" leaves PFDDangCi empty and keeps MaxDF and MinDF exactly as read from the
                // row.
                switch (PingFenMethod)
                {
                    case "3"://优良中差
                        #region 评分
                        // Each grade score falls back to "0" when its cell is empty or DBNull. The
                        // excellent-grade score becomes MaxDF and MinDF is forced to "0". Example:
                        // YouFen 10, LiangFen 8, ZhongFen 6 and an empty ChaFen give MaxDF 10,
                        // MinDF 0 and PFDDangCi 优(~10);良(~8);中(~6);差(~0);无(~0).
                        string youfen = string.IsNullOrEmpty(dt.Rows[i]["YouFen"].ToString()) ? "0" : dt.Rows[i]["YouFen"].ToString();
                        string liangfen = string.IsNullOrEmpty(dt.Rows[i]["LiangFen"].ToString()) ? "0" : dt.Rows[i]["LiangFen"].ToString();
                        string zhongfen = string.IsNullOrEmpty(dt.Rows[i]["ZhongFen"].ToString()) ? "0" : dt.Rows[i]["ZhongFen"].ToString();
                        string chafen = string.IsNullOrEmpty(dt.Rows[i]["ChaFen"].ToString()) ? "0" : dt.Rows[i]["ChaFen"].ToString();

                        MaxDf = youfen;
                        MinDF = "0";

                        PFDDangCi = String.Format("优(~{0});良(~{1});中(~{2});差(~{3});无(~0)", youfen, liangfen, zhongfen, chafen);
                        #endregion
                        break;
                    case "4"://分档评分
                        #region 评分
                        // Banded scoring reads a low and a high bound for each of the four grades,
                        // again turning empty cells into "0". MaxDF becomes the excellent-grade
                        // upper bound, while MinDF keeps the row's own value. Example: bounds
                        // 8–10, 6–8, 4–6 and 0–4 give MaxDF 10 and
                        // 优(8~10);良(6~8);中(4~6);差(0~4);无(0~0).
                        string youMaxfen = string.IsNullOrEmpty(dt.Rows[i]["YouMaxFen"].ToString()) ? "0" : dt.Rows[i]["YouMaxFen"].ToString();
                        string youMinfen = string.IsNullOrEmpty(dt.Rows[i]["YouMinFen"].ToString()) ? "0" : dt.Rows[i]["YouMinFen"].ToString();
                        string liangMaxfen = string.IsNullOrEmpty(dt.Rows[i]["LiangMaxFen"].ToString()) ? "0" : dt.Rows[i]["LiangMaxFen"].ToString();
                        string liangMinfen = string.IsNullOrEmpty(dt.Rows[i]["LiangMinFen"].ToString()) ? "0" : dt.Rows[i]["LiangMinFen"].ToString();
                        string zhongMaxfen = string.IsNullOrEmpty(dt.Rows[i]["ZhongMaxFen"].ToString()) ? "0" : dt.Rows[i]["ZhongMaxFen"].ToString();
                        string zhongMinfen = string.IsNullOrEmpty(dt.Rows[i]["ZhongMinFen"].ToString()) ? "0" : dt.Rows[i]["ZhongMinFen"].ToString();
                        string chaMaxfen = string.IsNullOrEmpty(dt.Rows[i]["ChaMaxFen"].ToString()) ? "0" : dt.Rows[i]["ChaMaxFen"].ToString();
                        string chaMinfen = string.IsNullOrEmpty(dt.Rows[i]["ChaMinFen"].ToString()) ? "0" : dt.Rows[i]["ChaMinFen"].ToString();
                        MaxDf = youMaxfen;
                        PFDDangCi = String.Format("优({0}~{1});良({2}~{3});中({4}~{5});差({6}~{7});无(0~0)", youMinfen, youMaxfen, liangMinfen, liangMaxfen, zhongMinfen, zhongMaxfen, chaMinfen, chaMaxfen);
                        #endregion
                        break;
                }
                // The band text, bounds and method chosen above are written together, so the MaxDF
                // a consumer sees matches the top of the band string for methods 3 and 4.
                XmlElement pCS = pDoc.CreateElement("", "TechCS", "");
                pCS.SetAttribute("Xh", strXh);
                pCS.SetAttribute("Psys", Psys);
                pCS.SetAttribute("Psbz", Psbz);
                pCS.SetAttribute("MinDF", MinDF);
                pCS.SetAttribute("MaxDF", MaxDf);
                pCS.SetAttribute("TechPWS", "4");//采用评委打分方式:1表示【差(0%)优(100%)之间插值】(按此\优秀和最差之间插值(选中【最差分值按协商】时应按此方式),2表示【按优、良、中、差转化为'优秀-100%,良好-85%,中等-70%,差-55%'；按85%、145%转化为优秀范围:15分至21.75分,良好范围:12分至18.7分,中等范围:9分至15.65分,差范围:6分至12.85分】,4表优良中差
                // The method code goes out unchanged, so consumers see the same value that
                // selected the band text.
                pCS.SetAttribute("PingFenMethod", PingFenMethod);
                pCS.SetAttribute("PFDMapUrl", strPFDMapUrl);//开口扣分只与人数有关，与投标响应情况无关，赋值为0； 如果4-该值开口扣分小于0，即取该值时开口扣分为0，则该值取3.2
                pCS.SetAttribute("IsMustPass", "0");
                pCS.SetAttribute("PFDDangCi", PFDDangCi);//分档分值
                pCS.SetAttribute("PFDMapDesp", "");
                pTechPS.AppendChild(pCS);
            }
        }

        /// <summary>
        /// 生成项目团队的主xml节点
        /// </summary>
        /// <param name="pDoc">xml文档</param>
        /// <param name="pZhPS">ZhPS节点</param>
        private void GetZhCSElement(XmlDocument pDoc, ref XmlElement pZhPS)
        {
            string strValue = string.Empty;
            // strValue and dt are reused by each staff group below, and each GetDataTableFromJson
            // call replaces dt.
            DataTable dt = new DataTable("json");
            #region 服务团队
            // zxh numbers the top-level groups (1 service team, 2 performance, 3 credit), and xh
            // numbers the children inside a group.
            int zxh = 1;
            // Group header for the service team: Xh "1", with MaxDF taken from the stored team
            // total, or "0" when that value is empty. Headers carry the same attribute set as
            // children; only the undotted Xh marks them as a group.
            XmlElement pStep = pDoc.CreateElement("", "ZhCS", "");
            pStep.SetAttribute("Xh", zxh.ToString());
            pStep.SetAttribute("Psys", "全过程工程咨询服务团队评分标准");
            pStep.SetAttribute("Psbz", " ");
            pStep.SetAttribute("MinDF", "0");
            pStep.SetAttribute("MaxDF", (string.IsNullOrEmpty(GetBiaoShuValue("评分标准商务部分服务团队总分")) ? "0" : GetBiaoShuValue("评分标准商务部分服务团队总分")));
            pStep.SetAttribute("AutoCalc", "0");
            pStep.SetAttribute("JZZGS", "");
            pStep.SetAttribute("JZZGSParams", "");
            pStep.SetAttribute("ZhPWS", "-1");
            pStep.SetAttribute("PingFenMethod", "2");
            pStep.SetAttribute("PFDMapUrl", "");
            pStep.SetAttribute("IsMustPass", "0");
            pStep.SetAttribute("PFDDangCi", "0");
            pStep.SetAttribute("PFDMapDesp", "");
            pZhPS.AppendChild(pStep);

            // xh is set once here and keeps counting through all seven staff tables, so numbering
            // runs on rather than restarting. Example: two lead-person rows give 1.1 and 1.2, one
            // leader-configuration row gives 1.3, and the next kept planning row becomes 1.4.
            int xh = 1;

            #region 总负责人评分
            strValue = GetBiaoShuValue("评分标准服务团队项目总负责人评分标准");
            dt = GetDataTableFromJson(strValue);
            // Every row of the first two tables is kept; an empty MinDF or MaxDF is written as
            // "0".
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string strXh = string.Format("{0}.{1}", zxh.ToString(), xh.ToString());
                string Psys = dt.Rows[i]["Psys"].ToString();
                string Psbz = dt.Rows[i]["Psbz"].ToString();
                string MaxDf = dt.Rows[i]["MaxDF"].ToString();
                string MinDF = dt.Rows[i]["MinDF"].ToString();
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", strXh);
                pStep.SetAttribute("Psys", Psys);
                pStep.SetAttribute("Psbz", Psbz);
                pStep.SetAttribute("MinDF", string.IsNullOrEmpty(MinDF) ? "0" : MinDF);
                pStep.SetAttribute("MaxDF", string.IsNullOrEmpty(MaxDf) ? "0" : MaxDf);
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
                xh++;
            }
            #endregion
            #region 专业负责人
            // Leader-configuration rows continue the same xh count right after the lead-person
            // rows.
            strValue = GetBiaoShuValue("评分标准服务团队负责人配置情况评分标准");
            dt = GetDataTableFromJson(strValue);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string strXh = string.Format("{0}.{1}", zxh.ToString(), xh.ToString());
                string Psys = dt.Rows[i]["Psys"].ToString();
                string Psbz = dt.Rows[i]["Psbz"].ToString();
                string MaxDf = dt.Rows[i]["MaxDF"].ToString();
                string MinDF = dt.Rows[i]["MinDF"].ToString();
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", strXh);
                pStep.SetAttribute("Psys", Psys);
                pStep.SetAttribute("Psbz", Psbz);
                pStep.SetAttribute("MinDF", string.IsNullOrEmpty(MinDF) ? "0" : MinDF);
                pStep.SetAttribute("MaxDF", string.IsNullOrEmpty(MaxDf) ? "0" : MaxDf);
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
                xh++;
            }
            #endregion
            #region 策划人员
            strValue = GetBiaoShuValue("评分标准服务团队项目策划专业人员配置情况评分标准");
            dt = GetDataTableFromJson(strValue);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string strXh = string.Format("{0}.{1}", zxh.ToString(), xh.ToString());
                string Psys = dt.Rows[i]["Psys"].ToString();
                string Psbz = dt.Rows[i]["Psbz"].ToString();
                string MaxDf = dt.Rows[i]["MaxDF"].ToString();
                string MinDF = dt.Rows[i]["MinDF"].ToString();
                // From this table on, a row is dropped when MaxDF is empty or parses to zero or
                // less. The continue skips xh++, so dropped rows leave no gap: if the middle of
                // three rows has MaxDF "0", the other two get consecutive numbers.
                if (string.IsNullOrEmpty(MaxDf))
                {
                    continue;
                }
                else
                {
                    // decimal.Parse uses the current culture and throws FormatException on
                    // non-numeric text. That stops the whole method, and the elements appended so
                    // far stay in pZhPS.
                    if (decimal.Parse(MaxDf) <= 0)
                    {
                        continue;
                    }
                }
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", strXh);
                pStep.SetAttribute("Psys", Psys);
                pStep.SetAttribute("Psbz", Psbz);
                pStep.SetAttribute("MinDF", string.IsNullOrEmpty(MinDF) ? "0" : MinDF);
                pStep.SetAttribute("MaxDF", string.IsNullOrEmpty(MaxDf) ? "0" : MaxDf);
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
                xh++;
            }
            #endregion
            #region 设计人员
            // Design staff rows follow the same drop rule as the planning rows and continue the
            // shared xh count.
            strValue = GetBiaoShuValue("评分标准服务团队工程设计专业人员配置情况评分标准");
            dt = GetDataTableFromJson(strValue);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string strXh = string.Format("{0}.{1}", zxh.ToString(), xh.ToString());
                string Psys = dt.Rows[i]["Psys"].ToString();
                string Psbz = dt.Rows[i]["Psbz"].ToString();
                string MaxDf = dt.Rows[i]["MaxDF"].ToString();
                string MinDF = dt.Rows[i]["MinDF"].ToString();
                if (string.IsNullOrEmpty(MaxDf))
                {
                    continue;
                }
                else
                {
                    if (decimal.Parse(MaxDf) <= 0)
                    {
                        continue;
                    }
                }
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", strXh);
                pStep.SetAttribute("Psys", Psys);
                pStep.SetAttribute("Psbz", Psbz);
                pStep.SetAttribute("MinDF", string.IsNullOrEmpty(MinDF) ? "0" : MinDF);
                pStep.SetAttribute("MaxDF", string.IsNullOrEmpty(MaxDf) ? "0" : MaxDf);
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
                xh++;
            }
            #endregion
            #region 招标代理人员
            // Tendering-agency rows use the same drop rule and numbering as the groups above.
            strValue = GetBiaoShuValue("评分标准服务团队招标代理组专业人员配置情况评分标准");
            dt = GetDataTableFromJson(strValue);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string strXh = string.Format("{0}.{1}", zxh.ToString(), xh.ToString());
                string Psys = dt.Rows[i]["Psys"].ToString();
                string Psbz = dt.Rows[i]["Psbz"].ToString();
                string MaxDf = dt.Rows[i]["MaxDF"].ToString();
                string MinDF = dt.Rows[i]["MinDF"].ToString();
                if (string.IsNullOrEmpty(MaxDf))
                {
                    continue;
                }
                else
                {
                    if (decimal.Parse(MaxDf) <= 0)
                    {
                        continue;
                    }
                }
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", strXh);
                pStep.SetAttribute("Psys", Psys);
                pStep.SetAttribute("Psbz", Psbz);
                pStep.SetAttribute("MinDF", string.IsNullOrEmpty(MinDF) ? "0" : MinDF);
                pStep.SetAttribute("MaxDF", string.IsNullOrEmpty(MaxDf) ? "0" : MaxDf);
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
                xh++;
            }
            #endregion
            #region 造价咨询
            // Cost-consulting rows use the same drop rule and numbering as the groups above.
            strValue = GetBiaoShuValue("评分标准服务团队造价咨询专业人员配置情况评分标准");
            dt = GetDataTableFromJson(strValue);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string strXh = string.Format("{0}.{1}", zxh.ToString(), xh.ToString());
                string Psys = dt.Rows[i]["Psys"].ToString();
                string Psbz = dt.Rows[i]["Psbz"].ToString();
                string MaxDf = dt.Rows[i]["MaxDF"].ToString();
                string MinDF = dt.Rows[i]["MinDF"].ToString();
                if (string.IsNullOrEmpty(MaxDf))
                {
                    continue;
                }
                else
                {
                    if (decimal.Parse(MaxDf) <= 0)
                    {
                        continue;
                    }
                }
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", strXh);
                pStep.SetAttribute("Psys", Psys);
                pStep.SetAttribute("Psbz", Psbz);
                pStep.SetAttribute("MinDF", string.IsNullOrEmpty(MinDF) ? "0" : MinDF);
                pStep.SetAttribute("MaxDF", string.IsNullOrEmpty(MaxDf) ? "0" : MaxDf);
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
                xh++;
            }
            #endregion
            #region 监理
            // Supervision rows use the same drop rule and numbering as the groups above.
            strValue = GetBiaoShuValue("评分标准服务团队工程监理专业人员配置情况评分标准");
            dt = GetDataTableFromJson(strValue);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string strXh = string.Format("{0}.{1}", zxh.ToString(), xh.ToString());
                string Psys = dt.Rows[i]["Psys"].ToString();
                string Psbz = dt.Rows[i]["Psbz"].ToString();
                string MaxDf = dt.Rows[i]["MaxDF"].ToString();
                string MinDF = dt.Rows[i]["MinDF"].ToString();
                if (string.IsNullOrEmpty(MaxDf))
                {
                    continue;
                }
                else
                {
                    if (decimal.Parse(MaxDf) <= 0)
                    {
                        continue;
                    }
                }
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", strXh);
                pStep.SetAttribute("Psys", Psys);
                pStep.SetAttribute("Psbz", Psbz);
                pStep.SetAttribute("MinDF", string.IsNullOrEmpty(MinDF) ? "0" : MinDF);
                pStep.SetAttribute("MaxDF", string.IsNullOrEmpty(MaxDf) ? "0" : MaxDf);
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
                xh++;
            }
            #endregion
            #region 项目管理
            // Project-management rows are the last staff group; any row kept here takes the next
            // number after the last kept supervision row.
            strValue = GetBiaoShuValue("评分标准服务团队项目管理专业人员配置情况评分标准");
            dt = GetDataTableFromJson(strValue);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                string strXh = string.Format("{0}.{1}", zxh.ToString(), xh.ToString());
                string Psys = dt.Rows[i]["Psys"].ToString();
                string Psbz = dt.Rows[i]["Psbz"].ToString();
                string MaxDf = dt.Rows[i]["MaxDF"].ToString();
                string MinDF = dt.Rows[i]["MinDF"].ToString();
                if (string.IsNullOrEmpty(MaxDf))
                {
                    continue;
                }
                else
                {
                    if (decimal.Parse(MaxDf) <= 0)
                    {
                        continue;
                    }
                }
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", strXh);
                pStep.SetAttribute("Psys", Psys);
                pStep.SetAttribute("Psbz", Psbz);
                pStep.SetAttribute("MinDF", string.IsNullOrEmpty(MinDF) ? "0" : MinDF);
                pStep.SetAttribute("MaxDF", string.IsNullOrEmpty(MaxDf) ? "0" : MaxDf);
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
                xh++;
            }
            #endregion
            #endregion
            #region 业绩
            // zxh advances before the check, so the credit group below is numbered 3 whether or
            // not the performance group is written. xh restarts at 1 for this group's children.
            zxh++;
            xh = 1;
            bool IsSyFlag = true;
            // The performance group is written only when its stored total is non-empty and not
            // numerically zero.
            string strOption = GetBiaoShuValue("评分标准商务部分业绩总分");
            if (string.IsNullOrEmpty(strOption))
            {
                IsSyFlag = false;
            }
            else 
            {
                // double.Parse throws FormatException on non-numeric text. Only an exact zero
                // turns the group off, so a negative total still writes it.
                if (double.Parse(strOption) == 0.0)
                {
                    IsSyFlag = false;
                }
            }
            if (IsSyFlag)
            {
                // Header 2 takes the total text unparsed as its MaxDF, so "20.0" stays "20.0".
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", zxh.ToString());
                pStep.SetAttribute("Psys", "业绩评分标准");
                pStep.SetAttribute("Psbz", " ");
                pStep.SetAttribute("MinDF", "0");
                pStep.SetAttribute("MaxDF", strOption);
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
                // Two fixed children follow: 2.1 for company performance and 2.2 for the project
                // lead's performance. Each takes its own stored total as MaxDF, with empty
                // becoming "0", and its stored criterion text as Psbz. Their totals are not
                // checked against the header total.
                string strPsbz = GetBiaoShuValue("评分标准企业业绩评分标准");
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", string.Format("{0}.{1}", zxh.ToString(), xh.ToString()));
                pStep.SetAttribute("Psys", "企业业绩");
                pStep.SetAttribute("Psbz", strPsbz);
                pStep.SetAttribute("MinDF", "0");
                pStep.SetAttribute("MaxDF", (string.IsNullOrEmpty(GetBiaoShuValue("评分标准商务部分企业业绩总分")) ? "0" : GetBiaoShuValue("评分标准商务部分企业业绩总分")));
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
                xh++;
                strPsbz = GetBiaoShuValue("评分标准投标项目总负责人业绩评分标准");
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", string.Format("{0}.{1}", zxh.ToString(), xh.ToString()));
                pStep.SetAttribute("Psys", "投标项目总负责人业绩");
                pStep.SetAttribute("Psbz", strPsbz);
                pStep.SetAttribute("MinDF", "0");
                pStep.SetAttribute("MaxDF", (string.IsNullOrEmpty(GetBiaoShuValue("评分标准商务部分项目负责人业绩总分")) ? "0" : GetBiaoShuValue("评分标准商务部分项目负责人业绩总分")));
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
            }
            #endregion
            #region 信用
            zxh++;
            xh = 1;
            bool IsXyFlag = true;
            // The credit group uses the same enable rule as the performance group, and writes
            // header 3 with a single child 3.1.
            strOption = GetBiaoShuValue("评分标准商务部分信用总分");
            if (string.IsNullOrEmpty(strOption))
            {
                IsXyFlag = false;
            }
            else
            {
                if (double.Parse(strOption) == 0.0)
                {
                    IsXyFlag = false;
                }
            }
            if (IsXyFlag)
            {
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", zxh.ToString());
                pStep.SetAttribute("Psys", "荣誉、信用");
                pStep.SetAttribute("Psbz", " ");
                pStep.SetAttribute("MinDF", "0");
                pStep.SetAttribute("MaxDF", strOption);
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);

                // The criterion text is fixed here rather than fetched. The child's MaxDF repeats
                // the group total, so header and child always carry the same maximum.
                string strPsbz = "1、奖项：投标人在近五年（采用联合体投标的，则为牵头方）获得国家、省级和设区的市级的政府或省级建设行政主管部门或省级行业协会所颁奖项设置计分项。\r\n" +
                    "2、信用：以投标人最近一期（采用联合体投标的，则为牵头方）获得国家、省级和设区的市级的政府或省级建设行政主管部门或省级行业协会所评定的信用等级设置计分项。\r\n";
                pStep = pDoc.CreateElement("", "ZhCS", "");
                pStep.SetAttribute("Xh", string.Format("{0}.{1}", zxh.ToString(), xh.ToString()));
                pStep.SetAttribute("Psys", "企业荣誉、信用");
                pStep.SetAttribute("Psbz", strPsbz);
                pStep.SetAttribute("MinDF", "0");
                pStep.SetAttribute("MaxDF", strOption);
                pStep.SetAttribute("AutoCalc", "0");
                pStep.SetAttribute("JZZGS", "");
                pStep.SetAttribute("JZZGSParams", "");
                pStep.SetAttribute("ZhPWS", "-1");
                pStep.SetAttribute("PingFenMethod", "2");
                pStep.SetAttribute("PFDMapUrl", "");
                pStep.SetAttribute("IsMustPass", "0");
                pStep.SetAttribute("PFDDangCi", "0");
                pStep.SetAttribute("PFDMapDesp", "");
                pZhPS.AppendChild(pStep);
            }
            #endregion
        }
        #endregion
        #region 生成浙江省评分标准标准节点
        /// <summary>
        /// 生成浙江省技术评分标准节点
        /// </summary>
        /// <param name="pDoc"></param>
        /// <param name="pEsElement"></param>
        private void getZJPFTechCSElement(XmlDocument pDoc, ref XmlElement pEsElement,string strJson)
        {
            // DeserializeXmlNode wraps the JSON object in an element named root. Each item of a
            // rows array becomes its own rows element, so the loop sees one node per scoring row.
            // Malformed JSON throws before anything is appended.
            XmlDocument json_doc = JsonConvert.DeserializeXmlNode(strJson, "root");
            XmlNode pRoot = json_doc.SelectSingleNode("root");
            // A JSON object without a rows property gives an empty list, and nothing is appended.
            XmlNodeList pList = pRoot.SelectNodes("rows");
            foreach (XmlNode node in pList)
            {
                // Every row needs xuhao, PingFenYinSu, PingFenBiaoZhun, ZuiGaoFen and ZuiDiFen.
                // SelectSingleNode returns null for a missing child, and reading InnerText then
                // throws NullReferenceException, leaving earlier rows already appended.
                XmlNode xuhao_Node = node.SelectSingleNode("xuhao");
                // Xh is always prefixed with 1, so xuhao 3 becomes 1.3. The number is taken as
                // text and not checked for order or duplicates.
                string strXh = string.Format("1.{0}", xuhao_Node.InnerText);
                XmlNode PingFenYinSu_Node = node.SelectSingleNode("PingFenYinSu");
                string Psys = PingFenYinSu_Node.InnerText;
                XmlNode PingFenBiaoZhun_Node = node.SelectSingleNode("PingFenBiaoZhun");
                string Psbz = PingFenBiaoZhun_Node.InnerText;
                XmlNode ZuiGaoFen_Node = node.SelectSingleNode("ZuiGaoFen");
                string MaxDf = ZuiGaoFen_Node.InnerText;
                XmlNode ZuiDiFen_Node = node.SelectSingleNode("ZuiDiFen");
                string MinDF = ZuiDiFen_Node.InnerText;

                XmlElement pCS = pDoc.CreateElement("", "TechCS", "");
                pCS.SetAttribute("Xh", strXh);
                pCS.SetAttribute("Psys", Psys);
                pCS.SetAttribute("Psbz", Psbz);
                // Score bounds are copied as text with no "0" default, unlike the DataTable-based
                // team rows.
                pCS.SetAttribute("MaxDF", MaxDf);
                pCS.SetAttribute("MinDF", MinDF);
                pCS.SetAttribute("TechPWS", "4");//采用评委打分方式:1表示【差(0%)优(100%)之间插值】(按此\优秀和最差之间插值(选中【最差分值按协商】时应按此方式),2表示【按优、良、中、差转化为'优秀-100%,良好-85%,中等-70%,差-55%'；按85%、145%转化为优秀范围:15分至21.75分,良好范围:12分至18.7分,中等范围:9分至15.65分,差范围:6分至12.85分】,4表优良中差
                // Unlike GetTechCSElement, the method and threshold are fixed here: every row gets
                // PingFenMethod "2", PFDMapUrl "3.2" and a single-space PFDDangCi.
                pCS.SetAttribute("PingFenMethod", "2");
                pCS.SetAttribute("PFDMapUrl","3.2");//开口扣分只与人数有关，与投标响应情况无关，赋值为0； 如果4-该值开口扣分小于0，即取该值时开口扣分为0，则该值取3.2
                pCS.SetAttribute("IsMustPass", "0");
                pCS.SetAttribute("PFDDangCi", " ");//分档分值
                pCS.SetAttribute("PFDMapDesp", "");
                pEsElement.AppendChild(pCS);
            }
            
           
        }
        #endregion

        #region 无用方法
        /// <summary>
        /// Returns a new, empty Zhps element created in pDoc but not attached; the caller must
        /// append it.
        /// </summary>
        private XmlElement getZhpsElement(XmlDocument pDoc)
        {
            XmlElement pZhps = pDoc.CreateElement("", "Zhps", "");
            return pZhps;
        }

        /// <summary>
        /// Returns a new, empty Qtps element created in pDoc and not attached to any parent.
        /// </summary>
        private XmlElement getQtpsESElement(XmlDocument pDoc)
        {
            XmlElement pZhps = pDoc.CreateElement("", "Qtps", "");
            return pZhps;
        }

        /// <summary>
        /// Creates FBTK, passes it by ref to getFBTKMXElement, and then returns it without
        /// attaching it to any parent.
        /// </summary>
        private XmlElement getFBTKElement(XmlDocument pDoc)
        {
            XmlElement pFBTK = pDoc.CreateElement("", "FBTK", "");
            getFBTKMXElement(pDoc, ref pFBTK);
            return pFBTK;
        }

        /// <summary>
        /// Returns a new, empty NetFile element created in pDoc and not attached to any parent.
        /// </summary>
        private XmlElement getNetFileElement(XmlDocument pDoc)
        {
            XmlElement pNetFile = pDoc.CreateElement("", "NetFile", "");
            return pNetFile;
        }
        #endregion
    }
}
