/*
 * Reads certificates and signatures from a USB key through CryptoAgent. Every call selects the
 * certificate again with a new agent. When no certificate is selected, each string helper returns
 * "", the agent getters return null, and the JSCA check returns false. The hwnd value is passed to
 * the selection call as a window handle.
 */
using CryptoKitLib;

namespace ZBTools.BLL
{
    /// <summary>
    /// 加密锁(CA 数字证书)操作, 通过 CA 锁驱动; 没有加密锁时返回空串、null 或 false
    /// </summary>
    public static class UsbKeyBLL
    {
        /// <summary>
        /// 选择加密锁上指定用途的证书, 没有加密锁时返回 null
        /// </summary>
        private static CryptoAgent SelectCert(int nUsage, long hwnd)
        {
            CryptoAgent agent = new CryptoAgent();
            // A failed selection, for example with no key inserted, yields null instead of an
            // agent.
            return agent.SelectCertificate(nUsage, hwnd) ? agent : null;
        }

        private static string GetCertInfo(long hwnd, string strItem)
        {
            // Certificate details are always read from the signing certificate, not from the
            // encryption certificate.
            CryptoAgent agent = SelectCert(CryptoAgent.CERT_SIGN, hwnd);
            return null == agent ? "" : agent.GetCertInfo(strItem);
        }

        /// <summary>
        /// 证书序列号(操作员号)
        /// </summary>
        public static string GetSelCertOperNo(CommonBLL.KeyType keyType)
        {
            // Passes 0 as the window handle.
            return GetCertInfo(0, "SN");
        }

        /// <summary>
        /// 证书有效期截止时间
        /// </summary>
        public static string GetCertValidDate(CommonBLL.KeyType keyType, long hwnd)
        {
            return GetCertInfo(hwnd, "NotAfter");
        }

        /// <summary>
        /// 证书单位名称
        /// </summary>
        public static string GetCertUnitName(CommonBLL.KeyType keyType, long hwnd)
        {
            return GetCertInfo(hwnd, "O");
        }

        public static CryptoAgent GetSignSC(long hwnd)
        {
            return SelectCert(CryptoAgent.CERT_SIGN, hwnd);
        }

        public static string GetSignCertContent(CryptoAgent agent)
        {
            return null == agent ? "" : agent.GetCertContent();
        }

        public static CryptoAgent GetEnCryptSC(long hwnd)
        {
            return SelectCert(CryptoAgent.CERT_ENCRYPT, hwnd);
        }

        public static string GetEnCryptCertContent(CryptoAgent agent)
        {
            return null == agent ? "" : agent.GetCertContent();
        }

        /// <summary>
        /// 文件的数字签名
        /// </summary>
        public static string GetFileSignature(string strFile, CryptoAgent agent, string strCert)
        {
            // Without an agent or certificate content, nothing is signed and "" is returned.
            // Otherwise the agent's signature string is returned as is.
            if (null == agent || string.IsNullOrEmpty(strCert)) return "";
            return agent.SignFile(strFile);
        }

        /// <summary>
        /// 是否为江苏CA锁(旧锁)
        /// </summary>
        public static bool ValidJscaUsbKey(long hwnd)
        {
            // With no key, GetCertInfo gives "", so the check returns false.
            return GetCertInfo(hwnd, "Issuer").Contains("JSCA");
        }
    }
}
