// Stand-in for GeoAPI's IMultiLineString (the outside GeoAPI library is not served by any
// registry). Only the members the program uses.
namespace GeoAPI.Geometries
{
    /// <summary>A collection whose parts are line strings.</summary>
    public interface IMultiLineString : IGeometryCollection
    {
    }
}
