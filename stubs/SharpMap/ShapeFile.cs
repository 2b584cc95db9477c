// Stand-in for SharpMap.Data.Providers (IProvider, ShapeFile) of the SharpMap map renderer (outside
// library not served by any registry). Reads an ESRI shapefile (.shp, and .dbf when present)
// through NetTopologySuite.IO.Esri.Shapefile. The program rewrites its layer files between draws,
// so the files are read afresh into memory at every query (parsed again only when their bytes
// changed) and are never held open between calls. A missing or unreadable file gives no features.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using NetTopologySuite.IO.Esri.Dbf;
using NetTopologySuite.IO.Esri.Shapefiles.Readers;
using NetTopologySuite.IO.Esri.Shp;
using NetTopologySuite.IO.Esri.Shp.Readers;
using SharpMap.Geometries;
using NtsGeometry = NetTopologySuite.Geometries.Geometry;

namespace SharpMap.Data.Providers
{
    /// <summary>A source of features for a layer.</summary>
    public interface IProvider
    {
        void Open();

        void Close();

        /// <summary>Adds to ds a table with the features whose bounding boxes intersect box.</summary>
        void ExecuteIntersectionQuery(BoundingBox box, FeatureDataSet ds);

        /// <summary>The features whose bounding boxes intersect box (all features when box is null).</summary>
        FeatureDataTable GetFeatures(BoundingBox box);

        /// <summary>Bounding box of all features, or null when there are none.</summary>
        BoundingBox GetExtents();
    }

    /// <summary>Shapefile provider. Open and Close do nothing: no file is kept open.</summary>
    public class ShapeFile : IProvider
    {
        private readonly string _filename;

        // Last bytes read and the table parsed from them.
        private byte[] _shpBytes;
        private byte[] _dbfBytes;
        private FeatureDataTable _table;

        public ShapeFile(string filename)
        {
            _filename = filename;
        }

        public void Open()
        {
        }

        public void Close()
        {
        }

        public void ExecuteIntersectionQuery(BoundingBox box, FeatureDataSet ds)
        {
            FeatureDataTable result = GetFeatures(box);
            result.TableName = Path.GetFileNameWithoutExtension(_filename);
            // A DataSet needs distinct table names.
            string name = result.TableName;
            for (int i = 1; ds.Tables.Contains(result.TableName); i++)
                result.TableName = name + "_" + i;
            ds.Tables.Add(result);
        }

        public FeatureDataTable GetFeatures(BoundingBox box)
        {
            FeatureDataTable all = Load();
            FeatureDataTable result = new FeatureDataTable(all.TableName);
            foreach (System.Data.DataColumn c in all.Columns)
                result.Columns.Add(c.ColumnName, c.DataType);

            foreach (FeatureDataRow row in all.Rows)
            {
                if (box != null && !Intersects(row.Geometry, box))
                    continue;
                FeatureDataRow copy = result.NewRow();
                copy.ItemArray = row.ItemArray;
                copy.Geometry = row.Geometry;
                result.Rows.Add(copy);
            }
            return result;
        }

        public BoundingBox GetExtents()
        {
            BoundingBox box = null;
            foreach (FeatureDataRow row in Load().Rows)
            {
                if (row.Geometry == null || row.Geometry.IsEmpty)
                    continue;
                NetTopologySuite.Geometries.Envelope e = row.Geometry.EnvelopeInternal;
                BoundingBox b = new BoundingBox(e.MinX, e.MinY, e.MaxX, e.MaxY);
                box = box == null ? b : box.Join(b);
            }
            return box;
        }

        private static bool Intersects(NtsGeometry g, BoundingBox box)
        {
            if (g == null || g.IsEmpty)
                return false;
            NetTopologySuite.Geometries.Envelope e = g.EnvelopeInternal;
            return !(e.MinX > box.MaxX || e.MaxX < box.MinX || e.MinY > box.MaxY || e.MaxY < box.MinY);
        }

        /// <summary>Reads the files now; parses them again only if their contents changed.</summary>
        private FeatureDataTable Load()
        {
            try
            {
                byte[] shp = ReadAllBytes(_filename);
                string dbfPath = Path.ChangeExtension(_filename, ".dbf");
                byte[] dbf = File.Exists(dbfPath) ? ReadAllBytes(dbfPath) : null;

                if (_table != null && SameBytes(shp, _shpBytes) && SameBytes(dbf, _dbfBytes))
                    return _table;

                FeatureDataTable table = Parse(shp, dbf, ReadCodePage());
                _shpBytes = shp;
                _dbfBytes = dbf;
                _table = table;
                return table;
            }
            catch (Exception)
            {
                // Missing, half-written or unreadable file: this layer shows nothing this time.
                _table = null;
                _shpBytes = null;
                _dbfBytes = null;
                return new FeatureDataTable(Path.GetFileNameWithoutExtension(_filename));
            }
        }

        private static byte[] ReadAllBytes(string path)
        {
            // Shared access, closed at once: the program may replace the file right after.
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (MemoryStream ms = new MemoryStream())
            {
                fs.CopyTo(ms);
                return ms.ToArray();
            }
        }

        private static bool SameBytes(byte[] a, byte[] b)
        {
            if (a == null || b == null)
                return a == b;
            if (a.Length != b.Length)
                return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i])
                    return false;
            return true;
        }

        /// <summary>Encoding named by a .cpg file beside the shapefile, or null (then the .dbf header decides).</summary>
        private Encoding ReadCodePage()
        {
            try
            {
                string cpg = Path.ChangeExtension(_filename, ".cpg");
                if (!File.Exists(cpg))
                    return null;
                string text = File.ReadAllText(cpg).Trim();
                int codePage;
                if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out codePage))
                    return Encoding.GetEncoding(codePage);
                return Encoding.GetEncoding(text);
            }
            catch (Exception)
            {
                return null;
            }
        }

        private FeatureDataTable Parse(byte[] shp, byte[] dbf, Encoding encoding)
        {
            List<NtsGeometry> geometries = new List<NtsGeometry>();
            using (MemoryStream ms = new MemoryStream(shp))
            using (ShpReader reader = Shp.OpenRead(ms, new ShapefileReaderOptions()))
            {
                while (reader.Read())
                    geometries.Add(reader.Geometry);
            }

            FeatureDataTable table = new FeatureDataTable(Path.GetFileNameWithoutExtension(_filename));
            List<object[]> records = new List<object[]>();
            if (dbf != null)
            {
                try
                {
                    ReadDbf(dbf, encoding, table, records);
                }
                catch (Exception)
                {
                    // Without readable attributes the shapes still draw (labels are then empty).
                    table.Columns.Clear();
                    records.Clear();
                }
            }

            for (int i = 0; i < geometries.Count; i++)
            {
                FeatureDataRow row = table.NewRow();
                if (i < records.Count)
                    row.ItemArray = records[i];
                row.Geometry = geometries[i];
                table.Rows.Add(row);
            }
            return table;
        }

        private static void ReadDbf(byte[] dbf, Encoding encoding, FeatureDataTable table, List<object[]> records)
        {
            using (MemoryStream ms = new MemoryStream(dbf))
            using (DbfReader reader = new DbfReader(ms, encoding))
            {
                for (int i = 0; i < reader.Fields.Count; i++)
                    table.Columns.Add(reader.Fields[i].Name, typeof(object));

                bool deleted;
                while (reader.Read(out deleted))
                {
                    object[] values = new object[reader.Fields.Count];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = reader.Fields[i].Value ?? DBNull.Value;
                    records.Add(values);
                }
            }
        }
    }
}
