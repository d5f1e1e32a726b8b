/*
 * Attribute in EnumUtility carrying one settable object, gValue.
 */
using System;

namespace EnumUtility
{
    public class EnumElementAttribute : Attribute
    {
        public object gValue { get; set; }
    }
}
