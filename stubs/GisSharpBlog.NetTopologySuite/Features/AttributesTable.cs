// Stand-in for the old NetTopologySuite's AttributesTable (GisSharpBlog.NetTopologySuite.Features),
// which no registry serves. Named attribute values of a feature, in the order they were added.
using System;
using System.Collections.Generic;

namespace GisSharpBlog.NetTopologySuite.Features
{
    /// <summary>Attribute names and values of one feature, kept in the order added.</summary>
    public class AttributesTable
    {
        private readonly List<KeyValuePair<string, object>> attributes = new List<KeyValuePair<string, object>>();

        public AttributesTable()
        {
        }

        /// <summary>Adds an attribute. Throws ArgumentException when the name is already there.</summary>
        public void AddAttribute(string attributeName, object attributeValue)
        {
            if (attributeName == null)
                throw new ArgumentNullException("attributeName");
            foreach (KeyValuePair<string, object> a in attributes)
                if (a.Key == attributeName)
                    throw new ArgumentException("Attribute " + attributeName + " already exists.", "attributeName");
            attributes.Add(new KeyValuePair<string, object>(attributeName, attributeValue));
        }

        /// <summary>The attributes in the order added (used by the shapefile writer).</summary>
        internal IList<KeyValuePair<string, object>> Items
        {
            get { return attributes; }
        }
    }
}
