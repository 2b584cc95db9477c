// Stand-in for the old NetTopologySuite's Feature (GisSharpBlog.NetTopologySuite.Features), which
// no registry serves. A geometry with its attributes, as ShapefileDataWriter writes it.
using GeoAPI.Geometries;

namespace GisSharpBlog.NetTopologySuite.Features
{
    /// <summary>A geometry and its attribute table.</summary>
    public class Feature
    {
        private readonly IGeometry geometry;
        private readonly AttributesTable attributes;

        public Feature(IGeometry geometry, AttributesTable attributes)
        {
            this.geometry = geometry;
            this.attributes = attributes;
        }

        internal IGeometry Geometry
        {
            get { return geometry; }
        }

        internal AttributesTable Attributes
        {
            get { return attributes; }
        }
    }
}
