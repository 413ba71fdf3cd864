// Stand-in for Unity's RectTransformUtility (not the real engine).
namespace UnityEngine
{
	public static class RectTransformUtility
	{
		/// <summary>
		/// The screen point in the rect's local space: through the camera's plain mapping, or as
		/// world coordinates when the camera is null (an overlay canvas, where world units are
		/// pixels).
		/// </summary>
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(screenPoint);
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}
	}
}
