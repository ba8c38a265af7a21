/*
 * Reads an HTML form page from disk and reports which labelled fields have no value. Every element
 * with a displayname attribute is a field, keyed by that name. The required attribute splits
 * fields between the strong and the weak check, which share one scan. Values are looked up by name
 * in the caller's parallel name and value lists, and names in the skip list are ignored. Each call
 * reloads the file, so the page on disk must be current.
 */
using System.Collections;
using System.Text;
using HtmlAgilityPack;
using ZBTools.BLL;

namespace HtmlEngine
{
    /// <summary>
    /// 页面输入项校验: 页面上每个输入项带 displayname 属性, 必填项另带 required 属性
    /// </summary>
    public static class HtmlErrorCheck
    {
        /// <summary>
        /// 未填写的必填项
        /// </summary>
        public static string[] GetHtmlError(string strPath, ArrayList ArrName, ArrayList ArrValue, ArrayList ArrSkip)
        {
            return GetEmptyFields(strPath, ArrName, ArrValue, ArrSkip, true);
        }

        /// <summary>
        /// 未填写的非必填项
        /// </summary>
        public static string[] GetHtmlWeakError(string strPath, ArrayList ArrName, ArrayList ArrValue, ArrayList ArrSkip)
        {
            return GetEmptyFields(strPath, ArrName, ArrValue, ArrSkip, false);
        }

        /// <summary>
        /// 页面上的全部显示名称
        /// </summary>
        public static ArrayList GetHtmlDisplayName(string strPath)
        {
            ArrayList ar = new ArrayList();
            foreach (HtmlNode nd in GetFieldNodes(strPath))
            {
                string strName = nd.GetAttributeValue("displayname", "");
                if (strName.Length > 0 && !ar.Contains(strName)) ar.Add(strName);
            }
            return ar;
        }

        private static string[] GetEmptyFields(string strPath, ArrayList ArrName, ArrayList ArrValue, ArrayList ArrSkip, bool bRequired)
        {
            ArrayList ar = new ArrayList();
            foreach (HtmlNode nd in GetFieldNodes(strPath))
            {
                string strName = nd.GetAttributeValue("displayname", "");
                // Unnamed elements are skipped. In strong mode a field must carry required; in
                // weak mode it must lack it.
                if (strName.Length == 0 || (nd.Attributes["required"] != null) != bRequired) continue;
                // A name repeated on several elements is reported once. ArrSkip may be null.
                if (ar.Contains(strName) || (ArrSkip != null && ArrSkip.Contains(strName))) continue;
                // Null, empty or whitespace-only values all count as unfilled.
                if (string.IsNullOrWhiteSpace(CommonBLL.GetValue(ArrName, ArrValue, strName))) ar.Add(strName);
            }
            return (string[])ar.ToArray(typeof(string));
        }

        private static HtmlNodeCollection GetFieldNodes(string strPath)
        {
            HtmlDocument doc = new HtmlDocument();
            doc.Load(strPath, Encoding.UTF8);
            // SelectNodes returns null when nothing matches, so an empty collection takes its
            // place and callers can loop without a check.
            return doc.DocumentNode.SelectNodes("//*[@displayname]") ?? new HtmlNodeCollection(null);
        }
    }
}
