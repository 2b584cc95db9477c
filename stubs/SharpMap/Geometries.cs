// Stand-in for SharpMap.Geometries of the SharpMap map renderer (outside library not served by any
// registry). Only what this program uses: a map point and the box used for the view and extents.
using System;

namespace SharpMap.Geometries
{
    /// <summary>A point in map units. A plain class: compared by reference.</summary>
    public class Point
    {
        public Point(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; set; }

        public double Y { get; set; }
    }

    /// <summary>An axis-aligned box in map units (Y grows upward).</summary>
    public class BoundingBox
    {
        public BoundingBox(double minX, double minY, double maxX, double maxY)
        {
            MinX = Math.Min(minX, maxX);
            MinY = Math.Min(minY, maxY);
            MaxX = Math.Max(minX, maxX);
            MaxY = Math.Max(minY, maxY);
        }

        public double MinX { get; private set; }
        public double MinY { get; private set; }
        public double MaxX { get; private set; }
        public double MaxY { get; private set; }

        public double Width { get { return MaxX - MinX; } }
        public double Height { get { return MaxY - MinY; } }

        public Point GetCentroid()
        {
            return new Point((MinX + MaxX) / 2, (MinY + MaxY) / 2);
        }

        /// <summary>The smallest box holding this box and the other one (null is ignored).</summary>
        public BoundingBox Join(BoundingBox other)
        {
            if (other == null)
                return this;
            return new BoundingBox(Math.Min(MinX, other.MinX), Math.Min(MinY, other.MinY),
                                   Math.Max(MaxX, other.MaxX), Math.Max(MaxY, other.MaxY));
        }
    }
}
