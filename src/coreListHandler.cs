/*
 * Builds a vertical list by cloning a prefab m times into a panel sized to fit them, destroying
 * any previous list first. Each clone and its index go to a callback; the clones are then passed
 * to the row activator and their up/down navigation is linked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;



public class coreListHandler : ComponentsBase {

	public int m_Max { get; set; }
	public List<GameObject> Lists { get { return m_Lists; } }

	[SerializeField] private GameObject m_listPrefab ;
	[SerializeField , CheckComponent("ListPanel")] private GameObject m_ListPanel;

	private List<GameObject> m_Lists = new List<GameObject>();
	[SerializeField] private ObjectRectActive _ObjectRectActive;


    [System.Serializable]
    public class ListHandlerEventData
    {
        public int index;
        public GameObject obj;
    }

    // Use this for initialization
    void Start () {
	
	}



	//リストを描く すでにあるものは破壊する
	public void DrawList(int m , UnityEngine.Events.UnityAction<ListHandlerEventData> ev)
	{
		m_Max = m;

		clearList();
		
		//リストの間隔
		var sz = m_listPrefab.GetComponent<RectTransform>().sizeDelta;
		// The row height is truncated before multiplying: a prefab 40.5 high with m = 3 gives a
		// panel 120 high, while rows are still placed at the exact 40.5 spacing.
		var y=  (int)sz.y *  m ;
		var list_sr = m_ListPanel.GetComponent<RectTransform>();
		list_sr.sizeDelta = new Vector2(list_sr.sizeDelta.x,y);
	
		for(var i = 0 ; i < m ; i++)
		{
            
            var lv = Instantiate(m_listPrefab);
            lv.transform.SetParent(m_ListPanel.transform);
            // Scale is reset because SetParent keeps the world transform by default, which would
            // rescale the clone under a scaled panel.
            lv.transform.localScale = Vector3.one;
            lv.name = i.ToString();
	
			var rt = lv.GetComponent<RectTransform>();
			rt.anchoredPosition = new Vector2(0,  - sz.y*i);
            
            var le = new ListHandlerEventData();
            le.index = i;
            le.obj = lv;
            // The callback runs before the clone is added to m_Lists.
            ev(le);
        
			m_Lists.Add(lv);
		}
        _ObjectRectActive.SetListData(m_Lists);
        NavigationSetters.VerticalSetter(m_Lists.ToArray(),null,null);
	}

	public void clearList()
	{
		for(var i = 0 ; i < m_Lists.Count ; i++)
		{
			// Destroy takes effect at the end of the frame, so the old objects still exist for the
			// rest of this frame.
			Destroy(m_Lists[i]);
		}
		m_Lists.Clear();
	}
	
}
