/*
 * Keeps a snapshot history inside a project XmlDocument. Each snapshot is the document's XML text,
 * stored as text in an item element under lantenia/history with a createtime attribute. A version
 * attribute on ChildNodes[1] counts the snapshots. The getters run their XPath query again on
 * every call, so they see items added by CreateHistory. CreateHistory copies the document through
 * a temp file, strips file and history from the copy, appends the copy's text as a new item and
 * then increments version.
 */
using System;
using System.Text;
using System.Xml;
using XmlTools;
using System.IO;

namespace ZBTools
{
    class VersionHistory
    {
        /// <summary>
        /// The caller's document is held by reference, so CreateHistory edits that same document.
        /// </summary>
        private XmlDocument g_XmlDoc = null;
        public VersionHistory(XmlDocument xmlDocPrj)
        {
            g_XmlDoc = xmlDocPrj;
        }

        /// <summary>
        /// 获取当前版本号
        /// </summary>
        /// <returns>版本号, 没有版本属性(没有发过版本)时返回 0</returns>
        public int GetCurrentVersion()
        {
            // ChildNodes[1] is used as the element that carries version, the same node
            // CreateHistory updates.
            string strVersion = XmlHelper.GetAttributeInnerTxt(g_XmlDoc.ChildNodes[1], "version");

            if (string.IsNullOrEmpty(strVersion))
            {
                return 0;
            }

            int nVersion = 0;
            // TryParse sets nVersion to 0 on failure, so a value such as "abc" also yields 0.
            Int32.TryParse(strVersion, out nVersion);
            return nVersion;
        }

        /// <summary>
        /// 是否有历史记录
        /// </summary>
        /// <returns></returns>
        public bool HasHistory()
        {
            return GetHistoryCount() > 0;
        }

        public int GetHistoryCount()
        {
            XmlNodeList nodeHistory = g_XmlDoc.SelectNodes("lantenia/history/item");
            return nodeHistory.Count;
        }

        public string GetHistory(int nIndex)
        {
            XmlNodeList nodeHistory = g_XmlDoc.SelectNodes("lantenia/history/item");
            // Indexes past the end return empty text, e.g. with 3 items nIndex 3 fails the check 3
            // <= 2.
            if (nodeHistory.Count > 0 && nIndex <= (nodeHistory.Count - 1))
                return nodeHistory[nIndex].InnerText;
            return string.Empty;
        }

        public string GetLastHistory()
        {
            XmlNodeList nodeHistory = g_XmlDoc.SelectNodes("lantenia/history/item");
            if (nodeHistory.Count <= 0)
                return string.Empty;

            // The last item is the newest, because CreateHistory always appends.
            return nodeHistory[nodeHistory.Count - 1].InnerText;
        }

        /// <summary>
        /// 获取版本历史记录的创建时间
        /// </summary>
        /// <param name="nIndex"></param>
        /// <returns>时间不合理则返回 1920-1-1</returns>
        public DateTime GetHistoryCreateTime(int nIndex)
        {
            DateTime lastCreateTime = new DateTime(1920, 1, 1);
            XmlNodeList nodeHistory = g_XmlDoc.SelectNodes("lantenia/history/item");
            if (nodeHistory.Count <= 0 || nIndex > (nodeHistory.Count - 1))
                return lastCreateTime;
            string strTmp = XmlHelper.GetAttributeInnerTxt(nodeHistory[nIndex], "createtime");
            // A failed TryParse overwrites the out value, so the 1920-1-1 fallback must be
            // assigned again here.
            if (!DateTime.TryParse(strTmp, out lastCreateTime))
                lastCreateTime = new DateTime(1920, 1, 1);
            return lastCreateTime;
        }

        /// <summary>
        /// 获取最新的版本历史创建时间
        /// </summary>
        /// <returns>时间不合理则返回 1920-1-1</returns>
        public DateTime GetLastHistoryCreateTime()
        {
            DateTime lastCreateTime = new DateTime(1920, 1, 1);
            XmlNodeList nodeHistory = g_XmlDoc.SelectNodes("lantenia/history/item");
            if (nodeHistory.Count <= 0)
                return lastCreateTime;
            string strTmp = XmlHelper.GetAttributeInnerTxt(nodeHistory[nodeHistory.Count - 1], "createtime");
            if (!DateTime.TryParse(strTmp, out lastCreateTime))
                lastCreateTime = new DateTime(1920, 1, 1);
            return lastCreateTime;
        }

        /// <summary>
        /// 为当前项目文件创建历史记录versionHistory
        /// </summary>
        public void CreateHistory()
        {
            string strTempFile = Path.GetTempFileName();
            // Saving to disk and loading again gives an independent copy, so the removals below
            // leave g_XmlDoc untouched.
            g_XmlDoc.Save(strTempFile);
            XmlDocument xmlHistory = new XmlDocument();
            xmlHistory.Load(strTempFile);

            //将history中的file和history除去
            XmlNode nodeRemove = xmlHistory.SelectSingleNode("lantenia/file");
            if(null != nodeRemove)
            {
                XmlNode parentNodeRemove = nodeRemove.ParentNode;
                parentNodeRemove.RemoveChild(nodeRemove);
            }

            // Dropping history from the copy stops each new snapshot from embedding all earlier
            // snapshots.
            nodeRemove = xmlHistory.SelectSingleNode("lantenia/history");
            if(null != nodeRemove)
            {
                XmlNode parentNodeRemove = nodeRemove.ParentNode;
                parentNodeRemove.RemoveChild(nodeRemove);
            }

            //保存用于记录历史记录的xml
            xmlHistory.Save(strTempFile);

            //创建历史记录列表, 如果没有history则创建
            XmlNode nodeHistory = g_XmlDoc.SelectSingleNode("lantenia/history");
            // When no history element exists yet, it is appended to ChildNodes[1] so later
            // lantenia/history queries can find it.
            if (null == nodeHistory)
            {
                nodeHistory = g_XmlDoc.CreateElement("history");
                g_XmlDoc.ChildNodes[1].AppendChild(nodeHistory);
            }

            XmlNode nodeItem = g_XmlDoc.CreateElement("item");
            // This fixed format is one that DateTime.TryParse in the createtime getters reads
            // back.
            XmlHelper.SetAttributeInnerTxt(nodeItem, "createtime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            // The snapshot XML is stored as escaped text, not as child nodes, and GetHistory
            // returns it through InnerText.
            nodeItem.InnerText = File.ReadAllText(strTempFile, Encoding.UTF8);           
            nodeHistory.AppendChild(nodeItem);
            File.Delete(strTempFile);

            //修改version属性
            string strVersion = XmlHelper.GetAttributeInnerTxt(g_XmlDoc.ChildNodes[1], "version");
            if (string.IsNullOrEmpty(strVersion))
            {
                strVersion = "0";
            }
            int nVersion = 0;
            Int32.TryParse(strVersion, out nVersion);
            // A version of "2" becomes 3, and a missing or unparsable value becomes 1.
            nVersion++;
            XmlHelper.SetAttributeInnerTxt(g_XmlDoc.ChildNodes[1], "version", nVersion.ToString());
        }
    }
}
