using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZBTools.BLL;

// Windows Forms under Mono runs one message loop: tests that show forms must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZBTools.Tests
{
    // ZBFrm created and shown as Program.Main does, under Xvfb with the stand-in browser engine.
    public class ZBFrmTests
    {
        static T Field<T>(ZBFrm f, string name)
        {
            return (T)typeof(ZBFrm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        static void PumpUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        static string NewProject()
        {
            string prj = Path.Combine(TestPaths.NewDir(), "p.yqzf");
            string xml = File.ReadAllText(Path.Combine(Application.StartupPath, "jl_zb.xml"));
            File.WriteAllText(prj, xml.Replace("displayname=\"标段名称\" value=\"\"", "displayname=\"标段名称\" value=\"一标段\"")
                                      .Replace("displayname=\"标段编号\" value=\"\"", "displayname=\"标段编号\" value=\"A01\""));
            return prj;
        }

        [Fact]
        public void Start_ShowsStartPageListingRecentProject()
        {
            string prj = NewProject();
            ZBBLL bll = new ZBBLL();
            bll.UpdateLastProject(prj);
            try
            {
                using (ZBFrm f = new ZBFrm())
                {
                    f.Show();
                    WebBrowser web = Field<WebBrowser>(f, "WebMain");
                    Func<string> list = () => web.Document?.GetElementById("list")?.InnerHtml ?? "";
                    PumpUntil(() => list().Contains(prj));
                    Assert.EndsWith("start.html", web.Url.ToString());
                    Assert.Contains(prj, list());
                }
            }
            finally
            {
                bll.DeleteZBProjectSummary(prj);
            }
        }

        [Fact]
        public void Start_WithProjectPath_OpensProject()
        {
            string prj = NewProject();
            using (ZBFrm f = new ZBFrm(prj))
            {
                f.Show();
                WebBrowser web = Field<WebBrowser>(f, "WebMain");
                PumpUntil(() => web.Url != null && Uri.UnescapeDataString(web.Url.ToString()).EndsWith("基本信息.html"));
                Assert.EndsWith("基本信息.html", Uri.UnescapeDataString(web.Url.ToString()));
                Assert.StartsWith(prj + " - ", f.Text);
                Assert.Equal("[A01]一标段", Field<DevExpress.XtraBars.BarStaticItem>(f, "barProjectInfo").Caption);
                Assert.True(Directory.Exists(Path.Combine(Path.GetDirectoryName(prj), "pydtmp~")));
                PumpUntil(() => Field<TreeView>(f, "tvwZBFile").Nodes.Count > 0);
                Assert.NotEmpty(Field<TreeView>(f, "tvwZBFile").Nodes);
            }
        }

        [Fact]
        public void GenZBFile_WithoutCAKey_StopsWithItsMessage()
        {
            using (ZBFrm f = new ZBFrm(NewProject()))
            {
                f.Show();
                PumpUntil(() => Field<TreeView>(f, "tvwZBFile").Nodes.Count > 0);
                List<string> shown = new List<string>();
                using (Timer timer = new Timer { Interval = 300 })
                {
                    timer.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x != f).ToList()) { shown.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string ?? box.Text); box.Close(); } };
                    timer.Start();
                    typeof(ZBFrm).GetMethod("OnGenZBFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                }
                // Only the no-key message (read from Mono's message box): nothing after the check runs.
                Assert.Equal(new[] { "系统没有检测到加密锁，请检查加密锁是否正确连接，加密锁驱动是否正常安装！" }, shown);
            }
        }

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        // Answers what the program shows while `act` runs: 是否保存当前工程？ with Yes, a file dialog
        // (Mono's DialogForm: name box and Save/Open button) with `path` (closed, that is cancelled,
        // when null), any other box with OK. Returns the message texts and "file dialog" for each
        // dialog, in order.
        static List<string> Answering(ZBFrm f, string path, Action act)
        {
            List<string> shown = new List<string>();
            using (Timer timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x != f && x.Visible).ToList())
                    {
                        string text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string;
                        shown.Add(text ?? "file dialog");
                        if (text == null && path != null)
                        {
                            All(box).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                            All(box).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                            continue;
                        }
                        box.DialogResult = text == "是否保存当前工程？" ? DialogResult.Yes : DialogResult.OK;
                        box.Close();
                    }
                };
                timer.Start();
                act();
            }
            return shown;
        }

        static void Click(ZBFrm f, string handler)
        {
            typeof(ZBFrm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null });
        }

        [Fact]
        public void CloseNewProject_SaveDialogCancelled_KeepsItOpenAndSaysNothingOfSuccess()
        {
            using (ZBFrm f = new ZBFrm())
            {
                f.Show();
                Click(f, "bNew_ItemClick");
                List<string> shown = Answering(f, null, () => Click(f, "bClosePrj_ItemClick"));
                Assert.Equal(new[] { "是否保存当前工程？", "file dialog" }, shown);
                Assert.True(Field<bool>(f, "g_bProject"));
                Assert.Equal("", Field<string>(f, "g_strPrjPath"));
            }
        }

        [Fact]
        public void SaveAsNewProject_SavesItUnderTheNewName()
        {
            string prj = Path.Combine(TestPaths.NewDir(), "新.yqzf");
            using (ZBFrm f = new ZBFrm())
            {
                f.Show();
                Click(f, "bNew_ItemClick");
                List<string> shown = Answering(f, prj, () => Click(f, "bSaveAs_ItemClick"));
                Assert.Equal(new[] { "file dialog", "保存成功！" }, shown);
                Assert.Equal(prj, Field<string>(f, "g_strPrjPath"));
                Assert.Contains("<lantenia", File.ReadAllText(prj));
            }
        }

        [Fact]
        public void Chapter7Upload_FromItsPage_PutsPdfListsItAndDeletes()
        {
            string prj = NewProject(), src = Path.Combine(TestPaths.NewDir(), "资料.pdf");
            File.WriteAllText(src, "%PDF-1.4 chapter 7");
            string pdf = Path.Combine(Path.GetDirectoryName(prj), "pydtmp~", "pdf", "第七章发包人提供的资料自拟文档.pdf");
            using (ZBFrm f = new ZBFrm(prj))
            {
                f.Show();
                TreeView tree = Field<TreeView>(f, "tvwZBFile");
                PumpUntil(() => tree.Nodes.Count > 0);
                WebBrowser web = Field<WebBrowser>(f, "WebMain");
                Func<string> list = () => web.Document?.GetElementById("list")?.InnerText ?? "";
                Action<string> press = v => web.Document.GetElementsByTagName("input").Cast<HtmlElement>().First(e => e.GetAttribute("value") == v).InvokeMember("click");
                // The section tree's chapter 7 node leads to ZBWJ7.html, which lists the file as not uploaded.
                TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Name == "ZBWJ7.html");
                typeof(ZBFrm).GetMethod("tvwZBFile_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
                PumpUntil(() => list().EndsWith("否"));
                Assert.Contains("第七章发包人提供的资料自拟文档.pdf", list());
                List<string> shown = Answering(f, src, () => { press("上传发包人提供的资料"); PumpUntil(() => list().EndsWith("是")); });
                Assert.Equal(new[] { "file dialog", "添加成功！" }, shown);
                Assert.Equal("%PDF-1.4 chapter 7", File.ReadAllText(pdf));
                press("删除发包人提供的资料");
                PumpUntil(() => list().EndsWith("否"));
                Assert.EndsWith("否", list());
                Assert.False(File.Exists(pdf));
            }
        }
    }
}
