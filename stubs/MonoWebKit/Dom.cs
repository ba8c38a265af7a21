// Stand-in browser engine for Mono's WebBrowser (see WebBrowser.cs): the page's DOM over
// HtmlAgilityPack nodes, in the shape of Mono.WebBrowser.DOM, and its script run by Jint over a
// small binding of the same elements (document.getElementById/getElementsByTagName, value, checked,
// innerHTML, innerText, getAttribute, setAttribute, click(), onclick, alert, location).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using Jint;
using Jint.Native;
using Mono.WebBrowser.DOM;
using static Mono.WebKit.WebBrowser;

namespace Mono.WebKit
{
    abstract class Node : INode
    {
        readonly List<KeyValuePair<string, Delegate>> handlers = new List<KeyValuePair<string, Delegate>>();
        static string Ev(string name) => Regex.Replace(name.ToLowerInvariant(), "^on", "");

        // A click as the user's: the page's onclick first, then the handlers the program attached.
        internal void FireClick()
        {
            Click?.Invoke(this, new NodeEventArgs(this));
            foreach (var h in handlers.Where(h => h.Key == "click").ToList()) h.Value.DynamicInvoke(this, EventArgs.Empty);
        }

        public void AttachEventHandler(string eventName, EventHandler handler) => AttachEventHandler(eventName, (Delegate)handler);
        public void DetachEventHandler(string eventName, EventHandler handler) => DetachEventHandler(eventName, (Delegate)handler);
        public void AttachEventHandler(string eventName, Delegate handler) => handlers.Add(new KeyValuePair<string, Delegate>(Ev(eventName), handler));
        public void DetachEventHandler(string eventName, Delegate handler) => handlers.Remove(new KeyValuePair<string, Delegate>(Ev(eventName), handler));

        public INode InsertBefore(INode newChild, INode refChild) => throw NS;
        public INode ReplaceChild(INode newChild, INode oldChild) => throw NS;
        public INode RemoveChild(INode child) => throw NS;
        public INode AppendChild(INode child) => throw NS;
        /// <summary>
        /// A browser engine dispatches the named event. Here it throws NotSupportedException, and
        /// only FireClick raises a click.
        /// </summary>
        public void FireEvent(string eventName) => throw NS;
        public IAttributeCollection Attributes => throw NS;
        public INodeList ChildNodes => throw NS;
        public INode FirstChild => throw NS;
        public INode LastChild => throw NS;
        public string LocalName => throw NS;
        public INode Next => throw NS;
        public abstract IDocument Owner { get; }
        public INode Parent => throw NS;
        public INode Previous => throw NS;
        public abstract NodeType Type { get; }
        public string Value { get => throw NS; set => throw NS; }
        public IntPtr AccessibleObject => throw NS;
        /// <summary>
        /// Of these events only Click is ever raised, by FireClick. Key, mouse and focus events
        /// never fire, since nothing is drawn or receives input.
        /// </summary>
        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;
    }

    class Element : Node, IElement
    {
        readonly Document doc;
        readonly HtmlNode n;
        internal JsValue js;
        public Element(Document doc, HtmlNode n) { this.doc = doc; this.n = n; }

        // Mono's HtmlElement.InvokeMember asks the element's Owner to run "name()": the document
        // remembers which element asked, so the call goes to that element (see Document.InvokeScript).
        public override IDocument Owner { get { doc.target = this; return doc; } }
        public override NodeType Type => NodeType.Element;

        IEnumerable<HtmlNode> Opts => n.Descendants("option");
        static string Enc(string s) => WebUtility.HtmlEncode(s ?? "");

        // The live value of a field, read and written alike by the program (GetAttribute/SetAttribute
        // "value") and by the page's script.
        public string Val
        {
            get => n.Name == "textarea" ? WebUtility.HtmlDecode(n.InnerText)
                : n.Name == "select" ? (Opts.FirstOrDefault(o => o.Attributes["selected"] != null) ?? Opts.FirstOrDefault())?.GetAttributeValue("value", null) is string v ? WebUtility.HtmlDecode(v) : ""
                : WebUtility.HtmlDecode(n.GetAttributeValue("value", ""));
            set
            {
                if (n.Name == "textarea") n.InnerHtml = Enc(value);
                else if (n.Name == "select") foreach (var o in Opts) { o.Attributes.Remove("selected"); if (WebUtility.HtmlDecode(o.GetAttributeValue("value", "")) == value) o.SetAttributeValue("selected", "selected"); }
                else n.SetAttributeValue("value", Enc(value));
            }
        }
        public bool Checked { get => n.Attributes["checked"] != null; set { if (value) n.SetAttributeValue("checked", "checked"); else n.Attributes.Remove("checked"); } }
        public void Press() { doc.js.Invoke("__click", doc.Wrap(this)); FireClick(); }

        public bool HasAttribute(string name) => n.Attributes[name] != null;
        public string GetAttribute(string name) => name == "value" ? Val : WebUtility.HtmlDecode(n.GetAttributeValue(name, ""));
        public void SetAttribute(string name, string value) { if (name == "value") Val = value; else n.SetAttributeValue(name, Enc(value)); }
        public IElementCollection GetElementsByTagName(string id) => doc.Col(n.Descendants().Where(d => d.NodeType == HtmlNodeType.Element && (id == "*" || d.Name == id.ToLowerInvariant())));
        public IElementCollection All => GetElementsByTagName("*");
        public string InnerText { get => WebUtility.HtmlDecode(n.InnerText); set => n.InnerHtml = Enc(value); }
        public string InnerHTML { get => n.InnerHtml; set => n.InnerHtml = value ?? ""; }
        public string OuterHTML { get => n.OuterHtml; set => throw NS; }
        public string TagName => n.Name.ToUpperInvariant();

        /// <summary>
        /// No layout is done, so sizes, offsets, scrolling, focus and style throw
        /// NotSupportedException where a browser returns or applies them.
        /// </summary>
        public IElement AppendChild(IElement child) => throw NS;
        public void Blur() => throw NS;
        public void Focus() => throw NS;
        public void ScrollIntoView(bool alignWithTop) => throw NS;
        public IElementCollection Children => throw NS;
        public int ClientWidth => throw NS;
        public int ClientHeight => throw NS;
        public int ScrollHeight => throw NS;
        public int ScrollWidth => throw NS;
        public int ScrollLeft { get => throw NS; set => throw NS; }
        public int ScrollTop { get => throw NS; set => throw NS; }
        public int OffsetHeight => throw NS;
        public int OffsetWidth => throw NS;
        public int OffsetLeft => throw NS;
        public int OffsetTop => throw NS;
        public IElement OffsetParent => throw NS;
        public string OuterText { get => throw NS; set => throw NS; }
        public string Style { get => throw NS; set => throw NS; }
        public int TabIndex { get => throw NS; set => throw NS; }
        public bool Disabled { get => throw NS; set => throw NS; }
        public Stream ContentStream => throw NS;
    }

    class ElCol : System.Collections.ArrayList, IElementCollection
    {
        public ElCol(IEnumerable<Element> items) : base(items.ToList()) { }
        IElement IElementCollection.this[int i] { get => (IElement)this[i]; set => throw NS; }
        INode INodeList.this[int i] { get => (INode)this[i]; set => throw NS; }
    }

    class Document : Node, IDocument
    {
        /// <summary>
        /// Scripts see only these members. Other DOM APIs a browser offers, such as
        /// document.createElement or addEventListener, are undefined here.
        /// </summary>
        const string Prelude = @"var window = this;
var __P = {
  get value() { return this.__e.Val; }, set value(v) { this.__e.Val = String(v); },
  get checked() { return this.__e.Checked; }, set checked(v) { this.__e.Checked = !!v; },
  get innerHTML() { return this.__e.InnerHTML; }, set innerHTML(v) { this.__e.InnerHTML = String(v); },
  get innerText() { return this.__e.InnerText; }, set innerText(v) { this.__e.InnerText = String(v); },
  get id() { return this.__e.GetAttribute('id'); }, get tagName() { return this.__e.TagName; },
  getAttribute: function (n) { return this.__e.HasAttribute(n) ? this.__e.GetAttribute(n) : null; },
  setAttribute: function (n, v) { this.__e.SetAttribute(n, String(v)); },
  getElementsByTagName: function (t) { return __h.Tags(this.__e, String(t)); },
  click: function () { this.__e.Press(); }
};
function __mk(e) { var o = Object.create(__P); Object.defineProperty(o, '__e', { value: e }); return o; }
function __click(o) {
  var f = o.onclick, a = o.__e.GetAttribute('onclick');
  if (typeof f != 'function' && a) f = new Function('event', a);
  if (typeof f == 'function') f.call(o, {});
}
var document = {
  getElementById: function (i) { return __h.ById(String(i)); },
  getElementsByTagName: function (t) { return __h.Tags(null, String(t)); }
};
function alert(m) { __h.Alert(String(m)); }";

        readonly WebBrowser b;
        readonly HtmlDocument h = new HtmlDocument();
        readonly Dictionary<HtmlNode, Element> map = new Dictionary<HtmlNode, Element>();
        readonly string url, path;
        internal Engine js;
        internal Element target;

        public Document(WebBrowser b, string url, string path, string query)
        {
            this.b = b; this.url = url; this.path = path;
            HtmlNode.ElementsFlags.Remove("option");
            h.LoadHtml(path != null ? Read(path) : "<html><head></head><body></body></html>");
            js = new Engine();
            js.SetValue("__h", new Host(this));
            js.Execute(Prelude);
            js.Execute("var location = { href: " + JsStr(url) + ", search: " + JsStr(query) + " };");
        }

        // A page is read in the charset its meta tag names (local pages may be gb2312), else UTF-8.
        static string Read(string path)
        {
            var bytes = File.ReadAllBytes(path);
            var cs = Regex.Match(System.Text.Encoding.ASCII.GetString(bytes), @"<meta[^>]*charset\s*=\s*[""']?([\w-]+)", RegexOptions.IgnoreCase);
            var enc = System.Text.Encoding.UTF8;
            try { if (cs.Success) enc = System.Text.Encoding.GetEncoding(cs.Groups[1].Value); } catch (ArgumentException) { }
            using (var r = new StreamReader(new MemoryStream(bytes), enc, true)) return r.ReadToEnd();
        }

        static string JsStr(string s) => "'" + s.Replace("\\", "\\\\").Replace("'", "\\'") + "'";
        internal Element El(HtmlNode n) => n == null ? null : map.TryGetValue(n, out var e) ? e : map[n] = new Element(this, n);
        internal ElCol Col(IEnumerable<HtmlNode> nodes) => new ElCol(nodes.Select(El));
        internal JsValue Wrap(Element e) => e == null ? JsValue.Null : e.js ?? (e.js = js.Invoke("__mk", e));
        HtmlNode Root => h.DocumentNode.Element("html") ?? h.DocumentNode;

        // The page's scripts in order (local src files too), then the body's onload and window.onload.
        // A script error is reported on stderr and the page goes on, as a browser does.
        internal void RunScripts()
        {
            foreach (var s in h.DocumentNode.Descendants("script").ToList())
            {
                var type = s.GetAttributeValue("type", "javascript");
                // Only types containing "javascript" run, so a script typed text/ecmascript, which
                // browsers run, is skipped.
                if (type.IndexOf("javascript", StringComparison.OrdinalIgnoreCase) < 0) continue;
                var src = s.GetAttributeValue("src", null);
                // A src script runs only if it is a local file beside the page. A browser would
                // also fetch it over HTTP.
                string code = src == null ? s.InnerHtml : path != null && File.Exists(src = Path.Combine(Path.GetDirectoryName(path), src.Replace('\\', '/'))) ? File.ReadAllText(src) : null;
                if (code != null) Run(() => js.Execute(code));
            }
            var onload = Body?.GetAttribute("onload");
            Run(() => { if (!string.IsNullOrEmpty(onload)) js.Execute(onload); js.Execute("if (typeof window.onload == 'function') window.onload();"); });
        }

        static JsValue Run(Func<JsValue> f)
        {
            try { return f(); }
            catch (Exception e) when (e is JintException || e is Acornima.ParseErrorException) { Console.Error.WriteLine("mono-webkit script error: " + e.Message); return JsValue.Undefined; }
        }
        static JsValue Run(Action a) => Run(() => { a(); return JsValue.Undefined; });

        // Mono's HtmlDocument.InvokeScript(name[, args]) sends "eval ('name(args)');": the call inside
        // is run, on the element that asked when HtmlElement.InvokeMember sent it, and its result
        // comes back as a string (null for undefined or null).
        public string InvokeScript(string script)
        {
            var t = target; target = null;
            var m = Regex.Match(script, @"^eval \('(.*)'\);$", RegexOptions.Singleline);
            var call = m.Success ? m.Groups[1].Value : script;
            var f = Regex.Match(call, @"^(\w+)\(");
            if (t != null && f.Success) { js.SetValue("__t", Wrap(t)); call = $"(typeof __t.{f.Groups[1].Value} == 'function' ? __t.{call} : {call})"; }
            var r = Run(() => js.Evaluate(call));
            return r.IsNull() || r.IsUndefined() ? null : r.ToString();
        }

        public override IDocument Owner => throw NS;
        public override NodeType Type => NodeType.Document;
        public string Url => url;
        public IWindow Window => b.Window;
        public IElement DocumentElement => El(Root);
        public IElement Body => El(Root.Descendants("body").FirstOrDefault());
        public IElement GetElementById(string id) => El(Root.DescendantsAndSelf().FirstOrDefault(n => n.NodeType == HtmlNodeType.Element && n.GetAttributeValue("id", null) == id));
        public IElementCollection GetElementsByTagName(string id) => DocumentElement.GetElementsByTagName(id);
        public string Title { get => WebUtility.HtmlDecode(Root.Descendants("title").FirstOrDefault()?.InnerText ?? ""); set => throw NS; }

        public IAttribute CreateAttribute(string name) => throw NS;
        public IElement CreateElement(string tagName) => throw NS;
        public IElement GetElement(int x, int y) => throw NS;
        /// <summary>
        /// document.write throws here instead of inserting text into the page.
        /// </summary>
        public void Write(string text) => throw NS;
        public IElement Active => throw NS;
        public string ActiveLinkColor { get => throw NS; set => throw NS; }
        public IElementCollection Anchors => throw NS;
        public IElementCollection Applets => throw NS;
        public string Background { get => throw NS; set => throw NS; }
        public string BackColor { get => throw NS; set => throw NS; }
        public string Charset { get => throw NS; set => throw NS; }
        public string Cookie { get => throw NS; set => throw NS; }
        public IDocumentType DocType => throw NS;
        public string Domain => throw NS;
        public string ForeColor { get => throw NS; set => throw NS; }
        public IElementCollection Forms => throw NS;
        public IElementCollection Images => throw NS;
        public IDOMImplementation Implementation => throw NS;
        public string LinkColor { get => throw NS; set => throw NS; }
        public IElementCollection Links => throw NS;
        public IStylesheetList Stylesheets => throw NS;
        public string VisitedLinkColor { get => throw NS; set => throw NS; }
        public event EventHandler LoadStopped;

        // What the script reaches of the engine (through the global __h).
        public class Host
        {
            readonly Document d;
            internal Host(Document d) { this.d = d; }
            public JsValue ById(string id) => d.Wrap((Element)d.GetElementById(id));
            public JsValue Tags(Element scope, string tag) => new JsArray(d.js, ((ElCol)(scope ?? (Element)d.DocumentElement).GetElementsByTagName(tag)).Cast<Element>().Select(d.Wrap).ToArray());
            public void Alert(string text) => d.b.OnAlert(text);
        }
    }
}
