// Stand-in for the Fabric SDK's FabricInit component (not the real SDK): it does nothing.
using UnityEngine;

namespace Fabric.Internal
{
	public class FabricInit : MonoBehaviour
	{
	}
}
