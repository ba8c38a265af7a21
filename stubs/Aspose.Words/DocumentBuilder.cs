// Stand-in for Aspose.Words.DocumentBuilder: a cursor in a paragraph (before a node, or at its
// end) that writes runs, paragraph breaks, hyperlinks, page breaks and a TOC field there.
using System;
using System.Drawing;
using System.Linq;
using Aspose.Words.Fields;
using Aspose.Words.Tables;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public class DocumentBuilder
    {
        private W.Paragraph para;
        private OpenXmlElement before;

        /// <summary>
        /// Aspose puts a new builder's cursor at the start of the document. This one sits at the
        /// end of the first paragraph, so text written before any move follows that paragraph's
        /// content.
        /// </summary>
        public DocumentBuilder(Document doc)
        {
            Document = doc;
            ParagraphFormat = new ParagraphFormat(this);
            CellFormat = new CellFormat(this);
            Place(doc.X.Descendants<W.Paragraph>().FirstOrDefault() ?? doc.X.InsertAt(new W.Paragraph(), 0), null);
        }

        public Document Document { get; }
        public Font Font { get; private set; }
        public ParagraphFormat ParagraphFormat { get; }
        public CellFormat CellFormat { get; }
        internal W.Paragraph Para => para;

        // The font at the new place is that of the run there, as in Aspose.
        private void Place(W.Paragraph p, OpenXmlElement node)
        {
            para = p;
            before = node;
            OpenXmlElement rp = (node as W.Run)?.RunProperties ?? (OpenXmlElement)p.Descendants<W.RunProperties>().FirstOrDefault();
            Font = new Font(rp == null ? new W.RunProperties() : new W.RunProperties(rp.OuterXml));
        }

        public void MoveToDocumentEnd() => Place(Document.X.Elements<W.Paragraph>().LastOrDefault() ?? Document.X.AppendChild(new W.Paragraph()), null);

        // The table index counts every table of the body, as GetChild does.
        public void MoveToCell(int tableIndex, int rowIndex, int columnIndex, int characterIndex)
        {
            // characterIndex is ignored: the cursor always goes before the first content of the
            // cell's first paragraph. Aspose moves to that character, or to the cell's end for -1.
            W.TableCell cell = Document.X.Descendants<W.Table>().ElementAt(tableIndex).Elements<W.TableRow>().ElementAt(rowIndex).Elements<W.TableCell>().ElementAt(columnIndex);
            W.Paragraph p = cell.Elements<W.Paragraph>().FirstOrDefault() ?? cell.AppendChild(new W.Paragraph());
            Place(p, p.ChildElements.FirstOrDefault(e => !(e is W.ParagraphProperties)));
        }

        public void MoveTo(Node node)
        {
            if (node.X is W.Paragraph p) Place(p, null);
            else Place(node.X.Ancestors<W.Paragraph>().First(), node.X);
        }

        private void Insert(OpenXmlElement e)
        {
            if (before != null) before.InsertBeforeSelf(e); else para.AppendChild(e);
        }

        public void Write(string text)
        {
            W.Run run = new W.Run(Font.Props.CloneNode(true));
            string[] lines = text.Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None);
            for (int i = 0; i < lines.Length; i++)
            {
                if (i > 0) run.AppendChild(new W.Break());
                run.AppendChild(new W.Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            Insert(run);
        }

        public void Writeln(string text)
        {
            Write(text);
            Writeln();
        }

        // Ends the paragraph at the cursor: what stands before it moves to a new paragraph.
        public void Writeln()
        {
            W.Paragraph p = new W.Paragraph();
            if (para.ParagraphProperties != null)
            {
                W.ParagraphProperties pp = p.AppendChild((W.ParagraphProperties)para.ParagraphProperties.CloneNode(true));
                pp.SectionProperties?.Remove();
            }
            OpenXmlElement stop = before == null ? null : new[] { before }.Concat(before.Ancestors()).First(a => a.Parent == para);
            foreach (OpenXmlElement e in para.ChildElements.TakeWhile(e => e != stop).Where(e => !(e is W.ParagraphProperties)).ToList())
            {
                e.Remove();
                p.AppendChild(e);
            }
            para.InsertBeforeSelf(p);
        }

        public void InsertBreak(BreakType breakType) => Insert(new W.Run(new W.Break { Type = W.BreakValues.Page }));

        /// <summary>
        /// This writes a hyperlink element, not the HYPERLINK field Aspose inserts. The Field
        /// returned is not tied to it: its Update only sets the document's update-on-open flag.
        /// </summary>
        public Field InsertHyperlink(string displayText, string urlOrBookmark, bool isBookmark)
        {
            W.Hyperlink h = isBookmark ? new W.Hyperlink { Anchor = urlOrBookmark }
                : new W.Hyperlink { Id = Document.Main.AddHyperlinkRelationship(new Uri(urlOrBookmark, UriKind.RelativeOrAbsolute), true).Id };
            h.AppendChild(new W.Run(Font.Props.CloneNode(true), new W.Text(displayText) { Space = SpaceProcessingModeValues.Preserve }));
            Insert(h);
            return new Field(Document);
        }

        // The table of contents: a paragraph for each heading of levels 1-3, with a PAGEREF field to
        // a bookmark on the heading. LibreOffice lays these page numbers out when it writes PDF
        // (it keeps a TOC field's stored result as it is); Word updates them on opening.
        public Field InsertTableOfContents(string switches)
        {
            // The switches argument is never read. Aspose inserts a TOC field built from the
            // switches, whose entries appear only once fields are updated, while this writes the
            // entries at once.
            int k = 0, id = Document.X.Descendants<W.BookmarkStart>().Count() + 9000;
            foreach (W.Paragraph h in Document.X.Descendants<W.Paragraph>().Where(p => Level(p.ParagraphProperties?.OutlineLevel, p.ParagraphProperties?.ParagraphStyleId?.Val) < 3).ToList())
            {
                string name = "_Toc" + (id + k);
                h.InsertAfter(new W.BookmarkStart { Id = (id + k).ToString(), Name = name }, h.ParagraphProperties);
                h.AppendChild(new W.BookmarkEnd { Id = (id + k).ToString() });
                if (k++ > 0) Writeln();
                Insert(new W.Hyperlink(new W.Run(new W.Text(h.InnerText)), new W.Run(new W.TabChar()),
                    new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.Begin }), Code(" PAGEREF " + name + " \\h "),
                    new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.Separate }), new W.Run(new W.Text("1")),
                    new W.Run(new W.FieldChar { FieldCharType = W.FieldCharValues.End })) { Anchor = name });
            }
            Document.UpdateFields();
            return new Field(Document);
        }

        private static W.Run Code(string code) => new W.Run(new W.FieldCode(code) { Space = SpaceProcessingModeValues.Preserve });

        // The outline level of a paragraph, from its own properties or its style chain; 9 is body text.
        private int Level(W.OutlineLevel own, string styleId)
        {
            if (own?.Val != null) return own.Val.Value;
            W.Style st = Document.Main.StyleDefinitionsPart?.Styles?.Elements<W.Style>().FirstOrDefault(x => x.StyleId == styleId);
            string name = st?.StyleName?.Val?.Value ?? "";
            if (name.StartsWith("heading ", StringComparison.OrdinalIgnoreCase) && int.TryParse(name.Substring(8), out int n)) return n - 1;
            return st == null ? 9 : Level(st.StyleParagraphProperties?.OutlineLevel, st.BasedOn?.Val);
        }
    }

    public class Font
    {
        internal readonly W.RunProperties Props;
        internal Font(W.RunProperties props) { Props = props; }

        private void Set<T>(T e) where T : OpenXmlElement
        {
            Props.RemoveAllChildren<T>();
            if (e != null) Props.AddChild(e);
        }

        public Color Color { set => Set(new W.Color { Val = $"{value.R:X2}{value.G:X2}{value.B:X2}" }); }
        public string Name { set => Set(new W.RunFonts { Ascii = value, HighAnsi = value, EastAsia = value }); }
        public bool Bold { set => Set(value ? new W.Bold() : new W.Bold { Val = false }); }
        public Underline Underline { set => Set(new W.Underline { Val = value == Underline.Single ? W.UnderlineValues.Single : W.UnderlineValues.None }); }
    }

    public class ParagraphFormat
    {
        private readonly DocumentBuilder b;
        internal ParagraphFormat(DocumentBuilder b) { this.b = b; }

        public ParagraphAlignment Alignment
        {
            set
            {
                W.ParagraphProperties pp = b.Para.ParagraphProperties ?? b.Para.PrependChild(new W.ParagraphProperties());
                pp.Justification = new W.Justification { Val = value == ParagraphAlignment.Center ? W.JustificationValues.Center
                    : value == ParagraphAlignment.Right ? W.JustificationValues.Right : W.JustificationValues.Left };
            }
        }
    }

    public class CellFormat
    {
        private readonly DocumentBuilder b;
        internal CellFormat(DocumentBuilder b) { this.b = b; }

        private W.TableCellProperties Props
        {
            get
            {
                W.TableCell c = b.Para.Ancestors<W.TableCell>().First();
                return c.TableCellProperties ?? c.PrependChild(new W.TableCellProperties());
            }
        }

        public CellVerticalAlignment VerticalAlignment
        {
            set => Props.TableCellVerticalAlignment = new W.TableCellVerticalAlignment { Val = value == CellVerticalAlignment.Top ? W.TableVerticalAlignmentValues.Top
                : value == CellVerticalAlignment.Center ? W.TableVerticalAlignmentValues.Center : W.TableVerticalAlignmentValues.Bottom };
        }

        public CellMerge HorizontalMerge
        {
            set => Props.HorizontalMerge = value == CellMerge.None ? null : new W.HorizontalMerge { Val = value == CellMerge.First ? W.MergedCellValues.Restart : W.MergedCellValues.Continue };
        }

        public CellMerge VerticalMerge
        {
            set => Props.VerticalMerge = value == CellMerge.None ? null : new W.VerticalMerge { Val = value == CellMerge.First ? W.MergedCellValues.Restart : W.MergedCellValues.Continue };
        }
    }
}
