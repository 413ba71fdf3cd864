// Stand-in for Unity's EventTrigger (not the real engine): the host or a test sends a pointer-down
// (OnPointerDown) and each entry of that type runs its callback.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerDown = 2,
		PointerClick = 4,
	}

	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
	}

	public class EventTrigger : MonoBehaviour
	{
		[System.Serializable]
		public class TriggerEvent : UnityEvent<BaseEventData>
		{
		}

		[System.Serializable]
		public class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}

		[SerializeField] List<Entry> m_Delegates = new List<Entry>();

		public List<Entry> triggers
		{
			get { return m_Delegates; }
			set { m_Delegates = value; }
		}

		internal override void ResetRuntimeState()
		{
			m_Delegates = m_Delegates?.ConvertAll(e => new Entry { eventID = e.eventID, callback = e.callback?.CopyWired<TriggerEvent>() });
		}

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			Execute(EventTriggerType.PointerDown, eventData);
		}

		void Execute(EventTriggerType id, BaseEventData eventData)
		{
			foreach (Entry entry in triggers.ToArray())
			{
				if (entry.eventID == id && entry.callback != null)
					entry.callback.Invoke(eventData);
			}
		}
	}
}
