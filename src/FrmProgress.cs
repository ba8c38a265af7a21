/*
 * A modeless progress window that the caller drives step by step from the UI thread. Each change
 * to the text or position repaints the window at once, so it stays current while the caller keeps
 * the thread busy.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZBTools
{
    /// <summary>
    /// 非模态进度窗口：调用方在界面线程上逐步设置标题、消息和位置
    /// </summary>
    public class FrmProgress : Form
    {
        public ZBFrm g_FrmZB = null;

        private Label lblMessage = new Label();
        private ProgressBar bar = new ProgressBar();

        public FrmProgress()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = ControlBox = false;
            ClientSize = new Size(420, 120);
            lblMessage.SetBounds(12, 10, 396, 70);
            bar.SetBounds(12, 86, 396, 22);
            Controls.Add(lblMessage);
            Controls.Add(bar);
        }

        public void SetTitle(string strTitle) { Text = strTitle; Redraw(); }
        public void SetMessage(string strMessage) { lblMessage.Text = strMessage; Redraw(); }
        public void SetRange(int nMin, int nMax) { bar.Minimum = nMin; bar.Maximum = nMax; }
        /// <summary>
        /// Out-of-range values are clamped instead of rejected. For example, with a range of 0..10,
        /// SetPos(15) shows 10 and SetPos(-3) shows 0.
        /// </summary>
        public void SetPos(int nPos) { bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, nPos)); Redraw(); }
        /// <summary>
        /// At the maximum, further steps leave the bar full.
        /// </summary>
        public void SetMoveNext() { SetPos(bar.Value + 1); }
        public int GetPos() { return bar.Value; }
        public int GetMaxnum() { return bar.Maximum; }

        // 窗口只隐藏，便于同一实例下次再显示
        public void SetClose() { Hide(); }

        // 调用方随后在界面线程上做耗时工作，所以立即重绘
        private void Redraw() { if (Visible) Refresh(); }
    }
}
