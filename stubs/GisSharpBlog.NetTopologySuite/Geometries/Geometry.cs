// Stand-in for the old NetTopologySuite's Geometry base class (GisSharpBlog.NetTopologySuite.
// Geometries), which no registry serves. Geometries here only hold their vertices; real geometry
// work is done by NetTopologySuite 2.6 on a copy built on demand (ToNts).
using System;
using GeoAPI.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    /// <summary>Base of the stand-in geometries. Holds no state of its own.</summary>
    [Serializable]
    public abstract class Geometry : IGeometry
    {
        public abstract ICoordinate[] Coordinates { get; }

        public abstract ICoordinate Coordinate { get; }

        public abstract int NumPoints { get; }

        public abstract double Length { get; }

        /// <summary>An equivalent NetTopologySuite 2.6 geometry, built anew on every call.</summary>
        internal abstract global::NetTopologySuite.Geometries.Geometry ToNts();
    }
}
