/*
 * Converts a Word file or a JPG image to PDF. Each method writes straight to the target path and
 * reports success only by checking afterwards that the file exists.
 */
using System.IO;

namespace ZBTools.Helper
{
    /// <summary>
    /// PDF conversion: Word through Aspose.Words, JPG through iTextSharp.
    /// </summary>
    public static class PDFHelper
    {
        public static bool MSWord2PDF(string strWordPath, string strPdfPath)
        {
            Aspose.Words.Document doc = new Aspose.Words.Document(strWordPath);
            // Aspose chooses the output format from the path's extension, so strPdfPath must end
            // in .pdf.
            doc.Save(strPdfPath);
            return File.Exists(strPdfPath);
        }

        /// <summary>
        /// One page of the image's size, holding the image.
        /// </summary>
        public static bool Jpg2PDF(string strJpgPath, string strPdfPath)
        {
            iTextSharp.text.Image img = iTextSharp.text.Image.GetInstance(strJpgPath);
            // The zero margins and a page exactly the image's size let the image at (0, 0) fill
            // the page without scaling.
            iTextSharp.text.Document doc = new iTextSharp.text.Document(new iTextSharp.text.Rectangle(img.Width, img.Height), 0, 0, 0, 0);
            using (FileStream fs = new FileStream(strPdfPath, FileMode.Create))
            {
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                img.SetAbsolutePosition(0, 0);
                doc.Add(img);
                doc.Close();
            }
            return File.Exists(strPdfPath);
        }
    }
}
