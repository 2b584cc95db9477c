// Stand-in for the old NetTopologySuite's ShapefileReader (GisSharpBlog.NetTopologySuite.IO),
// which no registry serves. Reads the geometries of a .shp file with NetTopologySuite.IO.Esri.
// Shapefile (the .dbf is not needed and not read).
using System;
using System.Collections.Generic;
using System.IO;
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;
using Esri = global::NetTopologySuite.IO.Esri;

namespace GisSharpBlog.NetTopologySuite.IO
{
    /// <summary>Reads all records of a shapefile as geometries.</summary>
    public class ShapefileReader
    {
        private readonly string shpPath;

        /// <param name="filename">the .shp file (a name without the extension works too)</param>
        public ShapefileReader(string filename)
        {
            string baseName = ShapefileFiles.BaseName(filename);
            shpPath = File.Exists(filename) ? filename : baseName + ".shp";
        }

        /// <summary>
        /// All records of a polyline file in file order, as a GeometryCollection of MultiLineStrings
        /// (the polyline reader returns one even for a single part). Other shape types are not
        /// supported.
        /// </summary>
        public IGeometryCollection ReadAll()
        {
            List<IGeometry> records = new List<IGeometry>();
            using (FileStream shp = new FileStream(shpPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (Esri.Shp.Readers.ShpReader reader = Esri.Shp.Shp.OpenRead(shp, new Esri.Shapefiles.Readers.ShapefileReaderOptions()))
            {
                if (Esri.ShapeTypeExtensions.IsPolygon(reader.ShapeType))
                    throw new NotSupportedException("Polygon shapefiles are not supported by this stand-in: " + shpPath);

                while (reader.Read())
                    records.Add(Nts.FromNts(reader.Geometry));
            }
            return new GeometryCollection(records.ToArray());
        }
    }
}
