/*
 * Drives one battle unit's on-screen behaviour: DOTween moves for entry, attacks, spells, defence
 * and surprise formations, plus the effects, damage numbers, plates and attack-script panels shown
 * around it. Awake caches the UnitMotionControl on image, the BattleView on "CanvasUi" and the
 * sprite's starting sortingOrder. Start records the home position and scale that DefaultPostion
 * later tweens back to. Most move methods set isMove and clear it from the tween's completion
 * callback, so callers can poll it to wait. Pose and ailment animation go to UnitMotionControl,
 * and durations pass through BattleView's SetMove or SetWait. A unit's global slot is divi * 6 +
 * unit.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;
using DG.Tweening;

namespace BattleSystem {
    public class UnitControl : MonoBehaviour {

        public int divi;                                                                        // 配置
        public int unit;                                                                        // 番号
        public int mode;                                                                        // 序列

        public GameObject image;                                                                // スプライト
        public GameObject shadow;
        public GameObject fontPrefab;                                                           // ダメージ用プレハブ
        public List<GameObject> platePrefab;                                                     // プレート用プレハブ
        public GameObject scriptPrefab;
        public GameObject effectData;                                                           // エフェクト用プレハブ
        public GameObject status;                                                               // ステータス用プレハブ
        List<GameObject> damages = new List<GameObject>();                                      // ダメージ表示
        List<GameObject> plates = new List<GameObject>();
        GameObject scriptPanel;

        public bool active;                                                                     // UI演出用

        Vector3 vec3;                                                                           // 初期位置
        Vector3 scale;                                                                          // 初期拡大率

        UnitMotionControl UMC;                                                                  // キャラクター専用の動作
        BattleView BV;                                                                          // 戦闘時用の最大動作

        public bool isMove;                                                                    // 移動中は待機

        delegate void onComplete();

        List<Vector3> surprisePosition;                                                         // 奇襲陣形下限座標

        int sortOrder;

        void Awake() {
            UMC = image.GetComponent<UnitMotionControl>();
            BV = GameObject.Find("CanvasUi").GetComponent<BattleView>();

            // Saved so that DefaultPostion can restore the layer after SetSurprisePositon,
            // UnitSlider or ProtectionMove have changed it.
            sortOrder = image.GetComponent<SpriteRenderer>().sortingOrder;
        }

        void Start() {
            // Captured in Start rather than Awake, so it is the placed position. Methods that
            // tween home need Start to have run first.
            vec3 = transform.position;
            scale = transform.localScale;
            // Twelve local positions: 0–5 lie at positive x and 6–11 at negative x, three rows per
            // side with z 2, 1, 0 from top to bottom. This list is filled in Start, so the
            // surprise methods need Start to have run.
            surprisePosition = new List<Vector3> {
            new Vector3(2.5F,2.5F,2), new Vector3(3.0F,0.5F,1), new Vector3(3.5F,-1.5F,0),
            new Vector3(6.5F,2.5F,2), new Vector3(6.75F,0.5F,1), new Vector3(7.0F,-1.5F,0),
            new Vector3(-2.5F,2.5F,2), new Vector3(-3F,0.5F,1), new Vector3(-3.5f,-1.5F,0),
            new Vector3(-6.5f,2.5F,2), new Vector3(-6.75f,0.5F,1), new Vector3(-7,-1.5F,0),
        };
        }

        /// <summary>
        /// 奇襲陣形の配置設定
        /// </summary>
        /// <param name="n">序列</param>
        /// <param name="v">攻撃者者と対象者の差</param>
        public void SetSurprisePositon(int n,int v) {
            // Rotates slot n back by v within its own side of six. For example, n=2 and v=4 gives
            // p=-2, wrapped to 4. For n=8 and v=3, n becomes 2, p becomes -1, it wraps to 5 and is
            // shifted to 11.
            int p = n;
            if (v > 6) { v = v % 6;  }
            if (n < 6) { 
                p = n - v;
                if (p < 0) { p += 6; }
            } else {
                n -= 6;
                p = n - v;
                if (p < 0) { p += 6; }
                p += 6;
            }

            transform.localPosition = surprisePosition[p];
            image.GetComponent<SpriteRenderer>().sortingOrder = 1;
        }

        public void UnitEntryNormal(int t) {
            isMove = true;
            // From() makes the unit slide in from x=±16.5 to where it stands now. Units 0–5 enter
            // from the right. Each index adds 0.01s of delay, so units arrive one after another.
            transform.DOMoveX(t <= 5 ? 16.5f : -16.5F, BV.SetMove(0.25f)).From().SetEase(Ease.OutBounce).SetDelay(t*0.01f).OnComplete(()=>isMove = false);
        }

        public void UnitEntryEncount(int t) {
            isMove = true;
            transform.DOMoveX(t <= 5 ? 16.5f : -16.5F, BV.SetMove(1f)).From().SetEase(Ease.OutBounce).SetDelay(t * 0.05f).OnComplete(() => isMove = false);
        }

        public void UnitSlider(int n) {
            isMove = true;
            transform.DOLocalMove(surprisePosition[n], BV.SetMove(1f)).SetEase(Ease.OutBounce).OnComplete(() => isMove = false);
            // The sprite is drawn one level below the effect order that EffectData.LevelOrder
            // gives for the new slot.
            image.GetComponent<SpriteRenderer>().sortingOrder = EffectData.LevelOrder(n) - 1;
        }

        private void DefaultColors() {
            image.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f);
        }

        private void DefaultPostion(onComplete callback = null) {
            // Resets UnitMotionControl's pose and runs the callback both when the move completes
            // and when it is killed. MoveComplete passes Idle as the callback.
            transform.DOMove(vec3, BV.SetMove(0.5f)).SetEase(Ease.OutExpo).OnComplete(() => {UMC.DefaultPostion();callback();}).OnKill(()=> {UMC.DefaultPostion();callback();});
            transform.DOScale(scale, BV.SetMove(0.5f));
            image.GetComponent<SpriteRenderer>().sortingOrder = sortOrder;
        }

        public void Idle() {
            UMC.Idle();
        }

        public void Spell() {
            UMC.DefaultPostion();
            Sequence s = DOTween.Sequence();

            // A zero-length scale step, so the unit jumps to 1.5x size at once before it moves.
            s.Append(transform.DOScale(1.5f, 0.0f));
            // An absolute move to x=1.5 for side 0 and x=-1.5 for side 1, near the centre.
            s.Append(transform.DOMoveX(divi != 1 ? 1.5f : -1.5f, 0.5f).SetEase(Ease.OutQuart));
                    // The X and Y scale pulses, three hops in place and a ten-step purple tint all
                    // play together. The tint is then set back to white.
                    s.Append(transform.DOScaleX(0.25F, 0.2f).SetRelative().SetLoops(5, LoopType.Yoyo))
                        .Join(transform.DOScaleY(0.25F, 0.2f).SetRelative()
                            .SetLoops(4, LoopType.Yoyo).SetDelay(0.2f)
                        )
                        .Join(transform.DOJump(new Vector3(), 1, 1, 0.33f).SetRelative().SetLoops(3))
                        .Join(image.GetComponent<SpriteRenderer>().DOColor(new Color(0.5f, 0.25f, 0.5f), 0.1f).SetLoops(10))
                        .Append(image.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1),0.1f));

           s.AppendInterval(1.0f);

            // After a one-second pause, MoveComplete tweens the unit home and returns it to Idle.
            s.AppendCallback(MoveComplete);
        }

        /// <summary>
        /// 敵を攻撃する
        /// </summary>
        public void Attack() {
            isMove = true;
            UMC.DefaultPostion();

            float x = 0, y = 0;

            // Both the x and y offsets are applied to X in turn. For example, side 1 with unit 4
            // steps -3 and then +7, a net move of +4. Any divi other than 0 or 1 leaves both
            // offsets at 0.
            if (divi == 1 && unit > 2) { x = -3; y = 7f; }
            if (divi == 1 && unit < 3) { x = -2.5f; y = 2.5f; }

            if (divi == 0 && unit > 2) { x = 3; y = -7f; }
            if (divi == 0 && unit < 3) { x = 2.5f; y = -2.5f; }

            Sequence s = DOTween.Sequence();
            s.Append(transform.DOMoveX(x, BV.SetMove(0.5f, false)).SetRelative().SetEase(Ease.InBack)
            );
            // isMove is cleared here, after the second step, so waiting code resumes while the
            // yellow flash goes on.
            s.Append(transform.DOMoveX(y, BV.SetMove(0.5f, false)).SetRelative().SetEase(Ease.InBack).OnComplete(() => {
                isMove = false;
            })
            );

            // Loops without end between the current colour and yellow; DefaultColors sets the
            // sprite back to white once the interval has passed.
            s.Append(image.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 0), BV.SetWait(1.5f)).SetLoops(-1, LoopType.Yoyo));

            s.AppendInterval(BV.SetWait(1.5f));

            s.AppendCallback(DefaultColors);
        }

        public void AttackSaved(int c) {
            isMove = true;
            UMC.DefaultPostion();

            // An absolute target, so the unit runs fully off screen on its own side's edge.
            float x = divi != 1 ? 16 : -16;

            // Folds indices above 6 down by six to stagger the delay; for example, c=8 becomes 2,
            // a delay of two steps.
            c = c <= 6 ? c : c - 6;

            transform.DOMoveX(x,BV.SetMove(0.75f, true)).SetDelay(c*BV.SetMove(0.05f, false)).SetEase(Ease.InOutBack).OnComplete(() => {
                isMove = false;
            });
        }

        /// <summary>
        /// 味方に攻撃する
        /// </summary>
        public void FriendlyAttack() {
            isMove = true;
            UMC.DefaultPostion();

            // A relative dash of 11 units toward its own side's back: side 0 moves left and side 1
            // moves right.
            float x = divi != 1 ? -11 : 11;

            transform.DOMoveX(x, BV.SetMove(1f)).SetRelative().SetEase(Ease.InOutBack).OnComplete(() => {
                isMove = false;
            });
        }

        /// <summary>
        /// ダメージを受けた時の動作
        /// </summary>
        public void DefendMove(float x, Vector3 r) {
            isMove = true;
            UMC.DefaultPostion();

            // Only x is used; the unit is knocked sideways by x relative to where it stands.
            transform.DOMoveX(x, BV.SetMove(0.5f)).SetRelative().SetEase(Ease.OutCubic).OnComplete(() => {
                isMove = false;
            });
        }

        public void ShakeMotion(float duration, float magnitude,int vector) {
            UMC.ShakeMotion(duration, magnitude,vector);
        }

        public void HeelMotion() {            
            StartCoroutine(UMC.HeelMotion());
        }

        public void AvoidMotion() {
            UMC.AvoidMotion();
        }

        public void ParryingMotion() {
            UMC.ParryingMotion();
        }

        public void MoveComplete() {
            DefaultPostion(Idle);
        }

        // エフェクトタイプ
        // 0 通常
        // 1 ユニット
        // 10 最前列（WHO）
        // 11 最前列（TO）
        /// <summary>
        /// エフェクトを再生する
        /// </summary>
        /// <param name="type">演出タイプ</param>
        /// <param name="index">エフェクトのインデックス</param>
        /// <param name="units">ユニットの序列</param>
        public List<GameObject> PlayEffect(int type, int index,string sound, params int[] units) {

            // Returns one spawned effect per entry in units. Every effect is parented to this
            // unit, placed 1.5 above it plus the per-index offset from EffectSound.GetEfectOffset,
            // and queued for destruction after SetMove(1f, false).
            EffectData data = this.effectData.GetComponent<EffectData>();
            List<GameObject> effectObject = new List<GameObject>();

            for (int i = 0; i < units.Length; i++) {
                List<Vector3> effectPosition = new List<Vector3>();

                // A null entry in the effects table falls back to effects[0].
                if (data.effects[index] != null) {
                    effectObject.Add(Instantiate(data.effects[index]));
                } else {
                    effectObject.Add(Instantiate(data.effects[0]));
                }

                effectObject[i].transform.SetParent(this.gameObject.transform);
                effectObject[i].transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y + 1.5f, gameObject.transform.position.z) + EffectSound.GetEfectOffset(index);
                StartCoroutine(OnDestroyParticles(effectObject[i],BV.SetMove(1f,false)));

                // The sound plays once for each target, so several targets play the sound several
                // times.
                SoundManager5.Instance.PlaySound("", "se/" + sound, 0);

                switch (type) {

                    // 対象に向かっての演出
                    case 0:
                        // Converts a target code to a slot. Codes 10 and above belong to the other
                        // side: 12 gives 6 + 2 = 8, and 4 stays 4.
                        int n = (units[i] > 9 ? 1 : 0) * 6 + (units[i] <= 9 ? units[i] : units[i] - 10);
                        float wall = divi != 0 ? -2.5f : 2.5f;
                        float offsetZ = 0;

                        // The base offset equals 2 × (attacker row − target row), using row =
                        // index % 3. For example, unit 0 aiming at n=2 gives -4. Up to ±2.5 of
                        // random spread is then added.
                        if (unit % 3 == 0) {
                            if (n % 3 == 0) { offsetZ = 0; }
                            if (n % 3 == 1) { offsetZ = -2f; }
                            if (n % 3 == 2) { offsetZ = -4; }
                            offsetZ += Random.Range(-2.5f, 2.5f);
                        }
                        if (unit % 3 == 1) {
                            if (n % 3 == 0) { offsetZ = 2; }
                            if (n % 3 == 1) { offsetZ = 0; }
                            if (n % 3 == 2) { offsetZ = -2; }
                            offsetZ += Random.Range(-2.5f, 2.5f);
                        }
                        if (unit % 3 == 2) {
                            if (n % 3 == 0) { offsetZ = 4; }
                            if (n % 3 == 1) { offsetZ = 2; }
                            if (n % 3 == 2) { offsetZ = 0; }
                            offsetZ += Random.Range(-2.5f, 2.5f);
                        }

                        // For targets outside slots 3–8, the offset is pushed one unit further
                        // from zero, which widens the arc.
                        offsetZ += n >= 3 && n <= 8 ? 0 : offsetZ < 0 ? -1 : 1;

                        SetSortingOrder(n, effectObject[i]);
                        // The path starts 2.5 in front of the attacker, bent by offsetZ in y and
                        // z, and ends 1.5 above the target's anchor in data.unit[n].
                        effectPosition.Add(new Vector3(transform.position.x + wall, transform.position.y + offsetZ + 1.5f, transform.position.z + offsetZ));
                        effectPosition.Add (new Vector3(data.unit[n].position.x, data.unit[n].position.y + 1.5f, data.unit[n].position.z));

                        // Copied to a local so the completion lambda holds this effect. A lambda
                        // would otherwise capture the shared loop variable i, which has moved on
                        // by the time the tween ends.
                        GameObject effect = effectObject[i];
                        DOTween.Sequence().Append(effectObject[i].transform.DOPath(effectPosition.ToArray(), BV.SetMove(0.5f), PathType.CatmullRom).SetEase(Ease.InQuad).SetDelay(i * BV.SetMove(0.05f, false)).OnComplete(
                            () => { OnDestroyParticles(effect); }));
                        break;
                    
                    // 対象のエフェクト上に配置
                    case 1:
                        // Here the effect keeps the position set above, and only its draw order
                        // follows the target slot.
                        int t = (units[i] > 9 ? 1 : 0) * 6 + (units[i] <= 9 ? units[i] : units[i] - 10);
                        SetSortingOrder(t, effectObject[i]);

                        break;
                    
                    // 最前列（自分）のエフェクト上に配置
                    case 10:

                        // A fixed point at the front row of the user's own side: x=-3 for codes
                        // 0–9 and x=3 for 10 and up. It uses order level 12.
                        Vector3 vec1 = new Vector3(units[i] <= 9 ? -3 : 3, -0.5f, transform.position.z);
                        effectObject[i].transform.position = vec1;
                        SetSortingOrder(12, effectObject[i]);
                        break;

                    // 最前列（相手）のエフェクト上に配置
                    case 11:

                        // The mirror of case 10, placed at the front row of the opposing side.
                        Vector3 vec2 = new Vector3(units[i] <= 9 ? 3 : -3, -0.5f, transform.position.z);
                        effectObject[i].transform.position = vec2;
                        SetSortingOrder(12, effectObject[i]);
                        break;

                }
            }

            return effectObject;
        }

        /// <summary>
        /// The Unity bool check skips objects that are already destroyed. The path callback and the
        /// timed coroutine can both reach the same effect, and this check makes the second call a
        /// no-op.
        /// </summary>
        public void OnDestroyParticles(GameObject obj) {

            if (obj) {

                if (obj.GetComponent<ParticleSystem>()) {
                    obj.GetComponent<ParticleSystem>().Stop();
                }

                Destroy(obj);
            }
        }

        /// <summary>
        /// The same cleanup as the overload above, run after waiting for the given number of
        /// seconds.
        /// </summary>
        public static IEnumerator OnDestroyParticles(GameObject obj,float time) {

            yield return new WaitForSeconds(time);

            if (obj) {

                if (obj.GetComponent<ParticleSystem>()) {
                    obj.GetComponent<ParticleSystem>().Stop();
                }

                Destroy(obj);
            }

        }

        /// <summary>
        /// Applies EffectData.LevelOrder(num) to the renderer on the effect itself and on every
        /// child that GetAllChildren.GetAll returns, if it has a ParticleSystem.
        /// </summary>
        public static void SetSortingOrder(int num, GameObject eff) {

            int order = EffectData.LevelOrder(num);

            if (eff.GetComponent<ParticleSystem>() && eff.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>()) {
                eff.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingOrder = order;
            }

            foreach (GameObject obj in GetAllChildren.GetAll(eff)) {

                if (obj.GetComponent<ParticleSystem>() && obj.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>()) {
                    obj.GetComponent<ParticleSystem>().transform.GetComponent<Renderer>().sortingOrder = order;
                }
            }
        }

        /// <summary>
        /// Index i is one ailment. A positive value starts its animation only if it is not already
        /// running, and zero or less stops it only if it is running. UMC.isAilment needs at least
        /// as many entries as the ailment list.
        /// </summary>
        public void Ailment(List<int> ailment) {

            UMC.ailment = ailment;

            for (int i = 0; i < ailment.Count; i++) {

                if (ailment[i] > 0) {
                    if (UMC.isAilment[i] == false) {
                        StartCoroutine(UMC.PlayAilment(i));
                    }
                } else {
                    if (UMC.isAilment[i] == true) {
                        StartCoroutine(UMC.StopAilment(i));
                    }
                }

            }
        }

        /// <summary>
        /// Maps ailment indices 1–10 to effect indices, with 7–10 sharing one. 0 and any other
        /// value are returned as they are.
        /// </summary>
        int GetAilmentEffect(int i) {
            switch (i) {
                case 0:
                    break;
                case 1:
                    i = 270;
                    break;
                case 2:
                    i = 267;
                    break;
                case 3:
                    i = 260;
                    break;
                case 4:
                    i = 57;
                    break;
                case 5:
                    i = 54;
                    break;
                case 6:
                    i = 40;
                    break;
                case 7:
                case 8:
                case 9:
                case 10:
                    i = 251;
                    break;
            }

            return i;
        }

        string GetAilmentSound(int i) {
            return "";
        }

        public void AilmentCheck() {
            // Ends the ailment display only when no ailment flag is still set.
            if (UMC.isAilment.Contains(true) == false) {
                UMC.EndAilment();
            }
        }

        public void ProtectionMove(Vector3 vec) {
            transform.DOMove(vec, 0.25f).SetEase(Ease.OutCubic);
            // Layer 15 draws the protecting unit in front of the others. DefaultPostion later sets
            // it back.
            image.GetComponent<SpriteRenderer>().sortingOrder = 15;
        }

        public void Death(string scream) {
            // The global slot, for example side 1 with unit 2 gives 8.
            StartCoroutine(UMC.Death(divi * 6 + unit, BV.waitTime, scream));
        }

        public void Revive() {
            StartCoroutine(UMC.Revive(divi * 6 + unit, BV.waitTime));
        }

        public IEnumerator Recovery(StatusControl sc, List<int> s,int heal,string scream) {
                        
            // The order is status death, death animation, a short wait, revive animation and then
            // status recovery. Each animation step is awaited in full before the next begins.
            sc.Death();
            yield return StartCoroutine(UMC.Death(divi * 6 + unit, BV.waitTime, scream));
            yield return new WaitForSeconds(BV.SetWait(0.5f));
            yield return StartCoroutine(UMC.Revive(divi * 6 + unit, BV.waitTime));

            sc.Recovery(s,heal);

            yield break;
        }

        public void ViewDamage(int value, string font,Camera cam, GameObject obj, bool down, int c) {
            GameObject f = Instantiate(fontPrefab);
            // Kept inactive while Init and the text are set, then turned on so it first shows
            // fully set up.
            f.gameObject.SetActive(false);
            DamageView d = f.GetComponent<DamageView>();
            // Each live popup raises the next one by 25. With two already shown, the third starts
            // at y=70.
            d.Init(cam,obj, this.transform, new Vector2(0, 20 + damages.Count * 25));
            d.name = string.Format("{0}組-{1}番　[{2}] DM={3}", divi, unit, font, value);
            d.SetFont(font);
            d.SetDamage(value);
            f.gameObject.SetActive(true);
            d.Play(BV.SetMove(2.5f, false), down, c, divi);
            damages.Add(f);
        }

        public void DelDamage() {
            foreach (GameObject g in damages) {
                if(g != null) {
                    // Null entries, for popups already destroyed, are skipped. DelDamage clears
                    // the list either way.
                    g.GetComponent<DamageView>().Delete();
                }
            }
            damages.Clear();
        }

        public void ViewPlate(List<string> plate,Camera cam,GameObject obj, int viewMode) {

            // Appends after plates that already exist. For example, with 2 present and 3 new, i
            // runs 2–4 while plate[i - j] reads 0–2, and the names read No.3–No.5.
            int num = plates.Count+plate.Count;
            int j = plates.Count;

            for (int i = plates.Count; i < num; i++) {
                // viewMode selects the prefab and is also passed to Play.
                plates.Add(Instantiate(platePrefab[viewMode]));
                plates[i].gameObject.SetActive(false);
                PlateView pv = plates[i].GetComponent<PlateView>();
                pv.Init(cam, obj, this.transform, Vector2.zero);
                pv.name = string.Format("No.{2} [{0}組-{1}番] {3}", divi, unit, i + 1, plate[i-j]);
                pv.SetPlate(plate[i - j]);
                plates[i].gameObject.SetActive(true);
                pv.Play(BV.SetMove(2.5f), divi, unit, i - j, viewMode);
            }
        }

        public void DelPlate() {
            if (plates != null) {
                for (int i = 0; i < plates.Count; i++) {
                    // Each plate gets its own index, so Delete can tell the plates apart.
                    plates[i].GetComponent<PlateView>().Delete(i);
                }
                plates.Clear();
            }
        }

        public void ViewScript(List<string> script, Camera cam,GameObject obj) {

            // Only the newest panel is kept in scriptPanel, so HideScript reaches only that one.
            // script needs at least one entry, since script[0] names the panel.
            scriptPanel = Instantiate(scriptPrefab);
            scriptPanel.gameObject.SetActive(false);
            scriptPanel.GetComponent<AttackScript>().Init(cam, obj, this.transform, new Vector2(0,-20));
            scriptPanel.GetComponent<AttackScript>().name = string.Format("AS :" + script[0]);
            // When result[1] is 1, the panel is moved to the first sibling place, which draws it
            // behind the other UI at its level.
            if(GameDatas.Instance.userData.gameData.result[1] == 1) {
                scriptPanel.transform.SetSiblingIndex(0);
            }
            scriptPanel.gameObject.SetActive(true);
            StartCoroutine(scriptPanel.GetComponent<AttackScript>().View(script));

        }

        public void HideScript() {
            if (scriptPanel != null) {
                scriptPanel.GetComponent<AttackScript>().Hide();
            }
        }

        public void SetUnitActive(bool sw) {
            // Only the sprite object is toggled; shadow and any spawned UI stay as they are.
            image.SetActive(sw);
        }

    }
}
