// Stand-in for GeoAPI's IPoint (the outside GeoAPI library is not served by any registry).
// The program uses only the type; nothing reads a value through it.
namespace GeoAPI.Geometries
{
    /// <summary>A single position.</summary>
    public interface IPoint : IGeometry
    {
    }
}
