/*
 * Base UI behaviour for the expander components. It keeps selection slots and default click, enter
 * and exit clips in static fields that every instance shares, and caches the SoundManager5
 * singleton in Awake. SetSnapPos saves a position and GetSnapPos restores it. Static helpers
 * compute a RectTransform's bounding rect and look up a child component by name.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using DG.Tweening;
namespace CoreSystem{
    public class coreExpanderEventBase : UIBehaviour {
        public enum SelectionState
        {
            Normal,
            Highlighted,
            Pressed,
            Disabled
        }
        #region SelectObjectPled
        public static GameObject selectTarget;
        public static GameObject selectTargetDrop;
        public static GameObject backupSelectTarget;
        public int buttonIndex;
        [SerializeField] protected bool m_SingleMode = true;
        public object DragData{get;set;}
        #endregion
        #region private parameter
        protected  SoundManager5 soundManager5 { get { return m_SoundTarget; } }
        protected SoundManager5 m_SoundTarget;
        [SerializeField]
        protected GameObject m_HelperTarget;
        public Vector2 snapPos{get{return m_SnapPos;}}
        protected Vector2 m_SnapPos;
        public static AudioClip m_OnDefClickSound;
        public static AudioClip m_OnDefEnterSound;
        public static AudioClip m_OnDefExitSound;
        public bool Defocus;
        #endregion
        protected override void Awake(){
            base.Awake();
            m_SoundTarget = SoundManager5.Instance;
        }
        void Update(){
        }
        /// <summary>
        /// Restores the position saved by SetSnapPos; the Vector2 converts to a Vector3 with z set
        /// to 0.
        /// </summary>
        public void GetSnapPos(){
            transform.position = new Vector2(m_SnapPos.x,m_SnapPos.y);
        }
        public void SetSnapPos(){
            m_SnapPos = new Vector2(transform.position.x,transform.position.y);
        }
        /// <summary>
        /// Returns a rect whose corner is the position minus pivot times size; for example,
        /// position x 300, width 100 and pivot 0.5 give x 250.
        /// </summary>
        public static Rect GetRectPos(GameObject obj){
            var rtr = obj.GetComponent<RectTransform>();
            Vector2 pos = rtr.position;
            Vector2 pivot = rtr.pivot;
            Rect tRect = rtr.rect;
            return new Rect(pos.x-tRect.width*pivot.x,pos.y-tRect.height*pivot.y,tRect.width,tRect.height);
        }
        /// <summary>
        /// Searches this object and its children and returns the first component named nm, or null
        /// when none matches.
        /// </summary>
        public static T GetChildComponent<T>(GameObject go,string nm)where T : MonoBehaviour{ 
            return go.GetComponentsInChildren<T>().FirstOrDefault(a=>a.name == nm);
        }
    }
}
