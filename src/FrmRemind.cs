/*
 * Shows a borderless-style notice in the bottom-right corner of the primary screen without taking
 * focus. A 50 ms timer fades it in, holds it, fades it out and then closes it. All three phase
 * lengths are in milliseconds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZBTools
{
    /// <summary>
    /// 右下角提示窗口：淡入、停留、淡出后自行关闭
    /// </summary>
    public class FrmRemind : Form
    {
        public enum ShowWay { Fade }

        private Label lblText = new Label();
        private Timer timer = new Timer();
        /// <summary>
        /// Phase lengths in milliseconds, plus the time counted since Show.
        /// </summary>
        private int fadeIn, stay, fadeOut, elapsed;

        public FrmRemind()
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            lblText.Dock = DockStyle.Fill;
            lblText.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(lblText);
            timer.Interval = 50;
            timer.Tick += Timer_Tick;
        }

        /// <summary>
        /// The notice appears without stealing focus from the window the user is working in.
        /// </summary>
        protected override bool ShowWithoutActivation { get { return true; } }

        /// <summary>
        /// 标题或内容为空时显示保存提醒
        /// </summary>
        public void Show(string strTitle, string strText, ShowWay way, int nWidth, int nHeight, int nFadeIn, int nStay, int nFadeOut)
        {
            Text = string.IsNullOrEmpty(strTitle) ? "提示" : strTitle;
            lblText.Text = string.IsNullOrEmpty(strText) ? "请及时保存招标项目！" : strText;
            Size = new Size(nWidth, nHeight);
            Rectangle area = Screen.PrimaryScreen.WorkingArea;
            // Uses the working area, so the notice sits just above the taskbar instead of under
            // it.
            Location = new Point(area.Right - nWidth, area.Bottom - nHeight);
            fadeIn = nFadeIn; stay = nStay; fadeOut = nFadeOut; elapsed = 0;
            Opacity = 0;
            Show();
            timer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            // For example, with fadeIn 500, stay 3000 and fadeOut 500: at 250 ms the opacity is
            // 0.5, from 500 ms to 3499 ms it is 1, at 3750 ms it is 0.5, and at 4000 ms the window
            // closes.
            elapsed += timer.Interval;
            // A zero fadeIn never passes this test, so the division is skipped. The same holds for
            // a zero fadeOut.
            if (elapsed < fadeIn)
                Opacity = (double)elapsed / fadeIn;
            else if (elapsed < fadeIn + stay)
                Opacity = 1;
            else if (elapsed < fadeIn + stay + fadeOut)
                Opacity = 1 - (double)(elapsed - fadeIn - stay) / fadeOut;
            else
            {
                timer.Stop();
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
