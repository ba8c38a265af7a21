// Stand-in for iTextSharp.text.pdf.parser.PdfTextExtractor, which the served
// iTextSharp.LGPLv2.Core lacks: copies the page out with iTextSharp and reads its text with PdfPig.
using System.IO;
using UglyToad.PdfPig.DocumentLayoutAnalysis.TextExtractor;
using PigDocument = UglyToad.PdfPig.PdfDocument;

namespace iTextSharp.text.pdf.parser
{
    public static class PdfTextExtractor
    {
        public static string GetTextFromPage(PdfReader reader, int pageNumber)
        {
            MemoryStream ms = new MemoryStream();
            Document doc = new Document();
            PdfCopy copy = new PdfCopy(doc, ms);
            doc.Open();
            copy.AddPage(copy.GetImportedPage(reader, pageNumber));
            doc.Close();
            using (PigDocument pdf = PigDocument.Open(ms.ToArray()))
                return ContentOrderTextExtractor.GetText(pdf.GetPage(1));
        }
    }
}
