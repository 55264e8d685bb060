/*
 * Checks a set of key bindings and returns true as soon as any key in the array is held, pressed
 * or released this frame. An empty array gives false.
 */
using UnityEngine;

namespace UIMod.Input {
	public static class InputProvider {
		public static bool GetKey(KeyCode[] codes) {
			foreach (var code in codes) {
				if (UnityEngine.Input.GetKey(code)) {
					return true;
				}
			}
			return false;
		}
		public static bool GetKeyDown(KeyCode[] codes) {
			foreach (var code in codes) {
				if (UnityEngine.Input.GetKeyDown(code)) {
					return true;
				}
			}
			return false;
		}
		public static bool GetKeyUp(KeyCode[] codes) {
			foreach (var code in codes) {
				if (UnityEngine.Input.GetKeyUp(code)) {
					return true;
				}
			}
			return false;
		}
	}
}
