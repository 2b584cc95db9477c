// Stand-in for the old NetTopologySuite's MultiLineString (GisSharpBlog.NetTopologySuite.
// Geometries), which no registry serves. A polyline shapefile record reads back as one of these.
using GeoAPI.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    /// <summary>A collection of line strings (Coordinates joins all parts' vertices in order).</summary>
    public class MultiLineString : GeometryCollection, IMultiLineString
    {
        /// <summary>Keeps the given array itself (no copy).</summary>
        public MultiLineString(ILineString[] lineStrings)
            : base(lineStrings)
        {
        }

        internal override global::NetTopologySuite.Geometries.Geometry ToNts()
        {
            IGeometry[] parts = Geometries;
            global::NetTopologySuite.Geometries.LineString[] lines = new global::NetTopologySuite.Geometries.LineString[parts.Length];
            for (int i = 0; i < parts.Length; i++)
                lines[i] = (global::NetTopologySuite.Geometries.LineString)Nts.ToNts(parts[i]);
            return Nts.Factory.CreateMultiLineString(lines);
        }
    }
}
