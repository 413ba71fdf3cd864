// Stand-in for the SimpleJSON library (not the library itself): what a key that is not there reads
// as.
namespace SimpleJSON
{
	public class JSONLazyCreator : JSONNode
	{
		/// <summary>
		/// An empty array, so a missing list can be counted and enumerated.
		/// </summary>
		public override JSONArray AsArray
		{
			get { return new JSONArray(); }
		}

		internal override bool IsNull
		{
			get { return true; }
		}

		public override string ToString()
		{
			return string.Empty;
		}
	}
}
