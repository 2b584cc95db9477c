// Stand-in for GeoAPI's IPoint (the outside GeoAPI library is not served by any registry).
// Only the members the program uses.
namespace GeoAPI.Geometries
{
    /// <summary>A single position.</summary>
    public interface IPoint : IGeometry
    {
        double X { get; }
        double Y { get; }
    }
}
