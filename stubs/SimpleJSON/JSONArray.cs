// Stand-in for the SimpleJSON library (not the library itself): a JSON array node.
using System.Collections.Generic;

namespace SimpleJSON
{
	public class JSONArray : JSONNode
	{
		private List<JSONNode> m_List = new List<JSONNode>();

		public int Count
		{
			get { return m_List.Count; }
		}

		internal void Add(JSONNode aItem)
		{
			m_List.Add(aItem);
		}

		/// <summary>
		/// Enumerates the items in order.
		/// </summary>
		public IEnumerator<JSONNode> GetEnumerator()
		{
			return m_List.GetEnumerator();
		}
	}
}
