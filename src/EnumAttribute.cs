/*
 * Attribute in EnumUtility, applied with a value type and a default value.
 */
using System;

namespace EnumUtility
{
    public class EnumAttribute : Attribute
    {
        public EnumAttribute(Type valueType, object defaultValue)
        {
        }
    }
}
