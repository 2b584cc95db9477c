using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace DiplomovaPrace
{
    /// <summary>
    /// Allow-list for BinaryFormatter loads of the settings files. Any type it rejects aborts
    /// deserialization with a SerializationException.
    /// </summary>
    internal sealed class BezpecnyBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type typ = Type.GetType(typeName + ", " + assemblyName);
            if (typ == null || !JePovolen(typ))
                throw new SerializationException("Nepovolený typ: " + typeName);
            return typ;
        }

        /// <summary>
        /// Generic types a settings file holds: List&lt;T&gt;, and the containers of a collection
        /// point, a Dictionary&lt;K,V&gt; that is stored with its pairs and its default key comparer.
        /// </summary>
        private static readonly Type[] povoleneGenericke = { typeof(List<>), typeof(Dictionary<,>), typeof(KeyValuePair<,>),
            EqualityComparer<object>.Default.GetType().GetGenericTypeDefinition() };

        /// <summary>
        /// Arrays and the generic types above are checked through their element and argument
        /// types. Every other generic type is refused. Types from this assembly pass, and outside it
        /// only primitives, enums, string, DateTime, decimal, Color and the geometry Point that
        /// locates a collection point are accepted.
        /// </summary>
        private static bool JePovolen(Type typ)
        {
            if (typ.IsArray)
                return JePovolen(typ.GetElementType());

            if (typ.IsGenericType)
            {
                if (Array.IndexOf(povoleneGenericke, typ.GetGenericTypeDefinition()) == -1)
                    return false;
                foreach (Type argument in typ.GetGenericArguments())
                {
                    if (!JePovolen(argument))
                        return false;
                }
                return true;
            }

            if (typ.Assembly == typeof(BezpecnyBinder).Assembly)
                return true;

            return typ.IsPrimitive || typ.IsEnum || typ == typeof(string) || typ == typeof(DateTime) ||
                typ == typeof(decimal) || typ == typeof(System.Drawing.Color) ||
                typ == typeof(GisSharpBlog.NetTopologySuite.Geometries.Point);
        }
    }
}
