// Stand-in for the old NetTopologySuite's LineIntersector (GisSharpBlog.NetTopologySuite.
// Algorithm), which no registry serves. It wraps an NTS 2.6 line intersector, which does the work.
namespace GisSharpBlog.NetTopologySuite.Algorithm
{
    /// <summary>Computes the intersection of two line segments (through the wrapped NTS 2.6 intersector).</summary>
    public abstract class LineIntersector
    {
        /// <summary>The NTS 2.6 intersector that does the work.</summary>
        internal abstract global::NetTopologySuite.Algorithm.LineIntersector Nts { get; }
    }
}
