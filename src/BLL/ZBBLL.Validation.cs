/*
 * Checks the settings of a consulting-service tender form against fixed rules and collects one
 * message for each rule that is broken. Every field value is looked up by name through
 * CommonBLL.GetValue in two parallel lists, one of names and one of values. The checks run in a
 * fixed order: scope and deposit, decryption time, section totals, the rows of two scoring tables,
 * duplicate scoring factors, base-price methods, score caps, and finally whether a contract
 * document exists in the project folder. Each finding appends one item to each of five
 * caller-owned lists, which therefore stay index-aligned. Nothing is returned and nothing is
 * cleared, so findings add to whatever the lists already hold.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Web.Security;
using Aspose.Words;
using DevComponents.DotNetBar;
using System.Data.SqlClient;
using System.Collections;
using Newtonsoft.Json;
using System.Management;
using Ionic.Zip;
using System.Security.Policy;
namespace ZBTools.BLL
{
    partial class ZBBLL
    {

        #region 验证自定义表单

        private bool g_IsContainsBill = false;


        private int g_nDYType=0;

        #region 投标文件检查
        private ArrayList g_ArrName = new ArrayList();
        private ArrayList g_ArrValue = new ArrayList();


        #endregion


        #region


        /// <summary>
        /// The five ref lists are parallel. Every finding adds one item to each: section title,
        /// page to open, the flag "1", the type "错误" and the message text. Index i across all five
        /// describes the same finding. The method never removes or reorders items, so a caller that
        /// wants only this run's findings must pass empty lists. strprjPath is used only at the
        /// end, to locate the uploaded contract document.
        /// </summary>
        public void ValidateCustomPage(string strprjPath,ArrayList arrNameTotal, ArrayList arrValueTotal, ref ArrayList ArrName, ref ArrayList ArrUrl, ref ArrayList ArrError,
            ref ArrayList ArrType, ref ArrayList ArrContent)
        {
                #region 第二章 投标人须知
                // Page for the chapter 2 findings. The same variable is reused for chapter 3 once
                // it is reassigned to "ZBWJ3.html" further down.
                string URLstr = "ZBWJ2.html";
               
                // Both counters start at zero and only go up, so an absent or unchecked box adds
                // nothing. nScopeCount can reach at most 6 and nDesignCostSupervisionCount at most
                // 3.
                int nDesignCostSupervisionCount = 0;
                int nScopeCount = 0;

              
                // Each scope box counts only when its value is exactly "1"; any other value,
                // including empty, counts as unchecked. nScopeCount counts all six scopes.
                // nDesignCostSupervisionCount counts only design, cost consulting and
                // supervision, so those three add to both counters.
                if (0 == CommonBLL.GetValue(arrNameTotal, arrValueTotal, "招标范围项目策划勾选").CompareTo("1"))
                {
                    nScopeCount++;
                }
                if (0 == CommonBLL.GetValue(arrNameTotal, arrValueTotal, "招标范围招标代理勾选").CompareTo("1"))
                {
                    nScopeCount++;
                }
                if (0 == CommonBLL.GetValue(arrNameTotal, arrValueTotal, "招标范围项目管理勾选").CompareTo("1"))
                {
                    nScopeCount++;
                }
                if (0 == CommonBLL.GetValue(arrNameTotal, arrValueTotal, "招标范围工程设计勾选").CompareTo("1"))
                {
                    nDesignCostSupervisionCount++;
                    nScopeCount++;
                }
                if (0 == CommonBLL.GetValue(arrNameTotal, arrValueTotal, "招标范围造价咨询勾选").CompareTo("1"))
                {
                    nDesignCostSupervisionCount++;
                    nScopeCount++;
                }
                if (0 == CommonBLL.GetValue(arrNameTotal, arrValueTotal, "招标范围工程监理勾选").CompareTo("1"))
                {
                    nDesignCostSupervisionCount++;
                    nScopeCount++;
                }
                // The rule is at least three of the six scopes. Example: planning, agency and
                // management alone give nScopeCount = 3, which passes here, but
                // nDesignCostSupervisionCount = 0, so the next check still reports an error.
                if (nScopeCount < 3)
                {
                    ArrName.Add("第二章 投标人须知");
                    ArrUrl.Add(URLstr);
                    ArrError.Add("1");
                    ArrType.Add("错误");
                    // nScopeCount is passed to string.Format, but the message has no placeholder,
                    // so the count does not appear in the text.
                    ArrContent.Add(string.Format("投标人须知前附表【1.3.1招标范围】 项目策划、工程设计、招标代理、造价咨询、工程监理、项目管理六项中至少选择三项！", nScopeCount));
                }
            
                // This check is independent of the one above, and both can fire together. Example:
                // only design is ticked gives nScopeCount = 1 and nDesignCostSupervisionCount = 1,
                // so two messages are added. Design, cost and supervision all ticked gives 3 and
                // 3, which passes both checks.
                if (nDesignCostSupervisionCount < 2)
                {
                    ArrName.Add("第二章 投标人须知");
                    ArrUrl.Add(URLstr);
                    ArrError.Add("1");
                    ArrType.Add("错误");
                    ArrContent.Add(string.Format("投标人须知前附表【1.3.1招标范围】 工程设计、造价咨询、工程监理三项中至少选择两项！", nDesignCostSupervisionCount));
                }
                // Only the value "1" for the cash option passes, through the empty branch. Any
                // other value, including an empty one, adds the deposit error. This page is
                // written as a literal here, but it is the same page as URLstr.
                if (0 == CommonBLL.GetValue(arrNameTotal, arrValueTotal, "投标保证金委托代收代退形式现金").CompareTo("1"))
                {

                }
                else
                {
                        ArrName.Add("第二章 投标人须知");
                        ArrUrl.Add("ZBWJ2.html");
                        ArrError.Add("1");
                        ArrType.Add("错误");
                        ArrContent.Add("3.4.1投标保证金允许缴纳的方式选择有误，请重新选择！");
                }

            #endregion


                #region 第二章 投标人须知前附表
                string jmsj = string.Empty;
                // The value is compared as text and is not parsed, so only the exact strings "30",
                // "45" and "60" pass. A value such as " 30", "30.0" or an empty field adds the
                // error.
                jmsj = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "解密时间");
                if (jmsj == "30" || jmsj == "45" || jmsj == "60")
                {
                }
                else
                {

                    ArrName.Add("第二章 投标人须知前附表5.2.1");
                    ArrUrl.Add("ZBWJ2.html");
                    ArrError.Add("1");
                    ArrType.Add("错误");
                    ArrContent.Add("投标人解密时间只能在30分钟、45分钟、60分钟中选择一项！");
                }
                #endregion


                #region  第三章 评标办法





                #region 分章节
                URLstr = "ZBWJ3.html";

                decimal dJsbzf = new decimal(0);
                decimal dSwbzf = new decimal(0);
                // An empty field becomes "0", so a missing total counts as zero instead of failing
                // to parse. GetValue is called a second time to fetch the same value when it is
                // not empty.
                string strJsbzf = string.IsNullOrEmpty(CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准技术标总分")) ? "0" : CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准技术标总分");
                string strSwbzf = string.IsNullOrEmpty(CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准商务标总分")) ? "0" : CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准商务标总分");
                // When parsing fails, TryParse leaves the out value at 0, so a non-numeric total
                // counts as 0. After a successful TryParse, decimal.Parse yields the same value
                // again.
                if (decimal.TryParse(strJsbzf, out dJsbzf)) dJsbzf = decimal.Parse(strJsbzf);
                if (decimal.TryParse(strSwbzf, out dSwbzf)) dSwbzf = decimal.Parse(strSwbzf);

                // The decimal sum must be exactly 100. Example: 60 and 40 pass, and so do 60.5 and
                // 39.5. 60 and 39.9 add the error, and two empty totals give 0, which also adds
                // it.
                if ((dJsbzf+dSwbzf)==100)
                {
                    
                }
                else
                {
                    ArrName.Add("第三章 评标办法");
                    ArrUrl.Add(URLstr);
                    ArrError.Add("1");
                    ArrType.Add("错误");
                    ArrContent.Add("技术标和商务标的总和不等于100分！");
                }
                string pfxmmc = "";
                string jsonstr = string.Empty;
                DataTable dtJLFA = new DataTable();
                // arrpsys collects every non-empty, trimmed factor name from both scoring tables.
                // arrpsyslch receives the name again each time it is seen after its first
                // appearance. Example: a name used three times, once in the first table and twice
                // in the second, leaves two entries in arrpsyslch and so gives two duplicate
                // messages later.
                ArrayList arrpsys = new ArrayList();
                ArrayList arrpsyslch = new ArrayList();

                //1.全过程工程咨询服务总纲评价
                pfxmmc = "全过程工程咨询服务总纲评价";
                jsonstr = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准全过程工程咨询服务总纲评价评分标准");
                // Each row is read through the column names PSYS, MaxDF, PingFenMethod and the
                // grade columns. A row missing one of these columns makes the DataRow indexer
                // throw.
                dtJLFA = GetJLFASelectDataTableFromJson(jsonstr);
                foreach (DataRow dt in dtJLFA.Rows)
                {
                    if (!string.IsNullOrEmpty(dt["PSYS"].ToString()))
                    {
                        // The name is tested before it is added, so its first occurrence is never
                        // reported and only repeats are. Trimming means "A" and "A " count as the
                        // same factor.
                        if (arrpsys.Contains(dt["PSYS"].ToString().Trim()))
                        {
                            arrpsyslch.Add(dt["PSYS"].ToString().Trim());
                        }
                        arrpsys.Add(dt["PSYS"].ToString().Trim());
                    }

                    decimal DFnum = new decimal(0);
                    // An empty MaxDF leaves DFnum at 0, which the check after the switch reports
                    // as "score not set". A non-empty value that is not a number makes
                    // decimal.Parse throw, and nothing in this method catches it, so the method
                    // ends with the lists partly filled.
                    if (!string.IsNullOrEmpty(dt["MaxDF"].ToString())) DFnum = decimal.Parse(dt["MaxDF"].ToString());
                    string PingFenMethodstr = dt["PingFenMethod"].ToString();
                    // Only methods "3" and "4" have grade checks. Method "2", an empty value and
                    // any other value skip straight to the zero-score check.
                    switch (PingFenMethodstr)
                    {
                        case "2":
                            break;
                        case "3":
                            {
                                string YouFenstr = dt["YouFen"].ToString();
                                string LiangFenstr = dt["LiangFen"].ToString();
                                string ZhongFenstr = dt["ZhongFen"].ToString();
                                string ChaFenstr = dt["ChaFen"].ToString();
                                decimal YouFennum = new decimal(0);
                                decimal LiangFennum = new decimal(0);
                                decimal ZhongFennum = new decimal(0);
                                decimal ChaFennum = new decimal(0);
                                if (!string.IsNullOrEmpty(YouFenstr)) YouFennum = decimal.Parse(YouFenstr);
                                LiangFennum = string.IsNullOrEmpty(LiangFenstr) ? new decimal(0) : decimal.Parse(LiangFenstr);
                                ZhongFennum = string.IsNullOrEmpty(ZhongFenstr) ? new decimal(0) : decimal.Parse(ZhongFenstr);
                                ChaFennum = string.IsNullOrEmpty(ChaFenstr) ? new decimal(0) : decimal.Parse(ChaFenstr);
                                // The top grade must equal the item's maximum score. Example: with
                                // MaxDF 10, grades of 10/8/6/4 pass both checks, while 9/8/6/4
                                // fails this one only.
                                if (YouFennum != DFnum)
                                {

                                    ArrName.Add("第三章 评标办法");
                                    ArrUrl.Add(URLstr);
                                    ArrError.Add("1");
                                    ArrType.Add("错误");
                                    ArrContent.Add(string.Format("【评审项“{0}-{1}”】等级分分值设置有误，请检查并重新设置！", pfxmmc, dt["PSYS"].ToString()));
                                }
                                // The order must be strictly decreasing, and empty grades count as
                                // 0. Example: 10/8/8/4 fails because the two middle grades are
                                // equal. 10/8/6 with the last grade empty passes, because 6 > 0. A
                                // non-numeric grade makes decimal.Parse throw, the same as for
                                // MaxDF.
                                if (!(YouFennum > LiangFennum && LiangFennum > ZhongFennum && ZhongFennum > ChaFennum))
                                {
                                    ArrName.Add("第三章 评标办法");
                                    ArrUrl.Add(URLstr);
                                    ArrError.Add("1");
                                    ArrType.Add("错误");
                                    ArrContent.Add(string.Format("【评审项“{0}-{1}”】等级分优良中差必须由高到低依次设分！", pfxmmc, dt["PSYS"].ToString()));
                                }
                                break;
                            }
                        case "4":
                            {
                                // The interval method applies the same two rules as method "3",
                                // but to the upper bound of each grade's range. Example: maxima of
                                // 10/8/6/4 with MaxDF 10 pass, while 10/10/6/4 fails the ordering
                                // rule. All eight values are parsed, so a non-numeric lower bound
                                // also throws.
                                string YouMaxFenstr = dt["YouMaxFen"].ToString();
                                string LiangMaxFenstr = dt["LiangMaxFen"].ToString();
                                string ZhongMaxFenstr = dt["ZhongMaxFen"].ToString();
                                string ChaMaxFenstr = dt["ChaMaxFen"].ToString();
                                string YouMinFenstr = dt["YouMinFen"].ToString();
                                string LiangMinFenstr = dt["LiangMinFen"].ToString();
                                string ZhongMinFenstr = dt["ZhongMinFen"].ToString();
                                string ChaMinFenstr = dt["ChaMinFen"].ToString();
                                decimal YouMaxFennum = new decimal(0);
                                decimal LiangMaxFennum = new decimal(0);
                                decimal ZhongMaxFennum = new decimal(0);
                                decimal ChaMaxFennum = new decimal(0);
                                decimal YouMinFennum = new decimal(0);
                                decimal LiangMinFennum = new decimal(0);
                                decimal ZhongMinFennum = new decimal(0);
                                decimal ChaMinFennum = new decimal(0);
                                if (!string.IsNullOrEmpty(YouMaxFenstr)) YouMaxFennum = decimal.Parse(YouMaxFenstr);
                                LiangMaxFennum = string.IsNullOrEmpty(LiangMaxFenstr) ? new decimal(0) : decimal.Parse(LiangMaxFenstr);
                                ZhongMaxFennum = string.IsNullOrEmpty(ZhongMaxFenstr) ? new decimal(0) : decimal.Parse(ZhongMaxFenstr);
                                ChaMaxFennum = string.IsNullOrEmpty(ChaMaxFenstr) ? new decimal(0) : decimal.Parse(ChaMaxFenstr);
                                YouMinFennum = string.IsNullOrEmpty(YouMinFenstr) ? new decimal(0) : decimal.Parse(YouMinFenstr);
                                LiangMinFennum = string.IsNullOrEmpty(LiangMinFenstr) ? new decimal(0) : decimal.Parse(LiangMinFenstr);
                                ZhongMinFennum = string.IsNullOrEmpty(ZhongMinFenstr) ? new decimal(0) : decimal.Parse(ZhongMinFenstr);
                                ChaMinFennum = string.IsNullOrEmpty(ChaMinFenstr) ? new decimal(0) : decimal.Parse(ChaMinFenstr);
                                if (YouMaxFennum != DFnum)
                                {
                                    ArrName.Add("第三章 评标办法");
                                    ArrUrl.Add(URLstr);
                                    ArrError.Add("1");
                                    ArrType.Add("错误");
                                    ArrContent.Add(string.Format("【评审项“{0}-{1}”】等级分分值设置有误，请检查并重新设置！", pfxmmc, dt["PSYS"].ToString()));
                                }
                                if (!(YouMaxFennum > LiangMaxFennum && LiangMaxFennum > ZhongMaxFennum && ZhongMaxFennum > ChaMaxFennum))
                                {
                                    ArrName.Add("第三章 评标办法");
                                    ArrUrl.Add(URLstr);
                                    ArrError.Add("1");
                                    ArrType.Add("错误");
                                    ArrContent.Add(string.Format("【评审项“{0}-{1}”】等级区间分优良中差必须由高到低依次设分！", pfxmmc, dt["PSYS"].ToString()));
                                }
                                break;
                            }
                        default:
                            break;
                    }

                    // This check runs for every row, whatever the method, so one row can produce
                    // up to three messages. Example: method "3" with MaxDF empty and top grade 10
                    // gives the mismatch message (10 ≠ 0), and the "score not set" message too.
                    if (!(DFnum > 0))
                    {
                        ArrName.Add("第三章 评标办法");
                        ArrUrl.Add(URLstr);
                        ArrError.Add("1");
                        ArrType.Add("错误");
                        ArrContent.Add(string.Format("评审项“{0}-{1}”未设置打分分值！", pfxmmc, dt["PSYS"].ToString()));
                    }
                }

                //2.全过程工程咨询服务组织方案
                pfxmmc = "全过程工程咨询服务组织方案";
                // The second table goes through the same per-row checks as the first, under its
                // own section name. arrpsys is not reset in between, so a factor name used once in
                // each table is reported as a duplicate.
                jsonstr = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准全过程工程咨询服务组织方案评分标准");
                dtJLFA = GetJLFASelectDataTableFromJson(jsonstr);
                foreach (DataRow dt in dtJLFA.Rows)
                {
                    if (!string.IsNullOrEmpty(dt["PSYS"].ToString()))
                    {
                        if (arrpsys.Contains(dt["PSYS"].ToString().Trim()))
                        {
                            arrpsyslch.Add(dt["PSYS"].ToString().Trim());
                        }
                        arrpsys.Add(dt["PSYS"].ToString().Trim());
                    }

                    decimal DFnum = new decimal(0);
                    if (!string.IsNullOrEmpty(dt["MaxDF"].ToString())) DFnum = decimal.Parse(dt["MaxDF"].ToString());
                    string PingFenMethodstr = dt["PingFenMethod"].ToString();
                    switch (PingFenMethodstr)
                    {
                        case "2":
                            break;
                        case "3":
                            {
                                string YouFenstr = dt["YouFen"].ToString();
                                string LiangFenstr = dt["LiangFen"].ToString();
                                string ZhongFenstr = dt["ZhongFen"].ToString();
                                string ChaFenstr = dt["ChaFen"].ToString();
                                decimal YouFennum = new decimal(0);
                                decimal LiangFennum = new decimal(0);
                                decimal ZhongFennum = new decimal(0);
                                decimal ChaFennum = new decimal(0);
                                if (!string.IsNullOrEmpty(YouFenstr)) YouFennum = decimal.Parse(YouFenstr);
                                LiangFennum = string.IsNullOrEmpty(LiangFenstr) ? new decimal(0) : decimal.Parse(LiangFenstr);
                                ZhongFennum = string.IsNullOrEmpty(ZhongFenstr) ? new decimal(0) : decimal.Parse(ZhongFenstr);
                                ChaFennum = string.IsNullOrEmpty(ChaFenstr) ? new decimal(0) : decimal.Parse(ChaFenstr);
                                if (YouFennum != DFnum)
                                {

                                    ArrName.Add("第三章 评标办法");
                                    ArrUrl.Add(URLstr);
                                    ArrError.Add("1");
                                    ArrType.Add("错误");
                                    ArrContent.Add(string.Format("【评审项“{0}-{1}”】等级分分值设置有误，请检查并重新设置！", pfxmmc, dt["PSYS"].ToString()));
                                }
                                if (!(YouFennum > LiangFennum && LiangFennum > ZhongFennum && ZhongFennum > ChaFennum))
                                {
                                    ArrName.Add("第三章 评标办法");
                                    ArrUrl.Add(URLstr);
                                    ArrError.Add("1");
                                    ArrType.Add("错误");
                                    ArrContent.Add(string.Format("【评审项“{0}-{1}”】等级分优良中差必须由高到低依次设分！", pfxmmc, dt["PSYS"].ToString()));
                                }
                                break;
                            }
                        case "4":
                            {
                                string YouMaxFenstr = dt["YouMaxFen"].ToString();
                                string LiangMaxFenstr = dt["LiangMaxFen"].ToString();
                                string ZhongMaxFenstr = dt["ZhongMaxFen"].ToString();
                                string ChaMaxFenstr = dt["ChaMaxFen"].ToString();
                                string YouMinFenstr = dt["YouMinFen"].ToString();
                                string LiangMinFenstr = dt["LiangMinFen"].ToString();
                                string ZhongMinFenstr = dt["ZhongMinFen"].ToString();
                                string ChaMinFenstr = dt["ChaMinFen"].ToString();
                                decimal YouMaxFennum = new decimal(0);
                                decimal LiangMaxFennum = new decimal(0);
                                decimal ZhongMaxFennum = new decimal(0);
                                decimal ChaMaxFennum = new decimal(0);
                                decimal YouMinFennum = new decimal(0);
                                decimal LiangMinFennum = new decimal(0);
                                decimal ZhongMinFennum = new decimal(0);
                                decimal ChaMinFennum = new decimal(0);
                                if (!string.IsNullOrEmpty(YouMaxFenstr)) YouMaxFennum = decimal.Parse(YouMaxFenstr);
                                LiangMaxFennum = string.IsNullOrEmpty(LiangMaxFenstr) ? new decimal(0) : decimal.Parse(LiangMaxFenstr);
                                ZhongMaxFennum = string.IsNullOrEmpty(ZhongMaxFenstr) ? new decimal(0) : decimal.Parse(ZhongMaxFenstr);
                                ChaMaxFennum = string.IsNullOrEmpty(ChaMaxFenstr) ? new decimal(0) : decimal.Parse(ChaMaxFenstr);
                                YouMinFennum = string.IsNullOrEmpty(YouMinFenstr) ? new decimal(0) : decimal.Parse(YouMinFenstr);
                                LiangMinFennum = string.IsNullOrEmpty(LiangMinFenstr) ? new decimal(0) : decimal.Parse(LiangMinFenstr);
                                ZhongMinFennum = string.IsNullOrEmpty(ZhongMinFenstr) ? new decimal(0) : decimal.Parse(ZhongMinFenstr);
                                ChaMinFennum = string.IsNullOrEmpty(ChaMinFenstr) ? new decimal(0) : decimal.Parse(ChaMinFenstr);
                                if (YouMaxFennum != DFnum)
                                {
                                    ArrName.Add("第三章 评标办法");
                                    ArrUrl.Add(URLstr);
                                    ArrError.Add("1");
                                    ArrType.Add("错误");
                                    ArrContent.Add(string.Format("【评审项“{0}-{1}”】等级分分值设置有误，请检查并重新设置！", pfxmmc, dt["PSYS"].ToString()));
                                }
                                if (!(YouMaxFennum > LiangMaxFennum && LiangMaxFennum > ZhongMaxFennum && ZhongMaxFennum > ChaMaxFennum))
                                {
                                    ArrName.Add("第三章 评标办法");
                                    ArrUrl.Add(URLstr);
                                    ArrError.Add("1");
                                    ArrType.Add("错误");
                                    ArrContent.Add(string.Format("【评审项“{0}-{1}”】等级区间分优良中差必须由高到低依次设分！", pfxmmc, dt["PSYS"].ToString()));
                                }
                                break;
                            }
                        default:
                            break;
                    }
                    if (!(DFnum > 0))
                    {
                        ArrName.Add("第三章 评标办法");
                        ArrUrl.Add(URLstr);
                        ArrError.Add("1");
                        ArrType.Add("错误");
                        ArrContent.Add(string.Format("评审项“{0}-{1}”未设置打分分值！", pfxmmc, dt["PSYS"].ToString()));
                    }
                }
                if (arrpsyslch.Count > 0)
                {
                    for (int i = 0; i < arrpsyslch.Count; i++)
                    {
                        ArrName.Add("第三章 评标办法");
                        ArrUrl.Add(URLstr);
                        ArrError.Add("1");
                        ArrType.Add("错误");
                        ArrContent.Add(string.Format("有重复的评审因素“{0}”！", arrpsyslch[i].ToString()));
                    }
                }
                pfxmmc="";
                jsonstr="";
                // The name and JSON strings are reset, and the rows of the second table are
                // cleared. No checks below read any of these variables.
                dtJLFA.Rows.Clear();
                #endregion
                #region 评标办法


                // isSZ records whether any base-price method is chosen, and SZint counts how many
                // are chosen, from 0 to 3. Only the exact value "1" counts as chosen.
                bool isSZ = false;
                int SZint = 0;
              
                string strBasePriceMethod1 = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准评标基准价计算方法一");
                if (0 == strBasePriceMethod1.CompareTo("1"))
                {
                    isSZ = true;
                    SZint++;
                }
                string strBasePriceMethod2 = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准评标基准价计算方法二");
                if (0 == strBasePriceMethod2.CompareTo("1"))
                {
                    isSZ = true;
                    SZint++;
                }
                string strBasePriceMethod3 = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准评标基准价计算方法三");
                if (0 == strBasePriceMethod3.CompareTo("1"))
                {
                    isSZ= true;
                    SZint++;
                }
                if (! isSZ)
                {
                    ArrName.Add("第三章 评标办法");
                    ArrUrl.Add(URLstr);
                    ArrError.Add("1");
                    ArrType.Add("错误");
                    ArrContent.Add("未选择评标基准价计算方法！");
                }
                // When the method is drawn at random at the bid opening, at least two methods must
                // be offered. Example: only method two chosen sets isSZ, so the "none chosen"
                // check passes, but SZint is 1 and this error is added. With none chosen, both
                // messages are added.
                if (0 == CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准评标基准价计算方法的确定开标时随机抽取确定").CompareTo("1"))
                {
                    if (SZint<2)
                    {
                        ArrName.Add("第三章 评标办法");
                        ArrUrl.Add(URLstr);
                        ArrError.Add("1");
                        ArrType.Add("错误");
                        ArrContent.Add("评标基准价计算方法至少确定2个以上备选，用于开标时随机抽取确定！");
                    }
                }


                decimal D28 = 28;
                string Titou = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准商务部分投标报价总分");
                // An empty or non-numeric total counts as 0, as the section totals above, so the
                // check goes on. The same holds for the credit, performance, lead and staff totals
                // and the plan total below.
                decimal.TryParse(Titou, out decimal TiTousz);

                // This is a lower bound, so an empty or non-numeric price total (read as 0) fails
                // it. Example: 30 and 28 pass, while 27.5 adds the message with 28 filled into the
                // text.
                if (TiTousz < D28)
                {
                    ArrName.Add("第三章 评标办法");
                    ArrUrl.Add(URLstr);
                    ArrError.Add("1");
                    ArrType.Add("错误");
                    ArrContent.Add(string.Format("“投标报价”分值必须大于或等于{0}分！", D28.ToString()));
                }



                // The two deduction rates are checked only when bid-price review mode two is
                // ticked with "1". Otherwise they are not read at all.
                string spjpdfx1 = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "投标报价评审模式二勾选");
                if (0 == spjpdfx1.CompareTo("1"))
                {
                    string cgzdkfbz1 = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准评标价低于基准价扣分标准");
                    string cgzdkfbz2 = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准评标价高于基准价扣分标准");
                    // If either rate is empty or not a number, only the "must set a value"
                    // message is added and the ratio is not checked.
                    if (!decimal.TryParse(cgzdkfbz1, out decimal dcgzdkfbz1) || !decimal.TryParse(cgzdkfbz2, out decimal dcgzdkfbz2))
                    {
                        ArrName.Add("第三章 评标办法");
                        ArrUrl.Add(URLstr);
                        ArrError.Add("1");
                        ArrType.Add("错误");
                        ArrContent.Add("评分标准评标价低于或高于基准价扣分标准必须设置分值！");
                    }
                    else
                    {
                        // "Above" must be at least 1.5 times "below", compared without dividing,
                        // so a "below" of 0 passes. Example: below 2 and above 3 passes, while
                        // above 2.9 is reported.
                        if (dcgzdkfbz2 < dcgzdkfbz1 * decimal.Parse("1.5"))
                        {
                            ArrName.Add("第三章 评标办法");
                            ArrUrl.Add(URLstr);
                            ArrError.Add("1");
                            ArrType.Add("错误");
                            ArrContent.Add("评分标准评标价高于基准价扣分分值必须大于等于评标价低于基准价扣分分值的1.5倍！");
                        }
                    }
                }


                decimal D4 = 4;
                string XYXY = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准商务部分信用总分");
                decimal.TryParse(XYXY, out decimal XYsz);

                // This is an upper bound, so an empty or non-numeric credit total (read as 0)
                // passes. Example: 4 passes and 4.5 adds the message. The caps below follow the
                // same pattern.
                if (XYsz > D4)
                {
                    ArrName.Add("第三章 评标办法");
                    ArrUrl.Add(URLstr);
                    ArrError.Add("1");
                    ArrType.Add("错误");
                    ArrContent.Add(string.Format("“信誉、信用”分值必须小于或等于{0}分！", D4.ToString()));
                }


                decimal D6 = 6;
                string YJ = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准商务部分业绩总分");
                decimal.TryParse(YJ, out decimal YJsz);

                // Performance score cap of 6, checked the same way: 6 passes and 6.5 fails.
                if (YJsz > D6)
                {
                    ArrName.Add("第三章 评标办法");
                    ArrUrl.Add(URLstr);
                    ArrError.Add("1");
                    ArrType.Add("错误");
                    ArrContent.Add(string.Format("“业绩”分值必须小于或等于{0}分！", D6.ToString()));
                }


                decimal D7 = 7;
                string SXFZR = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准商务部分项目总负责人总分");
                decimal.TryParse(SXFZR, out decimal sxfzrsz);

                // Cap of 7 on the project lead score: 7 passes and 7.01 fails.
                if (sxfzrsz > D7)
                {
                    ArrName.Add("第三章 评标办法");
                    ArrUrl.Add(URLstr);
                    ArrError.Add("1");
                    ArrType.Add("错误");
                    ArrContent.Add(string.Format("“项目总负责人”分值必须小于或等于{0}分！", D7.ToString()));
                }

                decimal D25 = 25;
                string QTRY = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准商务部分咨询机构其他人员总分");
                decimal.TryParse(QTRY, out decimal qtrysz);

                // Cap of 25 on the other staff score: 25 passes and 26 fails.
                if (qtrysz > D25)
                {
                    ArrName.Add("第三章 评标办法");
                    ArrUrl.Add(URLstr);
                    ArrError.Add("1");
                    ArrType.Add("错误");
                    ArrContent.Add(string.Format("“咨询机构其他人员”分值必须小于或等于{0}分！", D25.ToString()));
                }

                decimal D30 = 30;
                string Sqfy = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "评分标准技术部分全过程工程咨询服务实施方案总分");
                decimal.TryParse(Sqfy, out decimal sqfysz);

                // Cap of 30 on the technical plan score: 30 passes and 31 fails. Combined with the
                // price minimum of 28, these caps limit how the 100 points checked earlier can be
                // split.
                if (sqfysz > D30)
                {
                    ArrName.Add("第三章 评标办法");
                    ArrUrl.Add(URLstr);
                    ArrError.Add("1");
                    ArrType.Add("错误");
                    ArrContent.Add(string.Format("“全过程工程咨询服务实施方案”分值必须小于或等于{0}分！", D30.ToString()));
                }

                
                string CYFBHT = CommonBLL.GetValue(arrNameTotal, arrValueTotal, "采用合同格式");
                // The uploaded document is required only when the own-contract option is "1". Its
                // findings point to the upload page, not the chapter page.
                if (0 == CYFBHT.CompareTo("1"))
                {
                    // The file name is fixed and looked for under the project's "word" folder.
                    // Path.Combine throws if strprjPath is null, while File.Exists returns false
                    // for a missing file or an invalid path, which adds the "not uploaded"
                    // message.
                    string fjmc =Path.Combine( strprjPath,@"word\第四章合同条款及格式自拟.doc");
                    if (!File.Exists(fjmc))
                    {
                        ArrName.Add("第四章 合同条款及格式-自拟文本");
                        ArrUrl.Add("upcontract.html");
                        ArrError.Add("1");
                        ArrType.Add("错误");
                        ArrContent.Add("未上传WORD文档！");
                    }
                }

                #endregion

            #endregion

        }


 
        #endregion

        #endregion

    }
}
