// Stand-in for the old NetTopologySuite's geometry-graph Edge (GisSharpBlog.NetTopologySuite.
// GeometriesGraph), which no registry serves. It wraps an NTS 2.6 GeometriesGraph.Edge: the NTS
// segment intersector records the intersections on it, and IntesectionPointsToEdge puts them into
// this edge's vertex list.
using System;
using System.Collections.Generic;
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;
using NtsGeom = global::NetTopologySuite.Geometries;
using NtsGraph = global::NetTopologySuite.GeometriesGraph;

namespace GisSharpBlog.NetTopologySuite.GeometriesGraph
{
    /// <summary>A line taking part in intersection finding (see Index.SimpleSweepLineIntersector).</summary>
    public class Edge
    {
        private ICoordinate[] coordinates;
        private readonly NtsGraph.Edge nts;

        // The NTS edge is built without repeated consecutive vertices (NTS's monotone chains reject
        // zero-length segments; street lines joined from several parts have them). start[j] is the
        // index in 'coordinates' of the NTS edge's vertex j (the first of its repeats).
        private readonly int[] start;

        /// <summary>An edge through the given vertices (the array is kept, not copied).</summary>
        public Edge(ICoordinate[] coordinates)
        {
            if (coordinates == null)
                throw new ArgumentNullException("coordinates");
            this.coordinates = coordinates;

            List<NtsGeom.Coordinate> pts = new List<NtsGeom.Coordinate>(coordinates.Length);
            List<int> idx = new List<int>(coordinates.Length);
            for (int i = 0; i < coordinates.Length; i++)
            {
                if (i > 0 && coordinates[i].Equals2D(coordinates[i - 1]))
                    continue;
                pts.Add(new NtsGeom.Coordinate(coordinates[i].X, coordinates[i].Y));
                idx.Add(i);
            }
            start = idx.ToArray();
            nts = new NtsGraph.Edge(pts.ToArray());
        }

        /// <summary>
        /// The vertices: those given to the constructor, and after IntesectionPointsToEdge also the
        /// intersection points inserted among them.
        /// </summary>
        public ICoordinate[] Coordinates
        {
            get { return coordinates; }
        }

        /// <summary>The wrapped NTS 2.6 edge, on which the intersections are recorded.</summary>
        internal NtsGraph.Edge NtsEdge
        {
            get { return nts; }
        }

        /// <summary>
        /// Inserts the intersection points found on this edge into Coordinates, in order along the
        /// edge. The original vertices all stay, in order (the same objects, repeats included); a
        /// found point equal to the vertex or inserted point next to it is not inserted. Points found
        /// on two edges at one crossing have the same X and Y on both, so the lines share that vertex
        /// exactly. A second call inserts nothing new.
        /// </summary>
        public void IntesectionPointsToEdge()
        {
            // NTS keeps the intersections sorted by segment index, then by distance along the segment.
            List<NtsGraph.EdgeIntersection> found = new List<NtsGraph.EdgeIntersection>();
            foreach (NtsGraph.EdgeIntersection ei in nts.EdgeIntersectionList)
                found.Add(ei);
            if (found.Count == 0 || start.Length < 2)
                return;

            List<ICoordinate> result = new List<ICoordinate>(coordinates.Length + found.Count);
            int k = 0;
            for (int j = 0; j < start.Length - 1; j++)
            {
                // Vertex j of the NTS edge with its repeats, then the points found on segment j.
                for (int i = start[j]; i < start[j + 1]; i++)
                    result.Add(coordinates[i]);

                ICoordinate next = coordinates[start[j + 1]];
                while (k < found.Count && found[k].SegmentIndex <= j)
                {
                    Coordinate c = new Coordinate(found[k].Coordinate.X, found[k].Coordinate.Y);
                    k++;
                    if (c.Equals2D(result[result.Count - 1]) || c.Equals2D(next))
                        continue;
                    result.Add(c);
                }
            }
            // The last vertex with its repeats. Points left in 'found' lie on it.
            for (int i = start[start.Length - 1]; i < coordinates.Length; i++)
                result.Add(coordinates[i]);

            if (result.Count != coordinates.Length)
                coordinates = result.ToArray();
        }
    }
}
