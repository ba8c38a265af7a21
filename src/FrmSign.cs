/*
 * Shows a PDF in an embedded viewer and can add a signature to it with the USB key. SetPdf or
 * SetViewOnlyPdf must be called before the form loads, because the file is opened on load. Signing
 * closes the viewer, appends a detached PKCS#7 signature in an incremental update, replaces the
 * file, reopens it and refreshes the signature count.
 */
using System;
using System.IO;
using System.Windows.Forms;
using iTextSharp.text.pdf;
using ZBTools.BLL;

namespace ZBTools
{
    /// <summary>
    /// 显示 PDF；SetPdf 打开时可用加密锁签章，SetViewOnlyPdf 只查看
    /// </summary>
    public class FrmSign : Form
    {
        private AxiWebPDF.AxPDFReader axPDF = new AxiWebPDF.AxPDFReader();
        private Button btnSign = new Button();
        private string g_strPdf = string.Empty;
        /// <summary>
        /// Updated each time the file is opened, so it keeps the last count even after the form
        /// closes.
        /// </summary>
        private int g_nSignCount = 0;

        public FrmSign()
        {
            Text = "电子签章";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(800, 600);
            axPDF.Dock = DockStyle.Fill;
            btnSign.Text = "签章";
            btnSign.Dock = DockStyle.Bottom;
            btnSign.Click += btnSign_Click;
            Controls.Add(axPDF);
            Controls.Add(btnSign);
        }

        public void SetPdf(string strPdf)
        {
            g_strPdf = strPdf;
            btnSign.Visible = true;
        }

        public void SetViewOnlyPdf(string strPdf)
        {
            g_strPdf = strPdf;
            Text = "查看 " + Path.GetFileName(strPdf);
            btnSign.Visible = false;
        }

        /// <summary>
        /// 窗口关闭后仍给出最后打开时文件中的签章数
        /// </summary>
        public int GetSignCount()
        {
            return g_nSignCount;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // A missing file leaves the viewer empty and the count unchanged.
            OpenPdf();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            axPDF.WebClose();
            base.OnFormClosed(e);
        }

        private void OpenPdf()
        {
            if (!File.Exists(g_strPdf)) return;
            axPDF.WebOpenLocalFile(g_strPdf);
            // Reads the signature count from the viewer after each open.
            g_nSignCount = axPDF.SignatureCount();
        }

        private void btnSign_Click(object sender, EventArgs e)
        {
            CryptoKitLib.CryptoAgent agent = UsbKeyBLL.GetSignSC(this.Handle.ToInt64());
            string strCert = UsbKeyBLL.GetSignCertContent(agent);
            if (string.IsNullOrEmpty(strCert))
            {
                MessageBox.Show(this, "系统没有检测到加密锁，请插入加密锁后再签章！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The viewer has to release the file before SignPdf overwrites it. Reopening
            // afterwards shows the new signature and updates the count.
            axPDF.WebClose();
            SignPdf(agent, strCert);
            OpenPdf();
        }

        /// <summary>
        /// 以增量方式加入一个分离式签名：签名覆盖的字节先写入临时文件，由加密锁签名后放入签名字典
        /// </summary>
        private void SignPdf(CryptoKitLib.CryptoAgent agent, string strCert)
        {
            const int nSize = 8192;
            string strTmp = g_strPdf + ".sign", strRange = g_strPdf + ".range";
            PdfReader reader = new PdfReader(g_strPdf);
            using (FileStream fs = new FileStream(strTmp, FileMode.Create))
            {
                // Append mode adds the signature as an incremental update, so earlier signatures
                // stay valid. The '\0' keeps the file's PDF version.
                PdfSignatureAppearance sap = PdfStamper.CreateSignature(reader, fs, '\0', null, true).SignatureAppearance;
                PdfSignature dic = new PdfSignature(PdfName.AdobePpklite, PdfName.AdbePkcs7Detached);
                dic.Date = new PdfDate(sap.SignDate);
                sap.CryptoDictionary = dic;
                System.util.NullValueDictionary<PdfName, int> exc = new System.util.NullValueDictionary<PdfName, int>();
                // This reserves room for 8192 signature bytes written as hex, which takes two
                // characters per byte, plus the two angle brackets: 8192 * 2 + 2 = 16386.
                exc[PdfName.Contents] = nSize * 2 + 2;
                // PreClose writes everything except the Contents placeholder. RangeStream then
                // yields exactly the bytes the signature must cover.
                sap.PreClose(exc);
                // A read loop: this iTextSharp's RangeStream answers -1 at its end, which CopyTo does not take.
                Stream rs = sap.RangeStream;
                byte[] buf = new byte[nSize];
                using (FileStream range = File.Create(strRange))
                    for (int n; (n = rs.Read(buf, 0, buf.Length)) > 0; )
                        range.Write(buf, 0, n);
                // The key signs the temporary range file, and the Base64 result is decoded back to
                // raw bytes.
                byte[] sig = Convert.FromBase64String(UsbKeyBLL.GetFileSignature(strRange, agent, strCert));
                byte[] contents = new byte[nSize];
                // The signature is zero-padded to fill the reserved space. A signature longer than
                // 8192 bytes makes Array.Copy throw.
                Array.Copy(sig, contents, sig.Length);
                PdfDictionary dicContents = new PdfDictionary();
                dicContents.Put(PdfName.Contents, new PdfString(contents).SetHexWriting(true));
                // Close writes the hex signature into the placeholder and finishes the temporary
                // file.
                sap.Close(dicContents);
            }
            reader.Close();
            File.Delete(strRange);
            // The original is replaced only after the signed copy has been fully written.
            File.Copy(strTmp, g_strPdf, true);
            File.Delete(strTmp);
        }
    }
}
