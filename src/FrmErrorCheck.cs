/*
 * Lists per-page validation results from ZBFrm and lets a double click jump to the page concerned.
 * Results are refreshed every time the window becomes visible and whenever the button is pressed.
 * Closing by the user only hides the window, so the same instance and its owner link are reused.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace ZBTools
{
    /// <summary>
    /// 错误校验窗口：列出 ZBFrm.ValidateAllPage 的结果，双击一行转到该页面
    /// </summary>
    public class FrmErrorCheck : Form
    {
        /// <summary>
        /// Must be set before the form is first shown, because becoming visible triggers validation
        /// through this reference.
        /// </summary>
        public ZBFrm g_FrmZB = null;

        private DataGridView gvError = new DataGridView();

        public FrmErrorCheck()
        {
            Text = "错误校验";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(640, 360);

            gvError.Dock = DockStyle.Fill;
            gvError.ReadOnly = true;
            gvError.AllowUserToAddRows = false;
            gvError.RowHeadersVisible = false;
            gvError.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            gvError.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            gvError.Columns.Add("strName", "页面");
            gvError.Columns.Add("strError", "数量");
            gvError.Columns.Add("strType", "类型");
            gvError.Columns.Add("strContent", "内容");
            gvError.CellDoubleClick += gvError_CellDoubleClick;

            Button btnCheck = new Button { Text = "重新校验", Dock = DockStyle.Bottom };
            btnCheck.Click += (s, e) => CheckAll();

            Controls.Add(gvError);
            // Controls added later dock first, so the button takes the bottom edge and the grid
            // fills the rest.
            Controls.Add(btnCheck);
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Runs on every show, so a hidden and reshown window never displays stale results.
            if (Visible) CheckAll();
        }

        private void CheckAll()
        {
            // ValidateAllPage fills five parallel lists. Index i in each list describes the same
            // result row.
            ArrayList ArrName = new ArrayList(), ArrUrl = new ArrayList(), ArrError = new ArrayList(), ArrType = new ArrayList(), ArrContent = new ArrayList();
            g_FrmZB.ValidateAllPage(ref ArrName, ref ArrUrl, ref ArrError, ref ArrType, ref ArrContent);

            gvError.Rows.Clear();
            for (int i = 0; i < ArrName.Count; i++)
            {
                int n = gvError.Rows.Add(ArrName[i], ArrError[i], ArrType[i], ArrContent[i]);
                // The URL is not shown in the grid. It is kept on the row so that a double click
                // can pass it back to ZBFrm.
                gvError.Rows[n].Tag = ArrUrl[i];
            }
        }

        private void gvError_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double click on the column header gives row index -1 and is ignored.
            if (e.RowIndex < 0) return;
            g_FrmZB.OnValidatePage(gvError.Rows[e.RowIndex].Tag.ToString());
        }

        // 关闭时只隐藏，ZBFrm 下次再显示同一实例
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Other close reasons, such as the owner closing or Windows shutting down, are not
            // cancelled.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
