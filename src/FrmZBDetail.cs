/*
 * Lists every file in an unpacked folder and previews the selected one. PDF files open in the
 * embedded viewer, and any other file is shown as plain text. Only one of the two views is visible
 * at a time.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ZBTools
{
    /// <summary>
    /// 查看解包后的招标(答疑)文件：左侧列出其中的文件，右侧显示选中的 PDF 或文本
    /// </summary>
    public class FrmZBDetail : Form
    {
        private string g_strDir = string.Empty;
        private ListBox lstFiles = new ListBox();
        private AxiWebPDF.AxPDFReader axPDF = new AxiWebPDF.AxPDFReader();
        private TextBox txtContent = new TextBox();

        public FrmZBDetail(string strDir, bool bZB)
        {
            g_strDir = strDir;
            Text = (bZB ? "招标文件 - " : "投标文件 - ") + Path.GetFileName(strDir);
            Size = new System.Drawing.Size(900, 600);

            lstFiles.Dock = DockStyle.Left;
            lstFiles.Width = 260;
            foreach (string strFile in Directory.GetFiles(strDir, "*", SearchOption.AllDirectories))
                lstFiles.Items.Add(strFile.Substring(strDir.Length).TrimStart('\\', '/'));
            lstFiles.SelectedIndexChanged += lstFiles_SelectedIndexChanged;

            axPDF.Dock = DockStyle.Fill;
            txtContent.Dock = DockStyle.Fill;
            txtContent.Multiline = true;
            txtContent.ReadOnly = true;
            txtContent.ScrollBars = ScrollBars.Both;
            txtContent.Visible = false;

            Controls.Add(axPDF);
            Controls.Add(txtContent);
            // Added last, the list docks left first, and the viewer and text box fill the
            // remaining space.
            Controls.Add(lstFiles);
        }

        private void lstFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstFiles.SelectedItem == null) return;
            string strPath = Path.Combine(g_strDir, lstFiles.SelectedItem.ToString());
            // The extension check ignores case, so ".PDF" also opens in the viewer.
            bool bPdf = string.Compare(Path.GetExtension(strPath), ".pdf", true) == 0;
            // Any previously opened PDF is released before switching files.
            axPDF.WebClose();
            if (bPdf)
                axPDF.WebOpenLocalFile(strPath);
            else
                txtContent.Text = File.ReadAllText(strPath);
            axPDF.Visible = bPdf;
            txtContent.Visible = !bPdf;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            axPDF.WebClose();
            base.OnFormClosed(e);
        }
    }
}
