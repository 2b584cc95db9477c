// Stand-in for the old NetTopologySuite's LineSequencer (GisSharpBlog.NetTopologySuite.Operation.
// Linemerge), which no registry serves. The program only constructs one and never uses it, so
// this is just the constructor.
namespace GisSharpBlog.NetTopologySuite.Operation.Linemerge
{
    /// <summary>Placeholder: the program constructs a LineSequencer but calls nothing on it.</summary>
    public class LineSequencer
    {
        public LineSequencer()
        {
        }
    }
}
