// Stand-in for Unity's inspector attributes (not the real engine): markers only.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HeaderAttribute : System.Attribute
	{
		public HeaderAttribute(string header)
		{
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
