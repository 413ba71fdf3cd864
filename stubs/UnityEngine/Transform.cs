// Stand-in for Unity's Transform and RectTransform (not the engine): the parent/child tree with
// local position, rotation and scale, and the world values they make. Every GameObject of the
// stand-in carries a RectTransform, so UI code finds one on any object.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_parent;
		internal List<Transform> m_children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void CopyLocalFrom(Transform other)
		{
			localPosition = other.localPosition;
			localRotation = other.localRotation;
			localScale = other.localScale;
			if (this is RectTransform mine && other is RectTransform theirs) mine.CopyRectFrom(theirs);
		}

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent)
		{
			SetParent(newParent, true);
		}

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 position = this.position;
			Quaternion rotation = this.rotation;
			bool wasActive = gameObject.activeInHierarchy;
			if (m_parent != null) m_parent.m_children.Remove(this);
			m_parent = newParent;
			if (newParent != null) newParent.m_children.Add(this);
			if (worldPositionStays)
			{
				this.position = position;
				this.rotation = rotation;
			}
			if (!wasActive && gameObject.activeInHierarchy) Engine.Activate(gameObject);
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 lossyScale
		{
			get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); }
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			return position + rotation * Vector3.Scale(lossyScale, point);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 scale = lossyScale;
			Vector3 local = Quaternion.Inverse(rotation) * (point - position);
			return new Vector3(Divide(local.x, scale.x), Divide(local.y, scale.y), Divide(local.z, scale.z));
		}

		static float Divide(float value, float by)
		{
			return by == 0f ? 0f : value / by;
		}

		/// <summary>
		/// Moves along the transform's own axes, as Unity's default Space.Self.
		/// </summary>
		public void Translate(float x, float y, float z)
		{
			position += rotation * new Vector3(x, y, z);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			Rotate(new Vector3(xAngle, yAngle, zAngle));
		}

		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers);
		}

		// ---- children ----

		public int childCount
		{
			get { return m_children.Count; }
		}

		public Transform GetChild(int index)
		{
			return m_children[index];
		}

		public Transform Find(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.m_children)
				{
					if (child.gameObject.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null) return null;
				current = next;
			}
			return current;
		}

		public int GetSiblingIndex()
		{
			// A root gets 0 here. In Unity, a root's sibling index is its place among the scene's
			// root objects.
			return m_parent == null ? 0 : m_parent.m_children.IndexOf(this);
		}

		public void SetSiblingIndex(int index)
		{
			// Roots keep their order here. Unity moves a root among the scene's root objects.
			if (m_parent == null) return;
			List<Transform> siblings = m_parent.m_children;
			siblings.Remove(this);
			siblings.Insert(System.Math.Clamp(index, 0, siblings.Count), this);
		}

		public void SetAsLastSibling()
		{
			SetSiblingIndex(int.MaxValue);
		}

		public IEnumerator GetEnumerator()
		{
			// Enumerates a copy of the children taken when the loop starts, so children added or
			// reparented during a foreach don't change it. Unity's enumerator reads the live child
			// list by index.
			return new List<Transform>(m_children).GetEnumerator();
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100f, 100f);
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);

		internal void CopyRectFrom(RectTransform other)
		{
			sizeDelta = other.sizeDelta;
			anchorMin = other.anchorMin;
			anchorMax = other.anchorMax;
			pivot = other.pivot;
		}

		/// <summary>The stand-in has no layout: the anchored position is the local x and y.</summary>
		public Vector2 anchoredPosition
		{
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
	}
}
