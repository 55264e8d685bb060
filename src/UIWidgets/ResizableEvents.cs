using UnityEngine.Events;

namespace UIWidgets
{
    /// <summary>
    /// Resizable event.
    /// </summary>
    [System.Serializable]
    public class ResizableEvent : UnityEvent<Resizable>
    {
    }

	/// <summary>
	/// Resizable delta event.
	/// </summary>
    [System.Serializable]
    public class ResizableDeltaEvent: UnityEvent<Resizable, Resizable.Regions, UnityEngine.Vector2>
	{
	}
}
