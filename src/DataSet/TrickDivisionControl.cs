/*
 * Picks the divisions that back a commanding division with strategy skills and tracks whether each
 * one's skill can still fire this round. Init runs the steps in a fixed order: gather the
 * assistants, size the activation list to match, register the skills of assistants whose state is
 * START, then add their bonuses to the commander. The assist and active lists stay index-aligned,
 * so active[i] always describes assist[i]. After a skill runs, SkillEnd marks its assistant END,
 * and SkillRoundReset turns END back into START.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Ionic.Zlib;
namespace DataSet {
    [System.Serializable()]
    /// <summary>
    /// 計略陣補助武将を管理
    /// </summary>
    public class TrickDivisionControl : System.ICloneable {
        /// <summary>
        /// Holds the divisions accepted as assistants, in the order SetTrickDivision accepted them.
        /// SetActive, SetSkills and SkillEnd all index into this list.
        /// </summary>
        [System.NonSerialized]
        List<DivisionData> _assist;
        /// <summary>
        /// 補助武将を返す
        /// </summary>
        /// <value>The assist.</value>
        public List<DivisionData> assist {
            get { return _assist; }
        }
        /// <summary>
        /// One state per assistant, at the same index as in assist. The values compared are
        /// TRICKACTIVESTATE START and END.
        /// </summary>
        [System.NonSerialized]
        List<int> _active;
        /// <summary>
        /// 補助ボーナス起動
        /// </summary>
        /// <value>The active.</value>
        public List<int> active {
            get { return _active; }
        }
        [System.NonSerialized]
        SkillConfig.SkillDataControl _skills;
        /// <summary>
        /// 計略スキルリストを返す
        /// </summary>
        /// <value>The skills.</value>
        public SkillConfig.SkillDataControl skills {
            get { return _skills; }
            set { _skills = value;}
        }
        public TrickDivisionControl() {
            _assist = new List<DivisionData>();
            _active = new List<int>();
            _skills = new SkillConfig.SkillDataControl();        
        }
        /// <summary>
        /// クローン
        /// </summary>
        public object Clone() {
            // Deep copy: each assistant is cloned and the skill control is cloned, so changing the
            // copy's force or states leaves this instance unchanged.
            TrickDivisionControl div = new TrickDivisionControl();
            div._assist = new List<DivisionData>();
            foreach(DivisionData d in this._assist) {
                div._assist.Add((DivisionData)d.Clone());
            }
            div._active = new List<int>(_active);
            div.skills = (SkillConfig.SkillDataControl)this.skills.Clone();
            return div;
        }
        /// <summary>
        /// 計略による武力加算
        /// 計略のスキル登録
        /// 計略による特技・ボーナスの処理
        /// </summary>
        /// <param name="dd">Dd.</param>
        public void Init(DivisionData dd) {
            // Order matters. SetActive sizes its list from assist, SetSkills reads active, and
            // SetAbility reads assist, so SetTrickDivision must run first.
            SetTrickDivision(dd);
            SetActive();
            SetSkills();
            SetAbility(dd);
        }
        /// <summary>
        /// 陣形ごとに使用可能な計略陣補佐を登録
        /// 条件分けはここんとこ
        /// </summary>
        /// <param name="dd">Dd.</param>
        public void SetTrickDivision(DivisionData dd) {
            List<DivisionData> ddlst;
            // Non-player divisions only draw enemy divisions at the same position. The player side
            // draws from every living player division that is IN, whatever its position.
            if(dd.dominions != HDDataSetDef.PLAYER){
                ddlst = GameDatas.Instance.userData.Divisions.enemy.FindAll((a) => a.position == dd.position && a.state == (int)HDDataSetDef.DIVSTATE.IN && a.CheckAlive(a.leader));
            } else {
                ddlst = GameDatas.Instance.userData.Divisions.player.FindAll((a) => a.CheckAlive(a.leader) && a.state == (int)HDDataSetDef.DIVSTATE.IN);
            }
            //自分を除く
            ddlst.RemoveAll((a) =>  a.index == dd.index);
            //チェック用のリスト
            List<string> lst = new List<string>();
            // A candidate is kept only if it has a named trick, is not on standby, is alive and
            // has at least FORCETURNCOST force. The last character of the trick name must also be
            // unused: if two tricks end in the same character, only the earlier one in list order
            // is taken. Force is deducted only from accepted divisions, and this changes the
            // shared division objects themselves.
            for(int i=0; i<ddlst.Count; i++){
                //条件 待機中・死んでいる・計略スキルが無い・武力ないやつ
                if(!(ddlst[i].trick[0].id == HDDataSetDef.NULL) && 
                   !(ddlst[i].trick[0].name == HDDataSetDef.NULL) && 
                   !ddlst[i].IsStandby() && 
                   ddlst[i].force >= HDDataSetDef.FORCETURNCOST && 
                   !ddlst[i].CheckDeath(ddlst[i].leader)) {
                    //最後の一文字を切り出して似たような計略がないかチェック
                    string chkstr = ddlst[i].trick[0].name.Substring(ddlst[i].trick[0].name.Length-1,1);
                    if(lst.FindIndex((a) =>  a == chkstr) == -1) {
                        lst.Add(chkstr);
                        //消費力コストを引く
                        ddlst[i].force -= HDDataSetDef.FORCETURNCOST;
                        assist.Add(ddlst[i]);
                    }
                }
            }
            
        }
        /// <summary>
        /// 助佐武将の特技・ボーナスを総大将に加算
        /// </summary>
        /// <param name="dd">Dd.</param>
        public void SetAbility(DivisionData dd) {
            //能力値初期化
            dd.TrickAbilityInit();
            //補助武将の能力を能力値に追加
            for(int i=0;i< assist.Count; i++){
                // TrickAbilityInit cleared the values first, so each assistant's ability is added
                // once per call.
                dd.TrickAbilityAdd(assist[i].GetTrickAbility());
            }
        }
        /// <summary>
        /// 計略スキルの起動状況
        /// </summary>
        public void SetActive() {
            //補助武将分つくる
            _active = HDDataSetDef.SetInitialize(assist.Count, 0);
        }
        /// <summary>
        /// スキルを登録
        /// </summary>
        public void SetSkills() {
            skills = new SkillConfig.SkillDataControl();
            for(int i=0;i<active.Count;i++) {
                // Only assistants in the START state get a skill, built from their trick id and
                // its power.
                if(active[i] == (int)HDDataSetDef.TRICKACTIVESTATE.START)
                    skills.AddSkillsId(assist[i].trick[0].id, new int[]{assist[i].trick[0].power});
            }
        }
        /// <summary>
        /// スキル発動回数リセットしとく
        /// </summary>
        public void SkillRoundReset() {
            for(int i=0;i<active.Count;i++) {
                // Only END entries are changed back, so any other state values are left as they
                // are.
                if(active[i] == (int)HDDataSetDef.TRICKACTIVESTATE.END) active[i] = (int)HDDataSetDef.TRICKACTIVESTATE.START;
            }
        }
        /// <summary>
        /// トリックスキルの終了処理
        /// </summary>
        public void SkillEnd(List<SkillConfig.SkillBase> sblst) {
            //スキル起動リストチェック
            foreach(SkillConfig.SkillBase sb in sblst) {
                //計算時・オールは除外
                if(sb.timing !=SkillConfig.SkillBase.SkillTiming.計算時 && sb.timing != SkillConfig.SkillBase.SkillTiming.オール ) {
                    for(int i=0; i< active.Count; i++) {
                        // The break means one fired skill ends only the first started assistant
                        // with that id. If two assistants share an id, each needs its own fired
                        // entry.
                        if(active[i] == (int)HDDataSetDef.TRICKACTIVESTATE.START && assist[i].trick[0].id == sb.id) {
                            active[i] = (int)HDDataSetDef.TRICKACTIVESTATE.END;
                            break;
                        }

                    }
                }
            }
        }
        /// <summary>
        /// トリックスキル実行
        /// </summary>
        /// <param name="tm">Timing.</param>
        /// <param name="fromDiv">From div.</param>
        /// <param name="toDiv">To div.</param>
        public List<string> TrickSkillExecCalc(SkillConfig.SkillBase.SkillTiming tm, DivisionData fromDiv, DivisionData toDiv) {
            //スキル
            List<SkillConfig.SkillBase> sblst;
            // sblst receives the skills that actually ran. SkillEnd uses it to mark their
            // assistants END.
            List<string> log = skills.skills.TrickSkillExecCalc(tm, fromDiv, toDiv, out sblst);
            //スキル起動リストチェック
            this.SkillEnd(sblst);
            return log;
        }
        /// <summary>
        /// skillindexを返す
        /// </summary>
        /// <returns>The trick index.</returns>
        /// <param name="sid">Sid.</param>
        public int GetTrickIndex(string sid) {
            // Returns -1 when no registered skill has this id, because FindIndex works that way.
            return skills.skills.skill.FindIndex((a) =>  a.id == sid);
        }

    }

}
