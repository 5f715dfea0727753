// Stand-in for the Small Basic runtime library: Primitive, the one value type of a Small Basic
// program. It holds a text, an exact number or an array, written from this program's calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Microsoft.SmallBasic.Library
{
#pragma warning disable 660, 661 // == compares values the Small Basic way; Equals is never called.
    public struct Primitive
    {
        private readonly string text;
        private readonly decimal? number;
        private readonly Dictionary<string, Primitive> items;

        internal Primitive(decimal number)
        {
            text = null;
            this.number = number;
            items = null;
        }

        private Primitive(string text, Dictionary<string, Primitive> items)
        {
            this.text = text;
            number = null;
            this.items = items;
        }

        public static implicit operator Primitive(string value) => new Primitive(value, null);

        public static implicit operator Primitive(int value) => new Primitive(value);

        public static implicit operator Primitive(double value) => new Primitive((decimal)value);

        /// <summary>The value as a number; text that is no number, the empty value included, is 0.</summary>
        internal decimal Number => TryNumber(out decimal value) ? value : 0;

        private bool IsEmpty => items != null ? items.Count == 0 : number == null && string.IsNullOrEmpty(text);

        /// <summary>An array, or text of the form "key=value;key=value;" read as one.</summary>
        private Dictionary<string, Primitive> Items => items ?? (text ?? "")
            .Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
            .Select(pair => pair.Split(new[] { '=' }, 2))
            .ToDictionary(pair => pair[0], pair => (Primitive)(pair.Length > 1 ? pair[1] : ""));

        private bool TryNumber(out decimal value)
        {
            value = number ?? 0;
            return number != null
                || text != null && decimal.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        private static Primitive Boolean(bool value) => value ? "True" : "False";

        public override string ToString()
        {
            if (number != null)
            {
                return number.Value.ToString("0.############################", CultureInfo.InvariantCulture);
            }
            return items != null ? string.Concat(items.Select(item => item.Key + "=" + item.Value.ToString() + ";")) : text ?? "";
        }

        public static Primitive operator +(Primitive left, Primitive right) =>
            left.TryNumber(out decimal a) && right.TryNumber(out decimal b) ? new Primitive(a + b) : left.ToString() + right.ToString();

        public static Primitive operator -(Primitive left, Primitive right) => new Primitive(left.Number - right.Number);

        public static Primitive operator -(Primitive value) => new Primitive(-value.Number);

        public static Primitive operator *(Primitive left, Primitive right) => new Primitive(left.Number * right.Number);

        /// <summary>Dividing by zero gives 0 instead of stopping the program.</summary>
        public static Primitive operator /(Primitive left, Primitive right) =>
            new Primitive(right.Number == 0 ? 0 : left.Number / right.Number);

        public static Primitive operator ==(Primitive left, Primitive right) =>
            Boolean(left.TryNumber(out decimal a) && right.TryNumber(out decimal b) ? a == b : left.ToString() == right.ToString());

        public static Primitive operator !=(Primitive left, Primitive right) => Boolean(!ConvertToBoolean(left == right));

        public static Primitive operator <(Primitive left, Primitive right) => Boolean(left.Number < right.Number);

        public static Primitive operator >(Primitive left, Primitive right) => Boolean(left.Number > right.Number);

        public static Primitive operator <=(Primitive left, Primitive right) => Boolean(left.Number <= right.Number);

        public static Primitive operator >=(Primitive left, Primitive right) => Boolean(left.Number >= right.Number);

        public static Primitive op_And(Primitive left, Primitive right) => Boolean(ConvertToBoolean(left) && ConvertToBoolean(right));

        public static bool ConvertToBoolean(Primitive value) =>
            string.Equals(value.ToString(), "True", StringComparison.OrdinalIgnoreCase);

        public static Primitive GetArrayValue(Primitive array, Primitive index)
        {
            array.Items.TryGetValue(index.ToString(), out Primitive value);
            return value;
        }

        /// <summary>Returns a new array with the entry set; an empty value removes it.</summary>
        public static Primitive SetArrayValue(Primitive value, Primitive array, Primitive index)
        {
            var copy = new Dictionary<string, Primitive>(array.Items);
            if (value.IsEmpty)
            {
                copy.Remove(index.ToString());
            }
            else
            {
                copy[index.ToString()] = value;
            }
            return new Primitive(null, copy);
        }
    }
}
