/*
 * Builds the paths the program uses. Templates and page folders sit under the executable's startup
 * folder. The recent-project XML lives in a per-user AppData folder and is created the first time
 * its path is asked for.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ZBTools.BLL
{
    /// <summary>
    /// 程序用到的文件与目录路径
    /// </summary>
    public static class FileBLL
    {
        /// <summary>
        /// 招标项目模板文件
        /// </summary>
        public static string GetZBXmlTemplatePath()
        {
            return Path.Combine(Application.StartupPath, "jl_zb.xml");
        }

        /// <summary>
        /// 招标页面所在目录
        /// </summary>
        public static string GetZBDstDir()
        {
            // The page folders are fixed subfolders under the startup folder, so moving the
            // executable moves them too.
            return Path.Combine(Application.StartupPath, "wwwrootx\\jl\\zb");
        }

        public static string GetZBDstUrlPath(string strPage)
        {
            return Path.Combine(GetZBDstDir(), strPage);
        }

        /// <summary>
        /// 投标页面
        /// </summary>
        public static string GetTBDstUrlPath(string strPage)
        {
            return Path.Combine(Path.Combine(Application.StartupPath, "wwwrootx\\jl\\tb"), strPage);
        }

        /// <summary>
        /// 最近项目列表, 每个用户一份, 没有时新建
        /// </summary>
        public static string GetZBProjectSummaryXmlPath()
        {
            // This file sits in the roaming AppData folder, so each Windows user gets a separate
            // list.
            string strDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZBTools");
            string strPath = Path.Combine(strDir, "ZBProjectSummary.xml");
            if (!File.Exists(strPath))
            {
                Directory.CreateDirectory(strDir);
                // A new file gets only the XML declaration and an empty root element. Callers can
                // therefore load it as XML straight away.
                File.WriteAllText(strPath, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<lantenia></lantenia>");
            }
            return strPath;
        }
    }
}
