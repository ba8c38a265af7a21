/*
 * Runs the Progress callback on a background thread while showing a modal progress dialog. The
 * callback updates the bar and labels through properties that marshal to the UI thread. When the
 * callback finishes, the dialog closes with OK or Cancel. Closing or pressing stop while it runs
 * aborts the thread and gives Abort.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace ZBTools
{
    /// <summary>
    /// 进度条窗口：在后台线程运行 Progress，结束给 OK，出错给 Cancel（原因在 Exception），用户终止给 Abort
    /// </summary>
    public class FrmProgressBar : Form
    {
        /// <summary>
        /// The callback receives this form so that it can report progress through its properties.
        /// </summary>
        public delegate void ProgressCallback(FrmProgressBar ctrl);

        public ProgressCallback Progress { get; set; }

        /// <summary>
        /// Holds the message of the exception the callback threw. It stays null when the callback
        /// succeeded.
        /// </summary>
        public string Exception { get; private set; }

        private ProgressBar bar = new ProgressBar();
        private Label lblInfo = new Label(), lblPercent = new Label(), lblTimer = new Label();
        private Button btnStop = new Button();
        private Thread worker;

        public FrmProgressBar()
        {
            Text = "请稍候";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            ClientSize = new Size(420, 110);
            lblInfo.SetBounds(12, 10, 396, 20);
            bar.SetBounds(12, 34, 396, 20);
            lblPercent.SetBounds(12, 60, 100, 20);
            lblTimer.SetBounds(120, 60, 100, 20);
            btnStop.SetBounds(333, 76, 75, 25);
            btnStop.Text = "终止";
            btnStop.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { lblInfo, bar, lblPercent, lblTimer, btnStop });
        }

        public int MaxValue { get { return bar.Maximum; } set { OnUI(() => bar.Maximum = value); } }
        public int MinValue { get { return bar.Minimum; } set { OnUI(() => bar.Minimum = value); } }
        public int CurrentValue
        {
            get { return bar.Value; }
            set { OnUI(() => bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, value))); }
        }
        public string Info { get { return lblInfo.Text; } set { OnUI(() => lblInfo.Text = value); } }
        public string PercentInfo { get { return lblPercent.Text; } set { OnUI(() => lblPercent.Text = value); } }
        public string TimerValue { get { return lblTimer.Text; } set { OnUI(() => lblTimer.Text = value); } }

        private void OnUI(Action a)
        {
            // Off the UI thread, updates are queued with BeginInvoke and do not wait. They are
            // dropped if the window has no handle or is already disposed.
            if (InvokeRequired) { if (IsHandleCreated && !IsDisposed) BeginInvoke(a); }
            else a();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Starting in OnShown ensures the handle exists before the worker's first UI update. A
            // background thread does not keep the process alive.
            worker = new Thread(Run) { IsBackground = true };
            worker.Start();
        }

        private void Run()
        {
            DialogResult res = DialogResult.OK;
            try
            {
                // A null Progress finishes at once with OK.
                if (Progress != null) Progress(this);
            }
            catch (ThreadAbortException)
            {
                // The close handler has already set Abort, so no result is set here.
                return;
            }
            catch (Exception ex)
            {
                Exception = ex.Message;
                res = DialogResult.Cancel;
            }
            // Clearing worker before setting DialogResult keeps OnFormClosing from aborting a
            // thread that has already finished. Setting DialogResult closes the modal dialog.
            OnUI(() => { worker = null; DialogResult = res; });
        }

        // 关闭窗口或点击“终止”时停止后台线程
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // A non-null worker means the callback is still running.
            if (worker != null)
            {
                worker.Abort();
                worker = null;
                DialogResult = DialogResult.Abort;
            }
        }
    }
}
