using UnityEngine;


/// <summary>
/// Attachc this script to an empty GameObject and add it at
/// the root of the Scene for all game scenes. It ensures the
/// OGEngine's _TechMgr Singleton is initialized at awake time.
/// </summary>
public class OGRoot : MonoBehaviour
{
	void Awake ()
	{
        // TechMgr runs first so that GameMgr.Init can use its plugins and the backdoor delegate
        // wired at the end of TechMgr.Init.
        TechMgr.Instance.Init ();
		GameMgr.Instance.Init ();
	}
}
