// Stand-in for the Fabric SDK's CrashlyticsInit component (not the real SDK): it does nothing.
using UnityEngine;

namespace Fabric.Internal.Crashlytics
{
	public class CrashlyticsInit : MonoBehaviour
	{
	}
}
