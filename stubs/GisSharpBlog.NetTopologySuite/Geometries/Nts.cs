// Part of the stand-in for the old NetTopologySuite: conversion between the stand-in geometries
// and NetTopologySuite 2.6 geometries, which do the real work.
using System;
using GeoAPI.Geometries;
using NtsGeom = global::NetTopologySuite.Geometries;

namespace GisSharpBlog.NetTopologySuite.Geometries
{
    internal static class Nts
    {
        /// <summary>The factory for all NTS 2.6 geometries made here (floating precision, SRID 0).</summary>
        internal static readonly NtsGeom.GeometryFactory Factory = new NtsGeom.GeometryFactory();

        internal static NtsGeom.Coordinate ToNts(ICoordinate c)
        {
            return new NtsGeom.Coordinate(c.X, c.Y);
        }

        internal static NtsGeom.Coordinate[] ToNts(ICoordinate[] cs)
        {
            NtsGeom.Coordinate[] r = new NtsGeom.Coordinate[cs.Length];
            for (int i = 0; i < cs.Length; i++)
                r[i] = ToNts(cs[i]);
            return r;
        }

        internal static Coordinate FromNts(NtsGeom.Coordinate c)
        {
            return new Coordinate(c.X, c.Y);
        }

        internal static ICoordinate[] FromNts(NtsGeom.Coordinate[] cs)
        {
            ICoordinate[] r = new ICoordinate[cs.Length];
            for (int i = 0; i < cs.Length; i++)
                r[i] = FromNts(cs[i]);
            return r;
        }

        /// <summary>Any IGeometry (a stand-in one, or another implementation of the interfaces) as NTS 2.6.</summary>
        internal static NtsGeom.Geometry ToNts(IGeometry g)
        {
            if (g == null)
                throw new ArgumentNullException("g");

            Geometry own = g as Geometry;
            if (own != null)
                return own.ToNts();

            if (g is IPoint)
                return Factory.CreatePoint(ToNts(g.Coordinate));
            if (g is ILineString)
                return Factory.CreateLineString(ToNts(g.Coordinates));
            if (g is IMultiLineString)
            {
                IGeometry[] parts = ((IMultiLineString)g).Geometries;
                NtsGeom.LineString[] lines = new NtsGeom.LineString[parts.Length];
                for (int i = 0; i < parts.Length; i++)
                    lines[i] = (NtsGeom.LineString)ToNts(parts[i]);
                return Factory.CreateMultiLineString(lines);
            }
            if (g is IGeometryCollection)
            {
                IGeometry[] parts = ((IGeometryCollection)g).Geometries;
                NtsGeom.Geometry[] geoms = new NtsGeom.Geometry[parts.Length];
                for (int i = 0; i < parts.Length; i++)
                    geoms[i] = ToNts(parts[i]);
                return Factory.CreateGeometryCollection(geoms);
            }

            throw new NotSupportedException("Geometry type not supported: " + g.GetType().FullName);
        }

        /// <summary>An NTS 2.6 geometry as a stand-in geometry (points, lines and collections of them).</summary>
        internal static IGeometry FromNts(NtsGeom.Geometry g)
        {
            if (g == null)
                throw new ArgumentNullException("g");

            NtsGeom.Point p = g as NtsGeom.Point;
            if (p != null)
                return new Point(p.X, p.Y);

            NtsGeom.LineString ls = g as NtsGeom.LineString;
            if (ls != null)
                return new LineString(FromNts(ls.Coordinates));

            NtsGeom.MultiLineString mls = g as NtsGeom.MultiLineString;
            if (mls != null)
            {
                ILineString[] lines = new ILineString[mls.NumGeometries];
                for (int i = 0; i < lines.Length; i++)
                    lines[i] = (ILineString)FromNts(mls.GetGeometryN(i));
                return new MultiLineString(lines);
            }

            NtsGeom.MultiPoint mp = g as NtsGeom.MultiPoint;
            if (mp != null)
            {
                GeoAPI.Geometries.IPoint[] points = new GeoAPI.Geometries.IPoint[mp.NumGeometries];
                for (int i = 0; i < points.Length; i++)
                    points[i] = (GeoAPI.Geometries.IPoint)FromNts(mp.GetGeometryN(i));
                return new MultiPoint(points);
            }

            NtsGeom.GeometryCollection gc = g as NtsGeom.GeometryCollection;
            if (gc != null && !(g is NtsGeom.MultiPolygon))
            {
                IGeometry[] parts = new IGeometry[gc.NumGeometries];
                for (int i = 0; i < parts.Length; i++)
                    parts[i] = FromNts(gc.GetGeometryN(i));
                return new GeometryCollection(parts);
            }

            throw new NotSupportedException("Geometry type not supported by the stand-in: " + g.GeometryType);
        }
    }
}
