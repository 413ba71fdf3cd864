// Stand-in for the SimpleJSON library (not the library itself): a JSON object node.
using System.Collections.Generic;

namespace SimpleJSON
{
	public class JSONClass : JSONNode
	{
		private Dictionary<string, JSONNode> m_Dict = new Dictionary<string, JSONNode>();

		/// <summary>
		/// The member of that name; a missing one reads as a node equal to null.
		/// </summary>
		public override JSONNode this[string aKey]
		{
			get
			{
				JSONNode node;
				return m_Dict.TryGetValue(aKey, out node) ? node : new JSONLazyCreator();
			}
		}

		internal void Set(string aKey, JSONNode aItem)
		{
			m_Dict[aKey] = aItem;
		}
	}
}
