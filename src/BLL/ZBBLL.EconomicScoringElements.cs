/*
 * Builds parts of an XML scoring document from values fetched by name through GetBiaoShuValue, and
 * every element is created from the XmlDocument passed in. getXXPSElement assembles the XXPS node
 * by appending, in a fixed order, the score totals from getZFSetElement, the economic node, the
 * technical node and two further sections. getHSXiangYingXingCheckElement separately returns a
 * fixed list of responsiveness checks for the caller to attach. The economic node is filled by
 * getEconomicCSElement, which appends flat EconomicCS rows whose Xh values encode a two-level tree
 * such as "2" and "2.1", kept by two counters. Optional price methods and the performance and
 * credit sections appear only when their flags or totals are set, so the numbers after them shift.
 * These methods write no fields; state passes only through the elements and the values read.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Web;
using System.Xml;
using Newtonsoft.Json;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using ICSharpCode.SharpZipLib;



namespace ZBTools.BLL
{
    internal partial class ZBBLL
    {
        /// <summary>
        /// 响应性检查点
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement getHSXiangYingXingCheckElement(XmlDocument pDoc)
        {
            // Builds a CBPS element with PSType "6" holding seven CBPSMX check items; every item
            // gets PingFenMethod "1", IsMustPass "1" and empty PFDMapUrl and PFDMapDesp. The
            // element is created from pDoc but not attached to it, so the caller must append it.
            XmlElement PSeModel = pDoc.CreateElement("", "CBPS", "");
            PSeModel.SetAttribute("PSType", "6");

            // iXh numbers the items 1 to 7 in append order; each block sets Xh before
            // incrementing, so inserting or removing a block renumbers every later item.
            int iXh = 1;
            //1.服务范围
            XmlElement fwfwps = pDoc.CreateElement("", "CBPSMX", "");
            // The standard text of this item is fixed and points to clause 1.3.1 of chapter two of
            // the bidder instructions; only the fourth item reads anything at run time.
            fwfwps.SetAttribute("Xh", iXh.ToString());
            fwfwps.SetAttribute("PSYS", "服务范围");
            fwfwps.SetAttribute("PSBZ", "符合第二章“投标人须知”第1.3.1项规定");
            fwfwps.SetAttribute("PingFenMethod", "1");
            fwfwps.SetAttribute("IsMustPass", "1");
            fwfwps.SetAttribute("PFDMapUrl", "");
            fwfwps.SetAttribute("PFDMapDesp", "");
            iXh++;
            PSeModel.AppendChild(fwfwps);

            //2.服务期限
            fwfwps = pDoc.CreateElement("", "CBPSMX", "");
            fwfwps.SetAttribute("Xh", iXh.ToString());
            fwfwps.SetAttribute("PSYS", "服务期限");
            fwfwps.SetAttribute("PSBZ", "符合第二章“投标人须知”第1.3.2项规定");
            fwfwps.SetAttribute("PingFenMethod", "1");
            fwfwps.SetAttribute("IsMustPass", "1");
            fwfwps.SetAttribute("PFDMapUrl", "");
            fwfwps.SetAttribute("PFDMapDesp", "");
            iXh++;
            PSeModel.AppendChild(fwfwps);

            //3. 投标报价
            fwfwps = pDoc.CreateElement("", "CBPSMX", "");
            fwfwps.SetAttribute("Xh", iXh.ToString());
            fwfwps.SetAttribute("PSYS", "投标报价");
            fwfwps.SetAttribute("PSBZ", "符合第二章“投标人须知”第3.2项规定");
            fwfwps.SetAttribute("PingFenMethod", "1");
            fwfwps.SetAttribute("IsMustPass", "1");
            fwfwps.SetAttribute("PFDMapUrl", "");
            fwfwps.SetAttribute("PFDMapDesp", "");
            iXh++;
            PSeModel.AppendChild(fwfwps);

            //4.投标有效期
            fwfwps = pDoc.CreateElement("", "CBPSMX", "");
            fwfwps.SetAttribute("Xh", iXh.ToString());
            fwfwps.SetAttribute("PSYS", "投标有效期");
            // The only standard read at run time: the 投标有效期 value is formatted with a 天 suffix, so
            // "90" gives "90天"; string.Format writes a null or empty value as nothing, which
            // leaves just "天", and nothing checks for that.
            fwfwps.SetAttribute("PSBZ", string.Format("{0}天", GetBiaoShuValue("投标有效期")));
            fwfwps.SetAttribute("PingFenMethod", "1");
            fwfwps.SetAttribute("IsMustPass", "1");
            fwfwps.SetAttribute("PFDMapUrl", "");
            fwfwps.SetAttribute("PFDMapDesp", "");
            iXh++;
            PSeModel.AppendChild(fwfwps);

            //5.投标保证金
            fwfwps = pDoc.CreateElement("", "CBPSMX", "");
            fwfwps.SetAttribute("Xh", iXh.ToString());
            fwfwps.SetAttribute("PSYS", "投标保证金");
            fwfwps.SetAttribute("PSBZ", "符合第二章“投标人须知”第3.4.1项规定");
            fwfwps.SetAttribute("PingFenMethod", "1");
            fwfwps.SetAttribute("IsMustPass", "1");
            fwfwps.SetAttribute("PFDMapUrl", "");
            fwfwps.SetAttribute("PFDMapDesp", "");
            iXh++;
            PSeModel.AppendChild(fwfwps);

            //6.权利义务
            fwfwps = pDoc.CreateElement("", "CBPSMX", "");
            fwfwps.SetAttribute("Xh", iXh.ToString());
            fwfwps.SetAttribute("PSYS", "权利义务");
            fwfwps.SetAttribute("PSBZ", "符合第四章“合同条款及格式”规定");
            fwfwps.SetAttribute("PingFenMethod", "1");
            fwfwps.SetAttribute("IsMustPass", "1");
            fwfwps.SetAttribute("PFDMapUrl", "");
            fwfwps.SetAttribute("PFDMapDesp", "");
            iXh++;
            PSeModel.AppendChild(fwfwps);

            //7.其他
            fwfwps = pDoc.CreateElement("", "CBPSMX", "");
            fwfwps.SetAttribute("Xh", iXh.ToString());
            fwfwps.SetAttribute("PSYS", "其他");
            // The last check refers to clause 3.2.2 of the evaluation method chapter; after it iXh
            // has passed 7, and all seven children are already in order under PSeModel.
            fwfwps.SetAttribute("PSBZ", "无本章“评标办法”第3.2.2条所列情形");
            fwfwps.SetAttribute("PingFenMethod", "1");
            fwfwps.SetAttribute("IsMustPass", "1");
            fwfwps.SetAttribute("PFDMapUrl", "");
            fwfwps.SetAttribute("PFDMapDesp", "");
            iXh++;
            PSeModel.AppendChild(fwfwps);


            return PSeModel;
        }

        /// <summary>
        /// 把字符串中的&lt;br/&gt;换行标记替换为XML可以直接显示的&#xA;字符
        /// </summary>
        /// <param name="strHtml"></param>
        /// <returns></returns>
        private string GetXMLMultiLineString(string strHtml)
        {
            // Replaces both the "<br/>" and the "<br />" spelling with the literal text "&#xA;";
            // Replace is case-sensitive, so "<br>" or "<BR/>" stay unchanged. Example: "a<br/>b<br
            // />c" becomes "a&#xA;b&#xA;c". A null strHtml throws NullReferenceException, as
            // Replace is called on it directly.
            return strHtml.Replace("<br/>", "&#xA;").Replace("<br />", "&#xA;");
        }
        /// <summary>
        /// 功能：生成信息评审项目节点
        /// 日期：2012-7-16
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement getXXPSElement(XmlDocument pDoc)
        {
            // The document order of the XXPS children follows these calls: ZFSet, EconomicPS,
            // TechPS, then the results of getZhpsElement and getQtpsESElement, each builder called
            // once.
            XmlElement xxpsElement = pDoc.CreateElement("", "XXPS", "");
            xxpsElement.AppendChild(getZFSetElement(pDoc));
            xxpsElement.AppendChild(getEconomicPSElement(pDoc));
            xxpsElement.AppendChild(getTechPSElement(pDoc));
            xxpsElement.AppendChild(getZhpsElement(pDoc));
            xxpsElement.AppendChild(getQtpsESElement(pDoc));
            return xxpsElement;
        }

        /// <summary>
        /// 功能：生成分值设置节点
        /// 日期：2012-7-16
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement getZFSetElement(XmlDocument pDoc)
        {
            // ZFSet holds two ZFMX totals, the one with Xh "1" first and the one with Xh "2"
            // second, in the order they are appended.
            XmlElement zfsetElement = pDoc.CreateElement("", "ZFSet", "");

            zfsetElement.AppendChild(GetEcomicPingFengElement(pDoc));
            zfsetElement.AppendChild(GetTechPingFengElement(pDoc));
            return zfsetElement;
        }

        /// <summary>
        /// 功能：生成技术标评分
        /// 日期：2012-7-23
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement GetTechPingFengElement(XmlDocument pDoc)
        {
            XmlElement techPF = pDoc.CreateElement("", "ZFMX", "");
            // The technical total is copied as text into Fz; null or empty becomes "0", but other
            // text is not checked for being a number.
            string strValue = GetBiaoShuValue("评分标准技术标总分");
            if (string.IsNullOrEmpty(strValue))
                strValue = "0";
            // Xh and ZfLx are both "2" here, pairing with "1" and "1" in GetEcomicPingFengElement.
            techPF.SetAttribute("Xh", "2");
            techPF.SetAttribute("ZfName", "技术标");
            techPF.SetAttribute("ZfLx", "2");
            techPF.SetAttribute("Fz", strValue);

            return techPF;
        }

        /// <summary>
        /// 功能：生成商务标评分
        /// 日期：2012-7-23
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement GetEcomicPingFengElement(XmlDocument pDoc)
        {
            XmlElement ecomicZF = pDoc.CreateElement("", "ZFMX", "");
            // Same pattern as the technical total: the 评分标准商务标总分 value goes into Fz, with "0" for
            // null or empty.
            string strValue = GetBiaoShuValue("评分标准商务标总分");
            if (string.IsNullOrEmpty(strValue))
                strValue = "0";
            ecomicZF.SetAttribute("Xh", "1");
            // The name written is 客观分, with Xh and ZfLx both "1".
            ecomicZF.SetAttribute("ZfName", "客观分");
            ecomicZF.SetAttribute("ZfLx", "1");
            ecomicZF.SetAttribute("Fz", strValue);

            return ecomicZF;
        }

        /// <summary>
        /// 功能：生成经济部分评审节点
        /// 日期：2012-7-16
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement getEconomicPSElement(XmlDocument pDoc)
        {
            // EconomicPS is filled in place by getEconomicCSElement, which appends all EconomicCS
            // rows to it; that call returns the same element, so its return value is not needed
            // here.
            XmlElement econmicPS = pDoc.CreateElement("", "EconomicPS", "");
            getEconomicCSElement(pDoc, ref econmicPS);
            return econmicPS;
        }

        /// <summary>
        /// 功能：生成经济部分评审明细
        /// 日期：2012-7-16
        /// </summary>
        /// <param name="pDoc"></param>
        /// <param name="pEcomicES"></param>
        /// <returns></returns>
        private XmlElement getEconomicCSElement(XmlDocument pDoc, ref XmlElement pEcomicES)
        {
            // jzzgs and pBZ are reassigned for each ticked price method; gsparms is never
            // reassigned in this method, so every JZZGSParams written below is empty.
            string jzzgs = string.Empty;
            string gsparms = string.Empty;
            string pBZ = string.Empty;
            // The deduction rates for an evaluated price below and above the base price default to
            // "0" when null or empty; each is read through GetBiaoShuValue twice, once to test and
            // once to use.
            string df1 = string.IsNullOrEmpty(GetBiaoShuValue("评分标准评标价低于基准价扣分标准")) ? "0" : GetBiaoShuValue("评分标准评标价低于基准价扣分标准");
            string df2 = string.IsNullOrEmpty(GetBiaoShuValue("评分标准评标价高于基准价扣分标准")) ? "0" : GetBiaoShuValue("评分标准评标价高于基准价扣分标准");

            //投标报价评审模式一勾选
            if (0 == GetBiaoShuValue("投标报价评审模式一勾选").CompareTo("1"))
            {
                // When mode one is ticked ("1") the configured rates are replaced by fixed 0.2 and
                // 0.6. The test above calls CompareTo on the returned string directly, so a null
                // result there would throw NullReferenceException.
                df1 = "0.2";
                df2 = "0.6"; 
            }

            // Top-level row Xh "1" for the bid price; it has AutoCalc "0" and no formula, and the
            // 1.n method rows below are numbered under it.
            XmlElement econmicZF = pDoc.CreateElement("", "EconomicCS", "");
            //基础项固定为1
            econmicZF.SetAttribute("Xh", "1");
            econmicZF.SetAttribute("Psys", "投标报价");
            econmicZF.SetAttribute("IsZJF", "1");
            econmicZF.SetAttribute("AutoCalc", "0");
            econmicZF.SetAttribute("DFFS", "1");
            econmicZF.SetAttribute("MinDF", "0");
            // The parent row and each method row take MaxDF from the same value, 商务部分投标报价总分,
            // defaulting to "0".
            econmicZF.SetAttribute("MaxDF", string.IsNullOrEmpty(GetBiaoShuValue("评分标准商务部分投标报价总分")) ? "0" : GetBiaoShuValue("评分标准商务部分投标报价总分"));
            econmicZF.SetAttribute("JZZGS", "");
            econmicZF.SetAttribute("JZZGSParams", "");
            econmicZF.SetAttribute("GS", "");
            econmicZF.SetAttribute("GSParams", "");
            econmicZF.SetAttribute("ZHDJGS", "");
            econmicZF.SetAttribute("ZHDJParams", "");
            econmicZF.SetAttribute("Psbz", "");
            econmicZF.SetAttribute("EconomicPWS", "-3");
            // Every row in this method gets EconomicPWS "-3", IsMustPass "0" and PFDDangCi "0";
            // PingFenMethod is "0" on the price rows and "2" on all later rows.
            econmicZF.SetAttribute("PingFenMethod", "0");
            econmicZF.SetAttribute("IsMustPass", "0");
            econmicZF.SetAttribute("PFDMapUrl", "");
            econmicZF.SetAttribute("PFDDangCi", "0");
            econmicZF.SetAttribute("PFDMapDesp", "");
            pEcomicES.AppendChild(econmicZF);

            // iCount numbers the method rows and advances only when a method is ticked, so the
            // numbers stay contiguous: if only methods two and three are ticked they get "1.2"?
            // No: method two gets "1.1" and method three "1.2". If none is ticked, no 1.n row is
            // written.
            int iCount = 1;
            if (0 == GetBiaoShuValue("评分标准评标基准价计算方法一").CompareTo("1"))
            {
                // Method one: JZZGS "avgqgc1", and Psbz carries the rule text, base price = A×K
                // with K drawn from 92% to 98%; for A = 1,000,000 and K = 95% the text gives
                // 950,000. The code only stores this text and computes nothing.
                jzzgs = "avgqgc1";
                pBZ = "以有效投标文件的投标报价算术平均值为A，评标基准价=A×K。K值在开标时由招标人（招标代理）随机抽取确定。K值的抽取范围为92%-98%（92%、93%、94%、95%、96%、97%、98%）。计算算术平均值A时，若7≤有效投标文件＜10 家时，应去掉其中的一个最高价和一个最低价；若有效投标文件≥10家，应去掉其中的两个最高价和两个最低价。";
                // The stored text also trims the average: with 8 valid bids, one highest and one
                // lowest are dropped and A is the mean of the remaining 6; with 10 or more, two of
                // each are dropped.
                econmicZF = pDoc.CreateElement("", "EconomicCS", "");
                econmicZF.SetAttribute("Xh", string.Format("1.{0}", iCount.ToString()));
                econmicZF.SetAttribute("Psys", "投标报价得分");
                econmicZF.SetAttribute("IsZJF", "1");
                econmicZF.SetAttribute("AutoCalc", "1");
                econmicZF.SetAttribute("DFFS", "1");
                econmicZF.SetAttribute("MinDF", "0");
                econmicZF.SetAttribute("MaxDF", string.IsNullOrEmpty(GetBiaoShuValue("评分标准商务部分投标报价总分")) ? "0" : GetBiaoShuValue("评分标准商务部分投标报价总分"));
                econmicZF.SetAttribute("JZZGS", jzzgs);
                econmicZF.SetAttribute("JZZGSParams", gsparms);
                // GS is the fixed formula "if([A1],[A2])" and GSParams binds its two parameters to
                // the below and above rates; with mode one ticked this writes "[A1]:0.2,[A2]:0.6".
                econmicZF.SetAttribute("GS", "if([A1],[A2])");
                econmicZF.SetAttribute("GSParams", string.Format("[A1]:{0},[A2]:{1}", df1, df2));
                econmicZF.SetAttribute("ZHDJGS", "");
                econmicZF.SetAttribute("ZHDJParams", "");
                econmicZF.SetAttribute("Psbz", pBZ);
                econmicZF.SetAttribute("EconomicPWS", "-3");
                econmicZF.SetAttribute("PingFenMethod", "0");
                econmicZF.SetAttribute("IsMustPass", "0");
                // Method rows use PFDMapUrl "A1", while the team, performance and credit rows
                // below use "1.1".
                econmicZF.SetAttribute("PFDMapUrl", "A1");
                econmicZF.SetAttribute("PFDDangCi", "0");
                econmicZF.SetAttribute("PFDMapDesp", "");
                pEcomicES.AppendChild(econmicZF);

                iCount++;
            }

            if (0 == GetBiaoShuValue("评分标准评标基准价计算方法二").CompareTo("1"))
            {
                // Method two: the text combines the average A and the ceiling price B as A×K1×Q1 +
                // B×K2×Q2 with Q2 = 1 − Q1, so Q1 = 20% gives Q2 = 80%. Apart from JZZGS "avgqgc2"
                // and Psbz, the row is built exactly like method one.
                jzzgs = "avgqgc2";
                pBZ = "以有效投标文件的投标报价算术平均值为A,最高投标限价为B,则: 评标基准价=A×K1×Q1+B×K2×Q2；K1 的取值范围为 95%～98%（95%、95.5%、96%、96.5%、97%、97.5%、98%）；K2值的取值范围为92%-98%（具体数值由招标人在招标文件中明确）；Q2=1-Q1,Q1的取值范围为10%,15%,20%,25%,30%；K1、Q1值在开标时由招标人（招标代理）随机抽取确定。计算算术平均值A时，若7≤有效投标文件＜10 家时，应去掉其中的一个最高价和一个最低价；若有效投标文件≥10家，应去掉其中的两个最高价和两个最低价。";
                econmicZF = pDoc.CreateElement("", "EconomicCS", "");
                // Xh uses the running iCount, so this row is "1.1" when method one is not ticked
                // and "1.2" when it is.
                econmicZF.SetAttribute("Xh", string.Format("1.{0}", iCount.ToString()));
                econmicZF.SetAttribute("Psys", "投标报价得分");
                econmicZF.SetAttribute("IsZJF", "1");
                econmicZF.SetAttribute("AutoCalc", "1");
                econmicZF.SetAttribute("DFFS", "1");
                econmicZF.SetAttribute("MinDF", "0");
                econmicZF.SetAttribute("MaxDF", string.IsNullOrEmpty(GetBiaoShuValue("评分标准商务部分投标报价总分")) ? "0" : GetBiaoShuValue("评分标准商务部分投标报价总分"));
                econmicZF.SetAttribute("JZZGS", jzzgs);
                econmicZF.SetAttribute("JZZGSParams", gsparms);
                econmicZF.SetAttribute("GS", "if([A1],[A2])");
                econmicZF.SetAttribute("GSParams", string.Format("[A1]:{0},[A2]:{1}", df1, df2));
                econmicZF.SetAttribute("ZHDJGS", "");
                econmicZF.SetAttribute("ZHDJParams", "");
                econmicZF.SetAttribute("Psbz", pBZ);
                econmicZF.SetAttribute("EconomicPWS", "-3");
                econmicZF.SetAttribute("PingFenMethod", "0");
                econmicZF.SetAttribute("IsMustPass", "0");
                econmicZF.SetAttribute("PFDMapUrl", "A1");
                econmicZF.SetAttribute("PFDDangCi", "0");
                econmicZF.SetAttribute("PFDMapDesp", "");
                pEcomicES.AppendChild(econmicZF);

                iCount++;
            }

            if (0 == GetBiaoShuValue("评分标准评标基准价计算方法三").CompareTo("1"))
            {
                // Method three: A is the ceiling price alone and K is drawn from 85% to 95%; A =
                // 2,000,000 with K = 90% gives 1,800,000 in the text's terms. This is the third
                // possible method row, numbered at most "1.3".
                jzzgs = "avgqgc3";
                pBZ = "以最高投标限价为A, 评标基准价=A×K。K值在开标时由招标人（招标代理）随机抽取确定。K值的抽取范围为85%-95%（85%、86%、87%、88%、89%、90%、91%、92%、93%、94%、95%）。";
                econmicZF = pDoc.CreateElement("", "EconomicCS", "");
                econmicZF.SetAttribute("Xh", string.Format("1.{0}", iCount.ToString()));
                econmicZF.SetAttribute("Psys", "投标报价得分");
                econmicZF.SetAttribute("IsZJF", "1");
                econmicZF.SetAttribute("AutoCalc", "1");
                econmicZF.SetAttribute("DFFS", "1");
                econmicZF.SetAttribute("MinDF", "0");
                econmicZF.SetAttribute("MaxDF", string.IsNullOrEmpty(GetBiaoShuValue("评分标准商务部分投标报价总分")) ? "0" : GetBiaoShuValue("评分标准商务部分投标报价总分"));
                econmicZF.SetAttribute("JZZGS", jzzgs);
                econmicZF.SetAttribute("JZZGSParams", gsparms);
                econmicZF.SetAttribute("GS", "if([A1],[A2])");
                econmicZF.SetAttribute("GSParams", string.Format("[A1]:{0},[A2]:{1}", df1, df2));
                econmicZF.SetAttribute("ZHDJGS", "");
                econmicZF.SetAttribute("ZHDJParams", "");
                econmicZF.SetAttribute("Psbz", pBZ);
                econmicZF.SetAttribute("EconomicPWS", "-3");
                econmicZF.SetAttribute("PingFenMethod", "0");
                econmicZF.SetAttribute("IsMustPass", "0");
                econmicZF.SetAttribute("PFDMapUrl", "A1");
                econmicZF.SetAttribute("PFDDangCi", "0");
                econmicZF.SetAttribute("PFDMapDesp", "");
                pEcomicES.AppendChild(econmicZF);

                iCount++;
            }


            //2. 第二大项固定为团队
            int iZXH = 2;
            // The team row is always written with Xh "2"; from here iZXH holds the top-level
            // number, which later sections advance only when they are present.
            econmicZF = pDoc.CreateElement("", "EconomicCS", "");
            econmicZF.SetAttribute("Xh", iZXH.ToString());
            econmicZF.SetAttribute("Psys", "全过程工程咨询服务团队");
            econmicZF.SetAttribute("IsZJF", "0");
            econmicZF.SetAttribute("AutoCalc", "0");
            econmicZF.SetAttribute("DFFS", "1");
            econmicZF.SetAttribute("MinDF", "0");
            econmicZF.SetAttribute("MaxDF", string.IsNullOrEmpty(GetBiaoShuValue("评分标准商务部分服务团队总分")) ? "0" : GetBiaoShuValue("评分标准商务部分服务团队总分"));
            econmicZF.SetAttribute("JZZGS", "");
            econmicZF.SetAttribute("JZZGSParams", "");
            econmicZF.SetAttribute("GS", "");
            econmicZF.SetAttribute("GSParams", "");
            econmicZF.SetAttribute("ZHDJGS", "");
            econmicZF.SetAttribute("ZHDJParams", "");
            // Psbz is a single space, not an empty string; the performance and credit parent rows
            // do the same.
            econmicZF.SetAttribute("Psbz", " ");
            econmicZF.SetAttribute("EconomicPWS", "-3");
            econmicZF.SetAttribute("PingFenMethod", "2");
            econmicZF.SetAttribute("IsMustPass", "0");
            econmicZF.SetAttribute("PFDMapUrl", "1.1");
            econmicZF.SetAttribute("PFDDangCi", "0");
            econmicZF.SetAttribute("PFDMapDesp", "");
            pEcomicES.AppendChild(econmicZF);
            // Resets sub-numbering so the team rows start at "2.1".
            iCount = 1;

            // The team leader criteria are read as JSON and turned into a DataTable; each row must
            // have Psys, Psbz, MaxDF and MinDF columns, since the DataRow indexer throws
            // ArgumentException for a column that does not exist.
            string JSON = GetBiaoShuValue("评分标准服务团队项目总负责人评分标准");
            DataTable dp = GetDataTableFromJson(JSON);
            for (int i = 0; i < dp.Rows.Count; i++)
            {
                // Each JSON row becomes one "2.n" row in row order; empty cells, including DBNull
                // whose ToString is "", become "0" for MinDF and MaxDF, while Psys and Psbz are
                // copied unchanged. Two rows give "2.1" and "2.2" and leave iCount at 3.
                string strXH = string.Format("{0}.{1}", iZXH.ToString(), iCount.ToString());
                string sPsys = dp.Rows[i]["Psys"].ToString();           //评审因素
                string sPsbz = dp.Rows[i]["Psbz"].ToString();           //评审标准

                string sMaxDF = dp.Rows[i]["MaxDF"].ToString();           //得分上限
                string sMinDF = dp.Rows[i]["MinDF"].ToString();           //得分下限

                econmicZF = pDoc.CreateElement("", "EconomicCS", "");
                econmicZF.SetAttribute("Xh", strXH);
                econmicZF.SetAttribute("Psys", sPsys);
                econmicZF.SetAttribute("IsZJF", "0");
                econmicZF.SetAttribute("AutoCalc", "0"); //计算方式
                econmicZF.SetAttribute("DFFS", "1");
                econmicZF.SetAttribute("MinDF", string.IsNullOrEmpty(sMinDF) ? "0" : sMinDF);
                econmicZF.SetAttribute("MaxDF", string.IsNullOrEmpty(sMaxDF) ? "0" : sMaxDF);
                econmicZF.SetAttribute("JZZGS", "");
                econmicZF.SetAttribute("JZZGSParams", "");
                econmicZF.SetAttribute("GS", "");
                econmicZF.SetAttribute("GSParams", "");
                econmicZF.SetAttribute("ZHDJGS", "");
                econmicZF.SetAttribute("ZHDJParams", "");
                econmicZF.SetAttribute("Psbz", sPsbz);
                econmicZF.SetAttribute("EconomicPWS", "-3");
                econmicZF.SetAttribute("PingFenMethod", "2");
                econmicZF.SetAttribute("IsMustPass", "0");
                econmicZF.SetAttribute("PFDMapUrl", "1.1");
                econmicZF.SetAttribute("PFDDangCi", "0");
                econmicZF.SetAttribute("PFDMapDesp", "");
                pEcomicES.AppendChild(econmicZF);
                iCount++;
            }


            //服务团队负责人配置情况评分标准
            string pzbz = "";

            // The staffing row's Psbz is built from two JSON sources, and only the first row of
            // each table is read.
            JSON = GetBiaoShuValue("评分标准服务团队负责人配置情况评分标准");
            dp = GetDataTableFromJson(JSON);
            if (dp.Rows.Count > 0)
            {
                bool xuan = true;
                // The leader part counts only when the first row's MaxDF parses as a decimal
                // greater than 0; decimal.Parse throws FormatException on non-numeric text.
                // Otherwise, and also when the table has no rows, the text reads as 0 points.
                string sMaxDF = dp.Rows[0]["MaxDF"].ToString();
                if (string.IsNullOrEmpty(sMaxDF))
                    xuan = false;
                else if (decimal.Parse(sMaxDF) <= 0)
                    xuan = false;
                if (xuan)
                {
                    // A first-row Psbz of "X" gives "1、项目组各专业负责人\r\nX\r\n".
                    pzbz = string.Format("1、项目组各专业负责人\r\n{0}\r\n", dp.Rows[0]["Psbz"].ToString());
                }
                else
                {
                    pzbz = "1、项目组各专业负责人（0分）\r\n";
                }
            }
            else
            {
                pzbz = "1、项目组各专业负责人（0分）\r\n";
            }


            JSON = GetBiaoShuValue("评分标准服务团队其他成员配置情况评分标准");
            dp = GetDataTableFromJson(JSON);
            if (dp.Rows.Count > 0)
            {
                // The member part is added whenever its table has rows, whatever its MaxDF; since
                // pzbz already ends with "\r\n", the extra "\r\n" leaves a blank line between the
                // two parts.
                pzbz = string.Format("{0}\r\n2、项目组各专业成员\r\n{1}", pzbz, dp.Rows[0]["Psbz"].ToString());
            }

            econmicZF = pDoc.CreateElement("", "EconomicCS", "");
            // This row continues the team numbering: after two leader rows it is "2.3", and with
            // none it is "2.1".
            econmicZF.SetAttribute("Xh", string.Format("{0}.{1}", iZXH.ToString(), iCount.ToString()));
            econmicZF.SetAttribute("Psys", "人员（除项目总负责人以外）的配置");
            econmicZF.SetAttribute("IsZJF", "0");
            econmicZF.SetAttribute("AutoCalc", "0"); //计算方式
            econmicZF.SetAttribute("DFFS", "1");
            econmicZF.SetAttribute("MinDF", "0");
            // Its MaxDF comes from 咨询机构其他人员总分, not from the MaxDF in either JSON table.
            econmicZF.SetAttribute("MaxDF", string.IsNullOrEmpty(GetBiaoShuValue("评分标准商务部分咨询机构其他人员总分")) ? "0" : GetBiaoShuValue("评分标准商务部分咨询机构其他人员总分"));
            econmicZF.SetAttribute("JZZGS", "");
            econmicZF.SetAttribute("JZZGSParams", "");
            econmicZF.SetAttribute("GS", "");
            econmicZF.SetAttribute("GSParams", "");
            econmicZF.SetAttribute("ZHDJGS", "");
            econmicZF.SetAttribute("ZHDJParams", "");
            econmicZF.SetAttribute("Psbz", pzbz);
            econmicZF.SetAttribute("EconomicPWS", "-3");
            econmicZF.SetAttribute("PingFenMethod", "2");
            econmicZF.SetAttribute("IsMustPass", "0");
            econmicZF.SetAttribute("PFDMapUrl", "1.1");
            econmicZF.SetAttribute("PFDDangCi", "0");
            econmicZF.SetAttribute("PFDMapDesp", "");
            pEcomicES.AppendChild(econmicZF);

            // The next top-level number is 3.
            iZXH++;

            iCount = 1;
            //业绩
            bool byj = true;
            // The performance section is written only when its total is non-empty and does not
            // parse to 0; double.Parse throws on non-numeric text, and a negative total still
            // passes.
            string syjzf = GetBiaoShuValue("评分标准商务部分业绩总分");
            if (string.IsNullOrEmpty(syjzf))
            {
                byj = false;
            }
            else
            {
                if (double.Parse(syjzf) == 0)
                {
                    byj = false;
                }
            }

            if (byj)
            {
                econmicZF = pDoc.CreateElement("", "EconomicCS", "");
                econmicZF.SetAttribute("Xh", iZXH.ToString());
                econmicZF.SetAttribute("Psys", "业绩");
                econmicZF.SetAttribute("IsZJF", "0");
                econmicZF.SetAttribute("AutoCalc", "0"); //计算方式
                econmicZF.SetAttribute("DFFS", "1");
                econmicZF.SetAttribute("MinDF", "0");
                // syjzf is written as read, so text such as "10.0" is kept as it is.
                econmicZF.SetAttribute("MaxDF", syjzf);
                econmicZF.SetAttribute("JZZGS", "");
                econmicZF.SetAttribute("JZZGSParams", "");
                econmicZF.SetAttribute("GS", "");
                econmicZF.SetAttribute("GSParams", "");
                econmicZF.SetAttribute("ZHDJGS", "");
                econmicZF.SetAttribute("ZHDJParams", "");
                econmicZF.SetAttribute("Psbz", " ");
                econmicZF.SetAttribute("EconomicPWS", "-3");
                econmicZF.SetAttribute("PingFenMethod", "2");
                econmicZF.SetAttribute("IsMustPass", "0");
                econmicZF.SetAttribute("PFDMapUrl", "1.1");
                econmicZF.SetAttribute("PFDDangCi", "0");
                econmicZF.SetAttribute("PFDMapDesp", "");
                pEcomicES.AppendChild(econmicZF);


                //6.5.3.1 企业业绩
                bool bqyyj = true;
                // Company performance becomes a sub-row only when its own total passes the same
                // non-empty and non-zero test; the total is then read again for MaxDF.
                string sqyyjzf = GetBiaoShuValue("评分标准商务部分企业业绩总分");
                if (string.IsNullOrEmpty(sqyyjzf))
                {
                    bqyyj = false;
                }
                else
                {
                    if (double.Parse(sqyyjzf) == 0)
                    {
                        bqyyj = false;
                    }
                }

                if (bqyyj)
                {
                    // The criteria value is stored as Psbz without being parsed, unlike the team
                    // leader JSON, which is split into rows.
                    JSON = GetBiaoShuValue("评分标准企业业绩评分标准");
                    
                    econmicZF = pDoc.CreateElement("", "EconomicCS", "");
                    // Sub-rows number from iCount: with both present they are "3.1" and "3.2"; if
                    // company performance is skipped, the project leader row becomes "3.1".
                    econmicZF.SetAttribute("Xh", string.Format("{0}.{1}", iZXH.ToString(), iCount.ToString()));
                    econmicZF.SetAttribute("Psys", "企业业绩");
                    econmicZF.SetAttribute("IsZJF", "0");
                    econmicZF.SetAttribute("AutoCalc", "0"); //计算方式
                    econmicZF.SetAttribute("DFFS", "1");
                    econmicZF.SetAttribute("MinDF", "0");
                    econmicZF.SetAttribute("MaxDF", string.IsNullOrEmpty(GetBiaoShuValue("评分标准商务部分企业业绩总分")) ? "0" : GetBiaoShuValue("评分标准商务部分企业业绩总分"));
                    econmicZF.SetAttribute("JZZGS", "");
                    econmicZF.SetAttribute("JZZGSParams", "");
                    econmicZF.SetAttribute("GS", "");
                    econmicZF.SetAttribute("GSParams", "");
                    econmicZF.SetAttribute("ZHDJGS", "");
                    econmicZF.SetAttribute("ZHDJParams", "");
                    econmicZF.SetAttribute("Psbz", JSON);
                    econmicZF.SetAttribute("EconomicPWS", "-3");
                    econmicZF.SetAttribute("PingFenMethod", "2");
                    econmicZF.SetAttribute("IsMustPass", "0");
                    econmicZF.SetAttribute("PFDMapUrl", "1.1");
                    econmicZF.SetAttribute("PFDDangCi", "0");
                    econmicZF.SetAttribute("PFDMapDesp", "");
                    pEcomicES.AppendChild(econmicZF);

                    iCount++;
                }

                //6.5.3.2 项目负责人业绩
                bool bxmfzryj = true;
                // Same non-empty and non-zero test, applied to the project leader performance
                // total.
                string xmfzr = GetBiaoShuValue("评分标准商务部分项目负责人业绩总分");
                if (string.IsNullOrEmpty(xmfzr))
                {
                    bxmfzryj = false;
                }
                else
                {
                    if (double.Parse(xmfzr) == 0)
                    {
                        bxmfzryj = false;
                    }
                }

                if (bxmfzryj)
                {

                    JSON = GetBiaoShuValue("评分标准投标项目总负责人业绩评分标准");
                    econmicZF = pDoc.CreateElement("", "EconomicCS", "");
                    econmicZF.SetAttribute("Xh", string.Format("{0}.{1}", iZXH.ToString(), iCount.ToString()));
                    econmicZF.SetAttribute("Psys", "投标项目总负责人业绩");
                    econmicZF.SetAttribute("IsZJF", "0");
                    econmicZF.SetAttribute("AutoCalc", "0"); //计算方式
                    econmicZF.SetAttribute("DFFS", "1");
                    econmicZF.SetAttribute("MinDF", "0");
                    econmicZF.SetAttribute("MaxDF", string.IsNullOrEmpty(GetBiaoShuValue("评分标准商务部分项目负责人业绩总分")) ? "0" : GetBiaoShuValue("评分标准商务部分项目负责人业绩总分"));
                    econmicZF.SetAttribute("JZZGS", "");
                    econmicZF.SetAttribute("JZZGSParams", "");
                    econmicZF.SetAttribute("GS", "");
                    econmicZF.SetAttribute("GSParams", "");
                    econmicZF.SetAttribute("ZHDJGS", "");
                    econmicZF.SetAttribute("ZHDJParams", "");
                    econmicZF.SetAttribute("Psbz", JSON);
                    econmicZF.SetAttribute("EconomicPWS", "-3");
                    econmicZF.SetAttribute("PingFenMethod", "2");
                    econmicZF.SetAttribute("IsMustPass", "0");
                    econmicZF.SetAttribute("PFDMapUrl", "1.1");
                    econmicZF.SetAttribute("PFDDangCi", "0");
                    econmicZF.SetAttribute("PFDMapDesp", "");
                    pEcomicES.AppendChild(econmicZF);

                    iCount++;
                }


               

                // iZXH advances only inside this block, so the credit section is numbered 4 after
                // a performance section and 3 without one.
                iZXH++;
            }

            // Resets sub-numbering so the credit sub-row is ".1".
            iCount = 1;
            //6.4 信誉和信用评审标准
            bool bIsXinYu = true;
            // The credit section is gated like performance: a null or empty total, or one that
            // parses to 0, skips it entirely.
            string xinyuoft = GetBiaoShuValue("评分标准商务部分信用总分");
            if (string.IsNullOrEmpty(xinyuoft))
            {
                bIsXinYu = false;
            }
            else
            {
                if (double.Parse(xinyuoft) == 0)
                {
                    bIsXinYu = false;
                }
            }
            if (bIsXinYu)
            {
                //信誉、信用总分
                econmicZF = pDoc.CreateElement("", "EconomicCS", "");
                econmicZF.SetAttribute("Xh", iZXH.ToString());
                econmicZF.SetAttribute("Psys", "信誉、信用");
                econmicZF.SetAttribute("IsZJF", "0");
                econmicZF.SetAttribute("AutoCalc", "0"); //计算方式
                econmicZF.SetAttribute("DFFS", "1");
                econmicZF.SetAttribute("MinDF", "0");
                econmicZF.SetAttribute("MaxDF", xinyuoft);
                econmicZF.SetAttribute("JZZGS", "");
                econmicZF.SetAttribute("JZZGSParams", "");
                econmicZF.SetAttribute("GS", "");
                econmicZF.SetAttribute("GSParams", "");
                econmicZF.SetAttribute("ZHDJGS", "");
                econmicZF.SetAttribute("ZHDJParams", "");
                econmicZF.SetAttribute("Psbz", " ");
                econmicZF.SetAttribute("EconomicPWS", "-3");
                econmicZF.SetAttribute("PingFenMethod", "2");
                econmicZF.SetAttribute("IsMustPass", "0");
                econmicZF.SetAttribute("PFDMapUrl", "1.1");
                econmicZF.SetAttribute("PFDDangCi", "0");
                econmicZF.SetAttribute("PFDMapDesp", "");
                pEcomicES.AppendChild(econmicZF);


                //6.4.1 企业荣誉、信用
                string psbz = GetBiaoShuValue("评分标准荣誉信用评分标准");
                econmicZF = pDoc.CreateElement("", "EconomicCS", "");
                // The single sub-row is always "{iZXH}.1" and gets the same MaxDF as its parent,
                // so the whole credit total rests on this one row; its Psbz is the raw 荣誉信用评分标准
                // value.
                econmicZF.SetAttribute("Xh", string.Format("{0}.{1}", iZXH.ToString(), iCount.ToString()));
                econmicZF.SetAttribute("Psys", "企业荣誉、信用");
                econmicZF.SetAttribute("IsZJF", "0");
                econmicZF.SetAttribute("AutoCalc", "0"); //计算方式
                econmicZF.SetAttribute("DFFS", "1");
                econmicZF.SetAttribute("MinDF", "0");
                econmicZF.SetAttribute("MaxDF", xinyuoft);
                econmicZF.SetAttribute("JZZGS", "");
                econmicZF.SetAttribute("JZZGSParams", "");
                econmicZF.SetAttribute("GS", "");
                econmicZF.SetAttribute("GSParams", "");
                econmicZF.SetAttribute("ZHDJGS", "");
                econmicZF.SetAttribute("ZHDJParams", "");
                econmicZF.SetAttribute("Psbz", psbz);
                econmicZF.SetAttribute("EconomicPWS", "-3");
                econmicZF.SetAttribute("PingFenMethod", "2");
                econmicZF.SetAttribute("IsMustPass", "0");
                econmicZF.SetAttribute("PFDMapUrl", "1.1");
                econmicZF.SetAttribute("PFDDangCi", "0");
                econmicZF.SetAttribute("PFDMapDesp", "");
                pEcomicES.AppendChild(econmicZF);
            }

            // Returns the element passed in, now carrying every appended row in order.
            return pEcomicES;
        }

        /// <summary>
        /// 功能：生成技术部分评审节点
        /// 日期：2012-7-16
        /// </summary>
        /// <param name="pDoc"></param>
        /// <returns></returns>
        private XmlElement getTechPSElement(XmlDocument pDoc)
        {
            // TechPS is created here and handed to getTechCSElement by ref; what is returned is
            // whatever techPS refers to after that call.
            XmlElement techPS = pDoc.CreateElement("", "TechPS", "");
            getTechCSElement(pDoc, ref techPS);
            return techPS;
        }
    }
}
