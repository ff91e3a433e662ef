using System;

namespace SelsaRio.Logic
{
    /// <summary>
    /// Type checks used when a message is written out as JSON.
    /// </summary>
    public static class Tool
    {
        /// <summary>True for the integral and floating-point number types.</summary>
        public static bool IsNumeric(Type type)
        {
            switch (Type.GetTypeCode(type))
            {
                case TypeCode.Byte: case TypeCode.SByte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    return true;
                default:
                    return false;
            }
        }
    }
}
