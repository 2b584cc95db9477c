// Stand-in for GeoAPI's IGeometryCollection (the outside GeoAPI library is not served by any
// registry). Only the members the program uses.
namespace GeoAPI.Geometries
{
    /// <summary>An ordered collection of geometries.</summary>
    public interface IGeometryCollection : IGeometry
    {
        /// <summary>The parts. Implementations return the array they hold, not a copy.</summary>
        IGeometry[] Geometries { get; }

        int NumGeometries { get; }

        /// <summary>The part at index <paramref name="n"/>.</summary>
        IGeometry GetGeometryN(int n);
    }
}
