using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owns the scene prefabs, which are instantiated as children of this object and looked up by type.
/// </summary>
public class Scenes : MonoBehaviour
{
	#region Fields...

	#endregion

	#region Methods...

	public void Init()
	{
		DisableAllScenes();
	}

	public void GoToScene<T>() where T : BaseScene
	{
		StartCoroutine(DisableAndGoToScene<T>());
	}

	/// <summary>
	/// The target scene is shown first and every other scene is destroyed only afterwards, so the
	/// screen is never empty during a switch.
	/// </summary>
	IEnumerator DisableAndGoToScene<T>() where T : BaseScene
	{
		var isTargetSceneShown = false;

		// 1) wait per 1 frame...
		yield return new WaitForEndOfFrame();

		// 2) active target scene...
		this.ShowScene<T>();

		// 3) wait until until show target scene...
		while (!isTargetSceneShown)
		{
			// Poll once per frame until an object of type T exists; the instance created in
			// ShowScene makes it findable.
			if (FindObjectOfType<T>() != null) isTargetSceneShown = true;
			yield return new WaitForEndOfFrame();
		}

		// 4) wait per 1 frame... ensure it render...
		yield return new WaitForEndOfFrame();

		// 5) finally, 隱藏所有 scenes 除了 scene...
		this.DisableAllScenesExceptScene<T>();
	}

	/// <summary>
	/// Shows T on the next frame without removing the scenes already open.
	/// </summary>
	public void PopupAndShowScene<T>() where T : BaseScene
	{
		StartCoroutine(WaitAndPopupScene<T>());
	}
	public void PopupAndHideScene<T>() where T : BaseScene
	{
		StartCoroutine(WaitPopupAndHideScene<T>());
	}
	IEnumerator WaitAndPopupScene<T>() where T : BaseScene
	{
		// 1) wait next frame...
		yield return new WaitForEndOfFrame();

		// 2) active scene...
		this.ShowScene<T>();
	}

	/// <summary>
	/// Hide the view before destroying it so OnViewDisable runs first. If there is no scene of type
	/// T, nothing happens.
	/// </summary>
	public void CloseScene<T>() where T : BaseScene
	{
		var scene = FindObjectOfType<T>();
		if (scene != null)
		{
			scene.SetViewActive(false);
			Destroy(scene.gameObject);
		}
	}

	#region --- Private ---

	/// <summary>
	/// Destroys every BaseScene that can be found, whether it is a popup or the current scene.
	/// </summary>
	private void DisableAllScenes()
	{
		var scenes = FindObjectsOfType<BaseScene>();
		foreach (var scene in scenes)
		{
			Destroy(scene.gameObject);
		}
	}

	/// <summary>
	/// The match is on the class name, so any scene whose type name equals T's name survives.
	/// </summary>
	private void DisableAllScenesExceptScene<T>() where T : BaseScene
	{
		var scenes = FindObjectsOfType<BaseScene>();
		foreach (var scene in scenes)
		{
			// 排除被指定的 scneen 不會刪除 Target Scene
			if (scene.GetType().Name == typeof(T).Name) continue;

			Destroy(scene.gameObject);
		}
	}

	private void ShowScene<T>() where T : BaseScene
	{
		BaseScene scene = FindObjectOfType<T>();

		// instantiate scene object...
		if (scene == null)
		{
			// The prefab path must equal the class name; for example, HomeScene loads
			// Prefabs/Scenes/HomeScene. It is parented here with its local transform kept.
			var obj = Instantiate(Resources.Load("Prefabs/Scenes/" + typeof(T).Name), transform, false) as GameObject;
			obj.name = typeof(T).Name;

			obj.GetComponentInChildren<BaseScene>().SetViewActive(true);
			// If no child Canvas is found, the one on m_canvas is used. Otherwise every child
			// canvas is given the main camera.
			if (obj.GetComponentInChildren<Canvas>() == null)
				obj.GetComponentInChildren<BaseScene>().m_canvas.GetComponent<Canvas>().worldCamera = Camera.main;
			else
			{
				var views = obj.GetComponentsInChildren<Canvas>();
				foreach (var view in views) view.worldCamera = Camera.main;
			}
		}
		// or show the exist object if has been instantiate...
		else scene.SetViewActive(true);
	}

	/// <summary>
	/// Same as ShowScene, except that a newly created scene starts with its canvas hidden and
	/// OnViewEnable is not called. An existing scene is shown.
	/// </summary>
	IEnumerator WaitPopupAndHideScene<T>() where T : BaseScene
	{
		// 1) wait next frame...
		yield return new WaitForEndOfFrame();

		// 2) active scene...
		BaseScene scene = FindObjectOfType<T>();

		// instantiate scene object...
		if (scene == null)
		{
			var obj = Instantiate(Resources.Load("Prefabs/Scenes/" + typeof(T).Name), transform, false) as GameObject;
			obj.name = typeof(T).Name;

			obj.GetComponentInChildren<BaseScene>().m_canvas.SetActive(false);
			if (obj.GetComponentInChildren<Canvas>() == null)
				obj.GetComponentInChildren<BaseScene>().m_canvas.GetComponent<Canvas>().worldCamera = Camera.main;
			else
			{
				var views = obj.GetComponentsInChildren<Canvas>();
				foreach (var view in views) view.worldCamera = Camera.main;
			}
		}
		// or show the exist object if has been instantiate...
		else scene.SetViewActive(true);
	}

	/// <summary>
	/// Scenes are cleared before GameMgr re-initialises, so the reload starts from an empty set.
	/// </summary>
	public void RestartScenes()
	{
		// 1) remove any scene (popup or current scene) in da scene...
		DisableAllScenes();

		// 2) re-init (load any game configurations again)...
		Singleton<GameMgr>.Instance.Init();
	}
	#endregion
	#endregion
}
