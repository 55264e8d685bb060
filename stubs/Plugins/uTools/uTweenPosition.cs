// Stand-in for the uTools tween plug-in (uTools.uTweenPosition): tweens the object's local position
// from `from` to `to`.
using UnityEngine;

namespace uTools
{
	public class uTweenPosition : uTweener
	{
		public Vector3 from;
		public Vector3 to;

		protected override void OnUpdate(float factor, bool isFinished)
		{
			transform.localPosition = from + factor * (to - from);
		}
	}
}
