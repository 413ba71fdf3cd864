// Stand-in for the Fabric SDK's entry point (not the real SDK): Initialize only logs.
using UnityEngine;

namespace Fabric.Runtime
{
	public class Fabric
	{
		public static void Initialize()
		{
			Debug.Log("[Fabric] Initialize");
		}
	}
}
