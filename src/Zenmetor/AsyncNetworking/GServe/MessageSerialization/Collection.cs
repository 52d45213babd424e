/*
 * Holds a named set of typed attributes for one avatar, used both in writes and in what responses
 * return. Each Attribute keeps its values as strings at ordinals, under a type string taken from
 * the first value, and GetValue parses them back by that type. AttributesOf turns a dictionary
 * into single-value attributes for a write. GetValues does the reverse on a returned collection,
 * for the named attributes or for all of them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
	public class Collection
	{
        public class Attribute
		{
            public List<Value> values { get { return _values; } set { _values = value; } }

            public Timestamp expiration { get { return _expiration; } set { _expiration = value; } }

            public int id { get { return _id; } set { _id = value; } }

            public string name { get { return _name; } set { _name = value; } }

            public string type { get { return _type; } set { _type = value; } }

			/// <summary>
			/// The ordinal places a value within its attribute; the constructor numbers values 0,
			/// 1, 2 in the order given.
			/// </summary>
			public class Value
			{
                public int ordinal { get { return _ordinal; } set { _ordinal = value; } }

                public string property { get { return _property; } set { _property = value; } }

                private int _ordinal;
                private string _property;
			}

            /// <summary>
            /// UNKNOWN marks an attribute with no values, and GetValue sends it to the default
            /// case, which returns the raw string.
            /// </summary>
            private const string TYPE_UNKNOWN = "UNKNOWN";
            private const string TYPE_STRING = "STRING";
            private const string TYPE_UINT8 = "UINT8";
            private const string TYPE_UINT16 = "UINT16";
            private const string TYPE_UINT32 = "UINT32";
            private const string TYPE_UINT64 = "UINT64";
            private const string TYPE_INT8 = "INT8";
            private const string TYPE_INT16 = "INT16";
            private const string TYPE_INT32 = "INT32";
            private const string TYPE_INT64 = "INT64";
            private const string TYPE_BASE64 = "BASE64";

            private List<Value> _values;
            private Timestamp _expiration;
            private int _id;
            private string _name;
            private string _type;

            public Attribute()
            {
            }

            /// <summary>
            /// Holds each of values as a string at ordinals 0, 1, ... under a type string that
            /// follows the first value's type (STRING for any type without a name of its own).
            /// No values at all make the attribute that a write removes.
            /// </summary>
            public Attribute(string name, params object[] values)
            {
                _name = name;
                _values = new List<Value>();
                // Only the first value picks the type, so later values of another type are stored
                // as text but parsed as the first type. Types without a case of their own, such as
                // bool, float or double, become STRING, so GetValue gives 1.5f back as the string
                // "1.5".
                _type = values.Length == 0 ? TYPE_UNKNOWN : values[0] is sbyte ? TYPE_INT8 : values[0] is short ? TYPE_INT16
                    : values[0] is int ? TYPE_INT32 : values[0] is long ? TYPE_INT64 : values[0] is byte ? TYPE_UINT8
                    : values[0] is ushort ? TYPE_UINT16 : values[0] is uint ? TYPE_UINT32 : values[0] is ulong ? TYPE_UINT64
                    : values[0] is byte[] ? TYPE_BASE64 : TYPE_STRING;
                for (int i = 0; i < values.Length; i++)
                {
                    Value value = new Value();
                    value.ordinal = i;
                    // Invariant culture keeps the text the same on every device locale, so 1.5 is
                    // always "1.5". A byte array is stored as Base64 instead.
                    value.property = values[i] is byte[] ? Convert.ToBase64String((byte[])values[i]) : Convert.ToString(values[i], CultureInfo.InvariantCulture);
                    _values.Add(value);
                }
            }

            /// <summary>
            /// The value at ordinal, read back as the type string names.
            /// </summary>
            public object GetValue(int ordinal)
            {
                // When no value has this ordinal, Find returns null and reading property throws.
                string property = _values.Find(delegate(Value v) { return v.ordinal == ordinal; }).property;
                // For example, type INT32 with text "42" returns a boxed int 42, while STRING,
                // UNKNOWN or any unlisted type returns the text unchanged.
                switch (_type)
                {
                    case TYPE_INT8: return sbyte.Parse(property, CultureInfo.InvariantCulture);
                    case TYPE_INT16: return short.Parse(property, CultureInfo.InvariantCulture);
                    case TYPE_INT32: return int.Parse(property, CultureInfo.InvariantCulture);
                    case TYPE_INT64: return long.Parse(property, CultureInfo.InvariantCulture);
                    case TYPE_UINT8: return byte.Parse(property, CultureInfo.InvariantCulture);
                    case TYPE_UINT16: return ushort.Parse(property, CultureInfo.InvariantCulture);
                    case TYPE_UINT32: return uint.Parse(property, CultureInfo.InvariantCulture);
                    case TYPE_UINT64: return ulong.Parse(property, CultureInfo.InvariantCulture);
                    case TYPE_BASE64: return Convert.FromBase64String(property);
                    default: return property;
                }
            }
		}
		
        public List<Attribute> attributes { get { return _attributes; } set { _attributes = value; } }
        
        public int avatarId { get { return _avatarId; } set { _avatarId = value; } }

        public string mutation { get { return _mutation; } set { _mutation = value; } }

        public string name { get { return _name; } set { _name = value; } }

        public string partition { get { return _partition; } set { _partition = value; } }

        public string revision { get { return _revision; } set { _revision = value; } }

        private List<Attribute> _attributes;
        private int _avatarId;
        private string _mutation;
        private string _name;
        private string _partition;
        private string _revision;

        /// <summary>
        /// The empty constructor leaves every field unset so that each one can be filled by
        /// property.
        /// </summary>
        public Collection()
        {
        }

        /// <summary>
        /// A collection to write, at the default partition and revision. A null mutation writes
        /// without the check that the stored collection is still at that mutation.
        /// </summary>
        public Collection(int avatarId, string name, string mutation, params Attribute[] attributes)
        {
            this.avatarId = avatarId;
            this.name = name;
            this.mutation = mutation;
            // The partition and revision always take the defaults here; only the other constructor
            // leaves them unset.
            this.partition = ConstValues.DEFAULT_COLLECTION_PARTITION;
            this.revision = ConstValues.DEFAULT_COLLECTION_REVISION;
            // The attributes are copied into a new list, so later changes to the passed array do
            // not reach this collection.
            this.attributes = new List<Attribute>(attributes);
        }

        /// <summary>
        /// One single-value attribute per entry of data.
        /// </summary>
        public static Attribute[] AttributesOf(Dictionary<string, object> data)
        {
            List<Attribute> attributes = new List<Attribute>();
            // Each entry becomes one attribute whose single value sits at ordinal 0, typed by that
            // value as in the Attribute constructor.
            foreach (KeyValuePair<string, object> entry in data)
                attributes.Add(new Attribute(entry.Key, entry.Value));
            return attributes.ToArray();
        }

        /// <summary>
        /// The single values of the attributes named in keys (of all attributes when keys is
        /// null), by name.
        /// </summary>
        public Dictionary<string, object> GetValues(string[] keys)
        {
            Dictionary<string, object> values = new Dictionary<string, object>();
            // A key that matches no attribute is skipped. When two attributes share a name, the
            // later one overwrites the earlier in the result.
            foreach (Attribute attribute in _attributes)
                if (keys == null || Array.IndexOf(keys, attribute.name) >= 0)
                    values[attribute.name] = attribute.GetValue(ConstValues.SINGLE_ATTRIBUTE_VALUE_ORDINAL);
            return values;
        }
	}
}
