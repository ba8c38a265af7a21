// Stand-in for the CryptoKit CA-key driver's CryptoAgent (a Windows COM library that no registry
// serves), written from what ZBTools.BLL.UsbKeyBLL calls. The real driver talks to a CA USB key;
// this machine has none, so the stand-in finds no key, always: it selects no certificate, holds no
// certificate or key, and has no setting that makes one appear.
using System;

namespace CryptoKitLib
{
    public class CryptoAgent
    {
        public const int CERT_SIGN = 1;
        public const int CERT_ENCRYPT = 2;

        /// <summary>
        /// Selects the certificate of the given usage on the key plugged in. No key device is
        /// reachable, so nothing is selected and the answer is false.
        /// </summary>
        public bool SelectCertificate(int nUsage, long hwnd)
        {
            return false;
        }

        // The members below work on the selected certificate; since none is ever selected, each
        // one fails.

        /// <summary>An item ("SN", "NotAfter", "O", "Issuer") of the selected certificate.</summary>
        public string GetCertInfo(string strItem) { throw NoCert(); }

        /// <summary>The selected certificate, Base64.</summary>
        public string GetCertContent() { throw NoCert(); }

        /// <summary>The file's signature with the selected certificate's key, Base64.</summary>
        public string SignFile(string strFile) { throw NoCert(); }

        private static Exception NoCert()
        {
            return new InvalidOperationException("没有选择证书");
        }
    }
}
