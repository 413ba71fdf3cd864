// Stand-in for the SimpleJSON library (not the library itself): the static entry point.
namespace SimpleJSON
{
	public static class JSON
	{
		/// <summary>
		/// Same as JSONNode.Parse.
		/// </summary>
		public static JSONNode Parse(string aJSON)
		{
			return JSONNode.Parse(aJSON);
		}
	}
}
