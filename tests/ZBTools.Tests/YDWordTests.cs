/*
 * Checks the Word generators and PDF helpers against small documents built in code. Docx and P
 * build a document from strings and string arrays, Read clones its body back out, and Texts and
 * Rows flatten it for assertions. Tender lays out a tender template with a model contract beside
 * it, plus matching project lists. Dismissing closes any message box a call raises, so failing
 * paths run unattended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using iTextSharp.text.pdf;
using iTextSharp.text.pdf.parser;
using Xunit;
using ZBTools.Helper;

namespace ZBTools.Tests
{
    public class YDWordTests
    {
        // A Word file of paragraphs (a string; '|' splits it into runs, '#' starts a heading) and tables (string[][]).
        static string Docx(string path, params object[] blocks)
        {
            // Each string becomes one paragraph and each string[][] a table whose cells hold one
            // paragraph each, in the order given.
            using (WordprocessingDocument wd = WordprocessingDocument.Create(path, WordprocessingDocumentType.Document))
                wd.AddMainDocumentPart().Document = new Document(new Body(blocks.Select(b => b is string s ? (OpenXmlElement)P(s)
                    : new Table(((string[][])b).Select(r => new TableRow(r.Select(c => new TableCell(P(c)))))))));
            return path;
        }

        static Paragraph P(string s)
        {
            // Splitting on '|' breaks a line into runs. For example, "{项目|名称}" becomes the runs
            // "{项目" and "名称}", and the generator must still fill this placeholder across runs.
            // Preserve keeps edge spaces.
            Paragraph p = new Paragraph(s.TrimStart('#').Split('|').Select(r => new Run(new Text(r) { Space = SpaceProcessingModeValues.Preserve })));
            // Outline level 0 makes the paragraph a heading, which the tests expect the table of
            // contents to list.
            if (s.StartsWith("#")) p.PrependChild(new ParagraphProperties(new OutlineLevel { Val = 0 }));
            return p;
        }

        static Body Read(string path)
        {
            // Copying the bytes into memory leaves the file unlocked. Cloning keeps the body
            // usable after the package is disposed.
            using (WordprocessingDocument wd = WordprocessingDocument.Open(new MemoryStream(File.ReadAllBytes(path)), false))
                return (Body)wd.MainDocumentPart.Document.Body.CloneNode(true);
        }

        static string[] Texts(Body b) => b.Descendants<Paragraph>().Select(p => p.InnerText).ToArray();

        /// <summary>
        /// Tables are counted in document order, nested ones included. Each row becomes its cell
        /// texts joined by '|'.
        /// </summary>
        static string[] Rows(Body b, int table) =>
            b.Descendants<Table>().ElementAt(table).Elements<TableRow>().Select(r => string.Join("|", r.Elements<TableCell>().Select(c => c.InnerText))).ToArray();

        // Runs the action, closing every message box it shows; gives their captions.
        static List<string> Dismissing(Action action)
        {
            List<string> captions = new List<string>();
            using (Timer timer = new Timer { Interval = 300 })
            {
                // The message box blocks the action, but the WinForms timer still ticks on its
                // message loop. Each tick records and closes every open form.
                timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { captions.Add(f.Text); f.Close(); } };
                timer.Start();
                action();
            }
            return captions;
        }

        /// <summary>
        /// Each item is "IsSelect|Psys". For example, "1|总纲因素" gives a selected row named 总纲因素 and
        /// "0|未选因素" an unselected one. Every score field is empty and Xh is always 1.
        /// </summary>
        static string Criteria(params string[] items) => "{\"rows\":[" + string.Join(",", items.Select(i => "{\"Xh\":\"1\",\"IsSelect\":\"" + i.Split('|')[0]
            + "\",\"Psys\":\"" + i.Split('|')[1] + "\",\"Psbz\":\"标准\"," + string.Concat("MaxDF MinDF YouFen LiangFen ZhongFen ChaFen YouMaxFen YouMinFen LiangMaxFen LiangMinFen ZhongMaxFen ZhongMinFen ChaMaxFen ChaMinFen PingFenMethod"
            .Split(' ').Select(k => "\"" + k + "\":\"\",")) + "\"PingFenDescription\":\"说明\"}")) + "]}";

        // A tender template, its model contract beside it, and a project's names and values.
        static string Tender(string dir, string contractFormat, out ArrayList names, out ArrayList values)
        {
            Directory.CreateDirectory(Path.Combine(dir, "tpl"));
            // The model contract sits in the same tpl folder as the tender template, with its own
            // heading, a placeholder and the special-items marker.
            Docx(Path.Combine(dir, "tpl", "第四章合同范本.doc"), "#第四章 合同", "合同：{项目名称}", "[CONTRACTSPECIALITEMSCONTENTREPLACE]");
            string[] kv =
            {
                "项目名称", "一号工程", "招标范围其他", "第一行\r\n第二行", "投标截止时间", "2024-03-05 09:30", "采用合同格式", contractFormat,
                "第二章需要补充的其他内容", "{\"rows\":[{\"Xh\":\"1\",\"TKName\":\"补充条款\",\"TKContent\":\"补充内容\"}]}",
                "评分标准技术标总分", "40", "评分标准技术部分全过程工程咨询服务总纲评价总分", "10",
                "评分标准全过程工程咨询服务总纲评价评分标准", Criteria("1|总纲因素", "0|未选因素"),
                "评分标准技术部分全过程工程咨询服务组织方案总分", "5", "评分标准全过程工程咨询服务组织方案评分标准", Criteria("1|组织因素"),
            };
            // kv alternates name and value, so even indexes are names and odd indexes are their
            // values.
            names = new ArrayList(kv.Where((x, i) => i % 2 == 0).ToList());
            values = new ArrayList(kv.Where((x, i) => i % 2 == 1).ToList());
            // In order, the template holds the contents marker, a heading, a placeholder split
            // across runs, a two-line value, table 0 for supplement terms, table 1 for scoring,
            // and the contract marker.
            return Docx(Path.Combine(dir, "tpl", "招标文件.doc"), "[TABLEOFCONTENTSREPLACE]", "#第一章 公告", "项目名称：{项目|名称}，截止：{投标截止时间}", "{招标范围其他}",
                new[] { new[] { "序号", "条款", "内容" }, new[] { "1", "评审", "内容" } },
                new[] { new[] { "条款号", "评审因素", "评分因素", "评分标准" }, new[] { "", "", "", "" } },
                "[CONTRACTCONTENTREPLACE]", "完");
        }

        [Fact]
        public void GetZBDocFile_FillsTemplateScoringAndModelContract()
        {
            string dir = TestPaths.NewDir(), dst = Path.Combine(dir, "招标文件.doc");
            string tpl = Tender(dir, "0", out ArrayList names, out ArrayList values);

            Assert.Equal(dst, YDWord.GetZBDocFile(Path.Combine(dir, "prj"), tpl, dst, ref names, ref values));

            Body b = Read(dst);
            string[] texts = Texts(b);
            // Date form 0 turns "2024-03-05 09:30" into 2024年3月5日9时30分.
            Assert.Contains("项目名称：一号工程，截止：2024年3月5日9时30分", texts);
            // A value containing CRLF becomes consecutive paragraphs, one per line.
            Assert.True(Array.IndexOf(texts, "第二行") == Array.IndexOf(texts, "第一行") + 1);
            Assert.Contains("1|补充条款|补充内容", Rows(b, 0));
            string scoring = string.Join("\n", Rows(b, 1));
            Assert.Contains("总纲因素", scoring);
            Assert.Contains("组织因素", scoring);
            // Only criteria rows with IsSelect 1 reach the scoring table.
            Assert.DoesNotContain("未选因素", scoring);
            // The model contract takes the place of [CONTRACTCONTENTREPLACE], so its filled line
            // is expected at index Length-3.
            Assert.Equal(texts.Length - 3, Array.IndexOf(texts, "合同：一号工程"));
            // The contents come first, with one entry per level-0 heading whose inner text carries
            // the PAGEREF field code. The contract's heading follows chapter one.
            Assert.StartsWith("第一章 公告 PAGEREF", texts[0]);
            Assert.StartsWith("第四章 合同 PAGEREF", texts[1]);
            Assert.DoesNotContain(texts, t => t.Contains("[") || t.Contains("{"));
        }

        [Fact]
        public void GetZBDocFile_PreQualificationTemplate_AppendixRowsUnderChapter8()
        {
            string dst = Path.Combine(TestPaths.NewDir(), "招标文件.doc");
            string tpl = Path.Combine(Path.GetDirectoryName(typeof(YDWordTests).Assembly.Location), "wwwrootx", "jl", "zb", "招标文件文字部分预审.docx");
            // The shipped project's values, with the pre-qualification type and an own appendix row put first so they win the lookup.
            ArrayList[] p = DataFilesTests.Fields(DataFilesTests.Template());
            ArrayList names = p[0], values = p[1];
            names.InsertRange(0, new[] { "招标方式及资格审查方式组合值", "投标函附录自拟内容" });
            values.InsertRange(0, new[] { "6", "{\"rows\":[{\"Xh\":\"3\",\"TKName\":\"自拟条款\",\"TKContent\":\"自拟内容\"}]}" });

            Assert.Equal(dst, YDWord.GetZBDocFile(Path.Combine(Path.GetDirectoryName(dst), "prj"), tpl, dst, ref names, ref values));

            Body b = Read(dst);
            string[] texts = Texts(b);
            // Chapter 7 must come somewhere before chapter 8, whose heading text has the double
            // space as written.
            Assert.InRange(Array.IndexOf(texts, "第七章 发包人提供的资料"), 0, Array.IndexOf(texts, "第八章  投标文件格式") - 1);
            // Exactly one table holds the own row numbered 3. Its row 1, just under the header,
            // must still be 投标有效期.
            string[] appendix = b.Descendants<Table>().Select((t, i) => Rows(b, i)).Single(r => r.Contains("3|自拟条款|自拟内容"));
            Assert.StartsWith("1|投标有效期|", appendix[1]);
        }

        [Fact]
        public void GetZBDocFile_SelfDraftedContractMissing_Stops()
        {
            string dir = TestPaths.NewDir(), dst = Path.Combine(dir, "招标文件.doc");
            string tpl = Tender(dir, "1", out ArrayList names, out ArrayList values);
            string result = null;

            // With 采用合同格式 set to 1, the contract must come from a self-drafted file under prj.
            // That file is never created, so the call is expected to return an empty string after
            // one box captioned 错误.
            List<string> shown = Dismissing(() => result = YDWord.GetZBDocFile(Path.Combine(dir, "prj"), tpl, dst, ref names, ref values));

            Assert.Equal("", result);
            Assert.Equal(new[] { "错误" }, shown);
        }

        [Fact]
        public void GetDYDocFile_WritesChangedValueInRed()
        {
            string dir = TestPaths.NewDir(), dst = Path.Combine(dir, "招标文件.doc");
            string tpl = Tender(dir, "0", out ArrayList names, out ArrayList values);
            ArrayList dyNames = new ArrayList { "项目名称" }, dyOld = new ArrayList { "一号工程" }, dyNew = new ArrayList { "二号工程" }, docs = new ArrayList { "第一章" };

            YDWord.GetDYDocFile(Path.Combine(dir, "prj"), tpl, dst, ref names, ref values, ref dyNames, ref dyOld, ref dyNew, ref docs);

            Run run = Read(dst).Descendants<Run>().Single(r => r.InnerText == "二号工程");
            // The changed value is written in its own run, coloured FF0000.
            Assert.Equal("FF0000", run.RunProperties.Color.Val.Value);
        }

        [Fact]
        public void GetDYDescriptionFile_ListsChangesAndAppendsOwnPart()
        {
            string dir = TestPaths.NewDir(), dst = Path.Combine(dir, "word", "答疑说明文件.docx");
            string tpl = Docx(Path.Combine(dir, "答疑说明文件.docx"), "答疑说明", new[] { new[] { "序号", "事项", "章节", "原内容", "新内容" } });
            string own = Docx(Path.Combine(dir, "自拟.doc"), "自拟内容");
            ArrayList names = new ArrayList { "项目名称", "评分标准技术标总分" }, oldV = new ArrayList { "一号工程", "40" }, newV = new ArrayList { "二号<br>工程", "30" };
            ArrayList docs = new ArrayList { "第一章", "第三章" }, paras = new ArrayList { "1.1", "2.2" };

            // The word subfolder of dst is not created beforehand, yet the call is expected to
            // return dst.
            Assert.Equal(dst, YDWord.GetDYDescriptionFile(tpl, dst, ref names, ref oldV, ref newV, ref docs, ref paras, own));

            Body b = Read(dst);
            // The chapter column joins document and paragraph, 第一章 plus 1.1. Only one change row
            // is expected under the header.
            Assert.Equal(new[] { "序号|事项|章节|原内容|新内容", "1|项目名称|第一章1.1|一号工程|二号工程" }, Rows(b, 0));
            // Cell 9 is the new-value cell of the first data row, since each row has five cells.
            // The <br> in 二号<br>工程 splits it into two Text elements.
            Assert.Equal(2, b.Descendants<TableCell>().ElementAt(9).Descendants<Text>().Count());
            Assert.Equal("自拟内容", Texts(b).Last());
        }

        [Fact]
        public void GetBZJFile_FillsDepositLetter()
        {
            string dir = TestPaths.NewDir(), dst = Path.Combine(dir, "保证金委托书.doc");
            string tpl = Docx(Path.Combine(dir, "保证金.doc"), "致{招标人名称}：保证金{投标保证金金额}元");

            YDWord.GetBZJFile(tpl, dst, new ArrayList { "招标人名称", "投标保证金金额" }, new ArrayList { "某公司", "5000" });

            Assert.Equal(new[] { "致某公司：保证金5000元" }, Texts(Read(dst)));
        }

        [Fact]
        public void MSWord2PDF_Word97File_GivesPdfWithChineseText()
        {
            string dir = TestPaths.NewDir(), pdf = Path.Combine(dir, "out.pdf");
            Docx(Path.Combine(dir, "w.docx"), "项目名称：一号工程");
            // soffice converts the generated .docx into a Word 97 .doc in dir. It runs headless,
            // with its own profile under dir/lo, and the test waits for it to exit.
            using (Process p = Process.Start(new ProcessStartInfo("soffice", "-env:UserInstallation=file://" + dir + "/lo --headless --convert-to doc --outdir " + dir + " " + dir + "/w.docx") { UseShellExecute = false, RedirectStandardOutput = true }))
                p.WaitForExit();

            Assert.True(PDFHelper.MSWord2PDF(Path.Combine(dir, "w.doc"), pdf));

            PdfReader reader = new PdfReader(pdf);
            Assert.Contains("一号工程", PdfTextExtractor.GetTextFromPage(reader, 1));
            reader.Close();
        }

        [Fact]
        public void Jpg2PDF_GivesOnePagePdf()
        {
            string dir = TestPaths.NewDir(), jpg = Path.Combine(dir, "a.jpg"), pdf = Path.Combine(dir, "a.pdf");
            using (Bitmap bmp = new Bitmap(40, 30)) bmp.Save(jpg, ImageFormat.Jpeg);

            Assert.True(PDFHelper.Jpg2PDF(jpg, pdf));

            PdfReader reader = new PdfReader(pdf);
            Assert.Equal(1, reader.NumberOfPages);
            // The 40-pixel-wide image gives a page 40 units wide, so the page is sized to the
            // image.
            Assert.Equal(40, reader.GetPageSize(1).Width);
            reader.Close();
        }

        [Fact]
        public void GetChineseDate_ThreeForms()
        {
            // Form 0 drops leading zeros and seconds, form 1 keeps only the date, and form 2
            // zero-pads every part and keeps the seconds.
            Assert.Equal("2024年3月5日9时7分", YDWord.GetChineseDate("2024-03-05 09:07:08", 0));
            Assert.Equal("2024年3月5日", YDWord.GetChineseDate("2024-03-05 09:07:08", 1));
            Assert.Equal("2024年03月05日 09时07分08秒", YDWord.GetChineseDate("2024-03-05 09:07:08", 2));
        }
    }
}
