// Stand-in for Aspose.Words (paid licence, served by no registry): the document and node tree
// YDWord uses, on DocumentFormat.OpenXml. A Word 97-2003 file is first turned into OOXML by
// LibreOffice; Save writes OOXML for .doc/.docx and, through LibreOffice, PDF for .pdf.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public enum NodeType { Any, Body, Paragraph, Run, Table, Row, Cell }
    public enum ImportFormatMode { KeepSourceFormatting }
    public enum ParagraphAlignment { Left, Center, Right }
    public enum Underline { None, Single }
    public enum BreakType { PageBreak }

    public class Node
    {
        internal OpenXmlElement X;
        internal DocumentBase Doc;
        internal Node(OpenXmlElement x, DocumentBase doc) { X = x; Doc = doc; }

        /// <summary>
        /// A Document reports NodeType.Body here, because its element is the body, and a run is
        /// wrapped as a plain Node. Aspose gives NodeType.Document for a document and a Run object
        /// for a run.
        /// </summary>
        public NodeType NodeType => X is W.Paragraph ? NodeType.Paragraph : X is W.Table ? NodeType.Table : X is W.Run ? NodeType.Run
            : X is W.TableRow ? NodeType.Row : X is W.TableCell ? NodeType.Cell : X is W.Body ? NodeType.Body : NodeType.Any;
        public CompositeNode ParentNode => (CompositeNode)Wrap(X.Parent, Doc);
        public DocumentBase Document => Doc;
        public Node Clone(bool isCloneChildren) => Wrap(X.CloneNode(isCloneChildren), Doc);
        public void Remove() => X.Remove();

        internal static Node Wrap(OpenXmlElement x, DocumentBase d)
        {
            if (x == null) return null;
            if (x is W.Paragraph) return new Paragraph(x, d);
            if (x is W.Table) return new Tables.Table(x, d);
            if (x is W.TableRow) return new Tables.Row(x, d);
            if (x is W.TableCell) return new Tables.Cell(x, d);
            if (x is W.Run) return new Node(x, d);
            return new CompositeNode(x, d);
        }
    }

    public class CompositeNode : Node, IEnumerable<Node>
    {
        internal CompositeNode(OpenXmlElement x, DocumentBase doc) : base(x, doc) { }

        internal IEnumerable<OpenXmlElement> Kids => X.ChildElements.Where(e => !(e is W.ParagraphProperties || e is W.TableCellProperties
            || e is W.TableRowProperties || e is W.TableProperties || e is W.TableGrid || e is W.SectionProperties));
        public bool HasChildNodes => Kids.Any();
        /// <summary>
        /// This returns nothing and throws on a null refChild, while Aspose returns the inserted
        /// node and puts it first. OpenXml also throws if newChild still has a parent, while Aspose
        /// moves it.
        /// </summary>
        public void InsertAfter(Node newChild, Node refChild) => refChild.X.InsertAfterSelf(newChild.X);
        public void RemoveAllChildren() { foreach (OpenXmlElement e in Kids.ToList()) e.Remove(); }
        /// <summary>
        /// A negative index gives null here, while Aspose counts it from the end (-1 is the last).
        /// NodeType.Any matches only elements of none of the listed kinds, not every node as in
        /// Aspose.
        /// </summary>
        public Node GetChild(NodeType nodeType, int index, bool isDeep) =>
            Wrap((isDeep ? X.Descendants() : X.ChildElements).Where(e => Wrap(e, Doc).NodeType == nodeType).ElementAtOrDefault(index), Doc);
        /// <summary>
        /// For a Document this yields the body's paragraphs and tables, not its Section nodes as in
        /// Aspose.
        /// </summary>
        public IEnumerator<Node> GetEnumerator() => Kids.Select(e => Wrap(e, Doc)).ToList().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Paragraph : CompositeNode
    {
        internal Paragraph(OpenXmlElement x, DocumentBase doc) : base(x, doc) { }
        public Paragraph(DocumentBase doc) : base(new W.Paragraph(), doc) { }
        public bool IsEndOfSection => X.Parent is W.Body && (((W.Paragraph)X).ParagraphProperties?.SectionProperties != null
            || !X.ElementsAfter().Any(e => e is W.Paragraph || e is W.Table));
    }

    public class Section
    {
        internal Section(IEnumerable<Node> nodes) { Body = new Body(nodes); }
        public Body Body { get; }
    }

    public class Body : IEnumerable<Node>
    {
        private readonly IEnumerable<Node> nodes;
        internal Body(IEnumerable<Node> nodes) { this.nodes = nodes; }
        public IEnumerator<Node> GetEnumerator() => nodes.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public abstract class DocumentBase : CompositeNode
    {
        internal DocumentBase() : base(null, null) { Doc = this; }
    }

    public class Document : DocumentBase
    {
        internal readonly WordprocessingDocument Pkg;

        public Document(string fileName)
        {
            byte[] data = File.ReadAllBytes(fileName);
            if (data.Length > 4 && data[0] == 0xD0 && data[1] == 0xCF && data[2] == 0x11 && data[3] == 0xE0)
                data = Office.Convert(data, ".doc", "docx");
            MemoryStream ms = new MemoryStream();
            ms.Write(data, 0, data.Length);
            Pkg = WordprocessingDocument.Open(ms, true);
            X = Pkg.MainDocumentPart.Document.Body;
        }

        internal MainDocumentPart Main => Pkg.MainDocumentPart;
        public Range Range => new Range(this);

        // Sections end at a paragraph holding section properties, and at the end of the body.
        public IEnumerable<Section> Sections
        {
            get
            {
                List<Section> list = new List<Section>();
                List<Node> cur = new List<Node>();
                foreach (OpenXmlElement e in Kids)
                {
                    cur.Add(Wrap(e, this));
                    if ((e as W.Paragraph)?.ParagraphProperties?.SectionProperties != null) { list.Add(new Section(cur)); cur = new List<Node>(); }
                }
                list.Add(new Section(cur));
                return list;
            }
        }

        public void AppendDocument(Document srcDoc, ImportFormatMode importFormatMode)
        {
            NodeImporter importer = new NodeImporter(srcDoc, this, importFormatMode);
            W.SectionProperties dst = X.Elements<W.SectionProperties>().LastOrDefault(), src = srcDoc.X.Elements<W.SectionProperties>().LastOrDefault();
            if (dst != null && src != null) { dst.Remove(); X.AppendChild(new W.Paragraph(new W.ParagraphProperties(dst))); }
            foreach (OpenXmlElement e in srcDoc.X.ChildElements)
                if (dst?.Parent == X) dst.InsertBeforeSelf(importer.Copy(e, true, true)); else X.AppendChild(importer.Copy(e, true, true));
        }

        /// <summary>
        /// Aspose computes field results here. This only sets the settings flag asking Word to
        /// update fields when it opens the file, so no stored result changes.
        /// </summary>
        public void UpdateFields()
        {
            DocumentSettingsPart part = Main.DocumentSettingsPart ?? Main.AddNewPart<DocumentSettingsPart>();
            if (part.Settings == null) part.Settings = new W.Settings();
            part.Settings.RemoveAllChildren<W.UpdateFieldsOnOpen>();
            part.Settings.AddChild(new W.UpdateFieldsOnOpen { Val = true });
        }

        public void Save(string fileName)
        {
            // A cell emptied by RemoveAllChildren must still end with a paragraph.
            foreach (W.TableCell c in X.Descendants<W.TableCell>().Where(c => !(c.LastChild is W.Paragraph)).ToList())
                c.AppendChild(new W.Paragraph());
            MemoryStream ms = new MemoryStream();
            Pkg.Clone(ms).Dispose();
            byte[] data = ms.ToArray();
            if (string.Equals(Path.GetExtension(fileName), ".pdf", StringComparison.OrdinalIgnoreCase))
                data = Office.Convert(data, ".docx", "pdf");
            File.WriteAllBytes(fileName, data);
        }
    }

    // Copies nodes of one document into another: styles, numbering and related parts
    // (images, hyperlinks, headers) go along.
    public class NodeImporter
    {
        private readonly Document src, dst;
        private readonly Dictionary<int, int> nums = new Dictionary<int, int>();
        private const string RelNs = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        public NodeImporter(DocumentBase srcDoc, DocumentBase dstDoc, ImportFormatMode importFormatMode)
        {
            src = (Document)srcDoc;
            dst = (Document)dstDoc;
        }

        public Node ImportNode(Node srcNode, bool isImportChildren) => Node.Wrap(Copy(srcNode.X, isImportChildren, false), dst);

        internal OpenXmlElement Copy(OpenXmlElement e, bool deep, bool keepSections)
        {
            OpenXmlElement x = e.CloneNode(deep);
            if (!keepSections)
                foreach (W.SectionProperties s in x.Descendants<W.SectionProperties>().ToList()) s.Remove();
            Carry(x);
            return x;
        }

        private void Carry(OpenXmlElement x)
        {
            foreach (OpenXmlElement e in new[] { x }.Concat(x.Descendants()).ToList())
            {
                string style = (e as W.ParagraphStyleId)?.Val ?? (e as W.RunStyle)?.Val ?? (e as W.TableStyle)?.Val ?? (e as W.BasedOn)?.Val
                    ?? (e as W.LinkedStyle)?.Val ?? (e as W.NextParagraphStyle)?.Val;
                if (style != null) CopyStyle(style);
                W.NumberingId num = e as W.NumberingId;
                if (num?.Val != null && num.Val.Value != 0) num.Val = MapNum(num.Val.Value);
                foreach (OpenXmlAttribute a in e.GetAttributes().Where(a => a.NamespaceUri == RelNs))
                    e.SetAttribute(new OpenXmlAttribute(a.Prefix, a.LocalName, a.NamespaceUri, MapRel(a.Value)));
            }
        }

        private void CopyStyle(string id)
        {
            W.Styles from = src.Main.StyleDefinitionsPart?.Styles;
            W.Style style = from?.Elements<W.Style>().FirstOrDefault(s => s.StyleId == id);
            if (style == null) return;
            StyleDefinitionsPart part = dst.Main.StyleDefinitionsPart ?? dst.Main.AddNewPart<StyleDefinitionsPart>();
            if (part.Styles == null) part.Styles = new W.Styles();
            // A destination style with the same id wins and the source style is dropped, and the
            // ImportFormatMode given to the constructor is never read. Aspose's
            // KeepSourceFormatting copies the source style under a new name instead.
            if (part.Styles.Elements<W.Style>().Any(s => s.StyleId == id)) return;
            W.Style copy = (W.Style)style.CloneNode(true);
            part.Styles.AppendChild(copy);
            Carry(copy);
        }

        private int MapNum(int id)
        {
            if (nums.TryGetValue(id, out int mapped)) return mapped;
            W.Numbering from = src.Main.NumberingDefinitionsPart?.Numbering;
            W.NumberingInstance inst = from?.Elements<W.NumberingInstance>().FirstOrDefault(n => n.NumberID == id);
            W.AbstractNum abs = from?.Elements<W.AbstractNum>().FirstOrDefault(a => a.AbstractNumberId == inst?.AbstractNumId?.Val);
            if (abs == null) return id;
            NumberingDefinitionsPart part = dst.Main.NumberingDefinitionsPart ?? dst.Main.AddNewPart<NumberingDefinitionsPart>();
            if (part.Numbering == null) part.Numbering = new W.Numbering();
            W.Numbering to = part.Numbering;
            int absId = to.Elements<W.AbstractNum>().Select(a => a.AbstractNumberId.Value).DefaultIfEmpty(-1).Max() + 1;
            int numId = to.Elements<W.NumberingInstance>().Select(n => n.NumberID.Value).DefaultIfEmpty(0).Max() + 1;
            nums[id] = numId;
            W.AbstractNum a2 = (W.AbstractNum)abs.CloneNode(true);
            a2.AbstractNumberId = absId;
            a2.RemoveAllChildren<W.NumberingStyleLink>();
            W.AbstractNum lastAbs = to.Elements<W.AbstractNum>().LastOrDefault();
            if (lastAbs != null) lastAbs.InsertAfterSelf(a2); else to.PrependChild(a2);
            W.NumberingInstance n2 = (W.NumberingInstance)inst.CloneNode(true);
            n2.NumberID = numId;
            n2.AbstractNumId = new W.AbstractNumId { Val = absId };
            to.AppendChild(n2);
            Carry(a2);
            return numId;
        }

        private string MapRel(string id)
        {
            MainDocumentPart from = src.Main, to = dst.Main;
            HyperlinkRelationship h = from.HyperlinkRelationships.FirstOrDefault(r => r.Id == id);
            if (h != null) return to.AddHyperlinkRelationship(h.Uri, h.IsExternal).Id;
            ExternalRelationship x = from.ExternalRelationships.FirstOrDefault(r => r.Id == id);
            if (x != null) return to.AddExternalRelationship(x.RelationshipType, x.Uri).Id;
            IdPartPair p = from.Parts.FirstOrDefault(r => r.RelationshipId == id);
            return p.OpenXmlPart == null ? id : to.GetIdOfPart(to.AddPart(p.OpenXmlPart));
        }
    }

    // Runs LibreOffice headless, one private profile per process, one conversion at a time.
    internal static class Office
    {
        private static readonly object Gate = new object();

        internal static byte[] Convert(byte[] data, string inExt, string format)
        {
            lock (Gate)
            {
                string dir = Path.Combine(Path.GetTempPath(), "aspose-words-" + Guid.NewGuid().ToString("N"));
                string profile = Path.Combine(Path.GetTempPath(), "aspose-words-lo-" + Process.GetCurrentProcess().Id);
                Directory.CreateDirectory(dir);
                try
                {
                    string input = Path.Combine(dir, "in" + inExt), output = Path.Combine(dir, "in." + format);
                    File.WriteAllBytes(input, data);
                    ProcessStartInfo psi = new ProcessStartInfo("soffice", "-env:UserInstallation=" + new Uri(profile).AbsoluteUri
                        + " --headless --norestore --convert-to " + format + " --outdir \"" + dir + "\" \"" + input + "\"")
                    { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                    string err;
                    using (Process p = Process.Start(psi))
                    {
                        Task<string> o = p.StandardOutput.ReadToEndAsync();
                        err = p.StandardError.ReadToEnd();
                        p.WaitForExit();
                        o.Wait();
                    }
                    if (!File.Exists(output)) throw new IOException("LibreOffice did not convert the file to " + format + ": " + err);
                    return File.ReadAllBytes(output);
                }
                finally { Directory.Delete(dir, true); }
            }
        }
    }
}
