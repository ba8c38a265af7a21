// Stand-in for Aspose.Words.Tables: tables, rows and cells over OpenXml table elements.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DocumentFormat.OpenXml;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Aspose.Words.Tables
{
    public enum CellMerge { None, First, Previous }
    public enum CellVerticalAlignment { Top, Center, Bottom }

    public class Table : CompositeNode
    {
        internal Table(OpenXmlElement x, DocumentBase doc) : base(x, doc) { }
        public NodeCollection<Row> Rows => new NodeCollection<Row>(this);
    }

    public class Row : CompositeNode
    {
        internal Row(OpenXmlElement x, DocumentBase doc) : base(x, doc) { }
        public NodeCollection<Cell> Cells => new NodeCollection<Cell>(this);
    }

    public class Cell : CompositeNode
    {
        internal Cell(OpenXmlElement x, DocumentBase doc) : base(x, doc) { }
    }

    public class NodeCollection<T> : IEnumerable<T> where T : Node
    {
        private readonly CompositeNode parent;
        internal NodeCollection(CompositeNode parent) { this.parent = parent; }

        private List<T> Items => parent.Kids.Select(e => Node.Wrap(e, parent.Doc)).OfType<T>().ToList();
        public int Count => Items.Count;
        /// <summary>
        /// A negative index throws here, while Aspose's collections count it from the end, -1 being
        /// the last.
        /// </summary>
        public T this[int index] => Items[index];
        public void Remove(Node node) => node.X.Remove();

        public void Insert(int index, Node node)
        {
            List<T> items = Items;
            if (index < items.Count) items[index].X.InsertBeforeSelf(node.X);
            else if (items.Count > 0) items[items.Count - 1].X.InsertAfterSelf(node.X);
            else parent.X.AppendChild(node.X);
        }

        public IEnumerator<T> GetEnumerator() => Items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
