// Stand-in for the "New UI Widgets" plug-in (UIWidgets.Splitter): the splitter widget, named by the
// game's SplitterResizeEvent only; it does nothing here.
using UnityEngine;

namespace UIWidgets
{
	public class Splitter : MonoBehaviour
	{
	}
}
