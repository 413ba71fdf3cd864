// Stand-in for Unity UI's Button (not the real engine): a click (OnPointerClick, as the host's tap
// or a test sends it) runs onClick while the button is active, enabled and interactable.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Button : MonoBehaviour
	{
		[System.Serializable]
		public class ButtonClickedEvent : UnityEvent
		{
		}

		[SerializeField] ButtonClickedEvent m_OnClick = new ButtonClickedEvent();
		[SerializeField] bool m_Interactable = true;

		public ButtonClickedEvent onClick
		{
			get { return m_OnClick; }
			set { m_OnClick = value; }
		}

		public bool interactable
		{
			get { return m_Interactable; }
			set { m_Interactable = value; }
		}

		internal override void ResetRuntimeState()
		{
			m_OnClick = m_OnClick?.CopyWired<ButtonClickedEvent>();
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (!enabled || !gameObject.activeInHierarchy || !interactable)
				return;
			onClick.Invoke();
		}
	}
}
