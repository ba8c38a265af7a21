// Stand-in for the AxiWebPDF ActiveX PDF reader control (AxiWebPDF.AxPDFReader), which no registry
// serves, written from what ZBTools calls: WebOpenLocalFile, SignatureCount, WebClose. It reads the
// opened PDF with iTextSharp, counts the signatures really in it (its signed signature fields), and
// shows the file's name and page count; it draws no pages.
using System.IO;
using System.Windows.Forms;
using iTextSharp.text.pdf;

namespace AxiWebPDF
{
    public class AxPDFReader : Control
    {
        private PdfReader m_Reader;

        public void WebOpenLocalFile(string strPath)
        {
            WebClose();
            m_Reader = new PdfReader(strPath);
            Text = Path.GetFileName(strPath) + "  (" + m_Reader.NumberOfPages + " 页)";
            Invalidate();
        }

        public int SignatureCount()
        {
            return null == m_Reader ? 0 : m_Reader.AcroFields.GetSignatureNames().Count;
        }

        public void WebClose()
        {
            if (null != m_Reader) m_Reader.Close();
            m_Reader = null;
            Text = "";
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) WebClose();
            base.Dispose(disposing);
        }
    }
}
