/*
 * Builds a single PDF whose first page is a cover image and whose remaining pages are copies of
 * every page of a second PDF. The output page size starts as the size of the list PDF's first
 * page, and each later page takes the size of the page being copied.
 */
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace ZBTools.BLL
{
    /// <summary>
    /// 工程量清单(商务标)PDF
    /// </summary>
    public class BILLBLL
    {
        /// <summary>
        /// 生成商务标 PDF: 封面图片为第一页, 其后是清单说明 PDF 的各页
        /// </summary>
        public void GenZBBillPDF(string strBillFile, string strOutPdf, string strCoverJpg, string strListPdf)
        {
            PdfReader reader = new PdfReader(strListPdf);
            // Zero margins together with ScaleToFit let the cover image fill as much of the first
            // page as its aspect ratio allows.
            Document doc = new Document(reader.GetPageSizeWithRotation(1), 0, 0, 0, 0);
            using (FileStream fs = new FileStream(strOutPdf, FileMode.Create))
            {
                PdfWriter writer = PdfWriter.GetInstance(doc, fs);
                doc.Open();
                Image cover = Image.GetInstance(strCoverJpg);
                cover.ScaleToFit(doc.PageSize.Width, doc.PageSize.Height);
                cover.Alignment = Element.ALIGN_CENTER;
                doc.Add(cover);

                PdfContentByte cb = writer.DirectContent;
                for (int page = 1; page <= reader.NumberOfPages; page++)
                {
                    // SetPageSize only affects the next page, so it must come before NewPage for
                    // each imported page to keep its own size.
                    doc.SetPageSize(reader.GetPageSizeWithRotation(page));
                    doc.NewPage();
                    cb.AddTemplate(writer.GetImportedPage(reader, page), 0, 0);
                }
                doc.Close();
            }
            // The reader is closed only after doc.Close, because the imported pages are read from
            // it while the output is written.
            reader.Close();
        }
    }
}
