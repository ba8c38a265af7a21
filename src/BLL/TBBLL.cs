/*
 * Unpacks an XML envelope whose Body/Zip element holds a Base64 zip, and lists the extracted
 * files. It also reads project information from an extracted PBZB.xml into a flat JSON object.
 * Both public load methods share one unpacking routine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;

namespace ZBTools.BLL
{
    /// <summary>
    /// 读取已生成的招标文件(.QGCNZF)和答疑文件(.QGCNCF)
    /// </summary>
    public class TBBLL
    {
        /// <summary>
        /// 解开招标文件到 strOutDir, ArrName/ArrPath 返回解出的文件名和路径
        /// </summary>
        public bool loadZBZBFile(string strOutDir, string strFile, ref ArrayList ArrName, ref ArrayList ArrPath)
        {
            // Found files are appended to the caller's lists, and the lists are not cleared first.
            return LoadEnvelope(strOutDir, strFile, ArrName, ArrPath);
        }

        /// <summary>
        /// 解开答疑文件到 strOutDir
        /// </summary>
        public bool loadZBDYFile(string strOutDir, string strFile, ref ArrayList ArrName, ref ArrayList ArrPath)
        {
            return LoadEnvelope(strOutDir, strFile, ArrName, ArrPath);
        }

        // 信封(xf_zb_zbfile.xml / xf_zb_dyfile.xml)的 Body/Zip 节点(action="zipzb")是 body.zip 的 Base64
        private bool LoadEnvelope(string strOutDir, string strFile, ArrayList ArrName, ArrayList ArrPath)
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver stops the loader from fetching any external DTD or entity the
                // file refers to.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strFile);
                // Only the first Zip element under Body, directly below the root, is used. A
                // missing or empty element returns false before anything is written to disk.
                XmlNode nd = xmlDoc.SelectSingleNode("/*/Body/Zip");
                if (null == nd || string.IsNullOrEmpty(nd.InnerText)) return false;

                Directory.CreateDirectory(strOutDir);
                string strZip = Path.Combine(strOutDir, "body.zip");
                // The decoded bytes go to a temporary body.zip inside the output folder, which is
                // deleted after extraction.
                File.WriteAllBytes(strZip, Convert.FromBase64String(nd.InnerText));
                new FastZip().ExtractZip(strZip, strOutDir, null);
                File.Delete(strZip);

                // The scan covers everything in strOutDir, so files that were already there before
                // extraction are listed too.
                foreach (string strPath in Directory.GetFiles(strOutDir, "*", SearchOption.AllDirectories))
                {
                    // The name is the path relative to strOutDir, with or without a trailing
                    // separator. For example, with strOutDir "C:\out\" and file "C:\out\a\b.pdf",
                    // the trimmed length is 6, and the name becomes "a\b.pdf".
                    ArrName.Add(strPath.Substring(strOutDir.TrimEnd('\\', '/').Length + 1));
                    ArrPath.Add(strPath);
                }
                return true;
            }
            catch (Exception)
            {
                // Any failure, such as bad Base64, a bad zip or an I/O error, becomes false, and
                // files already extracted stay in place.
                return false;
            }
        }

        /// <summary>
        /// 解出的 PBZB.xml 中的项目基本信息(XiangMuInfo 的属性和 ZBInfo 各项), JSON 对象
        /// </summary>
        public string GetZBBaseInfoJson(string strDir)
        {
            // Attributes of the root element are added first, then each ZBInfoMx's
            // BookMarkName/MarkValue pair. A later duplicate key overwrites the earlier one, and a
            // missing PBZB.xml gives an empty JSON object.
            Dictionary<string, string> info = new Dictionary<string, string>();
            string strXml = Path.Combine(strDir, "PBZB.xml");
            if (File.Exists(strXml))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strXml);
                XmlElement root = xmlDoc.DocumentElement;
                foreach (XmlAttribute att in root.Attributes)
                    info[att.Name] = att.Value;
                foreach (XmlElement nd in root.SelectNodes("BiaoShu/ZBInfo/ZBInfoMx"))
                    info[nd.GetAttribute("BookMarkName")] = nd.GetAttribute("MarkValue");
            }
            return JsonConvert.SerializeObject(info);
        }
    }
}
