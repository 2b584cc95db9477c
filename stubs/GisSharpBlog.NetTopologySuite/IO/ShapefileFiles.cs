// Part of the stand-in for the old NetTopologySuite's shapefile classes (GisSharpBlog.
// NetTopologySuite.IO): file names and shape types shared by the reader and the writers, and the
// conversion of stand-in geometries to the NTS 2.6 shapes that NetTopologySuite.IO.Esri.Shapefile
// writes.
using System;
using System.Collections.Generic;
using GeoAPI.Geometries;
using GisSharpBlog.NetTopologySuite.Geometries;
using Esri = global::NetTopologySuite.IO.Esri;
using NtsGeom = global::NetTopologySuite.Geometries;

namespace GisSharpBlog.NetTopologySuite.IO
{
    internal static class ShapefileFiles
    {
        /// <summary>
        /// The name without a trailing .shp, .shx or .dbf (any case). Nothing else is cut off, so a
        /// layer name with spaces or dots ("hlavni 12", "trasa 1.5") stays whole. A relative name
        /// resolves against the current working directory.
        /// </summary>
        internal static string BaseName(string fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");
            string lower = fileName.ToLowerInvariant();
            if (lower.EndsWith(".shp") || lower.EndsWith(".shx") || lower.EndsWith(".dbf"))
                return fileName.Substring(0, fileName.Length - 4);
            return fileName;
        }

        /// <summary>The shapefile type for these geometries (all of one kind: points, or lines and multi-lines).</summary>
        internal static Esri.ShapeType ShapeTypeOf(IList<IGeometry> geometries)
        {
            Esri.ShapeType? type = null;
            foreach (IGeometry g in geometries)
            {
                Esri.ShapeType t = ShapeTypeOf(g);
                if (type.HasValue && type.Value != t)
                    throw new ArgumentException("A shapefile holds one kind of shape; found both " + type.Value + " and " + t + ".");
                type = t;
            }
            // An empty collection is written as an empty polyline file.
            return type ?? Esri.ShapeType.PolyLine;
        }

        private static Esri.ShapeType ShapeTypeOf(IGeometry g)
        {
            if (g == null)
                throw new ArgumentException("A geometry to write is null.");
            if (g is IPoint)
                return Esri.ShapeType.Point;
            if (g is ILineString || g is IMultiLineString)
                return Esri.ShapeType.PolyLine;
            throw new NotSupportedException("Cannot write this geometry to a shapefile: " + g.GetType().FullName);
        }

        internal static NtsGeom.Point ToNtsPoint(IGeometry g)
        {
            return (NtsGeom.Point)Nts.ToNts(g);
        }

        /// <summary>A line or a multi-line as an NTS MultiLineString (a single line becomes one part).</summary>
        internal static NtsGeom.MultiLineString ToNtsMultiLineString(IGeometry g)
        {
            NtsGeom.Geometry n = Nts.ToNts(g);
            NtsGeom.LineString line = n as NtsGeom.LineString;
            if (line != null)
                return Nts.Factory.CreateMultiLineString(new NtsGeom.LineString[] { line });
            return (NtsGeom.MultiLineString)n;
        }

        /// <summary>The geometry as the NTS shape that a shapefile of the given type takes.</summary>
        internal static NtsGeom.Geometry ToNtsShape(IGeometry g, Esri.ShapeType type)
        {
            switch (type)
            {
                case Esri.ShapeType.Point:
                    return ToNtsPoint(g);
                case Esri.ShapeType.PolyLine:
                    return ToNtsMultiLineString(g);
                default:
                    throw new NotSupportedException("Shape type not supported: " + type);
            }
        }
    }
}
