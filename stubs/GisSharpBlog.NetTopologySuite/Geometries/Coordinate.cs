// Stand-in for the old NetTopologySuite's Coordinate (GisSharpBlog.NetTopologySuite.Geometries),
// which no registry serves. A plain serializable (x, y) value that compares by value.
using System;
using GeoAPI.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    /// <summary>
    /// A planar position. Immutable; Equals and GetHashCode use X and Y only, so two coordinates
    /// with the same values are equal (List.Contains, IndexOf and dictionary keys rely on this).
    /// </summary>
    [Serializable]
    public sealed class Coordinate : ICoordinate
    {
        private readonly double x;
        private readonly double y;

        public Coordinate(double x, double y)
        {
            this.x = x;
            this.y = y;
        }

        public double X { get { return x; } }

        public double Y { get { return y; } }

        public bool Equals2D(ICoordinate other)
        {
            return other != null && x == other.X && y == other.Y;
        }

        /// <summary>Equal to any ICoordinate with the same X and Y.</summary>
        public override bool Equals(object obj)
        {
            return Equals2D(obj as ICoordinate);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                return (x.GetHashCode() * 397) ^ y.GetHashCode();
            }
        }
    }
}
