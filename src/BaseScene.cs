/*
 * Base for screens: SetViewActive shows or hides the assigned canvas, then calls the matching
 * overridable enable or disable hook.
 */
using UnityEngine;

public abstract class BaseScene : MonoBehaviour
{
	public GameObject m_canvas;

	public virtual void Init()
	{ }

	public void SetViewActive(bool active)
	{// _handle view active container in POPUP...
		m_canvas.SetActive(active);
		if (active) OnViewEnable();
		else OnViewDisable();
	}

	protected virtual void OnViewDisable()
	{ }

	protected virtual void OnViewEnable()
	{ }
}
