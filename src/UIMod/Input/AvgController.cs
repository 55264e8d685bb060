/*
 * Maps the configured keys to actions on the given control, returning true only when a key press
 * was handled.
 */
using AvgSystem;

namespace UIMod.Input;

public static class AvgController
{
	public static bool Process(AvgUiControl control)
	{
		if (!Settings.Instance.VN.CustomKeys)
		{
			return false;
		}
		// Toggle-text is checked first, so if both keys go down together, only the text toggle
		// runs.
		if (InputProvider.GetKeyDown(Settings.Instance.VN.KeysToggleText))
		{
			control.windowShowHide();
			return true;
		}
		if (InputProvider.GetKeyDown(Settings.Instance.VN.KeysNextLine))
		{
			control.onExecClick();
			return true;
		}
		return false;
	}
}
