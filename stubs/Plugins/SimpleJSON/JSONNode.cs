// Stands in for SimpleJSON (JSON.Parse, JSONNode and its kinds); parsing is handed to System.Text.Json.
using System.Collections.Generic;
using System.Text;
using System.Text.Json;

namespace SimpleJSON
{
	public static class JSON
	{
		public static JSONNode Parse(string aJSON)
		{
			return JSONNode.Parse(aJSON);
		}
	}

	public class JSONNode
	{
		/// <summary>
		/// Get-only here, and the JSONLazyCreator it returns never joins a parent; SimpleJSON's
		/// indexers also take assignment, and setting a missing key there adds it.
		/// </summary>
		public virtual JSONNode this[string aKey] { get { return new JSONLazyCreator(); } }
		public virtual JSONNode this[int aIndex] { get { return new JSONLazyCreator(); } }
		public virtual string Value { get { return ""; } }
		public virtual int Count { get { return 0; } }

		public static JSONNode Parse(string aJSON)
		{
			// JsonDocument.Parse throws JsonException on any text that is not strict JSON, whereas
			// SimpleJSON reads the text with its own character-by-character parser.
			using (JsonDocument doc = JsonDocument.Parse(aJSON))
			{
				return From(doc.RootElement);
			}
		}

		static JSONNode From(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				JSONClass c = new JSONClass();
				foreach (JsonProperty p in e.EnumerateObject())
					c.Add(p.Name, From(p.Value));
				return c;
			case JsonValueKind.Array:
				JSONArray a = new JSONArray();
				foreach (JsonElement item in e.EnumerateArray())
					a.Add(From(item));
				return a;
			case JsonValueKind.String:
				return new JSONData(e.GetString());
			case JsonValueKind.Null:
				return new JSONData("null");
			default:
				return new JSONData(e.GetRawText());
			}
		}

		internal static string Quote(string s)
		{
			return JsonSerializer.Serialize(s);
		}

		public static implicit operator string(JSONNode d)
		{
			return d == null ? null : d.Value;
		}

		public static bool operator ==(JSONNode a, object b)
		{
			if (b == null && a is JSONLazyCreator)
				return true;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(JSONNode a, object b)
		{
			return !(a == b);
		}
	}

	public class JSONArray : JSONNode
	{
		List<JSONNode> m_List = new List<JSONNode>();

		public override JSONNode this[int aIndex]
		{
			get { return aIndex < 0 || aIndex >= m_List.Count ? new JSONLazyCreator() : m_List[aIndex]; }
		}

		public override int Count { get { return m_List.Count; } }

		public void Add(JSONNode aItem)
		{
			m_List.Add(aItem);
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("[");
			for (int i = 0; i < m_List.Count; i++)
				sb.Append(i > 0 ? ", " : " ").Append(m_List[i].ToString());
			return sb.Append(" ]").ToString();
		}
	}

	public class JSONClass : JSONNode
	{
		Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		public override JSONNode this[string aKey]
		{
			get { JSONNode n; return m_Dict.TryGetValue(aKey, out n) ? n : new JSONLazyCreator(); }
		}

		public override JSONNode this[int aIndex]
		{
			get { if (aIndex < 0 || aIndex >= m_Dict.Count) return new JSONLazyCreator(); return new List<JSONNode>(m_Dict.Values)[aIndex]; }
		}

		public override int Count { get { return m_Dict.Count; } }

		public void Add(string aKey, JSONNode aItem)
		{
			m_Dict[aKey] = aItem;
		}

		public override string ToString()
		{
			StringBuilder sb = new StringBuilder("{");
			bool first = true;
			foreach (KeyValuePair<string, JSONNode> p in m_Dict)
			{
				sb.Append(first ? " " : ", ").Append(Quote(p.Key)).Append(":").Append(p.Value.ToString());
				first = false;
			}
			return sb.Append(" }").ToString();
		}
	}

	public class JSONData : JSONNode
	{
		string m_Data;

		public JSONData(string aData)
		{
			m_Data = aData;
		}

		public override string Value { get { return m_Data; } }

		public override string ToString()
		{
			return Quote(m_Data);
		}
	}

	class JSONLazyCreator : JSONNode
	{
		public override string ToString()
		{
			return "";
		}
	}
}
