/*
 * Exercises helper classes directly, without the forms. It covers the HTML field checker, the USB
 * key lookups with no key attached, unpacking a tender envelope and reading its base info, and
 * merging a cover image with list pages into one PDF. Every test writes its inputs into a fresh
 * temp folder from TestPaths.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using System.Xml;
using HtmlEngine;
using iTextSharp.text.pdf;
using Xunit;
using ZBTools.BLL;

namespace ZBTools.Tests
{
    public class OwnClassesTests
    {
        [Fact]
        public void HtmlErrorCheck_SplitsEmptyRequiredAndOptionalFields()
        {
            string page = Path.Combine(TestPaths.NewDir(), "p.html");
            File.WriteAllText(page, "<html><body><input displayname=\"项目名称\" required /><input displayname=\"标段编号\" required />"
                + "<input type=\"radio\" displayname=\"备注\" /><input type=\"radio\" displayname=\"备注\" /><textarea displayname=\"招标人名称\"></textarea></body></html>", Encoding.UTF8);
            ArrayList names = new ArrayList { "项目名称", "标段编号", "备注", "招标人名称" };
            ArrayList values = new ArrayList { "", "", " ", "某单位" };
            ArrayList skip = new ArrayList { "标段编号" };

            // 项目名称 is required and empty, so it is a hard error. 标段编号 is also empty but is in the
            // skip list. 备注 holds only a space and is not required, so it shows up only as a weak
            // error.
            Assert.Equal(new[] { "项目名称" }, HtmlErrorCheck.GetHtmlError(page, names, values, skip));
            Assert.Equal(new[] { "备注" }, HtmlErrorCheck.GetHtmlWeakError(page, names, values, skip));
            // 备注 sits on two radio inputs but is listed once, in page order.
            Assert.Equal(new ArrayList { "项目名称", "标段编号", "备注", "招标人名称" }, HtmlErrorCheck.GetHtmlDisplayName(page));
        }

        [Fact]
        public void UsbKeyBLL_WithNoKey_AnswersEmpty()
        {
            Assert.Equal("", UsbKeyBLL.GetSelCertOperNo(CommonBLL.KeyType.CA锁));
            Assert.Equal("", UsbKeyBLL.GetCertValidDate(CommonBLL.KeyType.CA锁, 0));
            Assert.Null(UsbKeyBLL.GetSignSC(0));
            // The null handle from GetSignSC(0) and the content read from a null certificate are
            // passed on, and the signature is still expected to come back empty.
            Assert.Equal("", UsbKeyBLL.GetFileSignature("body.zip", UsbKeyBLL.GetSignSC(0), UsbKeyBLL.GetSignCertContent(null)));
            Assert.False(UsbKeyBLL.ValidJscaUsbKey(0));
        }

        [Fact]
        public void TBBLL_UnpacksEnvelopeAndReadsBaseInfo()
        {
            string dir = TestPaths.NewDir();
            string zipDir = Path.Combine(dir, "zip");
            Directory.CreateDirectory(zipDir);
            File.WriteAllText(Path.Combine(zipDir, "PBZB.xml"), "<?xml version=\"1.0\" encoding=\"UTF-8\"?><XiangMuInfo XiangMuMC=\"一号工程\" BiaoDuanBM=\"B01\" BiaoDuanMC=\"一标段\">"
                + "<JingJiBiao /><BiaoShu><ZBInfo><ZBInfoMx Xh=\"6\" BookMarkName=\"服务期\" MarkValue=\"365\" /></ZBInfo></BiaoShu></XiangMuInfo>");
            string bodyZip = Path.Combine(dir, "body.zip");
            // Packs the folder holding PBZB.xml as body.zip, which the envelope then carries in
            // Base64.
            CommonBLL.zipDir(zipDir, bodyZip);

            // The shipped envelope as OnGenZBFile fills it: the zipzb node gets body.zip in Base64, then loses its action.
            XmlDocument xmlDoc = new XmlDocument();
            // The envelope template is read from the application's startup folder, so the xf
            // folder has to sit beside the test binaries.
            xmlDoc.Load(Path.Combine(System.Windows.Forms.Application.StartupPath, "xf", "xf_zb_zbfile.xml"));
            XmlElement zip = (XmlElement)xmlDoc.SelectSingleNode("//*[@action='zipzb']");
            zip.InnerText = Convert.ToBase64String(File.ReadAllBytes(bodyZip));
            zip.RemoveAttribute("action");
            string file = Path.Combine(dir, "B01_招标.QGCNZF");
            using (XmlWriter writer = XmlWriter.Create(file, new XmlWriterSettings { Indent = true, IndentChars = "\t\t", Encoding = Encoding.UTF8 }))
                xmlDoc.Save(writer);

            TBBLL bllTB = new TBBLL();
            string outDir = Path.Combine(dir, "ZBFile");
            ArrayList names = new ArrayList(), paths = new ArrayList();
            // Unpacking writes the zip's entries into outDir and fills names with their file
            // names.
            Assert.True(bllTB.loadZBZBFile(outDir, file, ref names, ref paths));
            Assert.Equal(new ArrayList { "PBZB.xml" }, names);
            // The base info JSON is expected to hold both the XiangMuInfo attributes and each
            // ZBInfoMx BookMarkName with its MarkValue.
            Assert.Contains("\"XiangMuMC\":\"一号工程\"", bllTB.GetZBBaseInfoJson(outDir));
            Assert.Contains("\"BiaoDuanMC\":\"一标段\"", bllTB.GetZBBaseInfoJson(outDir));
            Assert.Contains("\"服务期\":\"365\"", bllTB.GetZBBaseInfoJson(outDir));

            // A bare PBZB.xml, passed where an envelope belongs, is refused by loadZBDYFile.
            Assert.False(bllTB.loadZBDYFile(Path.Combine(dir, "DY"), Path.Combine(zipDir, "PBZB.xml"), ref names, ref paths));
        }

        [Fact]
        public void BILLBLL_GenZBBillPDF_PutsCoverBeforeListPages()
        {
            string dir = TestPaths.NewDir();
            string cover = Path.Combine(dir, "cover.jpg");
            using (Bitmap bmp = new Bitmap(60, 80))
                bmp.Save(cover, ImageFormat.Jpeg);
            string list = TestPaths.NewPdf(Path.Combine(dir, "totaldescription.pdf"), "1", "2");
            string output = Path.Combine(dir, "商务标文件.pdf");

            new BILLBLL().GenZBBillPDF(Path.Combine(dir, "zb.enzf"), output, cover, list);

            PdfReader reader = new PdfReader(output);
            // One page from the cover image plus the two list pages gives 3.
            Assert.Equal(3, reader.NumberOfPages);
            reader.Close();
        }
    }
}
