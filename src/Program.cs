/*
 * Starts the application on ZBFrm and passes it the first command-line argument when there is one.
 */
using System;
using System.Windows.Forms;

namespace ZBTools
{
    static class Program
    {
        /// <summary>
        /// 有参数时打开该项目文件(由 ZBFrm_Load 打开)，否则显示开始页
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(args.Length > 0 ? new ZBFrm(args[0]) : new ZBFrm());
        }
    }
}
