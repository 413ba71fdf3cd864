// Stand-in for Unity's platform enums (not the real engine), with Unity's values.
namespace UnityEngine
{
	public enum RuntimePlatform
	{
		IPhonePlayer = 8,
		Android = 11,
	}

	public enum NetworkReachability
	{
		ReachableViaLocalAreaNetwork = 2,
	}

	public enum TouchScreenKeyboardType
	{
		Default = 0,
		NumberPad = 4,
	}
}
