// Stand-in for Unity UI's ScrollRect (not the real engine): keeps the scroll position and reports
// each change through onValueChanged; it moves no content.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class ScrollRect : MonoBehaviour
	{
		[System.Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2>
		{
		}

		[SerializeField] ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
		Vector2 m_normalizedPosition;

		public ScrollRectEvent onValueChanged
		{
			get { return m_OnValueChanged; }
			set { m_OnValueChanged = value; }
		}

		internal override void ResetRuntimeState()
		{
			m_OnValueChanged = m_OnValueChanged?.CopyWired<ScrollRectEvent>();
		}

		/// <summary>
		/// 0 is the bottom, 1 the top.
		/// </summary>
		public float verticalNormalizedPosition
		{
			get { return m_normalizedPosition.y; }
			set
			{
				if (m_normalizedPosition.y == value)
					return;
				m_normalizedPosition.y = value;
				onValueChanged.Invoke(m_normalizedPosition);
			}
		}
	}
}
