// Stand-in for SharpMap.Layers of the SharpMap map renderer (outside library not served by any
// registry): a vector layer (lines and points drawn with its style) and a label layer (texts
// from an attribute column), both fed by a provider such as ShapeFile.
using System;
using System.Collections.Generic;
using System.Drawing;
using NetTopologySuite.Geometries;
using SharpMap.Data;
using SharpMap.Data.Providers;
using SharpMap.Geometries;
using SharpMap.Styles;
using NtsPoint = NetTopologySuite.Geometries.Point;

namespace SharpMap.Layers
{
    /// <summary>A layer of the map. Layers are compared by reference.</summary>
    public interface ILayer
    {
        string LayerName { get; set; }

        bool Enabled { get; set; }

        /// <summary>Bounding box of the layer's data, or null when it has none.</summary>
        BoundingBox Envelope { get; }

        /// <summary>Draws the layer onto g for the map's current view.</summary>
        void Render(Graphics g, Map map);
    }

    /// <summary>Common part of the layers: name and visibility.</summary>
    public abstract class Layer : ILayer
    {
        protected Layer(string layerName)
        {
            LayerName = layerName;
            Enabled = true;
        }

        public string LayerName { get; set; }

        public bool Enabled { get; set; }

        public abstract BoundingBox Envelope { get; }

        public abstract void Render(Graphics g, Map map);

        /// <summary>The view box grown by the given number of pixels on each side.</summary>
        internal static BoundingBox Grow(Map map, double pixels)
        {
            BoundingBox v = map.Envelope;
            double d = pixels * map.PixelSize;
            return new BoundingBox(v.MinX - d, v.MinY - d, v.MaxX + d, v.MaxY + d);
        }
    }

    /// <summary>Draws a provider's lines with Style.Line and its points as filled marks in the line colour.</summary>
    public class VectorLayer : Layer
    {
        public VectorLayer(string layerName) : base(layerName)
        {
            Style = new VectorStyle();
        }

        public IProvider DataSource { get; set; }

        public VectorStyle Style { get; set; }

        public override BoundingBox Envelope
        {
            get { return DataSource == null ? null : DataSource.GetExtents(); }
        }

        public override void Render(Graphics g, Map map)
        {
            if (DataSource == null || Style == null || !Style.Enabled)
                return;
            Pen pen = Style.Line ?? Pens.Black;
            float size = Style.PointSize > 0 ? Style.PointSize : 8;

            FeatureDataTable features = DataSource.GetFeatures(Grow(map, size + pen.Width));
            using (Brush pointBrush = new SolidBrush(pen.Color))
            {
                foreach (FeatureDataRow row in features.Rows)
                    if (row.Geometry != null)
                        Draw(g, map, row.Geometry, pen, pointBrush, size);
            }
        }

        private static void Draw(Graphics g, Map map, Geometry geometry, Pen pen, Brush pointBrush, float size)
        {
            if (geometry is NtsPoint)
            {
                PointF p = map.ToImage(geometry.Coordinate.X, geometry.Coordinate.Y);
                if (Math.Abs(p.X) < 1e6 && Math.Abs(p.Y) < 1e6)
                    g.FillEllipse(pointBrush, p.X - size / 2, p.Y - size / 2, size, size);
            }
            else if (geometry is LineString)
            {
                // LinearRing (a polygon ring) is a LineString too: drawn as its outline.
                DrawLine(g, map, ((LineString)geometry).Coordinates, pen);
            }
            else if (geometry is Polygon)
            {
                Polygon polygon = (Polygon)geometry;
                DrawLine(g, map, polygon.ExteriorRing.Coordinates, pen);
                foreach (LineString hole in polygon.InteriorRings)
                    DrawLine(g, map, hole.Coordinates, pen);
            }
            else if (geometry is GeometryCollection)
            {
                // MultiLineString, MultiPoint, MultiPolygon: each part.
                for (int i = 0; i < geometry.NumGeometries; i++)
                    Draw(g, map, geometry.GetGeometryN(i), pen, pointBrush, size);
            }
        }

        /// <summary>Draws a polyline, cut to the image (plus a margin) so that far-off vertices stay drawable.</summary>
        private static void DrawLine(Graphics g, Map map, Coordinate[] coordinates, Pen pen)
        {
            if (coordinates.Length < 2)
                return;
            double margin = 50 + pen.Width;
            double minX = -margin, minY = -margin;
            double maxX = map.Size.Width + margin, maxY = map.Size.Height + margin;

            List<PointF> run = new List<PointF>();
            double ax, ay, bx, by;
            map.ToImage(coordinates[0].X, coordinates[0].Y, out ax, out ay);
            for (int i = 1; i < coordinates.Length; i++)
            {
                map.ToImage(coordinates[i].X, coordinates[i].Y, out bx, out by);
                double t0, t1;
                if (Clip(ax, ay, bx, by, minX, minY, maxX, maxY, out t0, out t1))
                {
                    if (t0 > 0)
                        Flush(g, pen, run);
                    if (run.Count == 0)
                        run.Add(new PointF((float)(ax + t0 * (bx - ax)), (float)(ay + t0 * (by - ay))));
                    run.Add(new PointF((float)(ax + t1 * (bx - ax)), (float)(ay + t1 * (by - ay))));
                    if (t1 < 1)
                        Flush(g, pen, run);
                }
                else
                {
                    Flush(g, pen, run);
                }
                ax = bx;
                ay = by;
            }
            Flush(g, pen, run);
        }

        private static void Flush(Graphics g, Pen pen, List<PointF> run)
        {
            if (run.Count >= 2)
                g.DrawLines(pen, run.ToArray());
            run.Clear();
        }

        /// <summary>Liang-Barsky: the part [t0, t1] of segment a-b inside the box; false when none.</summary>
        private static bool Clip(double ax, double ay, double bx, double by,
                                 double minX, double minY, double maxX, double maxY, out double t0, out double t1)
        {
            t0 = 0;
            t1 = 1;
            double dx = bx - ax, dy = by - ay;
            double[] p = { -dx, dx, -dy, dy };
            double[] q = { ax - minX, maxX - ax, ay - minY, maxY - ay };
            for (int i = 0; i < 4; i++)
            {
                if (p[i] == 0)
                {
                    if (q[i] < 0)
                        return false;
                    continue;
                }
                double r = q[i] / p[i];
                if (p[i] < 0)
                {
                    if (r > t1) return false;
                    if (r > t0) t0 = r;
                }
                else
                {
                    if (r < t0) return false;
                    if (r < t1) t1 = r;
                }
            }
            return true;
        }
    }

    /// <summary>Draws, for each feature, the text of its LabelColumn attribute (column name matched case-insensitively).</summary>
    public class LabelLayer : Layer
    {
        public LabelLayer(string layerName) : base(layerName)
        {
            Style = new LabelStyle();
        }

        public IProvider DataSource { get; set; }

        /// <summary>Attribute column holding the label text.</summary>
        public string LabelColumn { get; set; }

        public LabelStyle Style { get; set; }

        public override BoundingBox Envelope
        {
            get { return DataSource == null ? null : DataSource.GetExtents(); }
        }

        public override void Render(Graphics g, Map map)
        {
            if (DataSource == null || Style == null || string.IsNullOrEmpty(LabelColumn))
                return;

            // Labels reach beyond their anchor, so features a little outside the view count too.
            FeatureDataTable features = DataSource.GetFeatures(Grow(map, 300));
            // DataTable finds a column by name ignoring case ("popisek" finds "Popisek").
            if (!features.Columns.Contains(LabelColumn))
                return;
            int column = features.Columns[LabelColumn].Ordinal;

            Font font = Style.Font ?? SystemFonts.DefaultFont;
            using (Brush textBrush = new SolidBrush(Style.ForeColor))
            {
                foreach (FeatureDataRow row in features.Rows)
                {
                    object value = row[column];
                    string text = value == null || value == DBNull.Value ? null : Convert.ToString(value).Trim();
                    if (string.IsNullOrEmpty(text) || row.Geometry == null || row.Geometry.IsEmpty)
                        continue;

                    Coordinate anchor = Anchor(row.Geometry);
                    if (anchor == null)
                        continue;
                    PointF p = map.ToImage(anchor.X, anchor.Y);
                    SizeF size = g.MeasureString(text, font);

                    float x = p.X + Style.Offset.X;
                    float y = p.Y + Style.Offset.Y;
                    if (Style.HorizontalAlignment == LabelStyle.HorizontalAlignmentEnum.Center)
                        x -= size.Width / 2;
                    if (Style.VerticalAlignment == LabelStyle.VerticalAlignmentEnum.Bottom)
                        y -= size.Height;

                    if (x > map.Size.Width || y > map.Size.Height || x + size.Width < 0 || y + size.Height < 0)
                        continue;

                    if (Style.BackColor != null)
                        g.FillRectangle(Style.BackColor, x, y, size.Width, size.Height);
                    g.DrawString(text, font, textBrush, x, y);
                }
            }
        }

        /// <summary>Where a feature's label goes: a point itself, the middle (by length) of a line, else the centre.</summary>
        private static Coordinate Anchor(Geometry geometry)
        {
            if (geometry is NtsPoint)
                return geometry.Coordinate;
            if (geometry is LineString || geometry is MultiLineString)
            {
                double half = geometry.Length / 2;
                double walked = 0;
                for (int i = 0; i < geometry.NumGeometries; i++)
                {
                    Coordinate[] c = geometry.GetGeometryN(i).Coordinates;
                    for (int j = 1; j < c.Length; j++)
                    {
                        double d = c[j - 1].Distance(c[j]);
                        if (d > 0 && walked + d >= half)
                        {
                            double t = (half - walked) / d;
                            return new Coordinate(c[j - 1].X + t * (c[j].X - c[j - 1].X), c[j - 1].Y + t * (c[j].Y - c[j - 1].Y));
                        }
                        walked += d;
                    }
                }
                return geometry.Coordinate;
            }
            if (geometry is Polygon || geometry is MultiPolygon)
                return geometry.InteriorPoint.Coordinate;
            return geometry.Centroid.Coordinate;
        }
    }
}
