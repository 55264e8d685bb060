// Stand-in for the "New UI Widgets" plug-in (UIWidgets.Tooltip<TData, TTooltip>): one tooltip object
// shared by many targets. A target is registered with its data and settings; when the pointer enters
// it, the tooltip shows after the target's delay (checked once a frame), with that target's data, and
// hides when the pointer leaves it. The view is drawn by the subclass in UpdateView.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UIWidgets
{
	/// <summary>What a tooltip is told by the pointer handler put on its targets.</summary>
	internal interface ITooltipHost
	{
		void TargetEnter(GameObject target);
		void TargetExit(GameObject target);
	}

	/// <summary>Put on a registered target: passes its pointer enter/exit to the tooltips registered on it.</summary>
	internal sealed class TooltipTargetListener : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
	{
		readonly List<ITooltipHost> m_hosts = new List<ITooltipHost>();

		internal void AddHost(ITooltipHost host) { if (!m_hosts.Contains(host)) m_hosts.Add(host); }
		internal void RemoveHost(ITooltipHost host) { m_hosts.Remove(host); }

		public void OnPointerEnter(PointerEventData eventData)
		{
			foreach (var h in m_hosts.ToArray()) h.TargetEnter(gameObject);
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			foreach (var h in m_hosts.ToArray()) h.TargetExit(gameObject);
		}

		void OnDisable()
		{
			foreach (var h in m_hosts.ToArray()) h.TargetExit(gameObject);
		}
	}

	public class Tooltip<TData, TTooltip> : MonoBehaviour, ITooltipHost
		where TTooltip : Tooltip<TData, TTooltip>
	{
		/// <summary>Raised with the tooltip and its target.</summary>
		public class TooltipEvent : UnityEvent<TTooltip, GameObject> { }

		struct Entry
		{
			public TData Data;
			public TooltipSettings Settings;
		}

		/// <summary>Waits out a target's delay, frame by frame, then shows the tooltip for it.</summary>
		sealed class DelayedShow : IUpdatable
		{
			readonly Tooltip<TData, TTooltip> m_owner;
			internal GameObject Target;
			internal float Elapsed;

			internal DelayedShow(Tooltip<TData, TTooltip> owner) { m_owner = owner; }

			public void RunUpdate()
			{
				if (m_owner == null || Target == null || !m_owner.m_entries.TryGetValue(Target, out var entry))
				{
					Cancel();
					return;
				}
				if (Elapsed >= entry.Settings.ShowDelay)
				{
					var target = Target;
					Cancel();
					m_owner.Show(target);
					return;
				}
				Elapsed += Time.unscaledDeltaTime;
			}

			internal void Cancel()
			{
				Target = null;
				Updater.Remove(this);
			}
		}

		readonly Dictionary<GameObject, Entry> m_entries = new Dictionary<GameObject, Entry>(ReferenceEqualityComparer.Instance);
		DelayedShow m_delayed;

		/// <summary>Raised when the tooltip is shown for a target.</summary>
		public TooltipEvent OnShow = new TooltipEvent();

		/// <summary>Raised when the tooltip is hidden, with the target it was shown for.</summary>
		public TooltipEvent OnHide = new TooltipEvent();

		/// <summary>The target the tooltip is shown for; null while hidden.</summary>
		public GameObject CurrentTarget { get; protected set; }

		/// <summary>The data of the target the tooltip is shown for.</summary>
		public TData CurrentData { get; protected set; }

		/// <summary>The tooltip starts hidden.</summary>
		protected virtual void Awake()
		{
			if (CurrentTarget == null) gameObject.SetActive(false);
		}

		protected virtual void OnDestroy()
		{
			if (m_delayed != null) m_delayed.Cancel();
			foreach (var target in new List<GameObject>(m_entries.Keys))
			{
				if (target == null) continue;
				var listener = target.GetComponent<TooltipTargetListener>();
				if (listener != null) listener.RemoveHost(this);
			}
		}

		/// <summary>Registers the target (or replaces its data and settings): the tooltip shows on pointer enter.</summary>
		public void Register(GameObject target, TData data, TooltipSettings settings)
		{
			if (target == null) return;
			m_entries[target] = new Entry { Data = data, Settings = settings };
			var listener = target.GetComponent<TooltipTargetListener>();
			if (listener == null) listener = target.AddComponent<TooltipTargetListener>();
			listener.AddHost(this);
		}

		/// <summary>Forgets the target; the tooltip is hidden if it was shown for it.</summary>
		public void Unregister(GameObject target)
		{
			if (ReferenceEquals(target, null)) return;
			if (ReferenceEquals(CurrentTarget, target)) Hide();
			if (m_delayed != null && ReferenceEquals(m_delayed.Target, target)) m_delayed.Cancel();
			m_entries.Remove(target);
			if (target != null)
			{
				var listener = target.GetComponent<TooltipTargetListener>();
				if (listener != null) listener.RemoveHost(this);
			}
		}

		/// <summary>Shows the tooltip now for a registered target, with its data (refreshes it if already shown for it).</summary>
		public void Show(GameObject target)
		{
			if (target == null || !m_entries.TryGetValue(target, out var entry)) return;
			if (m_delayed != null) m_delayed.Cancel();
			bool already = ReferenceEquals(CurrentTarget, target) && gameObject.activeSelf;
			if (CurrentTarget != null && !ReferenceEquals(CurrentTarget, target)) Hide();

			CurrentTarget = target;
			CurrentData = entry.Data;
			Place(target, entry.Settings);
			gameObject.SetActive(true);
			UpdateView();
			if (!already) OnShow.Invoke(this as TTooltip, target);
		}

		/// <summary>Hides the tooltip and raises OnHide with the target it was shown for.</summary>
		public void Hide()
		{
			if (m_delayed != null) m_delayed.Cancel();
			var target = CurrentTarget;
			bool wasShown = !ReferenceEquals(target, null);
			CurrentTarget = null;
			CurrentData = default(TData);
			gameObject.SetActive(false);
			if (wasShown) OnHide.Invoke(this as TTooltip, target);
		}

		/// <summary>Draws the current data; the subclasses fill their views here.</summary>
		protected virtual void UpdateView() { }

		void Place(GameObject target, TooltipSettings settings)
		{
			if (settings.Parent != null && transform.parent != settings.Parent) transform.SetParent(settings.Parent, false);
			if (settings.OnTop && transform.parent != null) transform.SetSiblingIndex(transform.parent.childCount - 1);

			var rt = transform as RectTransform;
			if (rt == null) return;
			if (settings.Position == TooltipPosition.Fixed)
			{
				rt.anchoredPosition = settings.FixedPosition;
				return;
			}
			var targetRect = target.transform as RectTransform;
			if (targetRect == null) return;
			var corners = new Vector3[4];
			targetRect.GetWorldCorners(corners);
			var size = rt.sizeDelta;
			var pivot = rt.pivot;
			// the tooltip's bottom edge sits on the target's top edge
			if (settings.Position == TooltipPosition.TopRight)
				rt.position = corners[2] + new Vector3(pivot.x * size.x, pivot.y * size.y, 0);
			else
				rt.position = corners[1] + new Vector3(-(1 - pivot.x) * size.x, pivot.y * size.y, 0);
		}

		void ITooltipHost.TargetEnter(GameObject target)
		{
			if (this == null || !m_entries.ContainsKey(target)) return;
			if (ReferenceEquals(CurrentTarget, target)) return;
			if (m_delayed == null) m_delayed = new DelayedShow(this);
			m_delayed.Target = target;
			m_delayed.Elapsed = 0f;
			Updater.Add(m_delayed);
		}

		void ITooltipHost.TargetExit(GameObject target)
		{
			if (this == null) return;
			if (m_delayed != null && ReferenceEquals(m_delayed.Target, target)) m_delayed.Cancel();
			if (ReferenceEquals(CurrentTarget, target)) Hide();
		}
	}
}
