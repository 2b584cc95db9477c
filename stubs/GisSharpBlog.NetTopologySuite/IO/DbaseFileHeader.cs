// Stand-in for the old NetTopologySuite's DbaseFileHeader (GisSharpBlog.NetTopologySuite.IO), which
// no registry serves. Here it only carries the column list from ShapefileDataWriter.GetHeader to
// ShapefileDataWriter.Header; the .dbf itself is written by NetTopologySuite.IO.Esri.Shapefile.
using System.Collections.Generic;

namespace GisSharpBlog.NetTopologySuite.IO
{
    /// <summary>The columns of a .dbf attribute table (made by ShapefileDataWriter.GetHeader).</summary>
    public class DbaseFileHeader
    {
        /// <summary>Longest text column a .dbf can hold.</summary>
        internal const int MaxCharacterLength = 254;

        private readonly List<DbaseField> fields = new List<DbaseField>();

        internal DbaseFileHeader()
        {
        }

        internal IList<DbaseField> Fields
        {
            get { return fields; }
        }
    }

    /// <summary>One text column, by its name.</summary>
    internal sealed class DbaseField
    {
        internal DbaseField(string name)
        {
            Name = name;
        }

        internal string Name { get; private set; }
    }
}
