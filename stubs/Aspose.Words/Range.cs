// Stand-in for Aspose.Words: Range.Replace over the body, headers and footers, matching
// within a paragraph across its runs.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Aspose.Words.Replacing;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words
{
    public class Range
    {
        private readonly Document doc;
        internal Range(Document doc) { this.doc = doc; }

        public int Replace(string oldValue, string newValue, bool isMatchCase, bool isFindWholeWordsOnly) =>
            Replace(new Regex((isFindWholeWordsOnly ? @"\b" : "") + Regex.Escape(oldValue) + (isFindWholeWordsOnly ? @"\b" : ""),
                isMatchCase ? RegexOptions.None : RegexOptions.IgnoreCase), null, newValue, true);

        public int Replace(Regex pattern, string replacement) => Replace(pattern, null, replacement, true);

        public int Replace(Regex pattern, IReplacingCallback handler, bool isForward) => Replace(pattern, handler, null, isForward);

        private int Replace(Regex pattern, IReplacingCallback handler, string replacement, bool isForward)
        {
            // Footnote and endnote text, kept in parts of its own, is not searched, though in
            // Aspose it belongs to the document's range.
            IEnumerable<OpenXmlElement> roots = new OpenXmlElement[] { doc.X }
                .Concat(doc.Main.HeaderParts.Select(h => (OpenXmlElement)h.Header)).Concat(doc.Main.FooterParts.Select(f => (OpenXmlElement)f.Footer));
            List<W.Paragraph> paras = roots.SelectMany(r => r.Descendants<W.Paragraph>()).ToList();
            if (!isForward) paras.Reverse();
            int count = 0;
            foreach (W.Paragraph p in paras.Where(p => pattern.IsMatch(p.InnerText)))
            {
                List<W.Text> ts = p.Descendants<W.Text>().Where(t => t.Ancestors<W.Paragraph>().First() == p).ToList();
                // Matches are handled from last to first, so earlier offsets stay valid.
                foreach (Match m in pattern.Matches(string.Concat(ts.Select(t => t.Text))).Cast<Match>().Where(m => m.Length > 0).Reverse())
                {
                    if (p.Parent == null) break;
                    string rep = replacement;
                    if (handler != null)
                    {
                        ReplacingArgs e = new ReplacingArgs { MatchNode = Node.Wrap(SplitAt(ts, m.Index), doc), Replacement = "" };
                        if (handler.Replacing(e) == ReplaceAction.Skip) continue;
                        rep = e.Replacement;
                    }
                    Cut(ts, m.Index, m.Length, rep);
                    count++;
                }
            }
            return count;
        }

        // Makes the match start a run of its own and returns that run.
        private static W.Run SplitAt(List<W.Text> ts, int index)
        {
            int i = 0, pos = 0;
            while (pos + ts[i].Text.Length <= index) pos += ts[i++].Text.Length;
            W.Text t = ts[i];
            if (index == pos) return (W.Run)t.Parent;
            W.Run run = (W.Run)t.Parent, r2 = new W.Run();
            if (run.RunProperties != null) r2.AppendChild(run.RunProperties.CloneNode(true));
            W.Text t2 = r2.AppendChild(new W.Text(t.Text.Substring(index - pos)) { Space = SpaceProcessingModeValues.Preserve });
            foreach (OpenXmlElement e in t.ElementsAfter().ToList()) { e.Remove(); r2.AppendChild(e); }
            t.Text = t.Text.Substring(0, index - pos);
            run.InsertAfterSelf(r2);
            ts.Insert(i + 1, t2);
            return r2;
        }

        private static void Cut(List<W.Text> ts, int start, int length, string replacement)
        {
            int pos = 0;
            foreach (W.Text t in ts)
            {
                string v = t.Text;
                int a = start - pos, b = start + length - pos;
                pos += v.Length;
                if (b <= 0 || a >= v.Length) continue;
                t.Text = v.Substring(0, System.Math.Max(a, 0)) + (a >= 0 ? replacement : "") + v.Substring(System.Math.Min(b, v.Length));
                t.Space = SpaceProcessingModeValues.Preserve;
            }
        }
    }
}
