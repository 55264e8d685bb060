using UnityEngine.Events;

namespace UIWidgets
{
    /// <summary>
    /// SplitterResize event.
    /// </summary>
    public class SplitterResizeEvent : UnityEvent<Splitter>
    {
    }
}
