// Stand-in for the EasingUtil helper script: easing curves, as called from SimpleRotation.cs
// (EasingUtil.Easing.EaseInOut(t, EasingUtil.EasingType.Sine)).
using System;

namespace EasingUtil
{
	/// <summary>The easing curves.</summary>
	public enum EasingType
	{
		Sine,
	}

	public static class Easing
	{
		/// <summary>Eases in and out: 0 at t = 0, 0.5 at t = 0.5, 1 at t = 1, slow at both ends.</summary>
		public static float EaseInOut(float t, EasingType type)
		{
			switch (type)
			{
				case EasingType.Sine:
					return (float)(0.5 * (1.0 - Math.Cos(Math.PI * t)));
				default:
					throw new ArgumentOutOfRangeException(nameof(type));
			}
		}
	}
}
