/*
 * Tests the ZBBLL layer. It covers building the PBZB XML from a project's parallel name and value
 * lists, validating the fill-in pages, parsing the JSON grids, keeping the recent-project list,
 * binding the chapter tree and reading a query string. Project builds those lists from Filled,
 * placing overrides first so lookups find them. The recent-project and tree tests change shared
 * files and restore them in finally blocks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using Newtonsoft.Json.Linq;
using Xunit;
using ZBTools.BLL;

namespace ZBTools.Tests
{
    /// <summary>
    /// xUnit runs tests that share this collection name one after another, so they never touch the
    /// shared files at once.
    /// </summary>
    [Collection("jl_zb.xml")]
    public class ZBBLLTests
    {
        // One scoring row of the JSON grids the pages save (all fields the parsers read).
        static string Row(string psys, string max, string method, string you, string liang, string zhong, string cha, string sel = "1") =>
            $"{{\"Xh\":\"9\",\"IsSelect\":\"{sel}\",\"Psys\":\"{psys}\",\"Psbz\":\"标准\",\"MaxDF\":\"{max}\",\"MinDF\":\"0\",\"YouFen\":\"{you}\",\"LiangFen\":\"{liang}\",\"ZhongFen\":\"{zhong}\",\"ChaFen\":\"{cha}\",\"YouMaxFen\":\"{you}\",\"YouMinFen\":\"0\",\"LiangMaxFen\":\"{liang}\",\"LiangMinFen\":\"0\",\"ZhongMaxFen\":\"{zhong}\",\"ZhongMinFen\":\"0\",\"ChaMaxFen\":\"{cha}\",\"ChaMinFen\":\"0\",\"PingFenMethod\":\"{method}\",\"PingFenDescription\":\"\"}}";
        static string Rows(params string[] rows) => "{\"rows\":[" + string.Join(",", rows) + "]}";

        // A filled project that meets the rules; overrides go first, so they win the lookup.
        static readonly string[] Filled =
        {
            "项目名称", "一号工程", "标段编号", "BD-01", "招标类别", "1", "资格审查方式", "1", "投标报价最高限价", "12.5",
            "投标截止时间", "2024-05-06 09:30:00", "招标文件发售时间", "2024-04-01 08:00:00", "投标保证金委托代收代退形式信用承诺", "1",
            "招标范围工程设计勾选", "1", "招标范围造价咨询勾选", "1", "招标范围工程监理勾选", "1", "投标保证金委托代收代退形式现金", "1",
            "解密时间", "30", "评分标准技术标总分", "60", "评分标准商务标总分", "40", "评分标准评标基准价计算方法一", "1", "评分标准评标基准价计算方法三", "1",
            "评分标准商务部分投标报价总分", "30", "评分标准商务部分信用总分", "4", "评分标准商务部分业绩总分", "6", "评分标准商务部分项目总负责人总分", "7",
            "评分标准商务部分咨询机构其他人员总分", "20", "评分标准技术部分全过程工程咨询服务实施方案总分", "30", "采用合同格式", "0",
            "评分标准全过程工程咨询服务总纲评价评分标准", Rows(Row("总纲", "10", "3", "10", "8", "6", "4"), Row("未选", "5", "2", "", "", "", "", "0")),
            "评分标准全过程工程咨询服务组织方案评分标准", Rows(Row("组织", "8", "4", "8", "6", "4", "2")),
        };

        static ArrayList[] Project(params string[] overrides)
        {
            ArrayList names = new ArrayList(), values = new ArrayList();
            string[] all = overrides.Concat(Filled).ToArray();
            // Pairs are read two at a time, so an odd count makes all[i + 1] run past the end.
            for (int i = 0; i < all.Length; i += 2) { names.Add(all[i]); values.Add(all[i + 1]); }
            return new[] { names, values };
        }

        [Fact]
        public void GenerateZBXML_BuildsPBZBFromProjectValues()
        {
            ArrayList[] p = Project();
            XmlDocument doc = new ZBBLL().generateZBXML(ref p[0], ref p[1], "", 0, "", 0);

            Assert.Equal("一号工程", doc.SelectSingleNode("XiangMuInfo/@XiangMuMC").Value);
            Assert.Equal("BD-01", doc.SelectSingleNode("XiangMuInfo/@BiaoDuanBM").Value);
            Func<string, string> info = n => doc.SelectSingleNode($"//ZBInfo/ZBInfoMx[@BookMarkName='{n}']/@MarkValue").Value;
            // The ceiling price 12.5 comes out as 125000, ten thousand times the entered figure.
            Assert.Equal(125000m, decimal.Parse(info("最高投标限价")));
            Assert.Equal("2024-05-06T09:30:00", info("开标时间"));
            Assert.Equal("1929", info("保证金允许缴纳的方式"));
            Func<XmlDocument, string> psTypes = d => string.Join(",", d.SelectNodes("//PFMethod/CBPS/@PSType").Cast<XmlNode>().Select(a => a.Value));
            // With 资格审查方式 1, the review blocks are types 4, 5 and 6.
            Assert.Equal("4,5,6", psTypes(doc));
            // Methods one and three are ticked, giving avgqgc1 on Xh 1.1 and avgqgc3 on 1.2.
            Assert.Equal("1.1:avgqgc1,1.2:avgqgc3", string.Join(",", doc.SelectNodes("//EconomicCS[@JZZGS!='']").Cast<XmlElement>().Select(e => e.GetAttribute("Xh") + ":" + e.GetAttribute("JZZGS"))));
            XmlNodeList tech = doc.SelectNodes("//TechPS/TechCS");
            // The parent row 1 comes first, then the selected 总纲 (1.1) and 组织 (1.2). The
            // unselected 未选 row is dropped.
            Assert.Equal("1,1.1,1.2", string.Join(",", tech.Cast<XmlElement>().Select(e => e.GetAttribute("Xh"))));
            // Each grade carries its maximum score, 10, 8, 6 and 4, followed by 无 at 0.
            Assert.Equal("优(~10);良(~8);中(~6);差(~4);无(~0)", ((XmlElement)tech[1]).GetAttribute("PFDDangCi"));
            Assert.Equal("8", ((XmlElement)tech[2]).GetAttribute("MaxDF"));

            // Checked against the shipped schema once the web root (pbzb.xsd) is in the output.
            string xsd = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, @"wwwrootx\jl\zb\pbzb.xsd");
            // The schema check runs only when pbzb.xsd is present. An empty list means no
            // validation errors.
            if (File.Exists(xsd))
            {
                string xml = Path.Combine(TestPaths.NewDir(), "PBZB.xml");
                doc.Save(xml);
                Assert.Empty(new XSDValidate { xmlURL = xml, xsdURL = xsd }.ECSValueValidation());
            }

            // 资格审查方式 "0": pre-qualification, no qualification review block.
            p = Project("资格审查方式", "0");
            Assert.Equal("4,6", psTypes(new ZBBLL().generateZBXML(ref p[0], ref p[1], "", 0, "", 0)));
        }

        [Fact]
        public void ValidateCustomPage_ReportsEachBrokenRuleWithItsPage()
        {
            // Each run validates into a new folder, so no uploaded contract exists, and pairs
            // every error's page with its message.
            Func<ArrayList[], List<string>> check = p =>
            {
                ArrayList name = new ArrayList(), url = new ArrayList(), err = new ArrayList(), type = new ArrayList(), content = new ArrayList();
                new ZBBLL().ValidateCustomPage(TestPaths.NewDir(), p[0], p[1], ref name, ref url, ref err, ref type, ref content);
                return Enumerable.Range(0, content.Count).Select(i => url[i] + "|" + content[i]).ToList();
            };
            Assert.Empty(check(Project()));

            // Six rules break at once. The two scope rules fail as two ticked scope items are
            // cleared. Decryption time 40 is rejected where Filled's 30 passes. 60 + 39 is not
            // 100. The 总纲 levels 10, 8, 8, 4 do not fall strictly. A price total of 27 is under
            // 28.
            List<string> errors = check(Project("招标范围造价咨询勾选", "0", "招标范围工程监理勾选", "0", "解密时间", "40", "评分标准商务标总分", "39",
                "评分标准商务部分投标报价总分", "27", "评分标准全过程工程咨询服务总纲评价评分标准", Rows(Row("总纲", "10", "3", "10", "8", "8", "4"))));
            Assert.Equal(6, errors.Count);
            Assert.Contains(errors, e => e.StartsWith("ZBWJ2.html|") && e.Contains("六项中至少选择三项"));
            Assert.Contains(errors, e => e.StartsWith("ZBWJ2.html|") && e.Contains("三项中至少选择两项"));
            Assert.Contains(errors, e => e.StartsWith("ZBWJ2.html|") && e.Contains("解密时间"));
            Assert.Contains(errors, e => e.StartsWith("ZBWJ3.html|") && e.Contains("不等于100分"));
            Assert.Contains(errors, e => e.StartsWith("ZBWJ3.html|") && e.Contains("由高到低"));
            Assert.Contains(errors, e => e.StartsWith("ZBWJ3.html|") && e.Contains("大于或等于28分"));

            errors = check(Project("采用合同格式", "1"));
            // Choosing a self-drafted contract without an uploaded Word file gives only the
            // upcontract.html error.
            Assert.Equal(new[] { "upcontract.html|未上传WORD文档！" }, errors);

            // Blank totals count as 0 and a zero below-base rate is compared, not divided by: the check goes on to the end.
            errors = check(Project("评分标准商务部分投标报价总分", "", "评分标准商务部分信用总分", "", "评分标准技术部分全过程工程咨询服务实施方案总分", "",
                "投标报价评审模式二勾选", "1", "评分标准评标价低于基准价扣分标准", "0", "评分标准评标价高于基准价扣分标准", "0.6", "采用合同格式", "1"));
            // Only the blank price total, read as 0, fails here, followed by the contract error.
            Assert.Equal(new[] { "ZBWJ3.html|“投标报价”分值必须大于或等于28分！", "upcontract.html|未上传WORD文档！" }, errors);
            errors = check(Project("投标报价评审模式二勾选", "1", "评分标准评标价低于基准价扣分标准", "0.2分", "评分标准评标价高于基准价扣分标准", "0.6"));
            // A rate written with a unit, 0.2分, is not taken as a value.
            Assert.Equal(new[] { "ZBWJ3.html|评分标准评标价低于或高于基准价扣分标准必须设置分值！" }, errors);
        }

        [Fact]
        public void JsonGrids_ParseRowsAsThePagesSaveThem()
        {
            ZBBLL bll = new ZBBLL();
            string json = Rows(Row("甲", "5", "2", "", "", "", "", "0"), Row("乙", "6", "2", "", "", "", "", "True"), Row("丙", "7", "2", "", "", "", "", "1"));
            DataTable all = bll.GetDataTableFromJson(json);
            // Row always writes Xh 9, yet every row is kept and renumbered 1, 2, 3.
            Assert.Equal(new[] { "1:甲", "2:乙", "3:丙" }, all.Rows.Cast<DataRow>().Select(r => r["Xh"] + ":" + r["Psys"]));
            // Empty input still gives a table with the 20 columns Row writes.
            Assert.Equal(20, bll.GetDataTableFromJson("").Columns.Count);

            DataTable selected = bll.GetJLFASelectDataTableFromJson(json);
            // Only True and 1 count as selected, and the kept rows are renumbered from 1.
            Assert.Equal(new[] { "1:乙", "2:丙" }, selected.Rows.Cast<DataRow>().Select(r => r["Xh"] + ":" + r["Psys"]));

            DataTable terms = bll.GetMultiRowDataTableFromJson("{\"rows\":[{\"Xh\":\"3\",\"TKName\":\"付款\",\"TKContent\":\"按月\"}]}");
            Assert.Equal("3|付款|按月", string.Join("|", terms.Rows[0].ItemArray));

            string pay = "\"rows\":[{\"Xh\":\"1\",\"PayCount\":\"1\",\"PayTime\":\"签约后\",\"PayScale\":\"30\",\"PaySum\":\"9\"},{\"Xh\":\"2\",\"PayCount\":\"2\",\"PayTime\":\"竣工\",\"PayScale\":\"70\",\"PaySum\":\"21\"}]";
            Assert.Equal(2, bll.GetContractRowDataTableFromJson("{\"total\":2," + pay + "}").Rows.Count);
            // Without a total field, no payment rows are read.
            Assert.Empty(bll.GetContractRowDataTableFromJson("{" + pay + "}").Rows.Cast<DataRow>());
        }

        [Fact]
        public void RecentProjects_AddUpdateListAndDelete()
        {
            ZBBLL bll = new ZBBLL();
            string prj = Path.Combine(TestPaths.NewDir(), "p.yqzf");
            Action<string> save = name => File.WriteAllText(prj, $"<lantenia><displayfield><item field=\"XMMC\" value=\"{name}\" /></displayfield></lantenia>");
            Func<List<JObject>> entries = () =>
            {
                string json = bll.GetZBProjectSummaryJson();
                // The summary answers an empty string when there is no list. Only entries for this
                // test's path are checked, so other entries in the shared list do not matter.
                return json == "" ? new List<JObject>() : JArray.Parse(json).Cast<JObject>().Where(o => (string)o["ProjectPath"] == prj).ToList();
            };
            try
            {
                save("一号工程");
                bll.UpdateLastProject(prj);
                Assert.Equal("一号工程", (string)entries().Single()["ProjectName"]);
                save("二号工程");
                bll.UpdateLastProject(prj);
                // Updating the same path again replaces its name instead of adding a second entry.
                Assert.Equal("二号工程", (string)entries().Single()["ProjectName"]);

                Assert.True(bll.DeleteZBProjectSummary(prj));
                Assert.Empty(entries());
                Assert.False(bll.DeleteZBProjectSummary(prj));
            }
            finally
            {
                // Removes the entry from the shared list even when an assertion failed midway.
                bll.DeleteZBProjectSummary(prj);
            }
        }

        [Fact]
        public void BindZBFileTree_FillsChaptersOfTheChosenCategory()
        {
            string template = FileBLL.GetZBXmlTemplatePath();
            // The shared template is saved first, then in finally either written back or deleted
            // if none existed.
            string shipped = File.Exists(template) ? File.ReadAllText(template) : null;
            // The test template has an 'sj' group whose url picks a page by combination value, a
            // chapter item, a contract item with a child, a deposit group and a 'kc' group.
            File.WriteAllText(template, "<lantenia><filetree>" +
                "<group catagory='sj' name='招标公告' url='[z=1]a1.html|[z=2]a2.html' bookmark='b1'><item name='第一章 公告' type='tree' url='c.html' /><item name='第四章 合同' type='tree' url='h.html'><item name='条款' type='tree' /></item></group>" +
                "<group catagory='sj' name='保证金委托书' url='bzj.html' bookmark='b2' /><group catagory='kc' name='勘察' url='k.html' /></filetree></lantenia>");
            try
            {
                System.Windows.Forms.TreeView tree = new System.Windows.Forms.TreeView();
                ArrayList[] p = Project("招标方式及资格审查方式组合值", "2", "第一章标题描述", "第一章 招标公告", "采用合同格式", "1", "投标保证金是否委托代收代退", "0");
                new ZBBLL().BindZBFileTree(tree, ref p[0], ref p[1], 0);
                // Only the 'sj' chapter group appears. The deposit group stays hidden while
                // 投标保证金是否委托代收代退 is 0, and the 'kc' group is left out.
                Assert.Equal(new[] { "招标公告" }, tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
                System.Windows.Forms.TreeNode top = tree.Nodes[0];
                // Combination value 2 picks a2.html from the [z=2] entry.
                Assert.Equal("a2.html", top.Name);
                Assert.Equal("第一章 招标公告", top.Nodes[0].Text);
                Assert.Equal("upcontract.html", top.Nodes[1].Name);
                // With 采用合同格式 1, the contract item points at upcontract.html and loses its
                // children.
                Assert.Empty(top.Nodes[1].Nodes);

                p = Project("投标保证金是否委托代收代退", "1");
                new ZBBLL().BindZBFileTree(tree, ref p[0], ref p[1], 0);
                // Binding again replaces the nodes rather than adding to them, and the deposit
                // group now shows.
                Assert.Equal(new[] { "招标公告", "保证金委托书" }, tree.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(n => n.Text));
            }
            finally
            {
                if (shipped == null) File.Delete(template); else File.WriteAllText(template, shipped);
            }
        }

        [Fact]
        public void GetQueryString_DecodesChineseAndKeepsLastPairBeforeTrailingAmpersand()
        {
            var query = new ZBBLL().GetQueryString("?name=%e6%8b%9b%e6%a0%87&ydBM=JL-FW-10&");
            Assert.Equal("招标", query["name"]);
            // The trailing ampersand adds no pair, so the last real pair is kept.
            Assert.Equal("JL-FW-10", query["ydBM"]);
        }
    }
}
