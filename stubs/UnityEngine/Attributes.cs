// Stand-in for Unity's inspector attributes (not the real engine): markers only.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HeaderAttribute : System.Attribute
	{
		public readonly string header;

		public HeaderAttribute(string header)
		{
			this.header = header;
		}
	}

	/// <summary>
	/// A private field so marked is saved and copied like a public one.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute
	{
	}
}
