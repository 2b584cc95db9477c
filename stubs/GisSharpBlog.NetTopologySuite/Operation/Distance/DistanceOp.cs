// Stand-in for the old NetTopologySuite's DistanceOp (GisSharpBlog.NetTopologySuite.Operation.
// Distance), which no registry serves. Hands the work on to NTS 2.6's Operation.Distance.DistanceOp.
using System;
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;

namespace GisSharpBlog.NetTopologySuite.Operation.Distance
{
    /// <summary>The smallest distance between two geometries and the points where it is reached.</summary>
    public class DistanceOp
    {
        private readonly global::NetTopologySuite.Operation.Distance.DistanceOp nts;

        public DistanceOp(IGeometry g0, IGeometry g1)
        {
            if (g0 == null)
                throw new ArgumentNullException("g0");
            if (g1 == null)
                throw new ArgumentNullException("g1");
            nts = new global::NetTopologySuite.Operation.Distance.DistanceOp(Nts.ToNts(g0), Nts.ToNts(g1));
        }

        /// <summary>The smallest distance, in coordinate units.</summary>
        public double Distance()
        {
            return nts.Distance();
        }

        /// <summary>
        /// Two new coordinates: [0] the nearest point on the first geometry, [1] the nearest point on
        /// the second. Where the nearest point is a vertex, it has that vertex's exact X and Y.
        /// </summary>
        public ICoordinate[] ClosestPoints()
        {
            return Nts.FromNts(nts.NearestPoints());
        }
    }
}
