/*
 * Tests drive ZBFrm and its editor forms the way a user would: they create and show the forms,
 * then reach private fields, handlers and controls through reflection. Boxes answers the message
 * boxes and file dialogs a step raises and records them in order, so a test can assert the exact
 * sequence of messages. PumpUntil processes window messages until a condition holds, because page
 * loads, timers and tree filling only happen while messages are handled. Projects are copies of
 * the jl_zb.xml template next to the application, with the section name and number filled in, each
 * in a new directory from TestPaths.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraBars;
using Xunit;
using ZBTools.BLL;

// Windows Forms under Mono runs one message loop: tests that show forms must not run side by side.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZBTools.Tests
{
    // ZBFrm created and shown as Program.Main does, under Xvfb with the stand-in browser engine.
    public class ZBFrmTests
    {
        /// <summary>
        /// Reads a private instance field by name. A misspelt name makes GetField return null and
        /// the call throw NullReferenceException; a wrong T throws InvalidCastException.
        /// </summary>
        static T Field<T>(object f, string name)
        {
            return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        static void PumpUntil(Func<bool> done)
        {
            // Waits at most 15 seconds and returns quietly on timeout, so it is the assert after
            // the wait that reports a condition never reached.
            DateTime end = DateTime.Now.AddSeconds(15);
            while (!done() && DateTime.Now < end)
            {
                // DoEvents runs pending messages, which lets navigation, timers and click handlers
                // progress; the short sleep keeps the loop from spinning.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Every descendant of c, depth first, each child before its own children; c itself is not
        /// included.
        /// </summary>
        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        // Runs a step while what it shows is answered: message boxes (Mono's msgbox_text) with Yes, a
        // file dialog (Mono's DialogForm: name box and Save/Open button) with `path`, or closed, that
        // is cancelled, when there is none. Returns the message texts and "file dialog" for each
        // dialog, in order.
        static List<string> Boxes(Action step, string path = null)
        {
            List<string> shown = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so it still fires while step sits in a
            // modal dialog's own message loop, which is how a blocking step gets answered. The
            // using block stops it once step returns.
            using (Timer timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot, because closing a box or setting its result changes
                    // OpenForms while it is being looped over.
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x.Visible).ToList())
                    {
                        // A form counts as a message box when it has a private msgbox_text field;
                        // setting DialogResult to Yes ends its modal loop.
                        FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (text != null)
                        {
                            shown.Add((string)text.GetValue(box));
                            box.DialogResult = DialogResult.Yes;
                        }
                        else if (box.GetType().FullName.Contains("DialogForm"))
                        {
                            shown.Add("file dialog");
                            // Without a path the dialog is closed, and the code that opened it
                            // gets the same result as a cancel.
                            if (path == null) { box.Close(); continue; }
                            // The name box is the one combo box of exactly the ComboBox type with
                            // the editable DropDown style; First throws if the dialog has none.
                            All(box).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                            All(box).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                        }
                    }
                };
                timer.Start();
                step();
            }
            return shown;
        }

        /// <summary>
        /// The two Replace calls only take effect if the template holds these items with empty
        /// values; otherwise the project keeps them empty, and the caption check in
        /// Start_WithProjectPath_OpensProject would fail.
        /// </summary>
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
            // Registers the project as the last one opened, so the start page lists it; the
            // finally block removes it again so later start pages are not affected.
            bll.UpdateLastProject(prj);
            try
            {
                using (ZBFrm f = new ZBFrm())
                {
                    f.Show();
                    WebBrowser web = Field<WebBrowser>(f, "WebMain");
                    // Gives an empty string while the document or the list element is missing, so
                    // PumpUntil keeps waiting.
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
                // The URL is escaped, so it is unescaped before comparing it with the Chinese page
                // name.
                PumpUntil(() => web.Url != null && Uri.UnescapeDataString(web.Url.ToString()).EndsWith("基本信息.html"));
                Assert.EndsWith("基本信息.html", Uri.UnescapeDataString(web.Url.ToString()));
                Assert.StartsWith(prj + " - ", f.Text);
                Assert.Equal("[A01]一标段", Field<DevExpress.XtraBars.BarStaticItem>(f, "barProjectInfo").Caption);
                // Opening a project creates a pydtmp~ folder next to its file; the chapter 7
                // upload test later expects the PDF in that folder's pdf subfolder.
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
                // OnGenZBFile takes no arguments, so Invoke gets null.
                List<string> shown = Boxes(() => typeof(ZBFrm).GetMethod("OnGenZBFile", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null));
                // Only the no-key message: nothing after the check runs.
                Assert.Equal(new[] { "系统没有检测到加密锁，请检查加密锁是否正确连接，加密锁驱动是否正常安装！" }, shown);
            }
        }

        // The 技术部分 scoring editor as OnJLFAPBMethodSetting opens it (here not modal).
        static FrmJLFAPBMethod ScoringEditor(ZBFrm zb, string json)
        {
            // Both values are set on zb before the editor is built from it and shown, as the
            // category and its rows come from there.
            zb.g_PBSettingType = "评分标准其他评分标准";
            zb.g_PBSettingJson = json;
            FrmJLFAPBMethod ed = new FrmJLFAPBMethod(zb);
            ed.Show();
            return ed;
        }

        // 添加行, a name and the scores typed on a tab of the row editor, then 确定: the boxes shown.
        static List<string> AddRow(FrmJLFAPBMethod ed, int tab, params string[] scores)
        {
            // Score box names indexed by tab. Tab 0 has none (a score passed for tab 0 would
            // throw), tab 1 has four boxes and tab 2 has a max and a min box for each of the four;
            // scores fill them in the listed order.
            string[][] names = { null, new[] { "calDJFY", "calDJFL", "calDJFZ", "calDJFC" },
                new[] { "calQJFYMax", "calQJFYMin", "calQJFLMax", "calQJFLMin", "calQJFZMax", "calQJFZMin", "calQJFCMax", "calQJFCMin" } };
            Field<BarItem>(ed, "btnNewRow").PerformClick();
            Field<TextBox>(ed, "txtPSYS").Text = "合理化建议";
            Field<TextBox>(ed, "txtPSBZ").Text = "建议合理可行";
            Field<TabControl>(ed, "xTabPFMethod").SelectedIndex = tab;
            for (int i = 0; i < scores.Length; i++) Field<TextBox>(ed, names[tab][i]).Text = scores[i];
            return Boxes(() => Field<Button>(ed, "btnConfirm").PerformClick());
        }

        static DataTable Rows(FrmJLFAPBMethod ed) => (DataTable)Field<DevExpress.XtraGrid.GridControl>(ed, "gvPBMethod").DataSource;

        [Fact]
        public void ScoringEditor_RefusedGradeScores_StayInTheEditorUnwritten()
        {
            using (ZBFrm zb = new ZBFrm())
            using (FrmJLFAPBMethod ed = ScoringEditor(zb, ""))
            {
                // The grades 5, 6, 7, 8 rise instead of falling, so 确定 is refused: the row editor
                // stays open and the new row keeps an empty Psys.
                Assert.Equal(new[] { "【等级分】优良中差必须由高到低依次设分！" }, AddRow(ed, 1, "5", "6", "7", "8"));
                Assert.True(Field<Control>(ed, "popupContainerControl1").Visible);
                Assert.Equal("", Rows(ed).Rows[0]["Psys"] + "");
                // 取消 then drops the new row, as it was left without a name.
                Field<Button>(ed, "btnCancel").PerformClick();
                Assert.Empty(Rows(ed).Rows);
            }
        }

        [Fact]
        public void ScoringEditor_RefusedRangeGradeScores_AreNotStored()
        {
            using (ZBFrm zb = new ZBFrm())
            using (FrmJLFAPBMethod ed = ScoringEditor(zb, ""))
            {
                // Traced as max/min pairs: 5/4, 12/9, 3/2, 1/0. The second grade's 12 is above the
                // first grade's 5, so the order rule is broken, the row is refused and its
                // PingFenMethod stays empty.
                Assert.Equal(new[] { "【等级区间分】优良中差必须由高到低依次设分、最高分必须大于最低分！" }, AddRow(ed, 2, "5", "4", "12", "9", "3", "2", "1", "0"));
                Assert.Equal("", Rows(ed).Rows[0]["PingFenMethod"] + "");
            }
        }

        [Fact]
        public void ScoringEditor_RestoreDefaultWithoutDefault_KeepsTheRows()
        {
            XmlDocument template = new XmlDocument();
            template.Load(Path.Combine(Application.StartupPath, "jl_zb.xml"));
            // The template's default for this category is a JSON value of rows, and it is used
            // here as the editor's current rows.
            string rows = template.SelectSingleNode("lantenia/displayfield/item[@displayname='评分标准其他评分标准默认值']/@value").Value;
            // No project open: no default is found for the category.
            using (ZBFrm zb = new ZBFrm())
            using (FrmJLFAPBMethod ed = ScoringEditor(zb, rows))
            {
                // The first box is the overwrite warning, answered Yes. The second reports that no
                // default was found, and the single row stays in place.
                Assert.Equal(new[] { "恢复默认值将覆盖所有当前已设置的评审项，确认恢复吗？", "未找到默认值项目！" }, Boxes(() => Field<BarItem>(ed, "btnSetDefault").PerformClick()));
                Assert.Single(Rows(ed).Rows);
            }
        }

        /// <summary>
        /// The field order of each JSON row built by ScoreJson.
        /// </summary>
        static readonly string[] ScoreFields = { "Xh", "IsSelect", "Psys", "Psbz", "MaxDF", "MinDF", "YouFen", "LiangFen", "ZhongFen", "ChaFen", "YouMaxFen", "YouMinFen",
            "LiangMaxFen", "LiangMinFen", "ZhongMaxFen", "ZhongMinFen", "ChaMaxFen", "ChaMinFen", "PingFenMethod", "PingFenDescription" };

        // A scoring field's JSON, each row given as "field=value;…"; the fields not given are empty.
        static string ScoreJson(params string[] rows) => "{\"total\":" + rows.Length + ",\"rows\":[" + string.Join(",", rows.Select(r =>
        {
            // Splits "a=b;c=d" into a dictionary. A part without '=' throws an index error, a
            // repeated field throws from ToDictionary, and values are inserted as written.
            // Example: "Psys=X;MaxDF=10" gives a row with Psys "X", MaxDF "10" and every other
            // field "".
            Dictionary<string, string> v = r.Split(';').Select(p => p.Split('=')).ToDictionary(p => p[0], p => p[1]);
            return "{" + string.Join(",", ScoreFields.Select(f => "\"" + f + "\":\"" + (v.ContainsKey(f) ? v[f] : "") + "\"")) + "}";
        })) + "]}";

        // FrmPBMethod as OnPBMethodSetting opens it (here not modal); a category naming 方案设计文件
        // gets the three-tab 技术 editor.
        static FrmPBMethod PBEditor(ZBFrm zb, string type, string json)
        {
            zb.g_PBSettingType = type;
            zb.g_PBSettingJson = json;
            FrmPBMethod ed = new FrmPBMethod(zb);
            ed.Show();
            return ed;
        }

        /// <summary>
        /// A row using method 3 whose four grades 10, 8, 6 and 4 fall from MaxDF 10 to MinDF 4.
        /// </summary>
        const string Grades = "Psys=进度计划;Psbz=进度安排合理;PingFenMethod=3;MaxDF=10;MinDF=4;YouFen=10;LiangFen=8;ZhongFen=6;ChaFen=4";

        [Fact]
        public void ScoringEditorPB_MovedRows_TakeTheirScoringMethodAndScores()
        {
            using (ZBFrm zb = new ZBFrm())
            using (FrmPBMethod ed = PBEditor(zb, "评分标准方案设计文件评分标准", ScoreJson(Grades,
                "Psys=质量保证;Psbz=措施完善;PingFenMethod=2;MaxDF=20;MinDF=5;YouFen=0",
                "Psys=风险分析;Psbz=分析到位;PingFenMethod=4;MaxDF=10;MinDF=0;YouMaxFen=10;YouMinFen=8;ChaMaxFen=4;ChaMinFen=0")))
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = Field<DevExpress.XtraGrid.Views.Grid.GridView>(ed, "gvPBMethodView");
                DataTable t = (DataTable)Field<DevExpress.XtraGrid.GridControl>(ed, "gvPBMethod").DataSource;
                // Handle 1 is the second row, 质量保证. Moving it up swaps it with 进度计划, and the
                // asserts check that the method and scores moved with the names.
                view.FocusedRowHandle = 1;
                Field<BarItem>(ed, "btnRowUp").PerformClick();
                Assert.Equal(new[] { "质量保证", "2", "0" }, new[] { t.Rows[0]["Psys"], t.Rows[0]["PingFenMethod"], t.Rows[0]["YouFen"] });
                Assert.Equal(new[] { "进度计划", "3", "10" }, new[] { t.Rows[1]["Psys"], t.Rows[1]["PingFenMethod"], t.Rows[1]["YouFen"] });
                // 进度计划 down a row: 风险分析 comes up with its ranges.
                view.FocusedRowHandle = 1;
                Field<BarItem>(ed, "btnRowDown").PerformClick();
                Assert.Equal(new[] { "风险分析", "4", "10" }, new[] { t.Rows[1]["Psys"], t.Rows[1]["PingFenMethod"], t.Rows[1]["YouMaxFen"] });
                Assert.Equal(new[] { "进度计划", "3", "" }, new[] { t.Rows[2]["Psys"], t.Rows[2]["PingFenMethod"], t.Rows[2]["YouMaxFen"] });
            }
        }

        [Fact]
        public void ScoringEditorPB_RowWithoutMethod_OpensWithItsOwnTextsAndNoScores()
        {
            using (ZBFrm zb = new ZBFrm())
            using (FrmPBMethod ed = PBEditor(zb, "评分标准方案设计文件评分标准", ScoreJson(Grades, "Psys=团队配置;Psbz=人员齐全")))
            {
                // The first row is opened and cancelled before the second row is opened, so the
                // texts and zero score seen next must come from the second row and not from what
                // the editor last held.
                Field<BarItem>(ed, "btnEditRow").PerformClick();
                Field<Button>(ed, "btnCancel").PerformClick();
                Field<DevExpress.XtraGrid.Views.Grid.GridView>(ed, "gvPBMethodView").FocusedRowHandle = 1;
                Field<BarItem>(ed, "btnEditRow").PerformClick();
                Assert.Equal(new[] { "团队配置", "0" }, new[] { Field<TextBox>(ed, "txtPSYS").Text, Field<TextBox>(ed, "calDJFY").Text });
                // 确定 raises no box for the row without a method, and the row is written with
                // method 2 and zero scores.
                Assert.Empty(Boxes(() => Field<Button>(ed, "btnConfirm").PerformClick()));
                DataRow r = ((DataTable)Field<DevExpress.XtraGrid.GridControl>(ed, "gvPBMethod").DataSource).Rows[1];
                Assert.Equal(new[] { "团队配置", "2", "0", "0" }, new[] { r["Psys"], r["PingFenMethod"], r["MaxDF"], r["YouFen"] });
            }
        }

        // A double-click on a grid, given to the DataGridView that shows it as the mouse does.
        static void DoubleClickGrid(Control grid) =>
            typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(All(grid).OfType<DataGridView>().First(), new object[] { EventArgs.Empty });

        [Fact]
        public void ScoringEditorPB_DoubleClickOnEmptyGrid_LeavesItUsable()
        {
            using (ZBFrm zb = new ZBFrm())
            using (FrmPBMethod ed = PBEditor(zb, "评分标准服务团队项目总负责人评分标准", ""))
            {
                DevExpress.XtraGrid.GridControl grid = Field<DevExpress.XtraGrid.GridControl>(ed, "gvPBMethod");
                // The grid has no rows, so there is nothing to open; the test checks that the grid
                // is still enabled afterwards.
                DoubleClickGrid(grid);
                Assert.True(grid.Enabled);
            }
        }

        [Fact]
        public void ContractRowEditor_DoubleClickedRow_ToolbarWaitsForConfirm()
        {
            using (ZBFrm zb = new ZBFrm())
            {
                // The field name and its rows are set on zb before the row editor is built from
                // it.
                zb.g_MultiRowFieldName = "付款条件";
                zb.g_MultiRowJson = "{\"total\":2,\"rows\":[{\"Xh\":\"1\",\"PayCount\":\"第一次\",\"PayTime\":\"签约后\",\"PayScale\":\"30%\",\"PaySum\":\"30万元\"},"
                    + "{\"Xh\":\"2\",\"PayCount\":\"第二次\",\"PayTime\":\"验收后\",\"PayScale\":\"70%\",\"PaySum\":\"70万元\"}]}";
                using (FrmContractRowEditor ed = new FrmContractRowEditor(zb))
                {
                    ed.Show();
                    // The double-click opens the focused first row in the editor, where its PaySum
                    // is changed.
                    DoubleClickGrid(Field<DevExpress.XtraGrid.GridControl>(ed, "gvData"));
                    Field<TextBox>(ed, "txtPaySum").Text = "35万元";
                    // 删除行 while the row is open in the editor does nothing; 确定 writes the row opened.
                    Field<BarItem>(ed, "btnDelete").PerformClick();
                    Field<Button>(ed, "btnConfirm").PerformClick();
                    DataTable t = (DataTable)Field<DevExpress.XtraGrid.GridControl>(ed, "gvData").DataSource;
                    // Only the opened row has changed, and the row delete did not remove either
                    // row.
                    Assert.Equal(new[] { "第一次 35万元", "第二次 70万元" }, t.Rows.Cast<DataRow>().Select(r => r["PayCount"] + " " + r["PaySum"]));
                }
            }
        }

        [Fact]
        public void SaveRemind_TimerTakesTheMinutesWorkedOut()
        {
            using (ZBFrm f = new ZBFrm())
            {
                BarEditItem chk = Field<BarEditItem>(f, "chkEnableRemind"), minutes = Field<BarEditItem>(f, "txtRemindTime");
                Timer timer = Field<Timer>(f, "m_Timer_Remind");
                // Each EditValue change runs the form's handlers, which work out the timer's
                // interval again: 1 minute gives 60 × 1000 = 60000 ms.
                minutes.EditValue = "1";
                chk.EditValue = true;
                Assert.Equal(60 * 1000, timer.Interval);
                // With the box ticked, an empty entry and one below 1 give 15 minutes.
                minutes.EditValue = "";
                Assert.Equal(15 * 60 * 1000, timer.Interval);
                // Going back to 1 first resets the interval to 60000, so the 15 minutes seen after
                // "0" can only come from the "0" itself.
                minutes.EditValue = "1";
                minutes.EditValue = "0";
                Assert.Equal(15 * 60 * 1000, timer.Interval);
                // Unticks the reminder before the form is disposed.
                chk.EditValue = false;
            }
        }

        static void Click(ZBFrm f, string handler)
        {
            // Invokes a private click handler with null for both the sender and the event
            // arguments.
            typeof(ZBFrm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, null });
        }

        [Fact]
        public void CloseNewProject_SaveDialogCancelled_KeepsItOpenAndSaysNothingOfSuccess()
        {
            using (ZBFrm f = new ZBFrm())
            {
                f.Show();
                // Starts a new project that has no file yet. Closing it asks whether to save; the
                // answer is Yes, and the save dialog is then cancelled.
                Click(f, "bNew_ItemClick");
                List<string> shown = Boxes(() => Click(f, "bClosePrj_ItemClick"));
                Assert.Equal(new[] { "是否保存当前工程？", "file dialog" }, shown);
                // The project stays open with no path, and no success message appears among the
                // boxes.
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
                // With a path given, the save dialog gets the new name and Save is pressed,
                // followed by the success box.
                List<string> shown = Boxes(() => Click(f, "bSaveAs_ItemClick"), prj);
                Assert.Equal(new[] { "file dialog", "保存成功！" }, shown);
                Assert.Equal(prj, Field<string>(f, "g_strPrjPath"));
                Assert.Contains("<lantenia", File.ReadAllText(prj));
            }
        }

        [Fact]
        public void Chapter7Upload_FromItsPage_PutsPdfListsItAndDeletes()
        {
            string prj = NewProject(), src = Path.Combine(TestPaths.NewDir(), "资料.pdf");
            // Only the content is checked later, so plain text with a PDF header is enough.
            File.WriteAllText(src, "%PDF-1.4 chapter 7");
            string pdf = Path.Combine(Path.GetDirectoryName(prj), "pydtmp~", "pdf", "第七章发包人提供的资料自拟文档.pdf");
            using (ZBFrm f = new ZBFrm(prj))
            {
                f.Show();
                TreeView tree = Field<TreeView>(f, "tvwZBFile");
                PumpUntil(() => tree.Nodes.Count > 0);
                WebBrowser web = Field<WebBrowser>(f, "WebMain");
                Func<string> list = () => web.Document?.GetElementById("list")?.InnerText ?? "";
                // Clicks the first input element whose value attribute equals v; First throws if
                // the page has no such button.
                Action<string> press = v => web.Document.GetElementsByTagName("input").Cast<HtmlElement>().First(e => e.GetAttribute("value") == v).InvokeMember("click");
                // The section tree's chapter 7 node leads to ZBWJ7.html, which lists the file as not uploaded.
                TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().First(n => n.Name == "ZBWJ7.html");
                // Calls the tree's click handler with a left click on the node, which navigates
                // the browser to that page.
                typeof(ZBFrm).GetMethod("tvwZBFile_NodeMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0) });
                // The last cell of the list reads 否 while the file is not uploaded and 是 once it
                // is.
                PumpUntil(() => list().EndsWith("否"));
                Assert.Contains("第七章发包人提供的资料自拟文档.pdf", list());
                // The wait is part of the step, so the file dialog and the success box are
                // answered while the upload is still running.
                List<string> shown = Boxes(() => { press("上传发包人提供的资料"); PumpUntil(() => list().EndsWith("是")); }, src);
                Assert.Equal(new[] { "file dialog", "添加成功！" }, shown);
                Assert.Equal("%PDF-1.4 chapter 7", File.ReadAllText(pdf));
                press("删除发包人提供的资料");
                PumpUntil(() => list().EndsWith("否"));
                Assert.EndsWith("否", list());
                Assert.False(File.Exists(pdf));
            }
        }

        // The project opened and its page loaded.
        static ZBFrm Opened(string prj)
        {
            ZBFrm f = new ZBFrm(prj);
            f.Show();
            // The tests take a set g_Text_AcadCmd as the sign that the project page has loaded.
            PumpUntil(() => Field<HtmlElement>(f, "g_Text_AcadCmd") != null);
            return f;
        }

        // The test project with 采用合同格式 1 (self-drafted contract), whose file is not uploaded.
        static string NoContractProject()
        {
            string prj = NewProject();
            // Switches 采用合同格式 from 0 to 1. Without an uploaded contract file, generation stops
            // with the 第四章 message.
            File.WriteAllText(prj, File.ReadAllText(prj).Replace("displayname=\"采用合同格式\" value=\"0\"", "displayname=\"采用合同格式\" value=\"1\""));
            return prj;
        }

        [Fact]
        public void DisplayField_NotInProject_IsAddedAndReadBack()
        {
            using (ZBFrm f = Opened(NewProject()))
            {
                // The second value replaces the first in the same item; no second item is added.
                f.SetFieldValueByDspName("补充说明", "甲");
                f.SetFieldValueByDspName("补充说明", "乙");
                Assert.Equal("乙", f.GetFieldValueByDspName("补充说明"));
                Assert.Single(Field<XmlDocument>(f, "g_strXmlPrj").SelectNodes("lantenia/displayfield/item[@displayname='补充说明']"));
            }
        }

        [Fact]
        public void BatPDF_ItemsGivingNoDocument_AreDroppedAndTheUsersWordLives()
        {
            string word = Path.Combine(TestPaths.NewDir(), "WINWORD");
            // A copy of sleep named WINWORD; started with the argument 60, it runs for a minute,
            // long enough to outlive the batch.
            File.Copy("/bin/sleep", word);
            using (ZBFrm f = Opened(NoContractProject()))
            using (System.Diagnostics.Process users = new System.Diagnostics.Process())
            {
                List<string> shown = Boxes(() =>
                {
                    typeof(ZBFrm).GetMethod("OnBatPDF", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                    // A Word of the user's own (a program named WINWORD), opened while the batch runs.
                    users.StartInfo = new System.Diagnostics.ProcessStartInfo(word, "60") { UseShellExecute = false };
                    users.Start();
                    // The batch has ended once m_TimerPDF is disabled.
                    PumpUntil(() => !Field<Timer>(f, "m_TimerPDF").Enabled);
                });
                // Each of the three queued items says why it gives no document once; then the batch ends.
                Assert.Equal(new[] { "未上传第四章合同自拟文本！", "未上传第四章合同自拟文本！", "未上传第四章合同自拟文本！", "PDF生成完毕" }, shown);
                // The process named WINWORD is still running after the batch, then it is killed
                // here.
                Assert.False(users.HasExited);
                users.Kill();
                // The hidden progress window would stay among the open forms other tests list.
                Field<Form>(f, "g_FrmProgress").Dispose();
            }
        }

        [Fact]
        public void ExportWord_GenerationFails_OffersNoSaveAndExportsNothing()
        {
            string doc = Path.Combine(TestPaths.NewDir(), "导出.doc");
            using (ZBFrm f = Opened(NoContractProject()))
            {
                List<string> shown = Boxes(() => Click(f, "bExportToWord_ItemClick"), doc);
                // The second box repeats the generation message inside the error text. No file
                // dialog appears in the list, so no save is offered and no document is written.
                Assert.Equal(new[] { "未上传第四章合同自拟文本！", "处理异常，因为:\n\n未上传第四章合同自拟文本！" }, shown);
                Assert.False(File.Exists(doc));
            }
        }
    }
}
