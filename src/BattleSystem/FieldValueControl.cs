/*
 * Keeps the barrier, wall and force counters for two sides of the battle UI in sync with their
 * text labels, and animates each change with DOTween over durations taken from BattleView. Index 0
 * of each list is the side chosen by powered == 0 (the "P" properties) and index 1 the other side
 * ("E"). Force is shown as a level digit, a 0–99 remainder and a fill gauge: Set(ForceValueCode)
 * splits a change into gauge steps, and a coroutine plays them one by one, rolling the level at
 * each boundary. Plates and damage numbers are spawned into lists that Start creates, so Start
 * must run before ViewPlate or ViewDamage. FinalResultCode turns reward and totals lists into
 * slash-joined option strings and back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using BattleSystem;
using TMPro;

namespace BattleSystem
{
	public class FieldValueControl : MonoBehaviour
	{
		public GameObject basePanel;
		public GameObject fontPrefab;
		public List<Text> barrier;
		public List<Text> wall;
		public List<Text> force;
		public List<Text> forceValue;
		public List<Image> gauge;
		public List<Text> forceSkill;
		public GameObject MainCamera;
		public BattleView BV;
		private List<GameObject> damages;

		/// <summary>
		/// Backing values per side, index 0 and 1. Each setter below also rewrites the matching
		/// label, so every tween step shows on screen.
		/// </summary>
		private List<int> _barrier = new List<int>(){ 0, 0, };
		private List<int> _wall = new List<int>(){ 0, 0, };
		private List<int> _force = new List<int>(){ 0, 0, };
		private List<GameObject> plates;

		public GameObject platePrefab;
		public GameObject guideBeacon;

		public int BarrierP {
			get { return _barrier[0]; }
			set { _barrier[0] = value; barrier[0].GetComponent<Text>().text = _barrier[0].ToString(); }
		}
		public int BarrierE {
			get { return _barrier[1]; }
			set { _barrier[1] = value; barrier[1].GetComponent<Text>().text = _barrier[1].ToString(); }
		}

		public int WallP {
			get { return _wall[0]; }
			set { _wall[0] = value; wall[0].GetComponent<Text>().text = _wall[0].ToString(); }
		}
		public int WallE {
			get { return _wall[1]; }
			set { _wall[1] = value; wall[1].GetComponent<Text>().text = _wall[1].ToString(); }
		}

		public int ForceP {
			get { return _force[0]; }
			// Only the remainder within the current level is stored, e.g. 245 becomes 45; the
			// level digit lives in the force label instead.
			set { _force[0] = value % 100; forceValue[0].GetComponent<Text>().text = _force[0].ToString(); }
		}
		public int ForceE {
			get { return _force[1]; }
			set { _force[1] = value % 100; forceValue[1].GetComponent<Text>().text = _force[1].ToString(); }
		}

		// Use this for initialization
		void Start () 
		{
			damages = new List<GameObject>();
			BV = GameObject.Find("CanvasUi").GetComponent<BattleView>();
			plates = new List<GameObject>();
		}

		//===PLATE=====================================================
		public int ViewPlate(string plate, Camera cam, GameObject obj, int viewMode, int side)
		{
			GameObject p = (GameObject)Instantiate(platePrefab);
			p.gameObject.SetActive(false);
			PlateView pv = p.GetComponent<PlateView>();
			pv.Init(cam, obj, guideBeacon.transform, Vector2.zero);
			pv.name = string.Format("type:{0}", viewMode);
			pv.SetPlate(plate);
			p.gameObject.SetActive(true);

			int cnt = plates.Count;
			// cnt is the new plate's index in plates and is returned; entries are never removed
			// here, so the index stays valid for DelPlate.
			pv.Play(BV.SetMove(2.5f, true), side, -1, cnt, viewMode);
			plates.Add(p);
			return cnt;
		}

		public void DelPlate(int i)
		{
			if( plates != null ) {
				// i must be an index returned by ViewPlate and is passed on to the plate's own
				// Delete.
				plates[i].GetComponent<PlateView>().Delete(i);
			}
		}

		//===BARRIER===
		public void Set(BarrierValueCode _b)
		{
			// value[0] is the old amount and value[1] the new one: the label jumps to the old
			// value, then tweens to the new one.
			if( _b.powered == 0 ) {
				BarrierP = _b.value[0];
				DOTween.To(()=>BarrierP, n=>BarrierP=n, _b.value[1], BV.SetMove(2, false)).SetEase(Ease.OutCirc);
			} else {
				BarrierE = _b.value[0];
				DOTween.To(()=>BarrierE, n=>BarrierE=n, _b.value[1], BV.SetMove(2, false)).SetEase(Ease.OutCirc);
			}
		}

		public void Set(WallsValueCode _b)
		{
			if( _b.powered == 0 ) {
				WallP = _b.value[0];
				DOTween.To(()=>WallP, n=>WallP=n, _b.value[1], BV.SetMove(2, false)).SetEase(Ease.OutCirc);
			} else {
				WallE = _b.value[0];
				DOTween.To(()=>WallE, n=>WallE=n, _b.value[1], BV.SetMove(2, false)).SetEase(Ease.OutCirc);
			}
		}

		//===FORCE=====================================================
		public void Set(ForceValueCode _b)
		{
			// Zero-padding makes lt the hundreds digit for values up to 999, e.g. 45 gives "045"
			// and a level of "0".
			string sv = string.Format("{0:000}", _b.value[1]);
			string ov = string.Format("{0:000}", _b.value[0]);

			if(sv == ov) return;	//差がない場合は終了

			string lt = ov.Substring(0, 1);
			int ss = _b.value[1] % 100;
			int os = _b.value[0] % 100;
			int sh = _b.value[1] / 100;
			int oh = _b.value[0] / 100;

			// t is the starting level, which the coroutines raise or lower as the gauge wraps.
			int t = int.Parse(lt);
			int dif = _b.value[1] - _b.value[0];

			if( _b.powered == 0 ) {
				ForceP = _b.value[0];
			} else {
				ForceE = _b.value[0];
			}
			// Zero shows nothing, a positive skill shows "(n)", and a negative one shows "(n)"
			// wrapped in a colour tag.
			string skill =(_b.skill==0?"":(_b.skill>=0?"("+_b.skill.ToString()+")":"<color=#F8ABA6>("+_b.skill.ToString()+")</color>"));
			forceSkill[_b.powered].GetComponent<Text>().text = skill;

			List<int> co = new List<int>();

			// 加算
			if(dif > 0) {
				// Worked example: old 145, new 320 gives oh 1, sh 3, os 45, ss 20, so co = [100,
				// 100, 20]. The gauge fills to full twice, raising the level to 2 and then 3, and
				// ends at 0.20.
				int hos = sh-oh;
				for(int i=0; i<hos; i++){
					co.Add(100);
				}
				co.Add(ss);
				// With result[1] == 0 the gauge animates from the old remainder. With 1 it jumps
				// straight to the final level and remainder.
				if(GameDatas.Instance.userData.gameData.result[1]==0){
					gauge[_b.powered].GetComponent<Image>().fillAmount = os/100.0f;
					force[_b.powered].text = lt;
					StartCoroutine(AddDrawGauge(_b.powered, t, co, dif));
					return;
				} else if( GameDatas.Instance.userData.gameData.result[1]==1 ){
					gauge[_b.powered].GetComponent<Image>().fillAmount = ss/100.0f;
					force[_b.powered].text = sh.ToString();
					if(_b.powered == 0) {
						ForceP = ss;
					} else {
						ForceE = ss;
					}
					return;
				}
			} else {
				// 減算
				int dos = oh-sh;
				for(int i=0; i<dos; i++){
					co.Add(0);
				}
				if(ss > 0){
					co.Add(ss);
				}

				// An old remainder of 0, as in 300, starts the gauge full rather than empty.
				gauge[_b.powered].GetComponent<Image>().fillAmount = (os!=0?os/100.0f:1.0f);
				force[_b.powered].text = lt;
				StartCoroutine(SubDrawGauge(_b.powered, t, co, -dif, ss));
			}
		}

		IEnumerator AddDrawGauge(int d, int p, List<int> co, int v)
		{
			for (int i=0; i<co.Count; i++) {
				// Step duration scales with the whole change, capped at one: a change of 30 gives
				// 0.3, and 250 gives 1.0, before BV.SetMove adjusts it.
				float wait = (v<=100?v/100.0f:1.0f);
				if(d == 0){
					DOTween.To(()=>ForceP, n=>ForceP=n, co[i], BV.SetMove((wait>1.0f?1.0f:wait), false)).SetEase(Ease.OutCirc);
				}else {
					DOTween.To(()=>ForceE, n=>ForceE=n, co[i], BV.SetMove((wait>1.0f?1.0f:wait), false)).SetEase(Ease.OutCirc);
				}
				// The coroutine waits for the fill tween. OnComplete runs before it resumes, so
				// co[i] and the captured p still refer to this step.
				yield return gauge[d].GetComponent<Image>().DOFillAmount(co[i]/100.0f, BV.SetMove(wait, false)).SetEase(Ease.OutCirc).OnComplete(()=> {
					CheckGauge1(d, ref p, co[i]);
				}).WaitForCompletion();
				yield return new WaitForSeconds(GetWait());
			}
		}

		IEnumerator SubDrawGauge(int d, int p, List<int> co, int v, int f1)
		{
			// Handles a drop that stays within level 0 to an exact zero, e.g. 40 to 0, where co is
			// empty and a single tween runs to f1.
			if(p == 0 && co.Count == 0){
				float wait = (v<=100?v/100.0f:1.0f);
				if(d == 0){
					DOTween.To(()=>ForceP, n=>ForceP=n, f1, BV.SetMove((wait>1.0f?1.0f:wait), false)).SetEase(Ease.OutCirc);
				}else {
					DOTween.To(()=>ForceE, n=>ForceE=n, f1, BV.SetMove((wait>1.0f?1.0f:wait), false)).SetEase(Ease.OutCirc);
				}
				yield return gauge[d].GetComponent<Image>().DOFillAmount(f1/100.0f, BV.SetMove(wait, false)).SetEase(Ease.OutCirc).OnComplete(()=> {
					CheckGauge2(d, ref p, f1, true);
				}).WaitForCompletion();
				yield return new WaitForSeconds(GetWait());
			}

		 	// When the new remainder is 0 and the level is above 0, the level label is lowered
		 	// once before the steps run.
		 	if(f1 == 0 && p > 0){
				p--;
				force[d].text = p.ToString();
			}

			for (int i=0; i<co.Count; i++) {
				float wait = (v<=100?v/100.0f:1.0f);
				if(d == 0){
					DOTween.To(()=>ForceP, n=>ForceP=n, co[i], BV.SetMove((wait>1.0f?1.0f:wait), false)).SetEase(Ease.OutCirc);
				}else {
					DOTween.To(()=>ForceE, n=>ForceE=n, co[i], BV.SetMove((wait>1.0f?1.0f:wait), false)).SetEase(Ease.OutCirc);
				}
				yield return gauge[d].GetComponent<Image>().DOFillAmount(co[i]/100.0f, BV.SetMove(wait, false)).SetEase(Ease.OutCirc).OnComplete(()=> {
					CheckGauge2(d, ref p, co[i], (i==(co.Count-1)));
				}).WaitForCompletion();
				yield return new WaitForSeconds(GetWait());
			}
		}

		/// <summary>
		/// Only a full step (100) counts as a wrap: the level goes up, and the gauge and remainder
		/// reset to 0 so the next step fills from empty.
		/// </summary>
		void CheckGauge1(int d, ref int p, int co)
		{
			if(co == 100){
				p++;
				force[d].text = p.ToString();
				gauge[d].GetComponent<Image>().fillAmount = 0.0f;
				if(d == 0){
					ForceP = 0;
				}else {
					ForceE = 0;
				}
			}
		}

		/// <summary>
		/// A non-final step that reaches 0 at a level above 0 lowers the level and refills the
		/// gauge to full with a remainder of 99. The final step never rolls.
		/// </summary>
		void CheckGauge2(int d, ref int p, int co, bool endflg)
		{
			if( !endflg ) {
				if(co == 0 && p>0){
					p--;
					force[d].text = p.ToString();
					gauge[d].GetComponent<Image>().fillAmount = 1.0f;
					if(d == 0){
						ForceP = 99;
					}else {
						ForceE = 99;
					}
				}
			}
		}

		public void ViewDamage(int value, string font, int d)
		{
			GameObject obj = (GameObject)Instantiate(fontPrefab);
			obj.gameObject.SetActive(false);
			obj.transform.SetParent(basePanel.transform);
			obj.GetComponent<DamageView>().name = string.Format("FieldDamageView:"+value.ToString());
			obj.GetComponent<DamageView>().SetFont(font);
			obj.GetComponent<DamageView>().SetDamage(value);
			// d 0 places the number at x 90; any other side uses x -90.
			obj.GetComponent<RectTransform>().anchoredPosition = (d==0?new Vector2(90.0f, -277.0f):new Vector2(-90.0f, -277.0f));
			obj.gameObject.SetActive(true);
			obj.GetComponent<DamageView>().Play(BV.SetMove(2.5f, false), false, 1, d);
			damages.Add(obj);
		}

		public void DelDamage()
		{
			// Each live damage object is told to delete itself; the list itself is not cleared
			// here.
			for(int i=0; i<damages.Count; i++){
				if(damages[i] != null){
					damages[i].GetComponent<DamageView>().Delete();
				}
			}
		}

		// 操作スピード印象調整メソッド
		private float GetWait()
		{
			// Pause between gauge steps, taken from BattleView's wait setting.
			return BV.SetWait(1.0f, true);
		}

		// Update is called once per frame
		void Update () {}
	}


	public class FinalResultCode : OptionDecoder
	{
		public List<int> reward;
		public List<int> totals;

		public FinalResultCode()
		{
			reward = new List<int>();
			totals = new List<int>();
		}

		/// <summary>
		/// Worked example: reward [10, 20] and totals [5] give the options "finalResult",
		/// "reward=10/20" and "totals=5" before Save. Clearing first stops repeated calls from
		/// piling up entries.
		/// </summary>
		public string Encode()
		{
			_options.Clear();

			_options.Add("finalResult");
			_options.Add(string.Format("reward={0}", string.Join("/", reward.ConvertAll<string>(a=>a.ToString()).ToArray() ) ));
			_options.Add(string.Format("totals={0}", string.Join("/", totals.ConvertAll<string>(a=>a.ToString()).ToArray() ) ));

			return Save(_options.ToArray());
		}

		/// <summary>
		/// Decoded numbers are added to the existing lists. Every non-empty entry between slashes must parse
		/// as an integer, or int.Parse throws.
		/// </summary>
		public void Decode(string[] _tag)
		{
			Load(_tag);

			// Load fills _options from the tag array. The "finalResult" marker has no '=', and its
			// key matches neither branch, so it is skipped.
			foreach (string s in _options) {
				if(s != null) {
					var q = s.Split('=');

					// Keys are matched by substring, and q[1] is read only after a match, so
					// matching entries must carry an '='.
					if( q[0].Contains("reward") ) {
						foreach(var o in q[1].Split(new char[]{'/'}, StringSplitOptions.RemoveEmptyEntries)){
							reward.Add(int.Parse(o));
						}
					} else if( q[0].Contains("totals") ) {
						foreach(var o in q[1].Split(new char[]{'/'}, StringSplitOptions.RemoveEmptyEntries)){
							totals.Add(int.Parse(o));
						}
					}
				}
			}
		}
	}
}
