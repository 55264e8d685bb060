// Stand-in for the Unity engine: Transform and RectTransform, the object tree with its positions.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		Transform m_parent;
		internal readonly List<Transform> Children = new List<Transform>();
		Vector3 m_localPosition;
		Quaternion m_localRotation = Quaternion.identity;
		Vector3 m_localScale = Vector3.one;

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		public Transform root { get { var t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
		public int childCount { get { return Children.Count; } }
		public Transform GetChild(int index) { return Children[index]; }
		public IEnumerator GetEnumerator() { return Children.ToList().GetEnumerator(); }

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if (p == m_parent) return;
			var pos = position; var rot = rotation;
			var go = gameObject;
			var before = Engine.ActiveStates(go);
			if (m_parent != null) m_parent.Children.Remove(this);
			m_parent = p;
			if (p != null)
			{
				p.Children.Add(this);
				foreach (var t in SelfAndDescendants()) t.gameObject.m_scene = p.gameObject.m_scene;
			}
			// Position and rotation are kept but not scale; Unity also adjusts localScale so the
			// world scale stays the same.
			if (worldPositionStays) { position = pos; rotation = rot; }
			Engine.ApplyActivation(go, before);
		}

		internal IEnumerable<Transform> SelfAndDescendants()
		{
			yield return this;
			foreach (var c in Children.ToList())
				foreach (var d in c.SelfAndDescendants()) yield return d;
		}

		/// <summary>
		/// A root object always gives 0 here and SetSiblingIndex ignores it; in Unity roots have
		/// their own order among the scene's roots.
		/// </summary>
		public int GetSiblingIndex() { return m_parent == null ? 0 : m_parent.Children.IndexOf(this); }

		public void SetSiblingIndex(int index)
		{
			if (m_parent == null) return;
			var list = m_parent.Children;
			list.Remove(this);
			list.Insert(Mathf.Clamp(index, 0, list.Count), this);
		}

		/// <summary>Finds a child by name or path; on scene content a child that isn't there is made as a placeholder.</summary>
		public Transform Find(string n)
		{
			var t = this;
			foreach (var part in n.Split('/'))
			{
				var next = t.Children.FirstOrDefault(c => c.name == part && !c.m_destroyed);
				if (next == null)
				{
					if (!gameObject.Wired) return null;
					next = Wiring.Placeholder(part, t).transform;
				}
				t = next;
			}
			return t;
		}

		// ---- positions ----

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

		public Vector3 localEulerAngles
		{
			get { return m_localRotation.eulerAngles; }
			set { m_localRotation = Quaternion.Euler(value); }
		}

		Vector3 lossyScale { get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }

		public Vector3 position
		{
			get { return m_parent == null ? m_localPosition : m_parent.position + m_parent.rotation * Vector3.Scale(m_parent.lossyScale, m_localPosition); }
			set
			{
				if (m_parent == null) { m_localPosition = value; return; }
				var p = Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position);
				var s = m_parent.lossyScale;
				m_localPosition = new Vector3(s.x == 0 ? 0 : p.x / s.x, s.y == 0 ? 0 : p.y / s.y, s.z == 0 ? 0 : p.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z), Space.Self); }

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			var q = Quaternion.Euler(eulers);
			if (relativeTo == Space.Self) m_localRotation = m_localRotation * q;
			else rotation = q * rotation;
		}

		public void LookAt(Vector3 worldPosition)
		{
			var dir = worldPosition - position;
			if (dir.sqrMagnitude < 1e-12f) return;
			rotation = Quaternion.LookRotation(dir);
		}
	}

	public sealed class RectTransform : Transform
	{
		public enum Edge { Left, Right, Top, Bottom }

		public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);

		/// <summary>With the anchors together, the anchored position is the local position's x and y.</summary>
		public Vector2 anchoredPosition
		{
			get { return localPosition; }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}

		/// <summary>
		/// The size here is sizeDelta around the pivot whatever the anchors hold; in Unity, when
		/// the anchors are apart, the span between them in the parent adds to the size.
		/// </summary>
		public Rect rect { get { return new Rect(-pivot.x * sizeDelta.x, -pivot.y * sizeDelta.y, sizeDelta.x, sizeDelta.y); } }

		/// <summary>
		/// Corners here use only this object's position and own localScale, with no rotation or
		/// parent scale; Unity puts them through the full local-to-world transform.
		/// </summary>
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			var r = rect;
			var s = localScale;
			var p = position;
			fourCornersArray[0] = p + new Vector3(r.xMin * s.x, r.yMin * s.y, 0);
			fourCornersArray[1] = p + new Vector3(r.xMin * s.x, r.yMax * s.y, 0);
			fourCornersArray[2] = p + new Vector3(r.xMax * s.x, r.yMax * s.y, 0);
			fourCornersArray[3] = p + new Vector3(r.xMax * s.x, r.yMin * s.y, 0);
		}

		public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
		{
			var parentSize = parent is RectTransform pr ? pr.sizeDelta : new Vector2(Screen.width, Screen.height);
			var sd = sizeDelta;
			var ap = anchoredPosition;
			if (edge == Edge.Left || edge == Edge.Right)
			{
				sd.x = size;
				float left = edge == Edge.Left ? inset : parentSize.x - inset - size;
				ap.x = left - parentSize.x / 2 + size * pivot.x;
			}
			else
			{
				sd.y = size;
				float bottom = edge == Edge.Bottom ? inset : parentSize.y - inset - size;
				ap.y = bottom - parentSize.y / 2 + size * pivot.y;
			}
			sizeDelta = sd;
			anchoredPosition = ap;
		}
	}
}
