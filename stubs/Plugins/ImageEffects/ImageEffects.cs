// Stand-in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects): the camera
// effect components the game names. They hold the values set on them; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class VignetteAndChromaticAberration : MonoBehaviour
	{
		/// <summary>Darkening of the corners.</summary>
		public float intensity;

		/// <summary>Blur of the corners.</summary>
		public float blur;
	}

	public class BloomOptimized : MonoBehaviour
	{
		/// <summary>Strength of the bloom.</summary>
		public float intensity;
	}

	public class Bloom : MonoBehaviour
	{
	}

	public class Blur : MonoBehaviour
	{
	}

	public class Grayscale : MonoBehaviour
	{
	}

	public class SepiaTone : MonoBehaviour
	{
	}

	public class SunShafts : MonoBehaviour
	{
	}
}
