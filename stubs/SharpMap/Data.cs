// Stand-in for SharpMap.Data of the SharpMap map renderer (outside library not served by any
// registry): a DataSet of feature tables whose rows carry a geometry beside their attributes.
using System;
using System.Data;

namespace SharpMap.Data
{
    /// <summary>Result of a provider query: one FeatureDataTable per query.</summary>
    public class FeatureDataSet : DataSet
    {
    }

    /// <summary>Attribute table of features. Column lookup by name is case-insensitive (DataTable's own rule).</summary>
    public class FeatureDataTable : DataTable
    {
        public FeatureDataTable()
        {
        }

        public FeatureDataTable(string tableName) : base(tableName)
        {
        }

        public new FeatureDataRow NewRow()
        {
            return (FeatureDataRow)base.NewRow();
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new FeatureDataRow(builder);
        }

        protected override Type GetRowType()
        {
            return typeof(FeatureDataRow);
        }

        protected override DataTable CreateInstance()
        {
            return new FeatureDataTable();
        }
    }

    /// <summary>A feature: its attributes (the row's columns) and its geometry.</summary>
    public class FeatureDataRow : DataRow
    {
        protected internal FeatureDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        /// <summary>The feature's geometry as read from the shapefile (may be null for a null shape).</summary>
        public NetTopologySuite.Geometries.Geometry Geometry { get; set; }
    }
}
