// Stand-in for GeoAPI's ICoordinate (the outside GeoAPI library is not served by any registry).
// Only the members the program uses. Implementations compare by value: two coordinates with the
// same X and Y are Equal and have the same hash code, so Contains, IndexOf and dictionary keys work
// on the values, not on the instances.
namespace GeoAPI.Geometries
{
    /// <summary>A planar position (x, y), compared by value.</summary>
    public interface ICoordinate
    {
        double X { get; }
        double Y { get; }

        /// <summary>True when X and Y are exactly equal to those of <paramref name="other"/>.</summary>
        bool Equals2D(ICoordinate other);
    }
}
