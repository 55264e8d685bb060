using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

/// <summary>
/// 選択した時に移動するやつ
/// </summary>
public class SelectedMover : MonoBehaviour ,ISelectHandler , IDeselectHandler
{

    /// <summary>
    /// 移動先
    /// </summary>
    [SerializeField]
    private GameObject to;

    /// <summary>
    /// 移動と共に呼ばせるやつ
    /// </summary>
    [SerializeField]
    private UnityEvent call;

    //次フレームに移動
    private GameObject togo = null;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //もし移動先が存在するなら
        if(togo != null)
        {
            //フォーカスを移動させて初期化して次フレームまで待機
            EventSystem.current.SetSelectedGameObject(togo, null);
            // Cleared after one use so focus is set once per selection instead of being forced
            // back every frame.
            togo = null;
        }
    }

    /// <summary>
    /// 選択を離した時に吐く
    /// </summary>
    /// <param name="eventData"></param>
    public void OnDeselect(BaseEventData eventData)
    {
        
    }

    /// <summary>
    /// 選択した際に吐く
    /// </summary>
    /// <param name="eventData"></param>
    public void OnSelect(BaseEventData eventData)
    {
        call.Invoke();
        // Focus moves in the next Update, not inside this select callback. A null target leaves
        // focus where it is.
        togo = to;
    }
}
