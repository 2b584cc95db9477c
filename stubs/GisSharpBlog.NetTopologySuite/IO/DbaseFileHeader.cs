// Stand-in for the old NetTopologySuite's DbaseFileHeader (GisSharpBlog.NetTopologySuite.IO), which
// no registry serves. Here it only carries the column list from ShapefileDataWriter.GetHeader to
// ShapefileDataWriter.Header; the .dbf itself is written by NetTopologySuite.IO.Esri.Shapefile.
using System;
using System.Collections.Generic;

namespace GisSharpBlog.NetTopologySuite.IO
{
    /// <summary>The columns of a .dbf attribute table (made by ShapefileDataWriter.GetHeader).</summary>
    public class DbaseFileHeader
    {
        /// <summary>Longest text column a .dbf can hold.</summary>
        internal const int MaxCharacterLength = 254;

        private readonly List<DbaseField> fields = new List<DbaseField>();
        private readonly int numRecords;

        internal DbaseFileHeader(int numRecords)
        {
            this.numRecords = numRecords;
        }

        internal IList<DbaseField> Fields
        {
            get { return fields; }
        }

        internal int NumRecords
        {
            get { return numRecords; }
        }
    }

    /// <summary>One column: its name and the .NET type of its values.</summary>
    internal sealed class DbaseField
    {
        internal DbaseField(string name, Type type)
        {
            Name = name;
            Type = type;
        }

        internal string Name { get; private set; }

        /// <summary>string, int, long, double, bool or DateTime.</summary>
        internal Type Type { get; private set; }
    }
}
