// Stand-in for the old NetTopologySuite's SimpleSweepLineIntersector (GisSharpBlog.
// NetTopologySuite.GeometriesGraph.Index), which no registry serves. Hands the work on to NTS 2.6's
// GeometriesGraph.Index.SimpleMCSweepLineIntersector (the monotone-chain sweep line, same result):
// NTS 2.6's own SimpleSweepLineIntersector throws a NullReferenceException on any input (seen under
// Mono with two crossing edges), so it is not used.
using System;
using System.Collections;
using System.Collections.Generic;
using NtsGraph = global::NetTopologySuite.GeometriesGraph;
using NtsIndex = global::NetTopologySuite.GeometriesGraph.Index;

namespace GisSharpBlog.NetTopologySuite.GeometriesGraph.Index
{
    /// <summary>Finds the intersections between the segments of a set of edges with a sweep line.</summary>
    public class SimpleSweepLineIntersector
    {
        public SimpleSweepLineIntersector()
        {
        }

        /// <summary>
        /// Records on the edges every intersection between segments of different edges, and with
        /// <paramref name="testAllSegments"/> also between non-adjacent segments of one edge.
        /// </summary>
        /// <param name="edges">the Edge objects (GisSharpBlog.NetTopologySuite.GeometriesGraph.Edge)</param>
        public void ComputeIntersections(IList edges, SegmentIntersector si, bool testAllSegments)
        {
            if (edges == null)
                throw new ArgumentNullException("edges");
            if (si == null)
                throw new ArgumentNullException("si");

            List<NtsGraph.Edge> ntsEdges = new List<NtsGraph.Edge>(edges.Count);
            foreach (object o in edges)
            {
                Edge e = o as Edge;
                if (e == null)
                    throw new ArgumentException("Every item must be a GisSharpBlog.NetTopologySuite.GeometriesGraph.Edge.", "edges");
                // An edge without a segment has nothing to intersect.
                if (e.NtsEdge.NumPoints >= 2)
                    ntsEdges.Add(e.NtsEdge);
            }

            new NtsIndex.SimpleMCSweepLineIntersector().ComputeIntersections(ntsEdges, si.Nts, testAllSegments);
        }
    }
}
