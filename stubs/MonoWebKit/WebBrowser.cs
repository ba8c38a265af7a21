// Stand-in for the browser engine that Mono's System.Windows.Forms.WebBrowser loads when
// MONO_BROWSER_ENGINE=webkit (assembly mono-webkit, type Mono.WebKit.WebBrowser). It draws nothing:
// it reads local pages (HtmlAgilityPack), runs their script (Jint) and raises the load events in the
// order Mono's WebBrowser turns into Navigating, Navigated and DocumentCompleted.
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser, INavigation
    {
        internal static System.Exception NS => new NotSupportedException();
        IntPtr handle;
        Document doc;
        readonly Window win;

        public WebBrowser() { win = new Window(this); }

        public bool Load(IntPtr handle, int width, int height) { this.handle = handle; return true; }
        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        /// <summary>
        /// Render and ExecuteScript throw instead of showing the given HTML or running the script;
        /// pages arrive only through Go.
        /// </summary>
        public void Render(byte[] data) => throw NS;
        public void Render(string html) => throw NS;
        public void Render(string html, string uri, string contentType) => throw NS;
        public void ExecuteScript(string script) => throw NS;
        public bool Initialized => throw NS;
        public IWindow Window => win;
        public IDocument Document => doc;
        public bool Offline { get => throw NS; set => throw NS; }
        public INavigation Navigation => this;

        /// <summary>
        /// Of the engine's events only LoadStarted, LoadCommited, LoadFinished and Alert are ever
        /// raised.
        /// </summary>
        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;

        internal void OnAlert(string text) => Alert?.Invoke(this, new AlertEventArgs { Type = DialogType.Alert, Title = "", Text = text });

        // Loading is posted to the control's message loop, as a real engine answers later.
        public void Go(string url)
        {
            var c = Control.FromHandle(handle);
            if (c != null && c.IsHandleCreated) c.BeginInvoke((Action)(() => Open(url))); else Open(url);
        }

        public void Go(string url, LoadFlags flags) => throw NS;
        public void Reload() => Reload(ReloadOption.None);
        public void Reload(ReloadOption option) { if (doc != null) Go(doc.Url); }

        // A local path (backslashes allowed, "?query" kept) or a file: URL is read and parsed; any
        // other address, or a missing file, gives an empty page with that address.
        void Open(string url)
        {
            string path = null, query = "";
            if (url.StartsWith("file:", StringComparison.OrdinalIgnoreCase)) { var u = new Uri(url); path = u.LocalPath; query = u.Query; }
            else if (!Regex.IsMatch(url, @"^[A-Za-z][A-Za-z0-9+.-]+:"))
            {
                int q = url.IndexOf('?');
                if (q >= 0) { query = url.Substring(q); url = url.Substring(0, q); }
                path = Path.GetFullPath(url.Replace('\\', '/'));
            }
            if (path != null) url = new Uri(path).AbsoluteUri + query;
            LoadStarted?.Invoke(this, new LoadStartedEventArgs(url, ""));
            doc = new Document(this, url, path != null && File.Exists(path) ? path : null, query);
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(url));
            doc.RunScripts();
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(url));
        }

        /// <summary>
        /// No history is kept, so Back, Forward, Home, Stop and history queries throw
        /// NotSupportedException.
        /// </summary>
        public bool Back() => throw NS;
        public bool Forward() => throw NS;
        public void Home() => throw NS;
        public void Stop() => throw NS;
        public void Go(int index) => throw NS;
        public void Go(int index, bool relative) => throw NS;
        public bool CanGoBack => throw NS;
        public bool CanGoForward => throw NS;
        public int HistoryCount => throw NS;
    }

    class Window : IWindow
    {
        readonly WebBrowser b;
        public Window(WebBrowser b) { this.b = b; }
        public IDocument Document => b.Document;
        public IWindowCollection Frames => new WinCol();   // frames are not loaded: none is found by name
        public string Name { get => ""; set => throw WebBrowser.NS; }
        public void AttachEventHandler(string eventName, EventHandler handler) => throw WebBrowser.NS;
        public void DetachEventHandler(string eventName, EventHandler handler) => throw WebBrowser.NS;
        public void Focus() => throw WebBrowser.NS;
        public void Open(string url) => throw WebBrowser.NS;
        public void ScrollTo(int x, int y) => throw WebBrowser.NS;
        public IWindow Parent => throw WebBrowser.NS;
        public string StatusText => throw WebBrowser.NS;
        public IWindow Top => throw WebBrowser.NS;
        public IHistory History => throw WebBrowser.NS;
        public event EventHandler Load, Unload, OnFocus, OnBlur, Error, Scroll;
    }

    class WinCol : System.Collections.ArrayList, IWindowCollection
    {
        IWindow IWindowCollection.this[int i] { get => (IWindow)this[i]; set => throw WebBrowser.NS; }
    }
}
