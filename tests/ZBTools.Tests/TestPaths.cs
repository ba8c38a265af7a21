/*
 * Makes scratch inputs for the tests: unique temp folders, and small PDFs whose pages each hold
 * one line of text.
 */
using System;
using System.IO;

namespace ZBTools.Tests
{
    internal static class TestPaths
    {
        public static string NewDir()
        {
            // The GUID in N format gives a name without hyphens, so no two calls share a folder.
            string dir = Path.Combine(Path.GetTempPath(), "zbtests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // Writes a PDF with one page for each text given.
        public static string NewPdf(string pdf, params string[] pages)
        {
            // FileMode.Create replaces any file already at the path.
            using (FileStream fs = new FileStream(pdf, FileMode.Create))
            {
                iTextSharp.text.Document doc = new iTextSharp.text.Document();
                iTextSharp.text.pdf.PdfWriter.GetInstance(doc, fs);
                doc.Open();
                foreach (string page in pages)
                {
                    doc.NewPage();
                    doc.Add(new iTextSharp.text.Paragraph(page));
                }
                doc.Close();
            }
            return pdf;
        }
    }
}
