/*
 * Provides a MonoBehaviour base for UI components. It lazily caches lookups of components on the
 * same object and gives shortcuts to global singletons. Its helpers fill an empty reference by
 * searching children, siblings, parents or the scene by name. It also builds Selectable navigation
 * in rows, columns and grids, and keeps an anchored position that can be saved and restored.
 * Subclasses call the Check helpers to fill their fields and the navigation setters after building
 * selectable lists, and call SetAnchoredPositionZero before RestorAnchoredPosition.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

using System.Collections.Generic;
using System;
using System.Reflection;

using CoreSystem;
using AvgSystem;


//共通コンポーネントベース
public abstract class ComponentsBase : MonoBehaviour
{
	/// <summary>
	/// Shared by StorPosition, RestorPosition, SetAnchoredPositionZero and RestorAnchoredPosition.
	/// </summary>
	protected Vector2 m_storPosition;
	[NonSerialized]
	public bool isShow = false;
	protected bool isMotion = false;
	private CanvasGroup m_canvasGroup;
	private RectTransform m_rectTransform;
	private Image m_canvasImage;
	private GraphicRaycaster m_graphicRaycaster;
	private SpriteRenderer m_spriteRenderer;
	private Text m_uiText;

	public Vector2 storPosition
	{
		get { return m_storPosition; } set { m_storPosition = value; }
	}
	public EventSystem eventSystem { get { return EventSystem.current; } }

	//--MonoBehavipourからアクセスしやすいように.    
	#region ==キャッシュ==
	public CanvasGroup canvasGroup { get { 
			// Fetched on the first read and kept, so later reads reuse the stored reference; the
			// other GetComponent-backed properties below follow the same pattern.
			m_canvasGroup = m_canvasGroup ?? GetComponent<CanvasGroup>();
			return m_canvasGroup;
		}}
	public RectTransform rectTransform { 
		get { 
			m_rectTransform = m_rectTransform ?? GetComponent<RectTransform>();
			return m_rectTransform;
		}}
	public Image canvasImage { get { 
			m_canvasImage = m_canvasImage ?? GetComponent<Image>();
			return m_canvasImage;
		}}
	public SoundManager5 soundManager { get { return SoundManager5.Instance; } }
	public GraphicRaycaster graphicRaycaster { 
		get { 
			m_graphicRaycaster = m_graphicRaycaster ?? GetComponent<GraphicRaycaster>();
			return m_graphicRaycaster;
		}}
	public SpriteRenderer spriteRenderer { 
		get { 
			m_spriteRenderer = m_spriteRenderer ?? GetComponent<SpriteRenderer>();
			return m_spriteRenderer;
		}}
	public Text uiText { 
		get {
			m_uiText = m_uiText ?? GetComponent<Text>();
			return m_uiText;
		}}
	public CoreModalControl modalControl { get { return CoreModalControl.Instance; }}
	#endregion
	protected userDataSet _userData { get { return GameDatas.Instance.userData; } }  //主にユーザーデータ
	protected systemDataSet _systemData { get { return GameDatas.Instance.systemData; } }  //主にシステムデータ

	#region 引数は継承クラスを想定
	//コンポーネントのNullのチェック Inspectorで指定されている場合は処理をしない
	protected bool NullCheckComponents(FieldInfo field)
	{
		// Reads the field from this instance and returns true only when its value is null.
		var val = field.GetValue(this);
		var ret = true;
		if(val != null)
		{
			ret = false;
		}
		return ret;
	}

	protected void AttributeCheckComponents(bool b) { }

	//親のコンポーネント 子の名前で親から探して検索する場合
	protected T CheckRootComponents<T>(T obj, string s) {
		// An existing reference is returned unchanged. Otherwise the child named s of this
		// object's parent, that is a sibling, supplies the component; default is returned when
		// there is no parent or no such child.
		if(obj == null)
		{
			var tt = transform.parent;
			if(tt != null)
			{
				var st = tt.Find(s);
				if(st != null)
				{
					return st.GetComponent<T>();
				}
				return default(T);
			}
			return default(T);
		}
		return obj;
	}
	protected T CheckRootComponents<T>(T obj)
	{
		if(obj == null)
		{
			if(gameObject != null)
			{
				return gameObject.GetComponent<T>();
			}
			return default(T);
		}
		return obj;
	}
	//GameObjectにあるコンポーネントを探して検索する場合
	protected T CheckComponents<T>(T obj) 
	{
		if(obj == null) {
			if(gameObject != null)
			{
				return gameObject.GetComponent<T>();
			}
			return default(T);
		}
		return obj;
	}
	//子の名前で探す場合
	protected T CheckComponents<T>(T obj, string s) where T : UnityEngine.Object {
		if(obj == null)
		{
			
			var tt = transform.Find(s);
			if(tt != null)
			{
				// GameObject is not a component, so it is returned directly from the found
				// transform instead of through GetComponent.
				if(typeof(T).Equals(typeof(GameObject)))
				{
					return tt.gameObject as T;
				}
				return tt.GetComponent<T>();
			}
			return default(T);
		}
		return obj;
	}
	//子の名前で探す場合  すでにnullが解除されている場合もあるので強制的にGetComponentする
	protected T SetCheckComponents<T>(T obj,string s) where T : UnityEngine.Object {
		// Ignores obj and always searches again, so a reference that is already set is replaced by
		// what the child named s now holds, or by default when that child is missing.
		var tt = transform.Find(s);
		if(tt != null)
		{
			if(typeof(T).Equals(typeof(GameObject)))
			{
				return tt.gameObject as T;
			}
			return tt.GetComponent<T>();
		}
		return default(T);
	}
	//取得のみ
	protected T GetCheckComponents<T>(string s) where T : UnityEngine.Object {
		var tt = transform.Find(s);
		if(tt != null)
		{
			if(typeof(T).Equals(typeof(GameObject)))
			{
				return tt.gameObject as T;
			}
			return tt.GetComponent<T>();
		}
		return default(T);
	}

	//GetComponentsInParent
	protected T CheckComponentInParent<T>(T obj)
	{
		if(obj == null)
		{
			// GetComponentInParent checks this object first and then its ancestors.
			return GetComponentInParent<T>();
		}
		return obj;
	}
	//自分が持っている子のgameobjectを検索する場合
	protected GameObject CheckGameObjects(GameObject obj,string s) {
		if(obj == null)
		{
			var tt = transform.Find(s);
			if(tt != null)
			{
				return tt.gameObject;
			}
			return null;
		}
		return obj;
	}
	//自分が持っている子のGameObjectを set目的 nullから解除されている場合もあるので
	protected GameObject SetCheckGameObjects(string s) {
		var tt = transform.Find(s);
		if(tt != null)
		{
			return tt.gameObject;
		}
		return null;
	}

	//ヒエラルキーからの検索
	protected T CheckHierarchy<T>(T obj, string s)
	{
		if(obj == null)
		{
			// GameObject.Find searches the loaded scene by name and skips inactive objects, so an
			// inactive target yields default.
			var go = GameObject.Find(s);
			if(go != null)
			{
				return go.GetComponent<T>();
			}
			return default(T);
		}
		return obj;
	}

	protected GameObject CheckAttachPrefab(GameObject obj,String s)
	{
		return obj;
	}
	protected UnityEngine.Audio.AudioMixer CheckAttachAudio(UnityEngine.Audio.AudioMixer obj, String s)
	{
		return obj;
	}
	protected Sprite CheckAttachSprite(Sprite obj,String s)
	{
		return obj;
	}


	#endregion

	public virtual void ResetControlComponents() {}
	public virtual void SetControlComponents() {}

	public void StorPosition(Vector2 t) { m_storPosition = t; }
	public Vector2 RestorPosition() { return m_storPosition; }

	public static T  GetEnumEx<T> ( string s) where T : struct
	{
		// Enum.Parse throws for a name that is not a member, so s must match a declared name
		// exactly, including case.
		return (T)Enum.Parse (typeof(T), s);
	}

	public static T GetEnumEx<T>(int i) where T: struct
	{
		// ToObject does not check membership: GetEnumEx<SelectPos>(2) gives Left, while 9 gives an
		// undeclared value instead of failing.
		return (T)Enum.ToObject(typeof(T), i);
	}

	public enum SelectPos
	{
		Up,
		Down,
		Left,
		Right
	}
	[Obsolete("NavigationSetters.VerticalSetterに変更")]
	public void SelectbleEventVerticalSetter(GameObject[] sel)
	{
		if(sel.Length == 0) return ;
		// Wraps around: the first item's up target becomes the last item, and the last item's down
		// target becomes the first.
		SelectbleEventVerticalSetter(sel,sel[sel.Length-1],sel[0]);
	}
	[Obsolete("廃止")]
	public void SelectbleEventVerticalSetter(Selectable[] sel)
	{
		if(sel.Length == 0) return ;
		SelectbleEventVerticalSetter(sel,sel[sel.Length-1],sel[0]);
	}

	[Obsolete("NavigationSetters.VerticalSetterに変更")]
	public void SelectbleEventVerticalSetter(GameObject[] sel,GameObject up,GameObject down)
	{
		if(sel.Length == 0) return ;
		var ss = new Selectable[sel.Length];
		for(var i = 0 ; i < sel.Length ; i++) ss[i] = sel[i].GetComponent<Selectable>();
		// A null up or down falls back to the last or first converted entry, matching the
		// wraparound of the one-argument overload.
		var uu = (up != null) ? up.GetComponent<Selectable>():ss[sel.Length-1];
		var dd = (down != null)? down.GetComponent<Selectable>():ss[0];
		SelectbleEventVerticalSetter(ss,uu,dd);
	}

	//縦
	[Obsolete("NavigationSetters.VerticalSetterに変更")]
	public void SelectbleEventVerticalSetter(Selectable[] sel,Selectable up,Selectable down)
	{
		if(sel.Length == 0 ) return ;
		var l = sel.Length - 1;
		if(sel.Length > 1)
		{
			// For three items, item 0 gets up=up and down=item 1, item 1 links to items 0 and 2,
			// and item 2 gets up=item 1 and down=down. Null entries are skipped, but their
			// neighbours still point at them.
			for(var i =0 ; i < sel.Length ; i++)
			{
				if(sel[i] == null) continue;
				// Navigation is a struct, so it is copied, edited and written back; editing
				// sel[i].navigation in place would change nothing.
				Navigation n = sel[i].navigation;
				if( i == 0)
				{
					n.selectOnUp = up;
					n.selectOnDown = sel[i+1];
				}else if(i == l)
				{
					n.selectOnUp = sel[i-1];
					n.selectOnDown = down;
				}else{
					n.selectOnUp = sel[i-1];
					n.selectOnDown = sel[i+1];
				}
				sel[i].navigation = n;
			}
		}else{
			// A single item just takes the given targets, which under the wraparound overloads
			// means it points to itself.
			Navigation n = sel[0].navigation;
			n.selectOnUp = up;
			n.selectOnDown = down;
			sel[0].navigation = n;
		}
	}

	public void SelectbleEventHorizontalSetter(GameObject[] sel)
	{
		if(sel.Length == 0) return ;
		// Same wraparound as the vertical version, with up used for the left end and down for the
		// right end.
		SelectbleEventHorizontalSetter(sel,sel[sel.Length-1],sel[0]);
	}
	public void SelectbleEventHorizontalSetter(Selectable[] sel)
	{
		if(sel.Length == 0) return ;
		SelectbleEventHorizontalSetter(sel,sel[sel.Length-1],sel[0]);
	}

	public void SelectbleEventHorizontalSetter(GameObject[] sel,GameObject up,GameObject down)
	{
		if(sel.Length == 0) return ;
		var ss = new Selectable[sel.Length];
		for(var i = 0 ; i < sel.Length ; i++) ss[i] = sel[i].GetComponent<Selectable>();
		var uu = (up != null) ? up.GetComponent<Selectable>():ss[sel.Length-1];
		var dd = (down != null)? down.GetComponent<Selectable>():ss[0];
		SelectbleEventHorizontalSetter(ss,uu,dd);
	}
	//横
	[Obsolete]
	public void SelectbleEventHorizontalSetter(Selectable[] sel,Selectable up,Selectable down)
	{
		if(sel.Length == 0 ) 
			return ;
		var l = sel.Length -1 ;//arraylength
		if(sel.Length >1)
		{
			for(var i =0 ; i < sel.Length ; i++)
			{
				if(sel[i] == null) continue;
				Navigation n = sel[i].navigation;
				if( i == 0)
				{
					// Here the parameters named up and down feed selectOnLeft and selectOnRight.
					n.selectOnLeft = up;
					n.selectOnRight = sel[i+1];
				}else if(i == sel.Length-1)
				{
					n.selectOnLeft = sel[i-1];
					n.selectOnRight = down;
				}else{
					n.selectOnLeft = sel[i-1];
					n.selectOnRight = sel[i+1];
				}
				sel[i].navigation = n;
			}
		}else{
			Navigation n = sel[0].navigation;
			n.selectOnLeft = up;
			n.selectOnRight = down;
			sel[0].navigation = n;
		}
	}

	//上下左右 縦横指定
	[Obsolete]
	public void SelectbleEventSetter(GameObject[] sel , int xx )
	{
		var l = new List<Selectable>();

		// Integer division: with 7 items and xx = 3, yy is 2, so item 6 is left unlinked; an xx of
		// zero throws.
		var yy = sel.Length / xx ;

		for(var i = 0 ; i < yy ; i++)
		{
			l.Clear();
			for(var j = 0 ; j <xx ; j++)
			{
				var n_n = i*xx + j ;

				// Null cells are dropped from the row, so their neighbours link across the gap.
				if(sel[n_n] != null) l.Add(sel[n_n].GetComponent<Selectable>());
			}

			// Null ends leave the first and last cell of each row and column without an outward
			// target instead of wrapping.
			SelectbleEventHorizontalSetter(l.ToArray() , null,null);
		}

		for(var xw = 0 ; xw < xx ; xw++)
		{
			l.Clear() ;
			for(var yw = 0 ; yw < yy ; yw++)
			{
				// Column xw takes indices xw, xw+xx, xw+2*xx and so on.
				var m_n = yw*xx  + xw;
				if(sel[m_n] != null) l.Add(sel[m_n].GetComponent<Selectable>());
			}
			SelectbleEventVerticalSetter(l.ToArray(),null,null);
		}

	}

	//上下のナビゲーションのセッター Upは上 downは下
	public Selectable NavigationSetter(Selectable sel,Selectable ss,SelectPos sp)
	{
		// Changes only the one direction given by sp and returns sel so calls can be chained.
		var n = sel.navigation;
		switch(sp)
		{
			case SelectPos.Up:
				n.selectOnUp = ss;
				break;
			case SelectPos.Down:
				n.selectOnDown= ss;
				break;
			case SelectPos.Left:
				n.selectOnLeft = ss;
				break;
			case SelectPos.Right:
				n.selectOnRight= ss;
				break;
		}
		sel.navigation = n;
		return sel;
	}

	//色 0~255 -> 0~1
	public static Color exColor(float r, float g , float b,float a)
	{
		// Example: (255, 128, 0, 255) becomes (1, about 0.502, 0, 1).
		r /= 255.0f;
		g /= 255.0f;
		b /= 255.0f;
		a /= 255.0f;
		return new Color(r,g,b,a);
	}

	public void RestorAnchoredPosition()
	{
		rectTransform.anchoredPosition = m_storPosition;
	}

	public void SetAnchoredPositionZero()
	{
		// Saves the current position first so RestorAnchoredPosition can undo the move; calling
		// this twice overwrites the saved value with zero.
		m_storPosition = rectTransform.anchoredPosition;
		rectTransform.anchoredPosition = Vector2.zero;
	}
}
