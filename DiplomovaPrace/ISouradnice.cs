/*
 * Lets a caller fetch the positions of a whole set as points.
 */
using GeoAPI.Geometries;

namespace DiplomovaPrace
{
    public interface ISouradnice
    {
        IPoint[] DejBody();
    }
}
