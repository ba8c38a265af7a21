/*
 * Turns JSON grid payloads into DataTables whose columns all hold strings, and picks one value out
 * of a multi-entry path string. Each of the three table builders follows the same path: declare
 * the columns, return the empty table for empty input, let Json.NET convert the JSON into an XML
 * document under a "root" element, then copy the children of every "rows" element into a new
 * DataRow. The builders share no state, and each call builds a fresh table. PageUrl_Trans works
 * apart from them, parsing a '|'-separated list of "[key=id]value" entries.
 */
using System;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Xml;
using System.Xml.XPath;
using Newtonsoft.Json;
using System.Data.OleDb;
using System.Data.Common;

namespace ZBTools.BLL
{
    internal partial class ZBBLL
    {
        /// <summary>
        /// Columns added without a type default to string, so every value is stored as its raw
        /// text.
        /// </summary>
        public DataTable GetDataTableFromJson(string strJson)
        {
            // The schema is built before the input is checked, so a null or empty input still
            // returns all twenty columns with no rows.
            DataTable tb = new DataTable();
            tb.Columns.Add("Xh");
            tb.Columns.Add("IsSelect");
            tb.Columns.Add("Psys");
            tb.Columns.Add("Psbz");
            tb.Columns.Add("MaxDF");
            tb.Columns.Add("MinDF");
            tb.Columns.Add("YouFen");
            tb.Columns.Add("LiangFen");
            tb.Columns.Add("ZhongFen");
            tb.Columns.Add("ChaFen");
            tb.Columns.Add("YouMaxFen");
            tb.Columns.Add("YouMinFen");
            tb.Columns.Add("LiangMaxFen");
            tb.Columns.Add("LiangMinFen");
            tb.Columns.Add("ZhongMaxFen");
            tb.Columns.Add("ZhongMinFen");
            tb.Columns.Add("ChaMaxFen");
            tb.Columns.Add("ChaMinFen");
            tb.Columns.Add("PingFenMethod");
            tb.Columns.Add("PingFenDescription");

            if (string.IsNullOrEmpty(strJson))
            {
                return tb;
            }
            else
            {
                // Json.NET renders each item of a JSON "rows" array as its own "rows" element
                // under "root", so the loop runs once per item; a "rows" given as a single object
                // yields one element, and input without "rows" yields an empty table.
                XmlDocument xDoc = JsonConvert.DeserializeXmlNode(strJson, "root");
                XmlNode xNode = xDoc.SelectSingleNode("root");
                XmlNodeList xNodes = xNode.SelectNodes("rows");
                // Every field except IsSelect must be present in each row: SelectSingleNode
                // returns null for a missing element, and reading InnerText on null throws, which
                // aborts the whole conversion.
                foreach (XmlNode xNo in xNodes)
                {
                    XmlNode xnXh = xNo.SelectSingleNode("Xh");
                    string strXh = xnXh.InnerText;
                    XmlNode xnIsSelect = xNo.SelectSingleNode("IsSelect");
                    string strIsSelect = "0";            //判断是否选中
                    // IsSelect alone is optional, and rows that leave it out are stored with "0".
                    if (xnIsSelect != null)
                    {
                        strIsSelect = xnIsSelect.InnerText;
                    }
                    XmlNode xnPsys = xNo.SelectSingleNode("Psys");
                    string strPsys = xnPsys.InnerText;
                    XmlNode xnPsbz = xNo.SelectSingleNode("Psbz");
                    string strPsbz = xnPsbz.InnerText;
                    XmlNode xnMaxDF = xNo.SelectSingleNode("MaxDF");
                    string strMaxDF = xnMaxDF.InnerText;
                    XmlNode xnMinDF = xNo.SelectSingleNode("MinDF");
                    string strMinDF = xnMinDF.InnerText;

                    XmlNode xnYouFen = xNo.SelectSingleNode("YouFen");
                    string strYouFen = xnYouFen.InnerText;
                    XmlNode xnLiangFen = xNo.SelectSingleNode("LiangFen");
                    string strLiangFen = xnLiangFen.InnerText;
                    XmlNode xnZhongFen = xNo.SelectSingleNode("ZhongFen");
                    string strZhongFen = xnZhongFen.InnerText;
                    XmlNode xnChaFen = xNo.SelectSingleNode("ChaFen");
                    string strChaFen = xnChaFen.InnerText;
                    XmlNode xnYMaxFen = xNo.SelectSingleNode("YouMaxFen");
                    string strYMaxFen = xnYMaxFen.InnerText;
                    XmlNode xnYMinFen = xNo.SelectSingleNode("YouMinFen");
                    string strYMinFen = xnYMinFen.InnerText;
                    XmlNode xnLMaxFen = xNo.SelectSingleNode("LiangMaxFen");
                    string strLMaxFen = xnLMaxFen.InnerText;
                    XmlNode xnLMinFen = xNo.SelectSingleNode("LiangMinFen");
                    string strLMinFen = xnLMinFen.InnerText;
                    XmlNode xnZhongMaxFen = xNo.SelectSingleNode("ZhongMaxFen");
                    string strZhongMaxFen = xnZhongMaxFen.InnerText;
                    XmlNode xnZhongMinFen = xNo.SelectSingleNode("ZhongMinFen");
                    string strZhongMinFen = xnZhongMinFen.InnerText;
                    XmlNode xnChaMaxFen = xNo.SelectSingleNode("ChaMaxFen");
                    string strChaMaxFen = xnChaMaxFen.InnerText;
                    XmlNode xnChaMinFen = xNo.SelectSingleNode("ChaMinFen");
                    string strChaMinFen = xnChaMinFen.InnerText;
                    XmlNode xnPingFen = xNo.SelectSingleNode("PingFenMethod");
                    string strPingFenMethod = xnPingFen.InnerText;
                    XmlNode xnPingFenDescription = xNo.SelectSingleNode("PingFenDescription");
                    string strPingFenDescription = xnPingFenDescription.InnerText;

                    DataRow tbRow = tb.NewRow();
                    // Xh is numbered by position rather than taken from the input: the first row
                    // added gets 1 and the third gets 3, whatever the incoming Xh holds, though
                    // that element must still exist.
                    tbRow["Xh"] = tb.Rows.Count + 1;
                    tbRow["IsSelect"] = strIsSelect;
                    tbRow["Psys"] = strPsys;
                    tbRow["Psbz"] = strPsbz;
                    tbRow["MaxDF"] = strMaxDF;
                    tbRow["MinDF"] = strMinDF;
                    tbRow["YouFen"] = strYouFen;
                    tbRow["LiangFen"] = strLiangFen;
                    tbRow["ZhongFen"] = strZhongFen;
                    tbRow["ChaFen"] = strChaFen;
                    tbRow["YouMaxFen"] = strYMaxFen;
                    tbRow["YouMinFen"] = strYMinFen;
                    tbRow["LiangMaxFen"] = strLMaxFen;
                    tbRow["LiangMinFen"] = strLMinFen;
                    tbRow["ZhongMaxFen"] = strZhongMaxFen;
                    tbRow["ZhongMinFen"] = strZhongMinFen;
                    tbRow["ChaMaxFen"] = strChaMaxFen;
                    tbRow["ChaMinFen"] = strChaMinFen;
                    tbRow["PingFenMethod"] = strPingFenMethod;
                    tbRow["PingFenDescription"] = strPingFenDescription;

                    tb.Rows.Add(tbRow);
                }
                return tb;
            }
        }

        /// <summary>
        /// Follows the same flow as GetDataTableFromJson with three columns, but here Xh is copied
        /// from the input as given, and Xh, TKName and TKContent must each be present in every row.
        /// </summary>
        public DataTable GetMultiRowDataTableFromJson(string strJson)
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("Xh");
            tb.Columns.Add("TKName");
            tb.Columns.Add("TKContent");

            if (string.IsNullOrEmpty(strJson))
            {
                return tb;
            }
            else
            {
                XmlDocument xDoc = JsonConvert.DeserializeXmlNode(strJson, "root");
                XmlNode xNode = xDoc.SelectSingleNode("root");
                XmlNodeList xNodes = xNode.SelectNodes("rows");
                foreach (XmlNode xNo in xNodes)
                {
                    XmlNode xnXh = xNo.SelectSingleNode("Xh");
                    string strXh = xnXh.InnerText;
                    XmlNode xnName = xNo.SelectSingleNode("TKName");
                    string strName = xnName.InnerText;
                    XmlNode xnContent = xNo.SelectSingleNode("TKContent");
                    string strContent = xnContent.InnerText;

                    DataRow tbRow = tb.NewRow();
                    tbRow["Xh"] = strXh;
                    tbRow["TKName"] = strName;
                    tbRow["TKContent"] = strContent;
                    tb.Rows.Add(tbRow);
                }
                return tb;
            }
        }

        /// <summary>
        /// Follows the same flow again for payment rows, with all five fields required in every row
        /// and Xh copied from the input.
        /// </summary>
        public DataTable GetContractRowDataTableFromJson(string strJson)
        {
            DataTable tb = new DataTable();
            tb.Columns.Add("Xh");
            tb.Columns.Add("PayCount");
            tb.Columns.Add("PayTime");
            tb.Columns.Add("PayScale");
            tb.Columns.Add("PaySum");

            if (string.IsNullOrEmpty(strJson))
            {
                return tb;
            }
            else if (!strJson.Contains("total"))
            {
                // Reached when the JSON text holds no "total" anywhere; this is a plain
                // case-sensitive substring test, so "total" appearing inside any key or value also
                // lets the input through.
                return tb;
            }
            else
            {
                XmlDocument xDoc = JsonConvert.DeserializeXmlNode(strJson, "root");
                XmlNode xNode = xDoc.SelectSingleNode("root");
                XmlNodeList xNodes = xNode.SelectNodes("rows");
                // An input that holds "total" but no "rows" still returns the empty table, since
                // the loop then finds no elements.
                foreach (XmlNode xNo in xNodes)
                {
                    XmlNode xnXh = xNo.SelectSingleNode("Xh");
                    string strXh = xnXh.InnerText;
                    XmlNode xnPayCount = xNo.SelectSingleNode("PayCount");
                    string strPayCount = xnPayCount.InnerText;
                    XmlNode xnPayTime = xNo.SelectSingleNode("PayTime");
                    string strPayTime = xnPayTime.InnerText;
                    XmlNode xnPayScale = xNo.SelectSingleNode("PayScale");
                    string strPayScale = xnPayScale.InnerText;
                    XmlNode xnPaySum = xNo.SelectSingleNode("PaySum");
                    string strPaySum = xnPaySum.InnerText;

                    DataRow tbRow = tb.NewRow();
                    tbRow["Xh"] = strXh;
                    tbRow["PayCount"] = strPayCount;
                    tbRow["PayTime"] = strPayTime;
                    tbRow["PayScale"] = strPayScale;
                    tbRow["PaySum"] = strPaySum;
                    tb.Rows.Add(tbRow);
                }
                return tb;
            }
        }


        /// <summary>
        /// 解析多组文件的路径
        /// </summary>
        /// <param name="strXpdf"></param>
        /// <param name="strZHZ"></param>
        /// <returns></returns>
        private string PageUrl_Trans(string strXpdf, string strZHZ)
        {
            // IndexOf returns the first '|', and the test requires it after the first character; a
            // string with no '|', or whose first '|' is at index 0, is returned unchanged, and a
            // null strXpdf throws here.
            if (strXpdf.IndexOf('|') > 0)
            {
                string strRes = string.Empty;
                string[] arrStr = strXpdf.Split('|');
                for (int i = 0; i < arrStr.Length; i++)
                {
                    // Each segment is expected as "[key=id]value": removing every '[' and
                    // splitting on ']' gives ["key=id", "value"], and segments without a ']' or an
                    // '=' are skipped. Example: "[a=1]x.pdf|[a=2]y.pdf" with strZHZ "2" matches
                    // the second segment and returns "y.pdf".
                    string[] arrStr2 = arrStr[i].Replace("[", "").Split(']');
                    if (arrStr2.Length < 2)
                        continue;
                    string[] arrKey = arrStr2[0].Split('=');
                    if (arrKey.Length < 2)
                        continue;
                    string strKey = arrKey[0];
                    string strID = arrKey[1];
                    // Only the text between the first and second ']' becomes the value, so
                    // anything after a further ']' is dropped; likewise the id is only the text
                    // between the first and second '='.
                    string strVal = arrStr2[1];
                    string strGID = strZHZ;
                    // CompareTo uses a culture-sensitive comparison, and 0 means the two strings
                    // are equal; the first matching segment wins, and later segments with the same
                    // id are ignored.
                    if (0 == strGID.CompareTo(strID))
                    {
                        strRes = strVal;
                        break;
                    }
                }
                // Returns the empty string when no segment's id matches strZHZ.
                return strRes;
            }
            else
                return strXpdf;
        }
    }
}
