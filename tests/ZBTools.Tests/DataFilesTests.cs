/*
 * Checks the shipped project template jl_zb.xml against the pages, schemas, Word templates and
 * envelope files copied next to the test assembly, and against the BLL sources. Template loads the
 * XML from the output folder, and Fields turns its displayfield items into paired name and value
 * lists. The three facts use these lists to check three things: every display name the builders
 * read exists in the template, a generated PBZB document passes pbzb.xsd, and pages, templates and
 * envelopes name only known fields. The Collection attribute places these tests in the xUnit
 * collection named jl_zb.xml, so they never run in parallel with other tests in that collection.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml;
using Xunit;
using ZBTools.BLL;

namespace ZBTools.Tests
{
    [Collection("jl_zb.xml")]
    public class DataFilesTests
    {
        /// <summary>
        /// Folder of the test assembly. Every data file here is read relative to it, so the files
        /// must be copied to the build output.
        /// </summary>
        static readonly string Out = Path.GetDirectoryName(typeof(DataFilesTests).Assembly.Location);

        internal static XmlDocument Template()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(Out, "jl_zb.xml"));
            return doc;
        }

        // The displayfield names and values as ZBFrm.SerialValueFromXml hands them to the BLL.
        internal static ArrayList[] Fields(XmlDocument doc)
        {
            ArrayList names = new ArrayList(), values = new ArrayList();
            // Only items carrying all three attributes are taken. An item missing any of them is
            // skipped whole, so names[i] and values[i] always belong to the same item.
            foreach (XmlElement e in doc.SelectNodes("lantenia/displayfield/item[@field and @displayname and @value]"))
            {
                names.Add(e.GetAttribute("displayname"));
                values.Add(e.GetAttribute("value"));
            }
            return new[] { names, values };
        }

        // Variant lists "[key=id]a|[key=id]b" name every page or template they may resolve to.
        static string[] Variants(string s) => s.Split('|').Select(v => v.Contains("]") ? v.Substring(v.IndexOf(']') + 1) : v).Where(v => v.Length > 0).ToArray();

        [Fact]
        public void Template_HoldsEveryDisplayNameTheBuildersRead()
        {
            // Walks up from the output folder until one holds src/ZBTools.csproj. If the root is
            // passed, GetDirectoryName gives null and Path.Combine throws, which fails the test.
            string src = Out;
            while (!File.Exists(Path.Combine(src, "src", "ZBTools.csproj"))) src = Path.GetDirectoryName(src);
            src = Path.Combine(src, "src");
            string code = string.Concat(Directory.GetFiles(Path.Combine(src, "BLL"), "ZBBLL*.cs").Concat(new[] { Path.Combine(src, "YDWord.cs") }).Select(File.ReadAllText));
            // Each hit fills only one group: the literal in GetBiaoShuValue("x"), or the third
            // argument of GetValue(a, b, "x"). Joining both groups therefore yields that name. For
            // example, GetValue(doc, n, "项目名称") gives "" + "项目名称".
            string[] read = Regex.Matches(code, "GetBiaoShuValue\\(\"([^\"]+)\"|GetValue\\([^,()]+,[^,()]+, *\"([^\"]+)\"")
                .Cast<Match>().Select(m => m.Groups[1].Value + m.Groups[2].Value).Distinct().ToArray();
            // Guards the scan itself: if the pattern stopped matching, the emptiness check below
            // would pass with nothing checked.
            Assert.True(read.Length > 150);

            ArrayList names = Fields(Template())[0];
            Assert.Empty(read.Where(n => !names.Contains(n)));
            // Display names must be unique in the template, since the BLL looks them up by name.
            Assert.Equal(names.Count, names.Cast<string>().Distinct().Count());
        }

        [Fact]
        public void PBZB_OfANewProject_ValidatesAgainstTheSchema()
        {
            ArrayList[] p = Fields(Template());
            // The two dates a new project leaves for the user to fill in.
            p[0].Insert(0, "投标截止时间"); p[1].Insert(0, "2024-05-06 09:30:00");
            // After both inserts the sale time sits at index 0 and the deadline at 1, with names
            // and values shifted alike.
            p[0].Insert(0, "招标文件发售时间"); p[1].Insert(0, "2024-04-01 08:00:00");
            XmlDocument doc = new ZBBLL().generateZBXML(ref p[0], ref p[1], "", 0, "", 0);
            string xml = Path.Combine(TestPaths.NewDir(), "PBZB.xml");
            doc.Save(xml);
            string xsd = Path.Combine(Out, "wwwrootx", "jl", "zb", "pbzb.xsd");

            Assert.Empty(new XSDValidate { xmlURL = xml, xsdURL = xsd }.ECSValueValidation());

            // Appending an element the schema rejects must produce errors, which shows the
            // validator is really checking the file.
            doc.DocumentElement.AppendChild(doc.CreateElement("ZhPS"));
            doc.Save(xml);
            Assert.NotEmpty(new XSDValidate { xmlURL = xml, xsdURL = xsd }.ECSValueValidation());
        }

        [Fact]
        public void EveryPageAndTemplateTheTemplateNames_ShipsWithKnownDisplayNames()
        {
            XmlDocument doc = Template();
            ArrayList names = Fields(doc)[0];
            // Takes every url anywhere under filetree. Variant lists are split so that each page
            // they may resolve to is checked.
            string[] pages = doc.SelectNodes("lantenia/filetree//@url").Cast<XmlNode>().SelectMany(a => Variants(a.Value)).Distinct().ToArray();
            Assert.Contains("ZBWJ2.html", pages);
            foreach (string page in pages.Concat(new[] { "start.html", "pdf.html", "qd.html", "upcontract.html", "dysm.html", "error.html", "buildfile.html", "帮助.html", "加密锁信息.html" }))
            {
                // The page must exist under wwwroot, while its HTML is read from wwwrootx, so both
                // trees must hold it.
                Assert.True(File.Exists(Path.Combine(Out, "wwwroot", "jl", "zb", page)), page);
                string html = File.ReadAllText(Path.Combine(Out, "wwwrootx", "jl", "zb", page));
                foreach (string id in new[] { "ACAD_Cmd", "ACAD_Txt", "ACAD_Btn" }) Assert.Contains("id=\"" + id + "\"", html);
                Assert.Empty(Regex.Matches(html, "displayname=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).Where(n => !names.Contains(n)));
            }
            Assert.True(File.Exists(Path.Combine(Out, "wwwrootx", "jl", "tb", "加密锁信息.html")));

            string[] templates = doc.SelectNodes("lantenia/fileinfo/item/@xpdf").Cast<XmlNode>().SelectMany(a => Variants(a.Value)).ToArray();
            foreach (string t in templates.Concat(new[] { "第四章合同范本.doc", "答疑说明文件.docx" }))
                Assert.True(File.Exists(Path.Combine(Out, "wwwrootx", "jl", "zb", t)), t);
            // No Distinct here: repeated template names each count toward the four.
            Assert.Equal(4, templates.Length);

            // The envelopes and skip rules name project fields too.
            string refs = File.ReadAllText(Path.Combine(Out, "xf", "xf_zb_zbfile.xml")) + File.ReadAllText(Path.Combine(Out, "xf", "xf_zb_dyfile.xml")) + doc.SelectSingleNode("lantenia/skipvalidate").OuterXml;
            // Group 3 drops an optional displayname_ prefix. For example,
            // BookMarkName="displayname_项目名称" is checked as 项目名称.
            Assert.Empty(Regex.Matches(refs, "(displayname|BookMarkName|name)=\"(displayname_)?([^\"]+)\"").Cast<Match>().Select(m => m.Groups[3].Value).Where(n => !names.Contains(n)));
        }
    }
}
