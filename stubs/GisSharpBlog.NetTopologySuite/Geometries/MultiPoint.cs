// Stand-in for the old NetTopologySuite's MultiPoint (GisSharpBlog.NetTopologySuite.Geometries),
// which no registry serves. Made by GeometryFactory.CreateMultiPoint (Vykresleni.GetEndPoints).
using GeoAPI.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    /// <summary>A collection of points.</summary>
    public class MultiPoint : GeometryCollection
    {
        /// <summary>Keeps the given array itself (no copy).</summary>
        public MultiPoint(IPoint[] points)
            : base(points)
        {
        }

        internal override global::NetTopologySuite.Geometries.Geometry ToNts()
        {
            IGeometry[] parts = Geometries;
            global::NetTopologySuite.Geometries.Point[] points = new global::NetTopologySuite.Geometries.Point[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                points[i] = (global::NetTopologySuite.Geometries.Point)Nts.ToNts(parts[i]);
            return Nts.Factory.CreateMultiPoint(points);
        }
    }
}
