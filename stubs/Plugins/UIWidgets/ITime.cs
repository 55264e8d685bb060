// Stand-in for the "New UI Widgets" plug-in (UIWidgets.ITime): the clock the widgets read
// (src/UIWidgets/WidgetsTime.cs implements it on Unity's Time).
namespace UIWidgets
{
	public interface ITime
	{
		/// <summary>Seconds since the last frame, scaled or not.</summary>
		float DeltaTime(bool unscaledTime);
	}
}
