// Stand-in for the old NetTopologySuite's RobustLineIntersector (GisSharpBlog.NetTopologySuite.
// Algorithm), which no registry serves. Hands the work on to NTS 2.6's RobustLineIntersector.
namespace GisSharpBlog.NetTopologySuite.Algorithm
{
    /// <summary>A robust segment intersector (NTS 2.6 RobustLineIntersector, floating precision).</summary>
    public class RobustLineIntersector : LineIntersector
    {
        private readonly global::NetTopologySuite.Algorithm.RobustLineIntersector nts =
            new global::NetTopologySuite.Algorithm.RobustLineIntersector();

        public RobustLineIntersector()
        {
        }

        internal override global::NetTopologySuite.Algorithm.LineIntersector Nts
        {
            get { return nts; }
        }
    }
}
