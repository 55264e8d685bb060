/*
 * Adds Toggle-specific behaviour to the shared expander, plus static helpers for reading and
 * setting ToggleGroups. A toggle counts as standalone when it has no group. A grouped toggle keeps
 * its events disabled while it is on, unless m_SetUnlock is set. When SetSelectOn is set, a toggle
 * can be switched on just by being selected. The helpers find members with
 * GetComponentsInChildren, so the index-based ones follow hierarchy order and skip inactive
 * toggles, except the bool overload that passes includeInactive. The name-based helpers switch on
 * only the first match.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Linq;

namespace CoreSystem
{
    /// <summary>
    /// Toggle組み込み用：UIToggleKeyの基本クラス
    /// </summary>
    [AddComponentMenu ("Core/Expander/coreToggleExpander")]
	[RequireComponent(typeof(Toggle))]
	[DisallowMultipleComponent]
	public class coreToggleExpander : coreExpanderBase<Toggle>
	{
	    
		[SerializeField]
		private bool SetSelectOn = false;

        [SerializeField]
        protected bool m_SetUnlock = false;

        public bool IsToggle
        {
            get {
                return (m_ButtonTarget.group == null) ;
            }
        }

        /// <summary>
        /// ToggleのON/OFF
        /// </summary>
        public bool isOn
        {
            get{ return m_ButtonTarget.isOn; }
            set{ m_ButtonTarget.isOn = value; }
        }

        //ロック
        private void Update()
        {
            if( IsToggle == false && m_SetUnlock == false )
            {
                // enabledEvent tracks the opposite of isOn and is written only when the two
                // differ, so it is off while this grouped toggle is on.
                if( enabledEvent != !m_ButtonTarget.isOn )
                    enabledEvent = !m_ButtonTarget.isOn ;
            }
        }

		/// <summary>
		/// 初期チェック時のコール
		/// </summary>
		public override void OnSelect (BaseEventData eventData)
		{
			base.OnSelect (eventData);
			// With SetSelectOn set, moving focus onto the toggle switches it on without a click.
			if (SetSelectOn) {
				m_ButtonTarget.isOn = true;
			}
		}


        /// <summary>
        /// 指定の名前のついたトグルを返す
        /// </summary>
        /// <param name="tg"></param>
        /// <param name="nm"></param>
        /// <returns></returns>
        public static Toggle GetToggle ( ToggleGroup tg, string nm )
        {
            if ( tg == null )
                return null ;
            // Returns the first child toggle with exactly that name, or null.
            Toggle [] tgs = tg.GetComponentsInChildren<Toggle> () ;

            return System.Linq.Enumerable.FirstOrDefault<Toggle> ( tgs , a => a.gameObject.name == nm ) ;
        }

        /// <summary>
        /// 指定の名前のトグルをオンにして、そのほかのトグルをオフにする
        /// </summary>
        /// <param name="tg"></param>
        /// <param name="nm"></param>
        public static void SetToggleGroup ( ToggleGroup tg, string nm )
        {
            if ( tg == null )
                return ;
            Toggle [] tgs = tg.GetComponentsInChildren<Toggle> () ;

            // Sets every member directly rather than going through SetAllTogglesOff, so with no
            // match all toggles end up off.
            foreach ( var t in tgs )
            {
                if ( t.gameObject.name == nm )
                    t.isOn = true ;
                else
                    t.isOn = false ;
            }
        }

        public static bool GetToggleGroupBool ( ToggleGroup tg )
        {
            if ( tg == null )
            {
                return false;
            }
            Toggle [] tgs = tg.GetComponentsInChildren<Toggle>();
            // Index 1 stands for true, as in SetToggleGroup(tg, bool), so the group needs at least
            // two active toggles.
            if ( tgs[1].isOn == true )
            {
                return true ;
            }
            return false ;
        }

        /// <summary>
        /// 指定の親の配下に指定の名前のついた、指定の名前のトグルグループを見つけてそのトグルグループの内のトグル名にトゥルーをつける
        /// </summary>
        /// <param name="tf"></param>
        /// <param name="ts"></param>
        /// <param name="nm"></param>
        public static void SetToggleGroup ( Transform tf, string ts, string nm )
        {
            if ( tf == null || string.IsNullOrEmpty ( ts ) )
                return ;

            // Find takes a path relative to tf, and the object found must hold a ToggleGroup. All
            // toggles are switched off first, and with no name match they stay off.
            Transform ttf = tf.Find ( ts ) ;

            if ( ttf == null )
                return ;
            ToggleGroup tg = ttf.GetComponent<ToggleGroup> () ;
            tg.SetAllTogglesOff () ;
            Toggle [ ] tgs = ttf.GetComponentsInChildren<Toggle> () ;

            foreach ( var t in tgs )
            {
                if ( t.gameObject.name == nm )
                {
                    t.isOn = true ;
                    return ;
                }
            }
        }

        public static int GetToggle ( ToggleGroup tg )
        {
            if ( tg == null )
                return - 1 ;
            Toggle [ ] tgs = tg.GetComponentsInChildren<Toggle> () ;

            // Returns the index of the first toggle that is on, in hierarchy order, or -1 when the
            // group is null or none is on.
            for ( int i = 0 ; i < tgs.Length ; i ++ )
            {
                if ( tgs [ i ].isOn )
                    return i ;
            }
            return - 1 ;
        }

        /// <summary>
        /// 指定の親の配下に指定の番号のついたトグルをアクティブにして、そのほかを非アクティブにする
        /// </summary>
        /// <param name="tg"></param>
        /// <param name="nm"></param>
        public static void SetToggleGroup ( ToggleGroup tg, int nm )
        {
            if ( tg == null )
                return ;
            tg.SetAllTogglesOff ();
            Toggle [ ] tgs = tg.GetComponentsInChildren<Toggle> () ;
            // An index at or past the count leaves every toggle off.
            if ( tgs.Length == 0 || nm >= tgs.Length )
                return ;
            tgs [ nm ].isOn = true ;
        }

        public static void SetToggleGroup2 ( ToggleGroup tg, int nm )
        {
            if ( tg == null )
                return ;
            tg.SetAllTogglesOff () ;
            Toggle [ ] tgs = tg.GetComponentsInChildren<Toggle> () ;

            foreach ( var t in tgs )
            {
                // Each toggle name must hold an integer after its first underscore: "Tab_3" splits
                // into Tab and 3, which matches nm 3.
                string [ ] ss = t.name.Split ('_') ;
                if ( nm == int.Parse ( ss [ 1 ] ) )
                {
                    t.isOn = true ;
                    return ;
                }
            }
        }

        public static void SetToggleGroup ( ToggleGroup tg, bool nm )
        {
            if ( tg == null )
                return ;
            tg.SetAllTogglesOff () ;
            // false picks index 0 and true picks index 1, counting inactive toggles too.
            int b = nm == true ? 1 : 0 ;
            Toggle [ ] tgs = tg.GetComponentsInChildren<Toggle> (true) ;
            if ( tgs.Length == 0 || b >= tgs.Length)
                return ;
            tgs [ b ].isOn = true ;
        }

        public static void SetToggleGroup ( ToggleGroup tg, int nm, string [ ] str )
        {
            if ( tg == null )
                return ;
            tg.SetAllTogglesOff () ;
            Toggle [ ] tgs = tg.GetComponentsInChildren<Toggle> () ;

            foreach ( var t in tgs )
            {
                // str maps nm to a toggle name, so nm must be a valid index into it.
                if ( t.gameObject.name == str [ nm ] )
                {
                    t.isOn = true ;
                    return ;
                }
            }
        }

        public static void SetToggleGroup ( ToggleGroup tg, bool nm, string [ ] str )
        {
            if ( tg == null )
                return ;
            tg.SetAllTogglesOff () ;
            Toggle [ ] tgs = tg.GetComponentsInChildren<Toggle> () ;
            // false reads str[0] and true reads str[1].
            int b = nm == true ? 1 : 0 ;

            foreach ( var t in tgs )
            {
                if ( t.gameObject.name == str [ b ] )
                {
                    t.isOn = true ;
                    return ;
                }
            }
        }

    }
}
