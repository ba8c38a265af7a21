// Stand-in for Aspose.Words.Replacing: the callback Range.Replace calls for each match.
namespace Aspose.Words.Replacing
{
    public enum ReplaceAction { Replace, Skip }

    public interface IReplacingCallback
    {
        ReplaceAction Replacing(ReplacingArgs args);
    }

    public class ReplacingArgs
    {
        // The run where the match starts; the stand-in splits runs so the match begins it.
        public Node MatchNode { get; internal set; }
        public string Replacement { get; set; }
    }
}
