// Stand-in for the old NetTopologySuite's GeometryFactory (GisSharpBlog.NetTopologySuite.
// Geometries), which no registry serves. Only what the program calls.
using System;
using GeoAPI.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    /// <summary>Makes stand-in geometries.</summary>
    public class GeometryFactory
    {
        /// <summary>A shared factory.</summary>
        public static readonly GeometryFactory Default = new GeometryFactory();

        public GeometryFactory()
        {
        }

        /// <summary>A MultiPoint with one point per coordinate, in order (empty for an empty array).</summary>
        public MultiPoint CreateMultiPoint(ICoordinate[] coordinates)
        {
            if (coordinates == null)
                throw new ArgumentNullException("coordinates");
            IPoint[] points = new IPoint[coordinates.Length];
            for (int i = 0; i < coordinates.Length; i++)
                points[i] = new Point(coordinates[i]);
            return new MultiPoint(points);
        }
    }
}
