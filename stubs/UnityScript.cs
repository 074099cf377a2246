// Stand-in for the UnityScript.Lang runtime library: its dynamic Array, the "length" extension on arrays, and the parseFloat builtin.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

namespace UnityScript.Lang
{
    /// <summary>
    /// UnityScript's growable array of untyped values.
    /// </summary>
    [Serializable]
    public class Array : IEnumerable
    {
        private readonly List<object> items = new List<object>();

        public Array() { }

        /// <summary>Number of values held.</summary>
        public int length
        {
            get { return items.Count; }
        }

        public object this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        /// <summary>Appends a value at the end.</summary>
        public void Add(object value)
        {
            items.Add(value);
        }

        /// <summary>Appends a value at the end and returns the new length.</summary>
        public int Push(object value)
        {
            items.Add(value);
            return items.Count;
        }

        /// <summary>Removes the value at index, shifting later values down.</summary>
        public void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        /// <summary>Removes every value.</summary>
        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>
    /// The members UnityScript adds to built-in types; "arr.length" compiles to get_length(arr).
    /// </summary>
    public static class Extensions
    {
        /// <summary>Number of elements of any .NET array (total over all dimensions).</summary>
        public static int get_length(System.Array array)
        {
            return array.Length;
        }
    }

    /// <summary>
    /// UnityScript's global functions.
    /// </summary>
    public static class UnityBuiltins
    {
        /// <summary>
        /// Reads the number at the start of the text, JavaScript style: leading white space is
        /// skipped, then an optional sign, digits with an optional "." fraction and an optional
        /// exponent are taken and the rest is ignored ("12.5 USD" gives 12.5, "-.5" gives -0.5).
        /// The dot is the decimal separator whatever the culture. Text with no number at its start
        /// (null, empty, "USD 5") gives 0: the game adds two prices, so an unreadable one counts as
        /// nothing instead of turning the sum into NaN.
        /// </summary>
        public static float parseFloat(string value)
        {
            if (value == null)
                return 0f;
            int i = 0;
            int n = value.Length;
            while (i < n && char.IsWhiteSpace(value[i]))
                i++;
            int start = i;
            if (i < n && (value[i] == '+' || value[i] == '-'))
                i++;
            if (string.CompareOrdinal(value, i, "Infinity", 0, 8) == 0)
                return value[start] == '-' ? float.NegativeInfinity : float.PositiveInfinity;
            int intDigits = 0;
            while (i < n && IsAsciiDigit(value[i]))
            {
                i++;
                intDigits++;
            }
            int fracDigits = 0;
            if (i < n && value[i] == '.')
            {
                int j = i + 1;
                while (j < n && IsAsciiDigit(value[j]))
                {
                    j++;
                    fracDigits++;
                }
                // A lone "." after digits ("5.") still ends the number there; it is just not part of it.
                if (fracDigits > 0 || intDigits > 0)
                    i = j;
            }
            if (intDigits == 0 && fracDigits == 0)
                return 0f;
            if (i < n && (value[i] == 'e' || value[i] == 'E'))
            {
                int j = i + 1;
                if (j < n && (value[j] == '+' || value[j] == '-'))
                    j++;
                int expDigits = 0;
                while (j < n && IsAsciiDigit(value[j]))
                {
                    j++;
                    expDigits++;
                }
                if (expDigits > 0)
                    i = j;
            }
            string number = value.Substring(start, i - start);
            if (number.EndsWith(".", StringComparison.Ordinal))
                number = number.Substring(0, number.Length - 1);
            return float.Parse(number, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        private static bool IsAsciiDigit(char c)
        {
            return c >= '0' && c <= '9';
        }
    }
}
