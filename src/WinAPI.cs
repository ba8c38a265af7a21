using System;
using System.Collections;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ZBTools
{
    public class WinAPI
    {
        /// <summary>
        /// The low values are type codes for the item arguments rather than independent bits, so at
        /// most one of them should be combined with the flush flags.
        /// </summary>
        [Flags]
        public enum HChangeNotifyFlags
        {
            SHCNF_DWORD = 0x0003,
            SHCNF_IDLIST = 0x0000,
            SHCNF_PATHA = 0x0001,
            SHCNF_PATHW = 0x0005,
            SHCNF_PRINTERA = 0x0002,
            SHCNF_PRINTERW = 0x0006,
            SHCNF_FLUSH = 0x1000,
            SHCNF_FLUSHNOWAIT = 0x2000
        }

        [Flags]
        public enum HChangeNotifyEventID
        {
            /// <summary>
            /// Combines every event bit, so it overlaps all the other members.
            /// </summary>
            SHCNE_ALLEVENTS = 0x7FFFFFFF,
            SHCNE_ASSOCCHANGED = 0x08000000,
            SHCNE_ATTRIBUTES = 0x00000800,
            SHCNE_CREATE = 0x00000002,
            SHCNE_DELETE = 0x00000004,
            SHCNE_DRIVEADD = 0x00000100,
            SHCNE_DRIVEADDGUI = 0x00010000,
            SHCNE_DRIVEREMOVED = 0x00000080,
            SHCNE_EXTENDED_EVENT = 0x04000000,
            SHCNE_FREESPACE = 0x00040000,
            SHCNE_MEDIAINSERTED = 0x00000020,
            SHCNE_MEDIAREMOVED = 0x00000040,
            SHCNE_MKDIR = 0x00000008,
            SHCNE_NETSHARE = 0x00000200,
            SHCNE_NETUNSHARE = 0x00000400,
            SHCNE_RENAMEFOLDER = 0x00020000,
            SHCNE_RENAMEITEM = 0x00000001,
            SHCNE_RMDIR = 0x00000010,
            SHCNE_SERVERDISCONNECT = 0x00004000,
            SHCNE_UPDATEDIR = 0x00001000,
            SHCNE_UPDATEIMAGE = 0x00008000
        }

        /// <summary>
        /// The flags decide how dwItem1 and dwItem2 are read, for example as ID lists or as paths.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern void SHChangeNotify(HChangeNotifyEventID wEventId, HChangeNotifyFlags uFlags, IntPtr dwItem1, IntPtr dwItem2);

        /// <summary>
        /// 设置window的焦点激活window，成为foreground window
        /// </summary>
        /// <param name="hWnd">A handle to the Window that should be activated and brought to the foreground.</param>
        [DllImport("User32.DLL")]
        public static extern bool SetForegroundWindow(int hWnd);

        /// <summary>
        /// 根据指定的设置显示或隐藏指定的Window
        /// </summary>
        /// <param name="hWnd">A handle to the window.</param>
        /// <param name="nCmdShow">Specifies how the window is to be shown.</param>
        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

        /// <summary>
        /// 列举屏幕上的所有窗口
        /// </summary>
        /// <param name="lpEnumFunc">callback function</param>
        /// <param name="lParam">user-provided parameter</param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool EnumWindows(WNDENUMPROC lpEnumFunc, uint lParam);

        /// <summary>
        /// get parent window handle of specified window
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr GetParent(IntPtr hWnd);

        /// <summary>
        /// get process id of specified window handle and return thread id
        /// </summary>
        /// <param name="hWnd"></param>
        /// <param name="lpdwProcessId"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern uint GetWindowThreadProcessId(IntPtr hWnd, ref uint lpdwProcessId);


        /// <summary>
        /// callback function that is provided by the application
        /// </summary>
        /// <param name="hwnd"></param>
        /// <param name="lParam"></param>
        /// <returns></returns>
        public delegate bool WNDENUMPROC(IntPtr hwnd, uint lParam);

        /// <summary>
        /// determine whether the specified window handle identifies an existing window. 
        /// </summary>
        /// <param name="hWnd"></param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        public static extern bool IsWindow(IntPtr hWnd);

        [DllImport("Kernel32.dll")]
        public static extern void SetLastError(uint dwErrCode);

        /// <summary>
        /// Maps a process id to the window handle last found for it; keys are boxed uint values, so
        /// lookups must also use uint.
        /// </summary>
        private static Hashtable processWnd = null;

        // Hides the window.
        private const int SW_HIDE = 0;
        // show the specified window, but the window is not active
        private const int SW_SHOWNOACTIVATE = 4;
        //Activates and displays the window. If the window is minimized or maximized, the system restores it to its original size and position. An application should specify this flag when restoring a minimized window.
        private const int SW_SHOWNORMAL = 1;
        private const int SW_SHOWDEFAULT = 10;
        //Activates the window and displays it as a maximized window.
        private const int SW_SHOWMAXIMIZED = 3;
        //Activates the window and displays it as a minimized window.
        private const int SW_SHOWMINIMIZED = 2;
        private const int SW_RESTORE = 9;

        /// <summary>
        /// Creates the cache before any lookup, since GetCurrentWindowHandle indexes it directly.
        /// </summary>
        static WinAPI()
        {
            if (processWnd == null)
            {
                processWnd = new Hashtable();
            }
        }


        /// <summary>
        /// 隐藏window
        /// </summary>
        /// <param name="hWnd">A handle to the window.It's MainWindowHandle property in this case.</param>
        public static bool HideWindow(IntPtr hWnd)
        {
            // The call is asynchronous, so the window may still be visible when this returns; the
            // result reports whether the window was visible before.
            return ShowWindowAsync(hWnd, SW_HIDE);
        }

        /// <summary>
        /// Get MSWord window handles
        /// </summary>
        /// <returns></returns>
        public static IntPtr[] GetMSWordWindowHandles()
        {
            ArrayList alWinWordHandle = new ArrayList();

            IntPtr winWordHandle = IntPtr.Zero;
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                // Case-insensitive match on the process name, which carries no ".exe" suffix.
                if (0 == string.Compare(process.ProcessName, "WINWORD", true))
                {
                    // MainWindowHandle is IntPtr.Zero for a process without a visible main window,
                    // so the result can contain zero handles.
                    alWinWordHandle.Add(process.MainWindowHandle);

                }
            }
            // One entry per matching process; the array is empty when none is running.
            return (IntPtr[])alWinWordHandle.ToArray(typeof(IntPtr));
        }

        /// <summary>
        /// Get MSWord window handle
        /// </summary>
        /// <returns></returns>
        public static IntPtr GetMSWordWindowHandle()
        {
            IntPtr winWordHandle = IntPtr.Zero;
            Process[] processes = Process.GetProcesses();
            foreach (Process process in processes)
            {
                // Takes the first match in GetProcesses order; with several Word processes the
                // choice is arbitrary.
                if (0 == string.Compare(process.ProcessName, "WINWORD", true))
                {
                    // Only one Word process instance and one main window
                    winWordHandle = process.MainWindowHandle; 
                    break;
                }
            }
            // IntPtr.Zero when no Word process was found.
            return winWordHandle;
        }

        /// <summary>
        /// get main window handle of current process.
        /// </summary>
        /// <returns>window handle</returns>
        public static IntPtr GetCurrentWindowHandle()
        {
            IntPtr hWnd = IntPtr.Zero;
            // 得到当前进程的ID，将其传递给EnumWindows
            // 在EnumWindows函数中，将其与每一个顶层窗口关联的进程ID进行
            // 比较，直到找到符合条件的为止
            uint pId = (uint)System.Diagnostics.Process.GetCurrentProcess().Id;  // 获取当前进程ID

            // check process window map
            object processHWnd = processWnd[pId];
            // A cached handle is reused only while it still names an existing window; otherwise
            // the enumeration below runs again and overwrites the entry.
            if (processHWnd != null)
            {
                hWnd = (IntPtr)processHWnd;
                // in this application ,the application is running in one process.
                // so it's main handle will not be changed.
                if (hWnd != IntPtr.Zero && IsWindow(hWnd))   
                {
                    return hWnd;
                }

                // Reset so that a stale cached handle is never returned if the enumeration finds
                // no match.
                hWnd = IntPtr.Zero;
            }

            // EnumWindows returns false both on failure and when the callback stops it; the
            // callback clears the last error before stopping, so a false result with error 0 means
            // a match was stored in the cache.
            if (!EnumWindows(new WNDENUMPROC(EnumWindowsProc), pId) && Marshal.GetLastWin32Error() == 0)
            {
                // Reads the entry the callback just wrote, keyed by the same process id.
                processHWnd = processWnd[pId];
                if (processHWnd != null)
                {
                    hWnd = (IntPtr)processHWnd;
                }
            }

            // Returns IntPtr.Zero when no top-level window of this process was found.
            return hWnd;
        }

        /// <summary>
        /// Stops enumeration at the first top-level window owned by the process id passed in
        /// lParam, so the cached handle is whichever such window comes first in enumeration order.
        /// </summary>
        private static bool EnumWindowsProc(IntPtr hwnd, uint lParam)
        {
            uint ProcessId = 0;
            // Only windows with no parent are compared, so child windows of the current process
            // are never cached as its main window.
            if (GetParent(hwnd) == IntPtr.Zero)
            {
                GetWindowThreadProcessId(hwnd, ref ProcessId);
                if (ProcessId == lParam)
                {
                    // store window handle in hashtable and key is process id
                    processWnd[ProcessId] = hwnd;

                    // clear the error code so the caller can tell a stop by this callback from a failure.
                    SetLastError(0);  
                    // 找到后将其返回值设为False，从而中止EnumWindows函数的运行
                    return false;
                }
            }
            return true;
        }

    }

}
