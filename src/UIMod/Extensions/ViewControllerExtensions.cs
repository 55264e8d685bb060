/*
 * Calls UpdateView only when UIWidgets' IsNull check does not report the view as null.
 */
using UIMod.Components;
using UIWidgets;

namespace UIMod.Extensions
{
    public static class ViewControllerExtensions
    {
        public static void SafeUpdateView(this IViewController view)
        {
            if (UIWidgets.Utilities.IsNull(view)) { return; }
            view.UpdateView();
        }
    }
}
