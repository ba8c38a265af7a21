/*
 * Static helpers shared across the program. They cover name/value lookup in parallel ArrayLists,
 * registering a file extension for the current user, recursive folder copy, zipping a folder, and
 * a machine key hashed from environment values.
 */
using System;
using System.Collections;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;

namespace ZBTools.BLL
{
    /// <summary>
    /// 通用函数
    /// </summary>
    public static class CommonBLL
    {
        /// <summary>
        /// 加密锁类型
        /// </summary>
        public enum KeyType
        {
            CA锁
        }

        /// <summary>
        /// 按名称取值, 没有该名称时返回空串
        /// </summary>
        public static string GetValue(ArrayList ArrName, ArrayList ArrValue, string strName)
        {
            // ArrName and ArrValue are parallel lists. A missing name, a value list that is too
            // short, or a null value all give "". With duplicate names, the first match wins. For
            // example, names {"a","b"} and values {"1"} give "" for "b".
            int nIndex = ArrName.IndexOf(strName);
            if (nIndex < 0 || nIndex >= ArrValue.Count || ArrValue[nIndex] == null)
                return "";
            return ArrValue[nIndex].ToString();
        }

        /// <summary>
        /// 注册 .yqzf 文件用本程序打开
        /// </summary>
        public static void WriteApp()
        {
            // Keys under HKEY_CURRENT_USER\Software\Classes apply only to this user and need no
            // administrator rights. Windows merges them into HKEY_CLASSES_ROOT.
            using (RegistryKey keyExt = Registry.CurrentUser.CreateSubKey(@"Software\Classes\.yqzf"))
            {
                keyExt.SetValue("", "ZBTools.yqzf");
            }
            using (RegistryKey keyCmd = Registry.CurrentUser.CreateSubKey(@"Software\Classes\ZBTools.yqzf\shell\open\command"))
            {
                // The shell replaces %1 with the path of the opened file. The quotes keep paths
                // that contain spaces together.
                keyCmd.SetValue("", "\"" + Application.ExecutablePath + "\" \"%1\"");
            }
        }

        /// <summary>
        /// 复制文件夹及其全部内容
        /// </summary>
        public static void CopyFolderTo(string strSrcDir, string strDstDir)
        {
            Directory.CreateDirectory(strDstDir);
            // Existing files in the destination are overwritten. Subfolders are handled by
            // recursion, so the whole tree is copied.
            foreach (string strFile in Directory.GetFiles(strSrcDir))
                File.Copy(strFile, Path.Combine(strDstDir, Path.GetFileName(strFile)), true);
            foreach (string strDir in Directory.GetDirectories(strSrcDir))
                CopyFolderTo(strDir, Path.Combine(strDstDir, Path.GetFileName(strDir)));
        }

        /// <summary>
        /// 压缩文件夹
        /// </summary>
        public static void zipDir(string strDir, string strZipFile)
        {
            // The true argument recurses into subfolders, and the null filter includes every file.
            new FastZip().CreateZip(strZipFile, strDir, true, null);
        }

        /// <summary>
        /// 机器码
        /// </summary>
        public static string getMachineKey()
        {
            // The key changes whenever the machine name, processor count or OS version string
            // changes.
            string strInfo = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.VersionString;
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(strInfo));
                // An MD5 hash is 16 bytes, so the result is 32 uppercase hex characters with the
                // dashes removed.
                return BitConverter.ToString(hash).Replace("-", "");
            }
        }
    }
}
