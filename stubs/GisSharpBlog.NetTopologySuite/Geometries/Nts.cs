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

        /// <summary>A stand-in geometry (the only IGeometry implementation the program has) as NTS 2.6.</summary>
        internal static NtsGeom.Geometry ToNts(IGeometry g)
        {
            if (g == null)
                throw new ArgumentNullException("g");

            return ((Geometry)g).ToNts();
        }

        /// <summary>An NTS 2.6 line or multi-line (as the polyline reader returns them) as a stand-in geometry.</summary>
        internal static IGeometry FromNts(NtsGeom.Geometry g)
        {
            if (g == null)
                throw new ArgumentNullException("g");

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

            throw new NotSupportedException("Geometry type not supported by the stand-in: " + g.GeometryType);
        }
    }
}
