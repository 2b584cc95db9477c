// Stand-in for the old NetTopologySuite's GeometryCollection (GisSharpBlog.NetTopologySuite.
// Geometries), which no registry serves. Geometries returns the very array given to the
// constructor: Vykresleni casts it back to ILineString[] and assigns into it.
using System;
using System.Collections.Generic;
using GeoAPI.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    /// <summary>An ordered collection of geometries, kept in the caller's array.</summary>
    public class GeometryCollection : Geometry, IGeometryCollection
    {
        private readonly IGeometry[] geometries;

        /// <summary>
        /// Keeps the given array itself (no copy). An ILineString[] or IPoint[] passed here is
        /// returned by Geometries as that same array object.
        /// </summary>
        public GeometryCollection(IGeometry[] geometries)
        {
            if (geometries == null)
                throw new ArgumentNullException("geometries");
            this.geometries = geometries;
        }

        /// <summary>The array given to the constructor (same object).</summary>
        public IGeometry[] Geometries { get { return geometries; } }

        public int NumGeometries { get { return geometries.Length; } }

        public IGeometry GetGeometryN(int n)
        {
            return geometries[n];
        }

        /// <summary>The vertices of all parts, one part after the other.</summary>
        public override ICoordinate[] Coordinates
        {
            get
            {
                List<ICoordinate> all = new List<ICoordinate>();
                foreach (IGeometry g in geometries)
                    all.AddRange(g.Coordinates);
                return all.ToArray();
            }
        }

        /// <summary>The first vertex of the first non-empty part, or null.</summary>
        public override ICoordinate Coordinate
        {
            get
            {
                foreach (IGeometry g in geometries)
                {
                    ICoordinate c = g.Coordinate;
                    if (c != null)
                        return c;
                }
                return null;
            }
        }

        public override int NumPoints
        {
            get
            {
                int n = 0;
                foreach (IGeometry g in geometries)
                    n += g.NumPoints;
                return n;
            }
        }

        public override double Length
        {
            get
            {
                double sum = 0.0;
                foreach (IGeometry g in geometries)
                    sum += g.Length;
                return sum;
            }
        }

        internal override global::NetTopologySuite.Geometries.Geometry ToNts()
        {
            global::NetTopologySuite.Geometries.Geometry[] parts = new global::NetTopologySuite.Geometries.Geometry[geometries.Length];
            for (int i = 0; i < geometries.Length; i++)
                parts[i] = Nts.ToNts(geometries[i]);
            return Nts.Factory.CreateGeometryCollection(parts);
        }
    }
}
