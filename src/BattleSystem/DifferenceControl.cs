/*
 * Animates the strength-difference display from a DifferenceCode. Two percentage labels and an
 * Image fill tween with DOTween from the code's first value to its second, and all three tweens
 * share the same duration and easing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
namespace BattleSystem
{
  public class DifferenceControl :MonoBehaviour
  {
    public Image gauge;
    public List<Text> text;
    private Float _diff0;
    private Float _diff1;
    private Float enemys;
    private int _diff10;
    private int _diff11;
    private int enemys2;
    public Float Diff0 {
      get {return _diff0;}
      set {
        _diff0 = value;
        text[0].GetComponent<Text>().text = string.Format("{0:00.00}%",(float)_diff0);
      }
    }
    public Float Diff1 {
      get {return _diff1;}
      set {
        _diff1 = value;
        text[1].GetComponent<Text>().text = string.Format("{0:00.00}%",(float)_diff1);
      }
    }
    public int Diff10 {
      get {return _diff10;}
      set {
        _diff10 = value;
        // The value is in hundredths of a percent: 3750 is shown as 37.50%.
        text[0].GetComponent<Text>().text = string.Format("{0:00}.{1:00}%",_diff10/100,_diff10%100);
      }
    }
    public int Diff11 {
      get {return _diff11;}
      set {
        _diff11 = value;
        text[1].GetComponent<Text>().text = string.Format("{0:00}.{1:00}%",_diff11/100,_diff11%100);
      }
    }
    public void Set (DifferenceCode _b) {
      int e0 = (int)(_b.value[0] * 100);
      int e1 = (int)(_b.value[1] * 100);
      enemys2 = 10000 - e1;
      // Tween time is 2 * |v1 - v0| / 100 seconds, so going from 40 to 60 takes 0.4 s.
      float sp = (_b.value[1] - _b.value[0])/100;
      sp = ( sp < 0 ) ? sp * -1 : sp;
      // A positive value below 0.01 truncates to 0 in e0, so it is shown as 1 (0.01%) instead of
      // zero.
      Diff10 = ( e0 == 0 && _b.value[0] > 0 ) ? 1 : e0;
      // The second label shows the rest of 100%, in the same hundredths: 3750 leaves 6250, shown
      // as 62.50%.
      Diff11 = 10000 - e0;
      DOTween.To(()=>Diff10,(n)=>Diff10 = n,e1,2*sp).SetEase(Ease.OutExpo);
      DOTween.To(()=>Diff11,(n)=>Diff11 = n,enemys2,2*sp).SetEase(Ease.OutExpo);
      gauge.GetComponent<Image>().fillAmount = _b.value[0]/100;
      gauge.GetComponent<Image>().DOFillAmount(_b.value[1]/100,2*sp).SetEase(Ease.OutExpo);
    }
    void Start () {
    }
    void Update () {
    }
  }
}
