using UIWidgets;
using UnityEngine;

namespace UIMod.Unity.Extensions {
	/// <summary>
	/// Extension helpers that fetch or add components and run the one-time Init on initiable ones.
	/// </summary>
	public static class GameObjectExtensions {
		/// <summary>
		/// Gets the component of the specified type. If that component is null, it will be created and initialized.
		/// </summary>
		/// <typeparam name="T">Type of the component to return.</typeparam>
		/// <returns>The component of the specified type.</returns>
		public static T RequireComponent<T>(this Component component) where T : Component {
			// Delegates to the GameObject overload, so Init runs here too.
			return component.gameObject.RequireComponent<T>();
		}

		/// <summary>
		/// Performs require component at the end of the frame.
		/// </summary>
		/// <typeparam name="T">Type of the component to return.</typeparam>
		public static void DelayedRequireComponent<T>(this Component component) where T : Component {
			// The lookup is deferred through the updater and nothing is returned to the caller.
			Updater.RunOnce(component, () => RequireComponent<T>(component.gameObject));
		}

		/// <summary>
		/// Gets the component of the specified type. If that component is null, it will be created and initialized.
		/// </summary>
		/// <typeparam name="T">Type of the component to return.</typeparam>
		/// <returns>The component of the specified type.</returns>
		public static T RequireComponent<T>(this GameObject go) where T : Component {
			var component = go.GetComponent<T>();
			if (component == null) {
				component = go.AddComponent<T>();
			}

			// Init runs on every call, whether the component was found or just added.
			var initiable = component as MonoBehaviourInitiable;
			if (initiable != null) {
				initiable.Init();
			}

			return component;
		}
	}
}
