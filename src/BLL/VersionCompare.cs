/*
 * Checks a remote XML update list for a newer build of a tool. GetUpdateUrl downloads the list
 * through ProcessItem, matches entries by their type attribute and compares versions on major,
 * minor and build only. GetVersionNo applies the same three-part trim to a single string.
 */
using System;
using System.Xml;
using System.IO;
using System.Net;
using ZBTools.BLL;
using XmlTools;

namespace ZBTools.BLL
{
    class VersionCompare
    {
        
        /// <summary>
        /// Returns the Url of the first entry of the given type whose Ver exceeds the current
        /// version, "nonetwork" if anything in the try block throws, or an empty string when no
        /// entry is newer.
        /// </summary>
        public static string GetUpdateUrl(string strCurrentVersionNo, string strToolType)
        {
            try
            {
                string strUrl = "http://updates.example/tools/qgc/updatelist.xml";
                XmlDocument xmlDoc = ProcessItem(strUrl);
                if (null == xmlDoc)
                {
                    if (strToolType.Equals("zb")) { return "http://updates.example/tools/qgc/南京全过程工程咨询服务网上招标文件制作工具.exe"; }
                    if (strToolType.Equals("tb")) { return "http://updates.example/tools/qgc/南京全过程工程咨询服务网上投标文件制作工具.exe"; }
                }
                XmlNode rootNode = xmlDoc.SelectSingleNode("UpdateList");
                foreach (XmlNode node in rootNode.ChildNodes)
                {
                    string strType = XmlHelper.GetAttributeInnerTxt(node, "type");
                    if (strType.Equals(strToolType))
                    {
                        string strServeTxtURL = XmlHelper.GetAttributeInnerTxt(node, "Url");
                        string strServeVersionNo = XmlHelper.GetAttributeInnerTxt(node, "Ver");
                        System.Version CurrentVersionNo = new System.Version(strCurrentVersionNo);
                        CurrentVersionNo = new System.Version(CurrentVersionNo.Major, CurrentVersionNo.Minor, CurrentVersionNo.Build);
                        System.Version serveversion = new System.Version(strServeVersionNo);
                        if (serveversion > CurrentVersionNo)
                        {
                            return strServeTxtURL;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return "nonetwork";
            }
            return "";
        }
        public static XmlDocument ProcessItem(string URL)
        {
            WebRequest myReq = WebRequest.Create(URL);
            using WebResponse wr = myReq.GetResponse();
            using Stream receiveStream = wr.GetResponseStream();
            XmlDocument doc = new XmlDocument();
            // With no resolver, DTDs and external entities named in the downloaded document are
            // not fetched.
            doc.XmlResolver = null;
            doc.Load(receiveStream);
            return doc;
        }

        public static string GetVersionNo(string strVersion)
        {
            if (string.IsNullOrEmpty(strVersion))
            { return strVersion; }
            else
            {
                System.Version verTxt = new Version(strVersion);
                verTxt = new System.Version(verTxt.Major, verTxt.Minor, verTxt.Build);
                return verTxt.ToString();
            }
        }
        
    }
}
