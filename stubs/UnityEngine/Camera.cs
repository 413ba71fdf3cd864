// Stand-in for Unity's Camera (not the real engine): renders nothing; an orthographic camera whose
// screen/world mapping is a plain scale about its position.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;

		/// <summary>
		/// The first enabled camera tagged "MainCamera", or null.
		/// </summary>
		public static Camera main
		{
			get
			{
				foreach (Camera camera in FindObjectsOfType<Camera>())
				{
					if (camera.enabled && camera.gameObject.tag == "MainCamera")
						return camera;
				}
				return null;
			}
		}

		/// <summary>
		/// World units per screen pixel: the view is 2 * orthographicSize units high.
		/// </summary>
		float UnitsPerPixel { get { return 2f * orthographicSize / Screen.height; } }

		/// <summary>
		/// The screen centre is the camera's position; position.z is the distance before it.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 origin = transform.position;
			return new Vector3(origin.x + (position.x - Screen.width / 2f) * UnitsPerPixel,
				origin.y + (position.y - Screen.height / 2f) * UnitsPerPixel, origin.z + position.z);
		}
	}
}
