/*
 * Tints a UI graphic. A zero or negative duration sets the renderer color at once; otherwise the
 * color cross-fades over that duration.
 */
#pragma warning disable IDE0060 // Remove unused parameter

using UnityEngine;
using UnityEngine.UI;

namespace UIMod.Unity.Extensions {
	public static class GraphicExtensions {
		public static void Tint(this Graphic graphic, Color color, float duration, bool ignoreTimeScale = true, bool useAlpha = true) {
			if (duration <= 0f) {
				graphic.canvasRenderer.SetColor(color);
				return;
			}
			graphic.CrossFadeColor(color, duration, ignoreTimeScale, useAlpha);
		}
	}
}
