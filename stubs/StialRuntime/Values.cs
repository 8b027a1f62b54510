// Stand-in for the maker's StialRuntime rule engine (not available): values, symbols and the
// value operations of the plain rule language.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace StialRuntime
{
    /// <summary>
    /// Codes 0..29 follow the debugger's type names ("invalid", "string", ... "object"); the last
    /// two mark built-in objects and plain .NET values.
    /// </summary>
    public enum SymbolDataType
    {
        Invalid = 0, String, Constant, Alphanumeric, Decimal, Integer, LongInteger, Memo,
        ClassMethod, Label, ExternalVariable, CodeSegment, DataSegment, StackSegment,
        ConstSegment, PrivateCodeSegment, FileName, Descriptor, Double, Byte, BigInt, Date,
        Pointer, Boolean, Undefined, Segment, Group, Table, Element, Object,
        SilverObject = 30,
        Reflection = 31
    }

    /// <summary>
    /// A named slot of a frame, or a constant operand of a token. A null ValueObject means
    /// unassigned.
    /// </summary>
    public class SilSymbol
    {
        private MemoryObjectMorph _valueObject;

        public SilSymbol(int index, object value, bool isConstant)
        {
            Index = index;
            IsConstant = isConstant;
            Name = string.Empty;
            DataType = (int)SymbolDataType.Undefined;
            if (value != null) SetValue(value as MemoryObjectMorph ?? SilValues.FromNative(value));
        }

        public string Name { get; set; }
        public int DataType { get; set; }
        /// <summary>Slot in the frame (-1 for constants and loose symbols).</summary>
        public int Index { get; set; }
        public bool IsConstant { get; set; }

        public MemoryObjectMorph ValueObject
        {
            get { return _valueObject; }
            set { _valueObject = value; }
        }

        public void SetValue(MemoryObjectMorph value)
        {
            _valueObject = value;
            if (value != null)
            {
                int code = (int)value.MorphType;
                DataType = code < 30 ? code : (int)SymbolDataType.Object;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>
    /// A value with its type: string, long (integer), decimal, bool, a SilBuiltInBase
    /// (SilverObject) or any other .NET object (Reflection).
    /// </summary>
    public class MemoryObjectMorph
    {
        private static readonly string[] _typeNames = new string[] { "invalid", "string",
            "constant", "alphanumeric", "decimal", "integer", "long integer", "memo",
            "class method", "label", "external variable", "code segment", "data segment",
            "stack segment", "const segment", "private code segment", "file name",
            "descriptor", "double", "byte", "bigint", "date", "pointer", "boolean",
            "undefined", "segment", "group", "table", "element", "object" };
        private object _value;
        private SymbolDataType _type;
        private string _name;

        public MemoryObjectMorph(object value, SymbolDataType type)
            : this(value, type, string.Empty)
        {
        }

        public MemoryObjectMorph(object value, SymbolDataType type, string name)
        {
            _value = value;
            _type = type;
            _name = name ?? string.Empty;
        }

        public SymbolDataType MorphType
        {
            get { return _type; }
        }

        /// <summary>Readable name of the type, e.g. "string", "integer", "object".</summary>
        public string Type
        {
            get
            {
                if (_type == SymbolDataType.SilverObject)
                {
                    return _value is SilBuiltInArrayObject ? "array" : "object";
                }
                if (_type == SymbolDataType.Reflection) return "object";
                int code = (int)_type;
                return code >= 0 && code < _typeNames.Length ? _typeNames[code] : "invalid";
            }
        }

        public object GetObject()
        {
            return _value;
        }

        /// <summary>The name of a property or item this value was stored under ("" if none).</summary>
        public string GetObjectName()
        {
            return _name;
        }

        /// <summary>
        /// The value as text. expand lists the contents of objects and arrays; otherwise they
        /// read "object" or "array[n]".
        /// </summary>
        public string GetString(bool expand)
        {
            if (_value == null) return string.Empty;
            if (_value is bool) return (bool)_value ? "true" : "false";
            if (_value is long) return ((long)_value).ToString(CultureInfo.InvariantCulture);
            if (_value is decimal) return ((decimal)_value).ToString(CultureInfo.InvariantCulture);
            SilBuiltInBase builtIn = _value as SilBuiltInBase;
            if (builtIn != null) return builtIn.Describe(expand);
            return Convert.ToString(_value, CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return GetString(true);
        }
    }

    public abstract class SilBuiltInBase
    {
        public abstract string Describe(bool expand);
    }

    public class SilBuiltInObject : SilBuiltInBase
    {
        public Dictionary<string, MemoryObjectMorph> Properties { get; } = new Dictionary<string, MemoryObjectMorph>();

        public override string Describe(bool expand)
        {
            if (!expand) return "object";
            StringBuilder sb = new StringBuilder("{");
            foreach (KeyValuePair<string, MemoryObjectMorph> pair in Properties)
            {
                if (sb.Length > 1) sb.Append(", ");
                sb.AppendFormat("{0}: {1}", pair.Key, pair.Value == null ? "" : pair.Value.GetString(true));
            }
            return sb.Append("}").ToString();
        }
    }

    public class SilBuiltInArrayObject : SilBuiltInBase
    {
        public List<MemoryObjectMorph> Items { get; } = new List<MemoryObjectMorph>();

        public override string Describe(bool expand)
        {
            if (!expand) return string.Format("array[{0}]", Items.Count);
            StringBuilder sb = new StringBuilder("[");
            foreach (MemoryObjectMorph item in Items)
            {
                if (sb.Length > 1) sb.Append(", ");
                sb.Append(item == null ? "" : item.GetString(true));
            }
            return sb.Append("]").ToString();
        }
    }

    /// <summary>A run-time error of a rule: ends execution with FatalAborted or ResourceExceededEx.</summary>
    public class SilRuntimeException : Exception
    {
        public SilRuntimeException(int code, string text, bool resourceExceeded = false)
            : base(text)
        {
            Code = code;
            ResourceExceeded = resourceExceeded;
        }

        public int Code { get; private set; }
        public bool ResourceExceeded { get; private set; }
    }

    /// <summary>
    /// Conversions and the operators of the language. Text that reads as a number counts as a
    /// number in arithmetic and comparisons.
    /// </summary>
    public static class SilValues
    {
        public const int ErrTypeMismatch = 203;
        public const int ErrDivisionByZero = 204;
        public const int ErrOverflow = 205;
        public const int ErrStringTooLong = 207;
        public const int MaxStringLength = 1000000;

        /// <summary>Wraps a .NET value: dictionaries and lists become built-in objects.</summary>
        public static MemoryObjectMorph FromNative(object value, string name = "")
        {
            if (value == null) return null;
            if (value is MemoryObjectMorph) return (MemoryObjectMorph)value;
            if (value is string) return new MemoryObjectMorph(value, SymbolDataType.String, name);
            if (value is char) return new MemoryObjectMorph(value.ToString(), SymbolDataType.String, name);
            if (value is bool) return new MemoryObjectMorph(value, SymbolDataType.Boolean, name);
            if (value is int || value is long || value is short || value is byte || value is sbyte ||
                value is ushort || value is uint)
            {
                return new MemoryObjectMorph(Convert.ToInt64(value), SymbolDataType.Integer, name);
            }
            if (value is decimal || value is double || value is float)
            {
                try
                {
                    return new MemoryObjectMorph(Convert.ToDecimal(value), SymbolDataType.Decimal, name);
                }
                catch (OverflowException)
                {
                    return new MemoryObjectMorph(value, SymbolDataType.Reflection, name);
                }
            }
            IDictionary map = value as IDictionary;
            if (map != null)
            {
                SilBuiltInObject obj = new SilBuiltInObject();
                foreach (DictionaryEntry entry in map)
                {
                    string key = Convert.ToString(entry.Key, CultureInfo.InvariantCulture);
                    obj.Properties[key] = FromNative(entry.Value, key) ?? new MemoryObjectMorph(null, SymbolDataType.Undefined, key);
                }
                return new MemoryObjectMorph(obj, SymbolDataType.SilverObject, name);
            }
            IList list = value as IList;
            if (list != null)
            {
                SilBuiltInArrayObject array = new SilBuiltInArrayObject();
                for (int i = 0; i < list.Count; i++)
                {
                    string itemName = string.Format("[{0}]", i);
                    array.Items.Add(FromNative(list[i], itemName) ?? new MemoryObjectMorph(null, SymbolDataType.Undefined, itemName));
                }
                return new MemoryObjectMorph(array, SymbolDataType.SilverObject, name);
            }
            return new MemoryObjectMorph(value, SymbolDataType.Reflection, name);
        }

        public static bool TryNumber(MemoryObjectMorph value, out decimal number, out bool isInteger)
        {
            number = 0;
            isInteger = false;
            object v = value.GetObject();
            if (v is long)
            {
                number = (long)v;
                isInteger = true;
                return true;
            }
            if (v is decimal)
            {
                number = (decimal)v;
                return true;
            }
            string s = v as string;
            if (s == null) return false;
            long l;
            if (long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
            {
                number = l;
                isInteger = true;
                return true;
            }
            return decimal.TryParse(s.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out number);
        }

        public static MemoryObjectMorph Number(decimal value, bool asInteger)
        {
            if (asInteger && value == decimal.Truncate(value) && value >= long.MinValue && value <= long.MaxValue)
            {
                return new MemoryObjectMorph((long)value, SymbolDataType.Integer);
            }
            return new MemoryObjectMorph(value, SymbolDataType.Decimal);
        }

        public static MemoryObjectMorph Bool(bool value)
        {
            return new MemoryObjectMorph(value, SymbolDataType.Boolean);
        }

        /// <summary>The truth of a condition: booleans, numbers (non-zero) and "true"/"false".</summary>
        public static bool Truth(MemoryObjectMorph value)
        {
            object v = value.GetObject();
            if (v is bool) return (bool)v;
            decimal d;
            bool isInt;
            if (TryNumber(value, out d, out isInt)) return d != 0;
            string s = (v as string ?? string.Empty).Trim();
            if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
            if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
            throw new SilRuntimeException(ErrTypeMismatch, string.Format("a condition must be true or false, not {0} '{1}'", value.Type, value.GetString(false)));
        }

        public static MemoryObjectMorph Negate(MemoryObjectMorph a)
        {
            decimal d;
            bool isInt;
            if (!TryNumber(a, out d, out isInt)) throw _notANumber("-", a);
            return Number(-d, isInt);
        }

        /// <summary>+ - * / on two values; + joins text when either side is not a number.</summary>
        public static MemoryObjectMorph Arithmetic(string oper, MemoryObjectMorph a, MemoryObjectMorph b)
        {
            decimal x, y;
            bool xInt, yInt;
            bool xNum = TryNumber(a, out x, out xInt);
            bool yNum = TryNumber(b, out y, out yInt);
            if (oper == "+" && (!xNum || !yNum))
            {
                string text = a.GetString(true) + b.GetString(true);
                if (text.Length > MaxStringLength)
                {
                    throw new SilRuntimeException(ErrStringTooLong, string.Format("text longer than {0} characters", MaxStringLength), true);
                }
                return new MemoryObjectMorph(text, SymbolDataType.String);
            }
            if (!xNum) throw _notANumber(oper, a);
            if (!yNum) throw _notANumber(oper, b);
            try
            {
                switch (oper)
                {
                    case "+": return Number(x + y, xInt && yInt);
                    case "-": return Number(x - y, xInt && yInt);
                    case "*": return Number(x * y, xInt && yInt);
                    default:
                        if (y == 0) throw new SilRuntimeException(ErrDivisionByZero, "division by zero");
                        return Number(x / y, xInt && yInt);
                }
            }
            catch (OverflowException)
            {
                throw new SilRuntimeException(ErrOverflow, string.Format("arithmetic overflow in '{0}'", oper));
            }
        }

        /// <summary>== != &lt; &lt;= &gt; &gt;=: numbers by value, other plain values as text.</summary>
        public static bool Compare(string oper, MemoryObjectMorph a, MemoryObjectMorph b)
        {
            decimal x, y;
            bool xInt, yInt;
            int order;
            object va = a.GetObject();
            object vb = b.GetObject();
            if (TryNumber(a, out x, out xInt) && TryNumber(b, out y, out yInt))
            {
                order = x.CompareTo(y);
            }
            else if (_isPlain(va) && _isPlain(vb))
            {
                order = string.CompareOrdinal(a.GetString(false), b.GetString(false));
            }
            else if (oper == "==" || oper == "!=")
            {
                order = Equals(va, vb) ? 0 : 1;
            }
            else
            {
                throw new SilRuntimeException(ErrTypeMismatch, string.Format("cannot compare {0} with {1} using '{2}'", a.Type, b.Type, oper));
            }
            switch (oper)
            {
                case "==": return order == 0;
                case "!=": return order != 0;
                case "<": return order < 0;
                case "<=": return order <= 0;
                case ">": return order > 0;
                default: return order >= 0;
            }
        }

        private static bool _isPlain(object v)
        {
            return v is string || v is bool || v is long || v is decimal;
        }

        private static SilRuntimeException _notANumber(string oper, MemoryObjectMorph value)
        {
            return new SilRuntimeException(ErrTypeMismatch, string.Format("'{0}' needs a number, not {1} '{2}'", oper, value.Type, value.GetString(false)));
        }
    }
}
