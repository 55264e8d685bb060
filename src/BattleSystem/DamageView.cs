/*
 * Shows a damage number as a UI Text over a target. Init sets the camera and converts the target's
 * position through the base panel, Play runs the show animation and, when asked, the hide
 * animation, and the hide ends by closing the panel through the base class. The first
 * TypefaceAnimator on the object is used as the show animation and the second as the hide
 * animation.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
namespace BattleSystem
{
  /// <summary>間接攻撃ダメージ</summary>
  public class DamageView :PanelViewBase
  {
    /// <summary>
    /// Fonts picked by SetFont; index 0 is used for any name that SetFont does not match.
    /// </summary>
    public List<Font> fonts;
    private int _damage;
    private int _target;
    private Font _font;
    /// ダメージ数値
    private int damage {
      get { return _damage; }
      // Keeps only the magnitude, so SetDamage(-35) and SetDamage(35) both display 35.
      set { _damage =(value >= 0 ) ? (int)value : (int)-value; }
    }
    public void SetDamage (int v) {damage = v; }
    public void SetFont (string f) {
      int n = 0;
      switch (f) {
        case "counter": n = 1; break;
        case "recovery":  n = 2; break;
        case "restore":  n = 3; break;
        case "damage72":  n = 4; break;

      }
      GetComponent<Text>().font = fonts[n];
    }
    public void SetFont (int f) {
      GetComponent<Text>().font = fonts[f];
    }
    /// <summary>再生させる</summary>
    IEnumerator ShowDamage (float wait,bool down,int c,int d) {
      // Waits for the show animator to stop, then another BV.SetWait(0.5f) seconds, and only then
      // hides when down is true.
      OnView(d);
      while ( GetComponents<TypefaceAnimator>()[0].isPlaying) {
        yield return 0;
      }
      yield return new WaitForSeconds(BV.SetWait(0.5f));
      if ( down) { Delete();}
    }
    IEnumerator HideDamage () {
      OnDelete(0);
      while ( GetComponents<TypefaceAnimator>()[1].isPlaying ) {
        yield return null;
      }
      // OnClose runs only after the hide animator has stopped playing.
      OnClose();
    }
    public void Init (Camera cam,GameObject obj,Transform target,Vector2 offset) {
      SetCamera(cam,obj);OnConvert(target,offset);
    }
    public new void FixedCoordinate(int side) { base.FixedCoordinate(side);}
    public void Play (float wait,bool down,int c,int d) {
      StartCoroutine(ShowDamage(wait,down,c,d));
    }
    public void Delete () {
      StartCoroutine(HideDamage());
    }
    public void OnView (int d) {
      OnView();
      GetComponent<Text>().text = damage.ToString();
      // d of 0 anchors the text to the upper left; any other value anchors it to the upper right.
      GetComponent<Text>().alignment = (d == 0) ? TextAnchor.UpperLeft : TextAnchor.UpperRight;
      gameObject.SetActive(true);
      // The animator's stored duration is scaled in place, so the factor applies again on each
      // call.
      GetComponents<TypefaceAnimator>()[0].duration *= BV.SetWait(1.5f);
      GetComponents<TypefaceAnimator>()[0].Play();
    }
    public void OnDelete (int count) {
      GetComponents<TypefaceAnimator>()[1].duration *= BV.SetWait(1.5f);
      GetComponents<TypefaceAnimator>()[1].Play();
    }
    public new void OnClose () {
      base.OnClose();
    }
  }
}
