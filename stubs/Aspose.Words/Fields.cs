// Stand-in for Aspose.Words.Fields: the field InsertTableOfContents returns. Updating marks the
// document's fields to be updated by Word when it opens the file.
namespace Aspose.Words.Fields
{
    public class Field
    {
        private readonly Document doc;
        internal Field(Document doc) { this.doc = doc; }
        public void Update() => doc.UpdateFields();
    }
}
