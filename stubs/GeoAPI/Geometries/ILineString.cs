// Stand-in for GeoAPI's ILineString (the outside GeoAPI library is not served by any registry).
// Only the members the program uses.
namespace GeoAPI.Geometries
{
    /// <summary>A polyline through its vertices in order.</summary>
    public interface ILineString : IGeometry
    {
        /// <summary>The vertex at index <paramref name="n"/> (0 .. NumPoints - 1).</summary>
        ICoordinate GetCoordinateN(int n);
    }
}
