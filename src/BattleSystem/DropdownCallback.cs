/*
 * Browses the particle effects held in an EffectData, lists them in a Dropdown by index or by
 * name, and plays the selected one on a model. px keeps each effect's original index next to its
 * name. Init sorts px with the same key as effectList, so one dropdown position maps to both
 * lists. CallBackClick opens the list with a simulated click and then scrolls it to the row that
 * OnValueChanged saved.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
namespace BattleSystem
{
  public class DropdownCallback :MonoBehaviour
  {
    public GameObject particle;
    public List<GameObject> sprite;
    public GameObject repeat;
    public GameObject sort;
    public GameObject model;
    private EffectData _eff;
    /// <summary>
    /// Height of one dropdown row, used to turn a row number into a scroll offset.
    /// </summary>
    private float ysize = 20;
    private int index;
    private int posion;
    private int sorter; //0.番号順,1.名前順
    private class ParticleIndex {
      public int index;
      public string name;
      public ParticleIndex(int i,string n) { index = i;name = n; }
    }
    private List<GameObject> effectList;
    private GameObject MainCamera;
    private List<ParticleIndex> px;
    void Start () {
      MainCamera = GameObject.Find("Main Camera");
      _eff = particle.GetComponent<EffectData>();
      effectList = new List<GameObject>();
      sort.transform.Find("Text").GetComponent<Text>().text = "Sort(Name)";
      px = new List<ParticleIndex>();
      for (int n = 0;n < _eff.effects.Count;n++) { px.Add(new ParticleIndex(n,_eff.effects[n].name)); }
      Init();
    }
    public void Init () {
      GetComponent<Dropdown>().options.Clear();
      effectList.Clear();
      if ( sorter == 0 ) {
        effectList.AddRange(_eff.effects);
        // Sorting px by index puts it back in step with effectList, which is refilled in
        // EffectData order.
        px.Sort((a,b)=>{return a.index - b.index;});
      }
      if ( sorter == 1 ) {
        effectList.AddRange(_eff.effects);
        effectList.Sort((a,b)=>{return string.Compare(a.name,b.name);});
        px.Sort((a,b)=>{return string.Compare(a.name,b.name);});
      }
      for (int n = 0;n < effectList.Count;n++) {
        // The label shows the list position and then the original index: the effect at index 7,
        // listed third, reads [002](ID:007).
        GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(string.Format("[{0:000}](ID:{2:000}) {1}",n,px[n].name,px[n].index)));
      }
      GetComponent<Dropdown>().RefreshShownValue();
    }
    public void OnValueChanged (int result) {
      Play(result);
      repeat.transform.Find("Text").GetComponent<Text>().text = effectList[result].name;
      index = result;
      // Clamps the saved scroll row near the end of the list: with 100 options, picking 90 stores
      // 78.
      posion = ( GetComponent<Dropdown>().value <= GetComponent<Dropdown>().options.Count - 21 ) ? GetComponent<Dropdown>().value : GetComponent<Dropdown>().options.Count - 22;
    }
    public void CallBackClick () {
      var pointer = new PointerEventData (EventSystem.current) {button = PointerEventData.InputButton.Left};
      ExecuteEvents.Execute(gameObject,pointer,ExecuteEvents.pointerClickHandler);
      StartCoroutine("ChangePosition");
    }
    IEnumerator ChangePosition () {
      GameObject con;
      // The dropdown's item list exists only after the click, so this checks each frame until an
      // object named Content is found.
      while ( (con = GameObject.Find("Content")) == null ) { yield return 0; }
      // Row 30 scrolls the content to y = 30 * 20 = 600.
      con.transform.localPosition = new Vector3(con.transform.localPosition.x,posion * ysize,con.transform.localPosition.z);
    }
    /// <summary>リピート</summary>
    public void OnRepeat () {
      Play(index);
    }
    /// <summary>ソート</summary>
    public void OnSort () {
      // The button label names the order that the next press will switch to.
      if ( sorter == 0 ) {
        sorter = 1;
        sort.transform.Find("Text").GetComponent<Text>().text = "Sort(No.)";
      } else {
        sorter = 0;
        sort.transform.Find("Text").GetComponent<Text>().text = "Sort(Name)";
      }
      Init();
    }
    /// <summary>再生</summary>
    public void Play (int id) {
      // Play takes a position in the current sort order, and the player is given the effect's
      // own index looked up from px at that position.
      model.GetComponent<UnitControl>().PlayEffect(1,px[id].index,null,new int[]{8});
    }
    /// <summary>
    /// Moves the camera's height over 0.5 s and rotates it over 0.75 s, both with an OutCubic ease.
    /// </summary>
    private void CameraMotion (float y,Vector3 r) {
      MainCamera.transform.DOMoveY(y,0.5f).SetEase(Ease.OutCubic);
      MainCamera.transform.DOLocalRotate(r,0.75f,RotateMode.Fast).SetEase(Ease.OutCubic);
    }
  }
}
