// Stand-in for the old NetTopologySuite's Point (GisSharpBlog.NetTopologySuite.Geometries), which
// no registry serves. Serializable: SberneMisto holds one and is saved with BinaryFormatter, so the
// point keeps only its two doubles and builds an NTS 2.6 point when one is needed.
using System;
using GeoAPI.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    /// <summary>A single position (x, y).</summary>
    [Serializable]
    public class Point : Geometry, IPoint
    {
        private readonly double x;
        private readonly double y;

        public Point(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public Point(ICoordinate coordinate)
        {
            if (coordinate == null)
                throw new ArgumentNullException("coordinate");
            x = coordinate.X;
            y = coordinate.Y;
        }

        public double X { get { return x; } }

        public double Y { get { return y; } }

        /// <summary>A new Coordinate with this point's X and Y.</summary>
        public override ICoordinate Coordinate
        {
            get { return new Coordinate(x, y); }
        }

        public override ICoordinate[] Coordinates
        {
            get { return new ICoordinate[] { new Coordinate(x, y) }; }
        }

        public override int NumPoints { get { return 1; } }

        public override double Length { get { return 0.0; } }

        internal override global::NetTopologySuite.Geometries.Geometry ToNts()
        {
            return Nts.Factory.CreatePoint(new global::NetTopologySuite.Geometries.Coordinate(x, y));
        }
    }
}
