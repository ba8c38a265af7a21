/*
 * Static helpers that read, set or remove one attribute of an XmlNode by name, plus a check that a
 * file loads as an XML document. Reading returns an empty string when the attribute is missing,
 * setting creates it when absent and overwrites it otherwise, and removing drops the first
 * attribute whose name matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace XmlTools
{
    /// <summary>
    /// XML操作封装
    /// </summary>
    class XmlHelper
    {
        #region 取节点Attribute内容
        /// <summary>
        /// 取节点Attribute内容
        /// </summary>
        /// <param name="nd"></param>
        /// <param name="strAttributeName"></param>
        /// <returns></returns>
        public static string GetAttributeInnerTxt(XmlNode nd, string strAttributeName)
        {
            // Stays empty for a null node, a node without attributes or no matching name, so a
            // missing attribute can't be told apart from one whose value is empty.
            String strResult = String.Empty;
            if (nd != null && nd.Attributes != null && nd.Attributes.Count > 0)
            {
                foreach (XmlAttribute att in nd.Attributes)
                {
                    // The qualified name is compared, prefix included, so "x:id" doesn't match
                    // "id".
                    if (0 == att.Name.CompareTo(strAttributeName))
                    {
                        strResult = att.InnerText;
                        break;
                    }
                }
            }
            return strResult;

        }
        #endregion


        #region 改节点Attribute内容
        /// <summary>
        /// 改节点Attribute内容
        /// </summary>
        /// <param name="nd"></param>
        /// <param name="strAttributeName"></param>
        /// <param name="strTxt"></param>
        public static void SetAttributeInnerTxt(XmlNode nd, string strAttributeName, string strTxt)
        {
            // The node must be non-null and belong to a document, because a new attribute is
            // created through its OwnerDocument before being appended.
            if (null == nd.Attributes[strAttributeName])
            {
                XmlAttribute attribute = nd.OwnerDocument.CreateAttribute(strAttributeName);  //创建属性
                attribute.InnerText = strTxt;
                nd.Attributes.Append(attribute);
            }
            else
            {
                nd.Attributes[strAttributeName].InnerText = strTxt;
            }


        }
        #endregion


        #region 移除节点属性
        /// <summary>
        /// 移除节点属性
        /// </summary>
        /// <param name="nd"></param>
        /// <param name="strAttributeName"></param>
        public static void RemoveAttribute(XmlNode nd, string strAttributeName)
        {
            if (nd.Attributes != null && nd.Attributes.Count > 0)
            {
                foreach (XmlAttribute att in nd.Attributes)
                {
                    if (0 == att.Name.CompareTo(strAttributeName))
                    {
                        nd.Attributes.Remove(att);
                        // Stopping after the first match removes only one attribute, and the loop
                        // never goes on over the collection it just changed.
                        break;
                    }
                }
            }
        }
        #endregion


        /// <summary>
        /// 判断某个文件是否符合XML的格式
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <returns></returns>
        public static bool IsXmlFile(string filePath)
        {
            bool isXmlFile = false;
            try
            {
                GC.Collect(); //垃圾回收 - 在加载文档之前先释放出被占用的文件
                XmlDocument doc = new XmlDocument();               
                // Any exception from loading, whether the file is missing, unreadable or not
                // well-formed, ends in false; no schema is checked, so true only means the whole
                // file parsed.
                doc.Load(filePath);   //将文件名作为参数            
                isXmlFile = true;
                GC.Collect(); //垃圾回收
            }
            catch
            {
                isXmlFile = false;
            }
            return isXmlFile;
        }
    }
}
