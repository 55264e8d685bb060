/*
 * Drives one unit's status card in the battle screen, from filling its sprites to counting its
 * numbers up and greying it out on death. Init takes the unit's MakeCode and a screen position,
 * flattens the card and calls SetStatus, which loads sprites and zeroes the labels. Show then
 * plays a flicker-and-expand tween that ends in CreateAnims, where the numbers count up to the
 * unit's stats. Later battle events call Anims, Recovery, Death and Revive to update the HP gauge,
 * labels and grayscale. The HPG, POW, DEF, SPD and WIS setters write to their Text labels, so any
 * tween that drives them updates the card on every step.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

using CoreSystem;

namespace BattleSystem
{
    public class StatusControl : MonoBehaviour
    {

        public GameObject backs;		//資料の背景
        public GameObject image;		//資料になるユニット画像
        public GameObject button;		//セレクター
        public GameObject job;			//職種アイコン
        public GameObject leader;		//リーダー
        public GameObject target;		//ターゲット
        public GameObject BattleCursor;		//サイコロ
        public List<GameObject> divine;		//魔術
        public GameObject gaugeHP;		//HPバー
        public GameObject textHP;		//HP
        public List<GameObject> status;		//ステータス
        public Material grayscale;		//死亡アイコン
        public Sprite attacker;          //攻撃判定
        public Sprite damager;       //ダメージ判定
        public GameObject deathPanel;
        public GameObject cancel;

        private GameObject unitViewer;
    	private BattleUiHandler m_battleUiHandler;
    	private BattleCalc bc;
    	private BattleView BV;
    	private BattleControl btlctl;

        private Material normal;
        private List<Color> statusColor;
        
        //ステータス情報
        private MakeCode make;
        private Vector3 pos;
        /// <summary>
        /// Index into the unit viewer panel, built in Init from the side and slot.
        /// </summary>
        private int uo;		//遊撃フラグ

        //数値 初期値
        private int _HP;
        private int _pow;
        private int _def;
        private int _spd;
        private int _wis;

        //制御
        public int HPG
        {

            get { return _HP;  }
            set { _HP = value; textHP.GetComponent<Text>().text = _HP.ToString(); }

        }
        public int POW
        {

            get { return _pow;  }
            set { _pow = value; status[0].GetComponent<Text>().text = _pow.ToString(); }

        }
        public int DEF
        {

            get { return _def;  }
            set { _def = value; status[1].GetComponent<Text>().text = _def.ToString(); }

        }
        public int SPD
        {

            get { return _spd;  }
            set { _spd = value; status[2].GetComponent<Text>().text = _spd.ToString(); }

        }
        public int WIS
        {

            get { return _wis;  }
            set { _wis = value; status[3].GetComponent<Text>().text = _wis.ToString(); }

        }

        /// <summary>
        /// All four scene objects are found by name, so these lookups fail if the scene lacks them.
        /// </summary>
        void Awake()
        {
            unitViewer = GameObject.Find("CanvasUnitViewer");
            m_battleUiHandler = GameObject.Find("UiPanel").GetComponent<BattleUiHandler>();
            bc = GameObject.Find("CanvasUi").GetComponent<BattleCalc>();
            BV = GameObject.Find("CanvasUi").GetComponent<BattleView>();
            btlctl = GameObject.Find("CanvasUi").GetComponent<BattleControl>();
        }

        /// <summary>
        /// Text colours of the four status labels, indexed like the status list and restored by
        /// Revive.
        /// </summary>
        void Start()
        {
            statusColor = new List<Color>();
            statusColor.Add(new Color(1, 0, 0));
            statusColor.Add(new Color(247 / 255f, 150 / 255f, 33 / 255f));
            statusColor.Add(new Color( 49 / 255f, 255 / 255f, 16 / 255f));
            statusColor.Add(new Color(  0 / 255f, 235 / 255f,255 / 255f));
        }

        /// <summary>
        /// Prepares the card before Show, which later plays its intro tween.
        /// </summary>
        public void Init(MakeCode _mk, Vector3 pos)
        {
            this.make = _mk;
            // Worked example: powered 1 and unit 2 give 1 * 6 + 2 = 8.
            this.uo = make.powered * 6 + make.unit;
            this.transform.localPosition = Vector3.zero;
            this.GetComponent<RectTransform>().anchoredPosition = pos;
            // The card starts with zero height so that Show can expand it.
            this.GetComponent<RectTransform>().localScale = new Vector3(1, 0, 1);

            // The target marker is shown only when the unit is marked as a target and the target
            // object is assigned.
            if (_mk.target && target)
            {
                OnTarget();
            }

            SetStatus();
        }

        //カーソルが入ったとき
        public void OnEnter(coreButtonEventData b)
        {
            // The viewer panel opens only while the battle accepts input, but OnExit hides it in
            // any mode.
            if (unitViewer && btlctl.inputMode)
            {

                unitViewer.GetComponent<UnitViewerControl>().ShowPanel(uo);
            }
        }

        //カーソルが外れたとき
        public void OnExit(coreButtonEventData b)
        {
            if (unitViewer)
            {
                unitViewer.GetComponent<UnitViewerControl>().HidePanel();
            }
        }

        public void OnSelected(coreButtonEventData b)
        {
            CoreModalControl.Instance.SetSelect(cancel);
        }

        /// <summary>
        /// Clicking a player card sets the target to -1, which clears any enemy choice.
        /// </summary>
        public void OnClickPlayer(coreButtonEventData b)
        {
            m_battleUiHandler.target = -1;
        }

        public void OnClickEnemys(coreButtonEventData b)
        {
            // Dead enemies cannot be picked; a living one passes its slot index as the target.
            if (!bc.battleDivision[make.powered].unit[make.unit].DEATH)
            {
                m_battleUiHandler.target = make.unit;
                m_battleUiHandler.SetTarget();
            }
        }


        //戦闘時 ターゲットに選ばれているか
        public void OnTarget()
        {
            target.SetActive(true);
        }

        public void OffTarget()
        {
            target.SetActive(false);
        }

        /// <summary>
        /// 0 shows the attacker sprite, 1 shows the damage sprite and shakes it when moves are
        /// animated, and any other value hides the cursor.
        /// </summary>
        public void SetBattleCursor(int n)
        {
            switch(n)
            {
                case 0:
                    BattleCursor.SetActive(true); 
                    BattleCursor.GetComponent<Image>().sprite = attacker;
                    break;
                case 1: 
                    BattleCursor.SetActive(true); 
                    BattleCursor.GetComponent<Image>().sprite = damager;
                    if(BV.moveTime>0)
                        BattleCursor.transform.DOShakePosition(BV.SetMove(0.5f,true),new Vector3(15,15,15),60,60).SetEase(Ease.Linear);
                    break;
                default: BattleCursor.SetActive(false); break;
            }

        }

        public void Show()
        {
            // Passing -1 hides the cursor before the card appears.
            SetBattleCursor(-1);
            gameObject.SetActive(true);

            // Starting from the zero height set in Init, seven yoyo steps make the card flicker
            // before it settles at full height. The delay grows with the slot index, so cards open
            // one after another, and CreateAnims runs only after the final wait.
            DOTween.Sequence()
                    .AppendInterval(BV.SetWait(1,true))
                    .Append(GetComponent<RectTransform>().DOScaleY(1, 0.05f).SetLoops(7,LoopType.Yoyo).SetDelay(make.unit*BV.SetMove(0.1f)))
                    .Append(GetComponent<RectTransform>().DOScaleY(1, BV.SetMove(0.5f,true)).SetEase(Ease.OutExpo))
                    .AppendInterval(BV.SetWait(1,true))
                    .AppendCallback(CreateAnims);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        //ステータスの変動
        private void CreateAnims()
        {
            // An empty slot's card has no stats to count up.
            if (make.file == "none") return;

            // make.status holds HP, POW, DEF, SPD and WIS at indices 0 to 4; each label counts up
            // from its current value.
            DOTween.To(() => HPG, (n) => HPG = n, make.status[0], BV.SetMove(1)).SetEase(Ease.OutExpo);
            DOTween.To(() => POW, (n) => POW = n, make.status[1], BV.SetMove(1)).SetEase(Ease.OutExpo);
            DOTween.To(() =>  DEF,  (n) =>  DEF = n, make.status[2], BV.SetMove(1)).SetEase(Ease.OutExpo);
            DOTween.To(() => SPD, (n) => SPD = n, make.status[3], BV.SetMove(1)).SetEase(Ease.OutExpo);
            DOTween.To(() => WIS, (n) => WIS = n, make.status[4], BV.SetMove(1)).SetEase(Ease.OutExpo);


            // A unit with zero or negative HP keeps an empty gauge.
            if (make.status[0] > 0)
            {
                gaugeHP.GetComponent<Image>().DOFillAmount(1, BV.SetMove(1)).SetEase(Ease.OutExpo);
            }
        }

        //ステータスの変動(戦闘演出)
        public void Anims(List<int> s/*戦闘後の数値*/, List<int> d/*分配 ダメージ*/ = null, int b/*受けるダメージ*/ = 0)
        {

            DOTween.To(() => POW, (n) => POW = n, s[2], BV.SetMove(1)).SetEase(Ease.OutExpo);
            DOTween.To(() =>  DEF,  (n) =>  DEF = n, s[3], BV.SetMove(1)).SetEase(Ease.OutExpo);
            DOTween.To(() => SPD, (n) => SPD = n, s[4], BV.SetMove(1)).SetEase(Ease.OutExpo);
            DOTween.To(() => WIS, (n) => WIS = n, s[5], BV.SetMove(1)).SetEase(Ease.OutExpo);

            //計算外の数値なら除外
            if (d != null)
            {
                // The new HP is current HP minus the net damage, clamped to 0..max HP. Worked
                // example: s[0]=50, s[1]=80, d=[10,15], b=5 gives total 20, hp 30 and fill 0.375.
                int total = d.Sum() - b;
                int hp = (s[0] - total) > s[1] ? s[1] : (0 <= (s[0] - total)) ? (s[0] - total) : 0;
                float fill = (float)hp / (float)s[1];

                // Duration scales with 1 - fill, so a bigger loss animates longer and a full gauge
                // changes instantly.
                DOTween.To(() => HPG, (n) => HPG = n, hp, BV.SetMove(1)*(1-fill)).SetEase(Ease.OutExpo);
                gaugeHP.GetComponent<Image>().DOFillAmount(fill, BV.SetMove(1)*(1-fill)).SetEase(Ease.OutExpo).WaitForCompletion();
            }
        }

        //ユニットのパラメータが入力される
        private void SetStatus()
        {
            // The death overlay is cleared first; Death turns it back on below when HP is under 1.
            deathPanel.SetActive(false);

            //空なら
            if (make.file == "none")
            {
                // An empty slot hides every child object except the one named "backs", which then
                // gets the blank sprite.
                foreach (GameObject g in GetAllChildren.GetAll(gameObject))
                {
                    if(g.name != "backs")
                    {
                        g.SetActive(false);
                    }
                }

                backs.GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/unit/statusBlank");
            }
            else
            {
                backs.GetComponent<Image>().sprite = Resources.Load<Sprite>(make.rank);
                image.GetComponent<Image>().sprite = Resources.Load<Sprite>(make.image);
                job.GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/job0" + make.job);

                SetDivine();

                if (make.leader)
                {
                    leader.SetActive(true);
                }
                else
                {
                    leader.SetActive(false);
                }

                // Gauge and labels start at zero so that CreateAnims can count them up after Show.
                gaugeHP.GetComponent<Image>().fillAmount = 0;
                textHP.GetComponent<Text>().text = "0";

                for (int i = 0; i < status.Count; i++)
                {
                    status[i].GetComponent<Text>().text = "0";
                }

                //瀕死ならば
                if (make.status[0] < 1)
                {
                    Death();
                }
            }

        }

        //ユニット 死亡アイコン
        public void Death()
        {
            deathPanel.SetActive(true);

            image.GetComponent<Image>().material = grayscale;
            job.GetComponent<Image>().material = grayscale;
            leader.GetComponent<Image>().material = grayscale;

            foreach (GameObject d in divine)
            {
                if (d.activeSelf)
                {
                    d.GetComponent<Image>().material = grayscale;
                }
            }

            foreach (GameObject s in status)
            {
                s.GetComponent<Text>().color = new Color(0.5f,0.5f,0.5f);
            }
        }

        //ユニットが生き返った
        public void Revive()
        {
            deathPanel.SetActive(false);

            // Setting the material to null brings back the Image's default look, undoing Death.
            image.GetComponent<Image>().material = null;
            job.GetComponent<Image>().material = null;
            leader.GetComponent<Image>().material = null;

            foreach (GameObject d in divine)
            {
                if (d.activeSelf)
                {
                    d.GetComponent<Image>().material = null;
                }

            }

            // statusColor has four entries, so the status list must not hold more than four labels
            // here.
            for (int i =0;i<status.Count;i++)
            {
                status[i].GetComponent<Text>().color = statusColor[i];
            }
        }

        /// <summary>
        /// The HP is set to heal, not raised by it, and is capped at max HP. Worked example: heal
        /// 120 with max 80 gives 80 and fill 1.
        /// </summary>
        public void Recovery(List<int> s/*戦闘後の数値*/, int heal/*回復量*/)
        {
            Revive();

            // Revive runs first, so a dead unit is restored before its gauge refills.
            heal = heal <= s[1] ? heal : s[1];
            float fill = (float)heal / (float)s[1];

            // Duration scales with fill, so a larger refill animates longer.
            DOTween.To(() => HPG, (n) => HPG = n, heal, BV.SetMove(1,true)*fill).SetEase(Ease.OutExpo);
            gaugeHP.GetComponent<Image>().DOFillAmount(fill, BV.SetMove(1,true)*fill).SetEase(Ease.OutExpo).WaitForCompletion();
        }

        void Update()
        {

        }

        //戦闘時のボタン移動時の制限
        public void ButtonInteractive(bool sw)
        {
            button.GetComponent<Button>().interactable = sw;
        }

        //魔術情報の変換
        private string ConvertDivine(string d)
        {
            switch (d)
            {
                case("火"):return "0";
                case("水"):return "1";
                case("風"):return "2";
                case("土"):return "3";
                case("光"):return "4";
                case("闇"):return "5";

                default:return "0";
            }
        }


        /// <summary>
        /// The first divine icon is always set, so make.divine needs at least one entry; the second
        /// is shown only when a second entry exists.
        /// </summary>
        private void SetDivine()
        {
            divine[0].GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/divine0" + ConvertDivine(make.divine[0]));

            if(make.divine.Count > 1)
            {
                divine[1].GetComponent<Image>().sprite = Resources.Load<Sprite>(TextResource.mode + "/battles/divine0" + ConvertDivine(make.divine[1]));
                divine[1].SetActive(true);
            }
            else
            {
                divine[1].SetActive(false);
            }
        }
    }

}
