/*
 * Computes the MD5 checksum of a file's contents as a hex string.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace EncodeDecode
{
    /// <summary>
    /// 文件校验码
    /// </summary>
    public static class FileChecksum
    {
        /// <summary>
        /// 文件的 MD5, 32 位十六进制小写
        /// </summary>
        public static string CalculateMD5(string strFile)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream fs = File.OpenRead(strFile))
            {
                // The file is streamed through the hash rather than loaded whole. The 16-byte hash
                // becomes 32 lowercase hex characters.
                return BitConverter.ToString(md5.ComputeHash(fs)).Replace("-", "").ToLower();
            }
        }
    }
}
