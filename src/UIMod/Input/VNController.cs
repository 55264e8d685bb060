/*
 * Handles custom dialogue keys when they are enabled in settings. The toggle-text key is checked
 * before next-line, and the method returns true only when it handled a key.
 */
using AvgSystem;

namespace UIMod.Input {
	public static class VNController {
		public static bool Process(AvgUiControl control) {
			if (!Settings.Instance.VN.CustomKeys) {
				return false;
			}
			if (InputProvider.GetKeyDown(Settings.Instance.VN.KeysToggleText)) {
				control.windowShowHide();
				return true;
			}
			if (InputProvider.GetKeyDown(Settings.Instance.VN.KeysNextLine)) {
				control.onExecClick();
				return true;
			}

			return false;
		}
	}
}
