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
        /// Arrays and List&lt;T&gt; are checked through their element types. Every other generic
        /// type is refused. Types from this assembly pass, and outside it only primitives, enums,
        /// string, DateTime, decimal and Color are accepted.
        /// </summary>
        private static bool JePovolen(Type typ)
        {
            if (typ.IsArray)
                return JePovolen(typ.GetElementType());

            if (typ.IsGenericType)
            {
                if (typ.GetGenericTypeDefinition() != typeof(List<>))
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
                typ == typeof(decimal) || typ == typeof(System.Drawing.Color);
        }
    }
}
