// Stand-in for the SimpleJSON library (not the library itself): the node tree the project reads,
// the parsing handed on to System.Text.Json.
using System.Globalization;
using System.Text.Json;

namespace SimpleJSON
{
	/// <summary>
	/// A node of a parsed JSON text. A key that is not there reads as a node that compares equal to
	/// null, converts to a null string, reads 0 / false, and gives an empty array, so chained
	/// look-ups never throw.
	/// </summary>
	public abstract class JSONNode
	{
		public virtual JSONNode this[string aKey]
		{
			get { return new JSONLazyCreator(); }
		}

		/// <summary>
		/// The text of a value node; empty for objects and arrays.
		/// </summary>
		public virtual string Value
		{
			get { return string.Empty; }
		}

		public virtual bool AsBool
		{
			get
			{
				bool v;
				return bool.TryParse(Value, out v) ? v : !string.IsNullOrEmpty(Value);
			}
		}

		public virtual int AsInt
		{
			get
			{
				int v;
				return int.TryParse(Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : 0;
			}
		}

		public virtual JSONArray AsArray
		{
			get { return this as JSONArray; }
		}

		/// <summary>
		/// True for a missing key and for a JSON null: such a node compares equal to null.
		/// </summary>
		internal virtual bool IsNull
		{
			get { return false; }
		}

		/// <summary>
		/// Parses a JSON text; null, empty or blank text gives null, malformed text throws.
		/// </summary>
		public static JSONNode Parse(string aJSON)
		{
			if (string.IsNullOrWhiteSpace(aJSON))
			{
				return null;
			}
			using (JsonDocument doc = JsonDocument.Parse(aJSON))
			{
				return FromElement(doc.RootElement);
			}
		}

		static JSONNode FromElement(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				JSONClass obj = new JSONClass();
				foreach (JsonProperty p in e.EnumerateObject())
				{
					obj.Set(p.Name, FromElement(p.Value));
				}
				return obj;
			case JsonValueKind.Array:
				JSONArray arr = new JSONArray();
				foreach (JsonElement item in e.EnumerateArray())
				{
					arr.Add(FromElement(item));
				}
				return arr;
			case JsonValueKind.String:
				return new JSONData(e.GetString(), true);
			case JsonValueKind.Null:
				return new JSONData(null, false);
			default:
				// numbers keep their text as written; true / false read as "true" / "false"
				return new JSONData(e.GetRawText(), false);
			}
		}

		public static implicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}

		public static bool operator ==(JSONNode a, object b)
		{
			bool aIsNull = ReferenceEquals(a, null) || a.IsNull;
			JSONNode bNode = b as JSONNode;
			bool bIsNull = ReferenceEquals(b, null) || (!ReferenceEquals(bNode, null) && bNode.IsNull);
			if (aIsNull || bIsNull)
			{
				return aIsNull && bIsNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			return ReferenceEquals(this, obj);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}
}
