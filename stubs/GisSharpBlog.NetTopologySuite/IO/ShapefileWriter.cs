// Stand-in for the old NetTopologySuite's ShapefileWriter (GisSharpBlog.NetTopologySuite.IO),
// which no registry serves. Writes the geometries to .shp and .shx with NetTopologySuite.IO.Esri.
// Shapefile's shp writers. No .dbf is written (as the program expects: it deletes and moves only
// the .shp and .shx).
using System;
using System.Collections.Generic;
using System.IO;
using GeoAPI.Geometries;
using Esri = global::NetTopologySuite.IO.Esri;
using NtsGeom = global::NetTopologySuite.Geometries;

namespace GisSharpBlog.NetTopologySuite.IO
{
    /// <summary>Writes geometries (without attributes) to a shapefile.</summary>
    public class ShapefileWriter
    {
        public ShapefileWriter()
        {
        }

        /// <summary>
        /// Writes fileName.shp and fileName.shx (a relative name is in the current working directory;
        /// a trailing .shp is allowed), replacing existing files. All geometries must be of one kind:
        /// points (Point file) or lines and multi-lines (PolyLine file).
        /// </summary>
        public void Write(string fileName, IGeometryCollection geometries)
        {
            if (geometries == null)
                throw new ArgumentNullException("geometries");

            string baseName = ShapefileFiles.BaseName(fileName);
            List<IGeometry> items = new List<IGeometry>(geometries.Geometries);
            Esri.ShapeType type = ShapefileFiles.ShapeTypeOf(items);

            using (FileStream shp = new FileStream(baseName + ".shp", FileMode.Create, FileAccess.ReadWrite))
            using (FileStream shx = new FileStream(baseName + ".shx", FileMode.Create, FileAccess.ReadWrite))
            {
                switch (type)
                {
                    case Esri.ShapeType.Point:
                        using (Esri.Shp.Writers.ShpPointWriter w = new Esri.Shp.Writers.ShpPointWriter(shp, shx, type))
                            foreach (IGeometry g in items)
                                w.Write(ShapefileFiles.ToNtsPoint(g));
                        break;
                    case Esri.ShapeType.PolyLine:
                        using (Esri.Shp.Writers.ShpPolyLineWriter w = new Esri.Shp.Writers.ShpPolyLineWriter(shp, shx, type))
                            foreach (IGeometry g in items)
                                w.Write(ShapefileFiles.ToNtsMultiLineString(g));
                        break;
                    default:
                        throw new NotSupportedException("Shape type not supported: " + type);
                }
            }
        }
    }
}
