// Stand-in for Unity's Canvas (not the real engine): holds its settings; draws nothing.
namespace UnityEngine
{
	public class Canvas : Behaviour
	{
		public Camera worldCamera;
		public int sortingOrder;
	}
}
