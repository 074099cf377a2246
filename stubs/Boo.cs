// Stand-in for the Boo.Lang runtime library: the RuntimeServices helpers that compiled UnityScript calls for "+" on strings and for "==" on untyped values.
using System;

// The game's scripts import Boo.Lang but use no type from it; the namespace exists through
// Boo.Lang.Runtime below, which is enough for "using Boo.Lang;" to resolve.
namespace Boo.Lang.Runtime
{
    /// <summary>
    /// Operators that UnityScript leaves to the runtime when the operand types are not both known.
    /// </summary>
    public static class RuntimeServices
    {
        /// <summary>String + string: plain concatenation; a null side counts as empty.</summary>
        public static string op_Addition(string lhs, string rhs)
        {
            return string.Concat(lhs, rhs);
        }

        /// <summary>String + any value: the value's text is appended, as in string + object.</summary>
        public static string op_Addition(string lhs, object rhs)
        {
            return string.Concat(lhs, rhs);
        }

        /// <summary>Any value + string: the value's text comes first, as in object + string.</summary>
        public static string op_Addition(object lhs, string rhs)
        {
            return string.Concat(lhs, rhs);
        }

        /// <summary>
        /// Value equality: two nulls are equal, null equals nothing else, two numbers of any
        /// primitive numeric types are compared by value after conversion (1 == 1.0, 3L == 3),
        /// and anything else uses Equals.
        /// </summary>
        public static bool EqualityOperator(object lhs, object rhs)
        {
            if (ReferenceEquals(lhs, rhs))
                return true;
            if (lhs == null || rhs == null)
                return false;
            if (IsNumeric(lhs) && IsNumeric(rhs))
                return NumericEquals(lhs, rhs);
            return lhs.Equals(rhs);
        }

        private static bool IsNumeric(object value)
        {
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    return !value.GetType().IsEnum;
                default:
                    return false;
            }
        }

        private static bool IsFloating(object value)
        {
            TypeCode code = Type.GetTypeCode(value.GetType());
            return code == TypeCode.Single || code == TypeCode.Double;
        }

        private static bool NumericEquals(object lhs, object rhs)
        {
            if (IsFloating(lhs) || IsFloating(rhs))
            {
                double a = Convert.ToDouble(lhs);
                double b = Convert.ToDouble(rhs);
                return a == b;
            }
            // Every integral type and decimal fits in decimal exactly, so no value is rounded.
            return Convert.ToDecimal(lhs) == Convert.ToDecimal(rhs);
        }
    }
}
