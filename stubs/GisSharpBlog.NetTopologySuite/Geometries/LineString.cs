// Stand-in for the old NetTopologySuite's LineString (GisSharpBlog.NetTopologySuite.Geometries),
// which no registry serves. Holds the vertex array it was given; NTS 2.6 does the geometry work.
using System;
using GeoAPI.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    /// <summary>A polyline through the given vertices, in order.</summary>
    public class LineString : Geometry, ILineString
    {
        private readonly ICoordinate[] points;

        /// <summary>Keeps the given array itself (no copy); do not change it afterwards.</summary>
        public LineString(ICoordinate[] points)
        {
            if (points == null)
                throw new ArgumentNullException("points");
            this.points = points;
        }

        /// <summary>The array the line was built from (not a copy).</summary>
        public override ICoordinate[] Coordinates { get { return points; } }

        /// <summary>The first vertex, or null for an empty line.</summary>
        public override ICoordinate Coordinate
        {
            get { return points.Length == 0 ? null : points[0]; }
        }

        public override int NumPoints { get { return points.Length; } }

        public ICoordinate GetCoordinateN(int n)
        {
            return points[n];
        }

        /// <summary>Sum of the segment lengths, computed by NetTopologySuite 2.6 (0 for an empty line; a line of one vertex is not valid there).</summary>
        public override double Length
        {
            get { return ToNts().Length; }
        }

        internal override global::NetTopologySuite.Geometries.Geometry ToNts()
        {
            return Nts.Factory.CreateLineString(Nts.ToNts(points));
        }
    }
}
