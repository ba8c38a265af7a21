/*
 * Drives the signing form end to end. One test clicks its sign button with no key present and
 * collects the message boxes that appear. The other calls the private signing and reopening steps
 * by reflection and reads the viewer's signature count. Each test first loads a fresh one-page
 * PDF.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ZBTools.Tests
{
    public class FrmSignTests
    {
        static string NewPdf() => TestPaths.NewPdf(Path.Combine(TestPaths.NewDir(), "a.pdf"), "1");

        [Fact]
        public void Sign_WithoutCAKey_StopsWithItsMessage()
        {
            using (FrmSign f = new FrmSign())
            {
                f.SetPdf(NewPdf());
                f.Show();
                List<string> shown = new List<string>();
                using (Timer timer = new Timer { Interval = 300 })
                {
                    // PerformClick blocks while the modal box is open, but the WinForms timer
                    // still ticks on its message loop. Each tick closes every form other than f.
                    // It records the box's non-public msgbox_text field where its type has one,
                    // and otherwise the box's caption.
                    timer.Tick += (s, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().Where(x => x != f).ToList()) { shown.Add(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box) as string ?? box.Text); box.Close(); } };
                    timer.Start();
                    f.Controls.OfType<Button>().Single(b => b.Text == "签章").PerformClick();
                }
                Assert.Equal(new[] { "系统没有检测到加密锁，请插入加密锁后再签章！" }, shown);
            }
        }

        [Fact]
        public void Sign_BehindKeyCheck_ViewerCountsOneSignature()
        {
            using (FrmSign f = new FrmSign())
            {
                f.SetPdf(NewPdf());
                // What btnSign_Click runs once a key is found; with no key object the signature bytes are empty.
                typeof(FrmSign).GetMethod("SignPdf", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { null, "cert" });
                // Reopening reloads the file just signed, so GetSignCount sees the signature
                // written by SignPdf.
                typeof(FrmSign).GetMethod("OpenPdf", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                Assert.Equal(1, f.GetSignCount());
            }
        }
    }
}
