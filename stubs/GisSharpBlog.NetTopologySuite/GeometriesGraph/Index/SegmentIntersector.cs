// Stand-in for the old NetTopologySuite's geometry-graph SegmentIntersector (GisSharpBlog.
// NetTopologySuite.GeometriesGraph.Index), which no registry serves. Wraps NTS 2.6's
// GeometriesGraph.Index.SegmentIntersector, which records each intersection on both edges.
using GisSharpBlog.NetTopologySuite.Algorithm;
using NtsIndex = global::NetTopologySuite.GeometriesGraph.Index;

namespace GisSharpBlog.NetTopologySuite.GeometriesGraph.Index
{
    /// <summary>Records the intersections of pairs of edge segments on the edges.</summary>
    public class SegmentIntersector
    {
        private readonly NtsIndex.SegmentIntersector nts;

        /// <param name="li">the segment intersector to use</param>
        /// <param name="includeProper">also record proper (interior-interior) intersections; pass true to split lines at crossings</param>
        /// <param name="recordIsolated">mark the edges that intersect as not isolated</param>
        public SegmentIntersector(LineIntersector li, bool includeProper, bool recordIsolated)
        {
            if (li == null)
                throw new System.ArgumentNullException("li");
            nts = new NtsIndex.SegmentIntersector(li.Nts, includeProper, recordIsolated);
        }

        internal NtsIndex.SegmentIntersector Nts
        {
            get { return nts; }
        }
    }
}
