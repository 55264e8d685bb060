// Stand-in for the "New UI Widgets" plug-in (UIWidgets.MonoBehaviourInitiable): a component whose
// set-up (InitOnce) runs once, on the first Init() call, or at Start if nobody called Init before.
using UnityEngine;

namespace UIWidgets
{
	public abstract class MonoBehaviourInitiable : MonoBehaviour
	{
		bool m_inited;

		/// <summary>Runs InitOnce the first time; later calls do nothing.</summary>
		public void Init()
		{
			if (m_inited) return;
			m_inited = true;
			InitOnce();
		}

		/// <summary>The set-up, run once.</summary>
		protected virtual void InitOnce() { }

		protected virtual void Start()
		{
			Init();
		}
	}
}
