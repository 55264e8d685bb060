using UIWidgets.Attributes;
using System;
using System.Collections.Generic;

namespace UIWidgets {
	/// <summary>
	/// Window open events receiver.
	/// </summary>
	public interface IOpenCloseAction {
		/// <summary>
		/// Called when window opened.
		/// </summary>
		/// <param name="count">How many windows are opened.</param>
		void OnOpenAction(int count);

		/// <summary>
		/// Called when window closed.
		/// </summary>
		/// <param name="count">How many windows are opened.</param>
		void OnCloseAction(int count);
	}

	/// <summary>
	/// Windows instances.
	/// </summary>
	/// <typeparam name="T">Type of the window.</typeparam>
	public class WindowInstances<T> where T : UnityEngine.MonoBehaviour, ITemplatable {
		Templates<T> templates;

		/// <summary>
		/// Templates.
		/// </summary>
		public Templates<T> Templates {
			get {
				if (templates == null) {
					templates = new Templates<T>();
				}

				return templates;
			}

			set {
				templates = value;
			}
		}

		readonly HashSet<T> openedSet = new HashSet<T>();

		/// <summary>
		/// Opened instances.
		/// </summary>
		/// <value>Opened instances.</value>
		public List<T> Opened {
			get {
				// Opened returns one shared list that is cleared and refilled on every read, so a
				// caller who keeps it must copy it before reading Opened or All again.
				temporary.Clear();
				temporary.AddRange(openedSet);

				return temporary;
			}
		}

		/// <summary>
		/// Count of opened instances.
		/// </summary>
		public int Count {
			get {
				return openedSet.Count;
			}
		}

		/// <summary>
		/// All instances.
		/// </summary>
		/// <value>All instances.</value>
		public List<T> All {
			get {
				var result = Templates.GetAll();
				// AddRange copies the opened instances into the result, so later refills of the
				// shared list leave it unchanged.
				result.AddRange(Opened);
				return result;
			}
		}

		/// <summary>
		/// Action invokes after instance opened.
		/// </summary>
		public event Action<int> OnOpen;

		/// <summary>
		/// Action invokes after instance closed.
		/// </summary>
		public event Action<int> OnClose;

		/// <summary>
		/// Adds the instance to the set.
		/// </summary>
		/// <param name="instance">Instance.</param>
		/// <param name="silent">Process action silently if true.</param>
		public void Add(T instance, bool silent = false) {
			// A duplicate add leaves the set unchanged, yet OnOpen still fires with the same
			// count.
			openedSet.Add(instance);

			if (!silent) {
				OnOpen.InvokeSafe(openedSet.Count);
			}
		}

		/// <summary>
		/// Removes the instance from the set.
		/// </summary>
		/// <param name="instance">Instance.</param>
		/// <param name="silent">Process action silently if true.</param>
		public void Remove(T instance, bool silent = false) {
			// Removing an absent instance still raises OnClose with an unchanged count.
			openedSet.Remove(instance);

			if (!silent) {
				OnClose.InvokeSafe(openedSet.Count);
			}
		}

		readonly List<T> temporary = new List<T>();

		/// <summary>
		/// Sets the specified output.
		/// </summary>
		/// <param name="output">Output.</param>
		public void GetOpened(List<T> output) {
			// This appends without clearing output and avoids the shared list returned by Opened.
			output.AddRange(openedSet);
		}

		private WindowInstances() {
		}

		/// <summary>
		/// Each closed type T has its own static field, so every window type keeps a separate
		/// registry.
		/// </summary>
		static WindowInstances<T> instance;

		/// <summary>
		/// Instance.
		/// </summary>
		public static WindowInstances<T> Instance {
			get {
				if (instance == null) {
					instance = new WindowInstances<T>();
				}

				return instance;
			}
		}

		[DomainReload(new string[] { "instance" })]
		static void OnDomainReload() {
			// Clearing the field makes the next Instance read build a new, empty registry.
			instance = null;
		}
	}
}
