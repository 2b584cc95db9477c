// Stand-in for the old NetTopologySuite's ShapefileDataWriter (GisSharpBlog.NetTopologySuite.IO),
// which no registry serves. Writes features (geometry and attributes) to .shp, .shx and .dbf with
// NetTopologySuite.IO.Esri.Shapefile.
using System;
using System.Collections;
using System.Collections.Generic;
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Features;
using Esri = global::NetTopologySuite.IO.Esri;
using NtsFeatures = global::NetTopologySuite.Features;

namespace GisSharpBlog.NetTopologySuite.IO
{
    /// <summary>Writes features with their attributes to a shapefile.</summary>
    public class ShapefileDataWriter
    {
        private readonly string baseName;

        /// <param name="fileName">
        /// the shapefile name; a relative one is in the current working directory. A trailing .shp
        /// is allowed; otherwise the name is taken whole (it may hold spaces or dots).
        /// </param>
        public ShapefileDataWriter(string fileName)
        {
            baseName = ShapefileFiles.BaseName(fileName);
        }

        /// <summary>The attribute columns to write; when null, Write takes them from the first feature.</summary>
        public DbaseFileHeader Header { get; set; }

        /// <summary>
        /// Text columns (254 characters) for the attributes of <paramref name="feature"/>, in their
        /// order (the program writes only text). <paramref name="count"/> is not used: Write counts
        /// the features.
        /// </summary>
        public static DbaseFileHeader GetHeader(Feature feature, int count)
        {
            if (feature == null)
                throw new ArgumentNullException("feature");
            DbaseFileHeader header = new DbaseFileHeader();
            if (feature.Attributes != null)
                foreach (KeyValuePair<string, object> a in feature.Attributes.Items)
                    header.Fields.Add(new DbaseField(a.Key));
            return header;
        }

        /// <summary>
        /// Writes the features (Feature objects, geometries all of one kind) to name.shp, name.shx
        /// and name.dbf, replacing existing files.
        /// </summary>
        public void Write(IList featureCollection)
        {
            if (featureCollection == null)
                throw new ArgumentNullException("featureCollection");
            if (featureCollection.Count == 0)
                throw new ArgumentException("There is no feature to write.", "featureCollection");

            List<Feature> features = new List<Feature>(featureCollection.Count);
            List<IGeometry> geometries = new List<IGeometry>(featureCollection.Count);
            foreach (object o in featureCollection)
            {
                Feature f = o as Feature;
                if (f == null)
                    throw new ArgumentException("Every item must be a GisSharpBlog.NetTopologySuite.Features.Feature.", "featureCollection");
                features.Add(f);
                geometries.Add(f.Geometry);
            }

            DbaseFileHeader header = Header ?? GetHeader(features[0], features.Count);
            Esri.ShapeType type = ShapefileFiles.ShapeTypeOf(geometries);

            Esri.Shapefiles.Writers.ShapefileWriterOptions options = new Esri.Shapefiles.Writers.ShapefileWriterOptions(type);
            foreach (DbaseField field in header.Fields)
                options.AddCharacterField(field.Name, DbaseFileHeader.MaxCharacterLength);

            using (Esri.Shapefiles.Writers.ShapefileWriter writer = Esri.Shapefile.OpenWrite(baseName + ".shp", options))
            {
                foreach (Feature f in features)
                {
                    NtsFeatures.AttributesTable table = new NtsFeatures.AttributesTable();
                    foreach (DbaseField field in header.Fields)
                        table.Add(field.Name, ColumnValue(f.Attributes, field));
                    writer.Write(new NtsFeatures.Feature(ShapefileFiles.ToNtsShape(f.Geometry, type), table));
                }
            }
            // The old library wrote only .shp, .shx and .dbf; the .cpg of the Esri writer is dropped so
            // that nothing else is left in the working directory.
            System.IO.File.Delete(baseName + ".cpg");
        }

        /// <summary>The feature's value for the column as text (null when missing).</summary>
        private static object ColumnValue(AttributesTable attributes, DbaseField field)
        {
            if (attributes == null)
                return null;
            foreach (KeyValuePair<string, object> a in attributes.Items)
            {
                if (a.Key != field.Name)
                    continue;
                if (a.Value == null)
                    return null;
                string s = Convert.ToString(a.Value, System.Globalization.CultureInfo.InvariantCulture);
                return s.Length > DbaseFileHeader.MaxCharacterLength ? s.Substring(0, DbaseFileHeader.MaxCharacterLength) : s;
            }
            return null;
        }
    }
}
