// Stand-in for GeoAPI's IGeometry (the outside GeoAPI library is not served by any registry).
// Only the members the program uses.
namespace GeoAPI.Geometries
{
    /// <summary>Common members of all geometries.</summary>
    public interface IGeometry
    {
        /// <summary>All vertices in order (for a collection: those of its parts, one after the other).</summary>
        ICoordinate[] Coordinates { get; }

        /// <summary>A representative vertex: the first one, or null when the geometry is empty.</summary>
        ICoordinate Coordinate { get; }

        /// <summary>Number of vertices.</summary>
        int NumPoints { get; }

        /// <summary>Length of the lines (0 for points), in coordinate units.</summary>
        double Length { get; }
    }
}
