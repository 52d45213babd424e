using System.Collections.Generic;

namespace Zenmetor.AsyncNetworking.GServe.MessageSerialization
{
	/// <summary>
	/// A named set of attributes that belongs to an avatar, along with mutation, partition and
	/// revision strings.
	/// </summary>
	public class Collection
	{
        public class Attribute
		{
            public List<Value> values { set { _values = value; } }

            public Timestamp expiration { set { _expiration = value; } }

            public int id { set { _id = value; } }

            public string name { set { _name = value; } }

            public string type { set { _type = value; } }

			/// <summary>
			/// One value of an attribute, with its ordinal and a string property.
			/// </summary>
			public class Value
			{
                public int ordinal { set { _ordinal = value; } }

                public string property { set { _property = value; } }

                private int _ordinal;
                private string _property;
			}

            /// <summary>
            /// Names for the attribute type strings. They are private, so outside code cannot use
            /// them.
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
		}
		
        public List<Attribute> attributes { set { _attributes = value; } }
        
        public int avatarId { set { _avatarId = value; } }

        public string mutation { set { _mutation = value; } }

        public string name { set { _name = value; } }

        public string partition { set { _partition = value; } }

        public string revision { set { _revision = value; } }

        private List<Attribute> _attributes;
        private int _avatarId;
        private string _mutation;
        private string _name;
        private string _partition;
        private string _revision;
	}
}
