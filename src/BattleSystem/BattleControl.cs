/*
 * Runs one battle scene as a coroutine state machine that advances one frame at a time. MainLoop
 * walks through the BattleProc steps and asks the BattleCalc instance bc to compute each one. It
 * turns the tag strings bc returns into view animations by queuing them on the BattleView through
 * TagExec. Two values carry the control flow: battleProc names the current step, and
 * procWaitSwitch says whether the loop is running that step, waiting for a BattleUiHandler
 * command, playing tags, or waiting for the view callback that raises waitEndFlag. OnAddModal
 * backs up the battle settings and starts MainLoop once; when a battle ends, the loop reloads the
 * scene for the next setting, returns to selection in debug mode, or restores the backup and goes
 * to the root node.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;   
using CoreSystem; 
using RootManagers;
using DataSet;

namespace BattleSystem {
/// <summary>
/// 戦闘コントローラ
/// 
/// 戦闘中のユーザーインタラクティブ操作を担当する
/// </summary>
public class BattleControl : ControlBase
{
    // Serialize
    [SerializeField] BattleView   m_ViewBase;
    /// <summary>
    /// Supplies commandMode, the chosen target and button state; MainLoop polls commandMode while
    /// procWaitSwitch is 1 and resets it to -1 whenever it returns to input.
    /// </summary>
    [SerializeField] BattleUiHandler m_battleUiHandler;

    [SerializeField] public bool clickWait {get; private set;}

    [SerializeField] GameObject debugCamera;
    /// <summary>
    /// Unit image id spliced into the cutin field of the attack tags built by OnTacticsTagTest1 and
    /// OnTacticsTagTest2, together with cutinUnitScript.
    /// </summary>
    [HideInInspector] [SerializeField] public string cutinUnitID = "bf0000";
    [SerializeField] List<string> tagCode;

    public string cutinUnitScript = "「マッキワリ！　マッキワリ！」";

    //初期化時にこのclassにあるbattleDivisionへ部隊情報を入力
    public BattleCalc bc;
    /// <summary>
    /// Raised by OnCallback and OnFirstCallback when the view finishes a cue; MainLoop polls it
    /// while procWaitSwitch is 3 and clears it as it moves to 4, so a true left over from an
    /// earlier cue lets the next wait pass at once.
    /// </summary>
    public bool waitEndFlag=false;
    /// <summary>
    /// Read only by command case 7: while true, that case keeps procWaitSwitch at 1 instead of
    /// moving to 4, so case 7 runs again each frame.
    /// </summary>
    public bool  endTacticsShow = false;
    /// <summary>
    /// Handle of the running MainLoop; OnAddModal starts the coroutine only while this is null, so
    /// a second modal add does not start a second loop.
    /// </summary>
    Coroutine mainLoop = null;

    public GameObject debugWindow;
    public GameObject debugCanvas;
    public Button WaitButton;

    /// <summary>
    /// Set to true each time the interactive command step enables the buttons.
    /// </summary>
    public bool inputMode;
    /// <summary>
    /// Holds the result of the enemy's SetSelectTactics call at command input; cleared once the
    /// enemy tactics tag has been built.
    /// </summary>
    bool enemyTacticsSet;
    /// <summary>
    /// Sub-state of MainLoop: 0 runs the current battleProc step, 1 waits for a UI commandMode of 0
    /// or more, 2 plays tagCode through TagExec, 3 waits for waitEndFlag, 4 either calls NextProc
    /// or returns to input. Steps set 2 when they have tags to show and 4 when they have none.
    /// </summary>
    public int procWaitSwitch;
    /// <summary>
    /// True when a pre- or post-battle script produced tags; in the fast branch 戦闘後会話 builds its
    /// script tags only while this is already true.
    /// </summary>
    public bool procScript;
    /// <summary>
    /// Written by ラウンド継続判定 and read by NextProc to choose between another コマンド入力 and 報酬スキル効果.
    /// </summary>
    public bool procNextRound;
    /// <summary>
    /// Stored from bc.CheckResult in the interactive branch and passed to PostScriptEvent by 戦闘後会話
    /// in both branches.
    /// </summary>
    public bool procResult;
    /// <summary>
    /// Current battle step; within this class it changes only at MainLoop's start-up check, in
    /// NextProc, in command case 0 and in OnEscapeCallback.
    /// </summary>
    public BattleProc battleProc;

#region プロパティ
//渡された戦闘情報をまとめたgamedata変数を再定義
DataSet.GameData gamedata{get{return(GameDatas.Instance.userData.gameData);}}

#endregion プロパティ

#region ControlBaseオーバーライド

public override void ResetControlComponents()
{
    SetControlComponents();
}

public override void SetControlComponents()
{
}

///<summary>
///デバッグ操作
///
///</summary>
public void ReturnSelect(CoreSystem.coreButtonEventData b)
{
    //めんどいのでロードしなおします.
    SceneManager.LoadScene("BattleSelecter");
}

void Start(){
// With no pending final views and no battle settings there is nothing to show, so control goes
// back to the root node; the rest of Start still runs in this call.
if ( gamedata.finalViewList.Count == 0 && gamedata.battleSettingData.Count == 0) { RootManager.GoRootNode(); }
m_ViewBase.SetInitialize();
debugWindow.SetActive(false);
debugCanvas.SetActive(false);
// Alpha 0 makes the WaitButton image invisible without deactivating the object.
WaitButton.GetComponent<Image>().color=new Color(0f,0f,0f,0f);
// tagCode starts empty; MainLoop fills it step by step and OnOpen plays it on the first open.
tagCode = new List<string>();
}

    /// <summary>
    /// Maps 0 to 4 to their own characters; every other value, negative ones included, falls to the
    /// default case, so 5 and -1 both give the last character.
    /// </summary>
    string GetDivine(int d) {
            //--FIRE_ = "火", WATER_ = "水", WIND_ = "風", EARTH_ = "土", LIGHT_ = "光", DARK_ = "闇"
            switch (d) {
                case 0: return "火";
                case 1: return "水";
                case 2: return "風";
                case 3: return "土";
                case 4: return "光";
                default: return "闇";
            }
    }
/// <summary>
/// Builds a self-contained test battle: exactly one BattleSettingData entry, five rounds, logging
/// off and debugBattle on, which makes MainLoop finish through ReturnSelect instead of the root
/// node. Both sides get six units, and the stat overrides at the end treat the new enemy division
/// as enemy[0], which holds only when the enemy list was empty before.
/// </summary>
void TestCreateDivision () {
        //部隊作成情報をつくります.自軍は条件を絞って作成します.

        gamedata.weekTime.week=0;
        gamedata.weekTime.time=0;
        gamedata.difficulty = 1;
        gamedata.difficulty2 = 0;
        // Clearing before the Add leaves a single setting, so MainLoop's RemoveAt(0) after the
        // battle empties the list and the run ends.
        gamedata.battleSettingData.Clear ();
        GameData.BattleSettingData b=new GameData.BattleSettingData();
        b.battling[0]=0;
        b.battling[1]=0;
        b.battleField = 1;;
        b.result[1]=0;
        GameDatas.Instance.userData.gameData.battleSettingData.Add (b);
        gamedata.battleRound = 5;
        gamedata.finalView = false;
        gamedata.logEnabled = false;
        gamedata.debugBattle = true;
        //プレイヤー部隊情報を作ります.
        SetPlayerDivision (6);
        //エネミー部隊を作る準備です.
        SetEnemyDivision (6);
        //敵ユニ
        GameDatas.Instance.userData.Divisions.CreateEnemyUnits (GameDatas.Instance.userData.Divisions.enemy, GameDatas.Instance.userData.UnitData.enemy);
        GameDatas.Instance.userData.Divisions.enemy[0].force = 0;
        GameDatas.Instance.userData.Divisions.enemy[0].barrier = 0;
        GameDatas.Instance.userData.Divisions.enemy[0].wall = 50;
        GameDatas.Instance.userData.Divisions.player[0].force = 400;
        GameDatas.Instance.userData.Divisions.player[0].barrier = 0;
        GameDatas.Instance.userData.Divisions.player[0].wall = 50;

    }
    /// <summary>
    /// Rebuilds player division slot 0 from player units whose ids are "m950" followed by the slot
    /// number, so uni 3 looks up m9500, m9501 and m9502.
    /// </summary>
    void SetPlayerDivision (int uni = 1) {
        //シングルであるからインデックスは０で確定
        DivisionData d=new DivisionData();
        d.index = 0;
        d.unique="直起動用自軍師団";
        d.dominion = 1;//駒UIでプレイヤーの顔にするために設定
        BinaryLoad.ReadDataSet< ItemDataSet >();//NULLの場合でも要注意
        BinaryLoad.ReadDataSet< TitleDataSet >();//NULLの場合でも一応そのまま未設定で行きます.
        // Clamps uni to the range 1 to 6 with nested conditionals: 0 becomes 1, 9 becomes 6, 4
        // stays 4.
        uni = uni < 1 ? 1 : uni <= 6 ? uni : 6;
        for ( int i = 0; i < uni; i++) {
            d.SetUnit( i, GameDatas.Instance.userData.UnitData.player.Find( a => a.id == "m950" + i.ToString() ) );

            // Only slots whose divs entry is not -1 after SetUnit get experience, full HP, the
            // division index and their slot number as location.
            if (d.divs[i] != -1) {

            d.unit[i].SetExp(10);
            d.unit[i].hp.Full();
            d.unit[i].division = d.index;
            d.unit[i].location = i;
            }
        }
        d.leader = 0;
        // The division trick is taken from unit slot 0, which is also set as leader.
        d.trick = d.unit[0].trick;
        // Replaces player division 0 rather than appending a new one.
        GameDatas.Instance.userData.Divisions.player[0] = d;

    }

    /// <summary>
    /// Builds an enemy DivisionDataSet with the fields below, fills its unit slots from the unit
    /// data set and appends the wrapped DivisionData to the enemy list.
    /// </summary>
    void SetEnemyDivision (int uni = 1) {
        DivisionDataSet de=new DivisionDataSet();
        de.index = 0;
        de.name=string.Empty;
        de.unique="直起動用敵軍師団";
        de.troops="ヴァルハラ軍";
        de.dominion = 2;
        de.leader = 0;//取りあえず０固定ID管理になる
        de.role = 2;//守り
        de.move = 0;//固定
        de.ai = 0;//普通
        de.reinforcements = -1;
        de.force = 0;
        // Same 1 to 6 clamp as SetPlayerDivision.
        uni = uni < 1 ? 1 : uni <= 6 ? uni : 6;

        List<UnitDataSet> un=BinaryLoad.ReadDataSet<UnitDataSet>();
        for ( int i = 0; i < uni; i++) {
            // Ids are "m960" plus the slot number, so slots 0 to 5 read m9600 to m9605, each at
            // level 10 with both item slots set to -1.
            UnitDataSet ud=un.Find(a => a.id == "m960" + i.ToString() );
            de.divs[i].name=ud.name;
            de.divs[i].id=ud.id;
            de.divs[i].level=10;
            de.divs[i].items[0]=-1;
            de.divs[i].items[1]=-1;
        }
        DivisionData d=new DivisionData(de);

        GameDatas.Instance.userData.Divisions.enemy.Add( d );
    }
#endregion ControlBaseオーバーライド

#region タグ発火テスト6スクリプトタグ
/// <summary>
/// Test handler: queues four script tags that alternate side 0 and side 1, each followed by a wait
/// tag and scriptEnd, and plays them with TagExec.
/// </summary>
public void OnScriptTagTest(CoreSystem.coreButtonEventData b)
{

    List<string> tags2 = new List<string>();
    tags2.Add("script side=0 name=ゴブリン image=bf0000 lines=「カッタカッタ！　カッタゾーーーッッ！！！;マッキワリ！　マッキワリ！　ダイナミック！！」");
    // With waitType true the wait tag takes the pause form; otherwise it carries the view's
    // waitTime value. The same choice is repeated after each script entry below.
    if (m_ViewBase.waitType == true) {
    tags2.Add("waitunlock pause");
    } else {
    tags2.Add("waitunlock " + m_ViewBase.waitTime.ToString());
    }
    tags2.Add("scriptEnd");
    tags2.Add("script side=1 name=ゴブリンスミス image=bf0002 lines=「ウチ怒らせたら、ハンマースイングぶっぱヤで～！」");
    if (m_ViewBase.waitType == true) {
    tags2.Add("waitunlock pause");
    } else {
    tags2.Add("waitunlock " + m_ViewBase.waitTime.ToString());
    }    tags2.Add("scriptEnd");
    tags2.Add("script side=0 name=ゴブリン image=bf0000 lines=「ゴブリンノマッキワリハ、セカイイチチィィィ！！」");
    if (m_ViewBase.waitType == true) {
    tags2.Add("waitunlock pause");
    } else {
    tags2.Add("waitunlock " + m_ViewBase.waitTime.ToString());
    }    tags2.Add("scriptEnd");
    tags2.Add("script side=1 name=ゴブリンスミス image=bf0002 lines=「トンテンカン、トンテンカン～♪;職人ナメとったらアカンで～！」 end");
    if (m_ViewBase.waitType == true) {
    tags2.Add("waitunlock pause");
    } else {
    tags2.Add("waitunlock " + m_ViewBase.waitTime.ToString());
    }
    tags2.Add("scriptEnd");
    TagExec(tags2);


}

/// <summary>
/// Test handler for two trickCutin tags, one for each powered value, each followed by a plain wait
/// tag.
/// </summary>
public void OnTrickTagTest(CoreSystem.coreButtonEventData b)
{
    List<string> tags3 = new List<string>();
    tags3.Add("trickCutin powered=0 text=①②③④Ａ/①②③④Ｂ/①②③④Ｃ/①②③④Ｄ file=bf0000/bf0001/bf0002/bf0003");
    tags3.Add("wait");
    tags3.Add("trickCutin powered=1 text=⑨⑧⑦⑥Ａ/⑨⑧⑦⑥Ｂ/⑨⑧⑦⑥Ｃ/⑨⑧⑦⑥Ｄ file=bf0010/bf0011/bf0012/bf0013");
    tags3.Add("wait");
    TagExec(tags3);
}

/// <summary>
/// 戦術カットインテスト
/// </summary>
/// <param name="b"></param>
public void OnTacticsTagTest1(CoreSystem.coreButtonEventData b)
{
    // Builds a cutin sequence with unit 00 attacking unit 10, then the difference, barrier, walls,
    // force and field tags, a modal tag, the wait tag chosen from waitType, and delete.
    List<string> tags3 = new List<string>();
    tags3.Add("attack unit=00 status=1000/1000/11/22/33/44 ailment=000000000000 cutin=unit/" + cutinUnitID + "//" + cutinUnitScript);
    tags3.Add("defend unit=10 status=1000/1000/11/22/33/44 ailment=000000000000 damage=780 soundD=SE0080_damagehit.spear03 effectD=9 cutin");
    tags3.Add("difference value=32.74/95.00 cutin");
    tags3.Add("barrier powered=0 value=0/1892 cutin");
    tags3.Add("walls powered=1 value=768/256 cutin");
    tags3.Add("force powered=0 value=0/250 cutin");
    tags3.Add("force powered=1 value=150/250 cutin");
    tags3.Add("field powered=1 pow=25 def=-5 sp=A111AAA2AAAAAAAAA cutin");
    tags3.Add("modal");
    if (m_ViewBase.waitType == true) {
    tags3.Add("waitunlock pause");
    } else {
    tags3.Add("waitunlock " + m_ViewBase.waitTime.ToString());
    }
    tags3.Add("delete");
    TagExec(tags3);
}

public void OnTacticsTagTest2(CoreSystem.coreButtonEventData b)
{
    // Same sequence as OnTacticsTagTest1 with attacker and defender units swapped and different
    // gauge values.
    List<string> tags3 = new List<string>();
    tags3.Add("attack unit=10 status=1000/1000/11/22/33/44 ailment=000000000000 cutin=unit/" + cutinUnitID + "//" + cutinUnitScript);
    tags3.Add("defend unit=00 status=1000/1000/11/22/33/44 ailment=000000000000 damage=780 soundD=SE0080_damagehit.spear03 effectD=9 cutin");
    tags3.Add("difference value=84.44/32.12 cutin");
    tags3.Add("barrier powered=0 value=520/1892 cutin");
    tags3.Add("walls powered=1 value=768/256 cutin");
    tags3.Add("force powered=0 value=220/250 cutin");
    tags3.Add("force powered=1 value=0/250 cutin");
    tags3.Add("field powered=0 pow=25 def=-5 sp=A111AAA2AAAAAAAAA cutin");
    tags3.Add("modal");
    if (m_ViewBase.waitType == true) {
    tags3.Add("waitunlock pause");
    } else {
    tags3.Add("waitunlock " + m_ViewBase.waitTime.ToString());
    }
    tags3.Add("delete");
    TagExec(tags3);
}

/// <summary>
/// 攻撃スクリプト
/// </summary>
/// <param name="b"></param>
public void OnAttackTagTest(CoreSystem.coreButtonEventData b)
{
    // Same tag order as the tactics tests but without cutin flags; the attack and defend tags
    // instead carry target, effect, panel and script fields.
    List<string> tags3 = new List<string>();
    tags3.Add("attack unit=05 status=1080/1080/69/81/19/91 ailment=000000000000 target=10 effectA=161 panelAtt=I006 script=マキシマムオーガ/調子こかせてもらうぜッ！");
    tags3.Add("defend unit=10 status=1000/1000/96/28/26/52 ailment=000000000000 damage=0 effectD=9 panelDef=J009");
    tags3.Add("difference value=32.74/95.00");
    tags3.Add("barrier powered=0 value=0/1892");
    tags3.Add("walls powered=1 value=768/256");
    tags3.Add("force powered=0 value=0/250");
    tags3.Add("force powered=1 value=150/250");
    tags3.Add("modal");
    if (m_ViewBase.waitType == true) {
    tags3.Add("waitunlock pause");
    } else {
    tags3.Add("waitunlock " + m_ViewBase.waitTime.ToString());
    }
    tags3.Add("delete");
    TagExec(tags3);
}

/// <summary>
/// カウンタースクリプト
/// </summary>
/// <param name="b"></param>
public void OnCounterTagTest(CoreSystem.coreButtonEventData b)
{
    // Counter variant: unit 10 attacks unit 00 with several panel codes and an environment panel,
    // and the defend tag carries a nonzero damage value.
    List<string> tags3 = new List<string>();
    tags3.Add("attack unit=10 status=1000/1000/69/81/19/91 ailment=000000000000 target=00 effectA=161 panelAtt=I004/I001 panelEnv=V007 script=マキシマムオーガ/調子こかせてもらうぜッ！");
    tags3.Add("defend unit=00 status=1000/1000/90/36/59/30 ailment=000000000000 damage=665 effectD=9 panelDef=J011/J022/J023/J021");
    tags3.Add("difference value=32.74/95.00");
    tags3.Add("barrier powered=0 value=0/1892");
    tags3.Add("walls powered=1 value=768/256");
    tags3.Add("force powered=0 value=0/250");
    tags3.Add("force powered=1 value=150/250");
    tags3.Add("modal");
    if (m_ViewBase.waitType == true) {
    tags3.Add("waitunlock pause");
    } else {
    tags3.Add("waitunlock " + m_ViewBase.waitTime.ToString());
    }
    tags3.Add("delete");
    TagExec(tags3);
}
public void OnResultTagTest(CoreSystem.coreButtonEventData b)
{
    // Plays a sample single-battle result in the order OnResultTag appends its tags (item list,
    // unit view, result, pause wait, resultEnd), without OnResultTag's blackout.
    List<string> tags2 = new List<string>();
    tags2.Add("makeGetItem gets=00短剣/01スピアーオブタケ/11銅鉱石;4/11鉄鉱石;2/11無;2/11力;4/11盾");
    tags2.Add("makeViewUnit file=bf0000 name=ゴブリン/毛の生えた心臓の script=「ゴブリンノマッキワリハ、セカイイチチィィィ！！」");
    tags2.Add("result battles=正規軍第一〇師団/反乱軍第九師団/ビョルビョル砦 view=-1 damages=45678/1234 exp=123 gold=456 score=789/123456 reward=245/1220/0/0");
    tags2.Add("waitunlock pause");
    tags2.Add("resultEnd");
    tags2.Add( "wait" );   
    TagExec(tags2);
}

public void OnFinalTagTest(CoreSystem.coreButtonEventData b)
{
    // Plays a sample final summary: an item tag, four division result entries, the finalResult
    // tag, then modal, a pause wait, finalResultEnd and wait.
    List<string> tags2 = new List<string>();
    tags2.Add("makeGetItem gets=00短剣/01スピアーオブタケ/11銅鉱石;4/11鉄鉱石;2/11無;2/11力;4/11盾");
tags2.Add("makeDivisionResult number=1 enemysIcon=ic0000*/ic0001*/ic0002*/ic0003*/ic0004*/ic0005* playerIcon=ic0006/ic0007/ic0008/ic0009/ic0010/ic0011 hp=98765/99999 veteran=45678 damage=1234 resultText=完勝 resultLog=非正規軍第一〇〇師団/反乱部隊第９９９師団/ビョルビョール触手砦");
tags2.Add("makeDivisionResult number=2 enemysIcon=ic0000/ic0001/ic0002/ic0003/ic0004/ic0005 playerIcon=ic0006*/ic0007*/ic0008*/ic0009*/ic0010*/ic0011* hp=0/22100 veteran=50 damage=22100 resultText=全滅 resultLog=非正規軍第一〇〇師団/反乱部隊第９９９師団/ビョルビョール触手砦");
tags2.Add("makeDivisionResult number=7 enemysIcon=ic0000*/ic0001*/ic0002*/ic0003/ic0004/ic0005 playerIcon=ic0006*/ic0007*/ic0008/ic0009*/ic0010*/ic0011 hp=123/443 veteran=150 damage=320 resultText=敗北 resultLog=非正規軍第一〇〇師団/反乱部隊第９９９師団/ビョルビョール触手砦");
tags2.Add("makeDivisionResult number=3 enemysIcon=ic0000*//ic0002*//ic0004 playerIcon=/ic0007*//ic0009*/ic0010*/ic0011 hp=123/443 veteran=150 damage=320 resultText=敗北 resultLog=非正規軍第一〇〇師団/反乱部隊第９９９師団/ビョルビョール触手砦");
    tags2.Add("finalResult reward=245/1220/0/0 totals=45678/1234");
    tags2.Add( "wait" );   
    tags2.Add( "modal" );
    tags2.Add("waitunlock pause");
    tags2.Add("finalResultEnd");
    tags2.Add( "wait" );   
    TagExec(tags2);
}

#endregion 実行テスト

#region CoreModal

    ///<summary>
    ///タグを発火させるためのキュー挿入、および実行メソッドです.
    ///渡す文字列は配列です。
    ///</summary>
    public void TagExec(List<string> tags)
    {
        float s = Time.realtimeSinceStartup;
        m_ViewBase.ResetCue();
        foreach (var i in tags) {
            m_ViewBase.AddCue(i);
        }
        // The lambda reads bc.unLockFlag when the view invokes it, not when ExecCue is called, so
        // a step that sets unLockFlag before procWaitSwitch 2 decides whether input is unlocked at
        // the end of this cue. OnCallback then raises waitEndFlag and releases MainLoop from
        // procWaitSwitch 3.
        m_ViewBase.ExecCue(() => { OnCallback(bc.unLockFlag); } );
    }
    public override void OnOpen()
    {
        // The 初期設定 and 最終結果表示 steps set procWaitSwitch to 3 without calling TagExec, so their wait
        // ends only when waitEndFlag is raised by another path, such as this first-open cue's
        // OnFirstCallback. Later opens skip playback and call the callback directly.
        if (isShow == true) {
            OnFirstCallback(bc.unLockFlag);
        } else {
            isShow = true;
            m_ViewBase.ResetCue();
            foreach (var i in tagCode) {
                 m_ViewBase.AddCue(i);
            }
            m_ViewBase.ExecCue(() => { OnFirstCallback(bc.unLockFlag); } );
        }
    }

    public void InputLock () {
        OnlockInput();
    }
    public void OnCallback(bool b)
    {
        // Input is unlocked only when the flag passed in is true, but the modal event is always
        // ended and waitEndFlag always raised.
        if (b == true) { OnUnlockInput(); }
             EndModelEvent();
        waitEndFlag = true;

    }

        public void OnFirstCallback(bool b)
    {
        // Unlike OnCallback, raises waitEndFlag only once, guarded by the view's openEnd, so later
        // calls end the modal event without releasing a MainLoop wait.
        if (b == true) { OnUnlockInputFirst(); }
        EndModelEvent();
        if (m_ViewBase.openEnd == false) {
             m_ViewBase.openEnd = true;
            waitEndFlag=true;
        }
    }
#endregion

#region スキルイベントハンドラ
#endregion

    //以下、ローカル
    void CheckProcDelEquip(int equipIndex ) {
        // Test helper acting on unit 0 of battleDivision[0]: removes whatever is equipped in slot
        // equipIndex.
        DataSet.ItemDataSet it = GameDatas.Instance.userData.itemDatas.Find( a => a.index == 0 ) ;
            //右手        
            bc.battleDivision[0].unit[0].RemoveEquip( equipIndex ) ;
    }
    /// <summary>
    /// Equips item itemIndex into slot equipIndex on unit 0 of battleDivision[0], then looks that
    /// item up by index in the user's item data.
    /// </summary>
    void CheckProcSetEquip(int equipIndex, int itemIndex ) {
        int reqItemIndex = itemIndex;
            //右手        
            bc.battleDivision[0].unit[0].SetEquip( equipIndex , reqItemIndex );
            // 新装備の効果を確認する
            foreach (var s in GameDatas.Instance.userData.itemDatas.Find(a => a.index == reqItemIndex ).attach ) {
                if(s.id != HDDataSetDef.NULL ) {
                }
            }
        }


    /// <summary>
    /// Runs CheckUnit on all six slots of both battle divisions; the loop bounds assume exactly two
    /// divisions with six unit slots each.
    /// </summary>
    void checkProc2() {
        List<DivisionData> defDivs=bc.battleDivision;
            for ( int i = 0; i < 2; i++) {
                for ( int j = 0; j < 6; j++) {
                    defDivs[i].CheckUnit(j);
                }
            }

            var n=GameDatas.Instance.userData.skillList;

    }

    /// <summary>
    /// Test sequence on the first player unit: refresh its status against the division's dominions,
    /// equip item 0 in slot 0, equip item 1 in slot 1, then remove slot 0, calling GetStatus after
    /// each change so the values can be compared step by step.
    /// </summary>
    void checkProc() {
            //スキルが絡む能力変更処理の確認箇所です.

            bc.battleDivision[0].unit[0].GetStatusRefresh( bc.battleDivision[0].dominions );
            //１．右手を増減させる
            CheckProcSetEquip( 0 , 0 );
            //状態を更新してみ上げを確認してください
                bc.battleDivision[0].unit[0].GetStatus() ;
            //２．左手を増減させる　　　         
            CheckProcSetEquip( 1 , 1 );
            //状態を更新してみ上げを確認してください
                bc.battleDivision[0].unit[0].GetStatus() ;
            //３．弓を外す
            CheckProcDelEquip( 0 );
                bc.battleDivision[0].unit[0].GetStatus() ;

    }
        void checkProc3() {
    }

    /// <summary>
    /// Settles one finished battle from gamedata.result[0] and appends the result tags to tagCode.
    /// -1 rolls drops, auto sale and a kill count; -1 and -3 reset the enemy relocation counter and
    /// set enemy standby 2; -2 picks standby 0 or 1 from the map node's dominion; any positive code
    /// sets standby 0. Negative codes then increment resultNow[0] and IncRankingWinner, other codes
    /// increment resultNow[1].
    /// </summary>
    void OnResultTag () {
        DataSet.ItemDrop idrp=new DataSet.ItemDrop();
        List<string> items = new List<string> ();
        // saleIngot is zeroed before drops are handled; it is later added to gold and passed to
        // TagResult on its own as baka.
        bc.saleIngot = 0;

            if (gamedata.result[0] == -1) {
                //通常ドロップ
                items.Add(idrp.GetDrop(bc.battleDivision[0], bc.battleDivision[1]));
                items.AddRange(idrp.GetKeyDrop());
                //魔地鉱石ドロップ
                items.AddRange(bc.CheckMedallion());
                //砕金鉱石など消費しないとドロップしないもの
                items.AddRange(bc.CheckCrushMoney());
                //アイテム自動売却
                bc.AutoSale(items);

                //兵糧抜けの敵はリロケーションカウンタ0に
                bc.battleDivision[1].SetRelocationCounter();//兵糧抜け敵リロケーション

                bc.battleDivision[1].SetStandby(2);

                GameDatas.Instance.userData.forceData.killing ++;
            }
            if (gamedata.result[0] == -3) {
                //兵糧抜けの敵はリロケーションカウンタ0に
                bc.battleDivision[1].SetRelocationCounter();//兵糧抜け敵リロケーション

                bc.battleDivision[1].SetStandby(2);
            }
            if (gamedata.result[0] == -2) {
                // Finds the map node at the enemy division's position: a dominion above 1 gives
                // standby 0, otherwise 1.
                if (GameDatas.Instance.userData.fieldMap.mapBase.Find(b => b.id == bc.battleDivision[1].position).dominion > 1) {
                    bc.battleDivision[1].SetStandby(0);
                } else {
                    bc.battleDivision[1].SetStandby(1);
                }
            }
            if (gamedata.result[0] > 0) {
                bc.battleDivision[1].SetStandby(0);
            }
        //パフォーマンス記録です。勝敗数、撃破数、功績値
        if(gamedata.result[0] < 0) { GameDatas.Instance.userData.forceData.resultNow[ 0 ] ++ ; bc.battleDivision[0].IncRankingWinner(); }
        else {                       GameDatas.Instance.userData.forceData.resultNow[ 1 ] ++ ; }
        bc.battleDivision[0].IncRankingBattles();

        //金としての支払いです

        List<int> pay = bc.TotalPayment() ;
                    // Caps pay[4] at 1: a value of 3 becomes 1, while 0 and 1 stay as they are.
                    pay[ 4 ] = pay[ 4 ] > 1 ? 1 : pay[ 4 ] ;
        // Status for the score screen, computed against the enemy's GetMaxCost; each assist in the
        // player's trick gets the same call with true.
        List<int> status =  bc.battleDivision[0].GetResultStatus( bc.battleDivision[1].GetMaxCost(), false) ; //スコア用の数値です。プレーヤ戦闘パフォーマンスです
        foreach (var s in bc.battleDivision[0].battle.trick.assist) {
            s.GetResultStatus( bc.battleDivision[1].GetMaxCost(), true );
        }
#region 自家実績記録も行います
        int bonus = 0; int exp;
        List<int> unbonus=new List<int>();
        // gold is the enemy's GetWinings plus this battle's sale income, while baka keeps only the
        // sale part for the result tag.
        int gold = bc.battleDivision[1].GetWinings() + bc.saleIngot ; int baka = bc.saleIngot ;
        // Results 3 and -3 pay no gold at all, sale income included; the zero is still added to
        // resource[3] and shown in the result.
        if (gamedata.result[0] == -3 || gamedata.result[0] == 3) {
            gold = 0;
        }

        _userData.forceData.resource[ 3 ].now += gold ;

        // GetEXP returns the experience and fills bonus and unbonus through ref; bonus drives the
        // score below.
        exp = bc.battleDivision[0].GetEXP( bc.battleDivision[1], gamedata.result[0], ref bonus, ref unbonus ) ;

        // Score is bonus scaled by Flags[129] read as a percentage and truncated to int: bonus 200
        // with Flags[129] 50 gives 200 × 1.5 = 300, and with Flags[129] 0 the score equals bonus.
        bc.score = (int)( bonus * ( 1.0f + GameDatas.Instance.userData.Flags[129]/100.0f ) ) ; 

        //スコアも加算します
        GameDatas.Instance.userData.forceData.result[ gamedata.chapter ].score += bc.score;
        // Score goes to the current chapter's result entry and experience to resultNow[4].
        GameDatas.Instance.userData.forceData.resultNow[ 4 ] += exp;

#endregion

        // Running totals for the final summary: the items, payment parts 0 to 3, and in slots 4
        // and 5 the HP lost by the enemy and by the player; for example HPMAXALL 1000 with HPALL
        // 350 adds 650.
        gamedata.finalItemList.AddRange(items);
        gamedata.finalRewardList[0] += pay[ 0 ];
        gamedata.finalRewardList[1] += pay[ 1 ];
        gamedata.finalRewardList[2] += pay[ 2 ];
        gamedata.finalRewardList[3] += pay[ 3 ];
        gamedata.finalRewardList[4] += bc.battleDivision[1].HPMAXALL - bc.battleDivision[1].HPALL;
        gamedata.finalRewardList[5] += bc.battleDivision[0].HPMAXALL - bc.battleDivision[0].HPALL ;

        // These tags go onto tagCode, which the calling 戦闘結果表示 step then plays through
        // procWaitSwitch 2.
        tagCode.Add(bc.TagGetItem(items));
        tagCode.Add(bc.TagViewUnit());
        tagCode.Add(bc.TagResult(exp, gold, baka, pay, status ));
        tagCode.Add("waitunlock pause");
        tagCode.Add("resultEnd");
        tagCode.Add("blackout");
        tagCode.Add("wait");
        
    }

    ///<summary>
    ///戦術タグ生成
    ///</summary>
    public List<string> TagTactics(DataSet.TacticsDataSet tds) {
         //1行文
         
         List<string> tags = new List<string>();

    // Encodes one player tactics tag with powered 0; level is cost divided by 100 with integer
    // division, so cost 350 gives level 3 and cost 99 gives 0. The command input steps build the
    // enemy version inline with powered 1.
    TacticsCode tc=new TacticsCode();
    tc.powered=0;
    tc.level=tds.cost/100;
    tc.id=tds.id;
    tc.skill=tds.name;

    tags.Add(tc.Encode() );
         return tags;
    }


    #region 戦闘メインーループ
    /// <summary>
    /// Coroutine that runs the battle steps one frame at a time until the battle ends, then hands
    /// off to the next battle setting, the selection scene in debug mode, or the root node.
    /// </summary>
    IEnumerator MainLoop() {
        // No pending battle setting, or finalView already set, sends the loop straight to the
        // final summary.
        if(gamedata.finalView == true || gamedata.battleSettingData.Count == 0){
            battleProc = BattleProc.最終結果表示;
            gamedata.finalView = true;
        }
        // Set inside the step switch and tested only at procWaitSwitch 4, so the loop ends only
        // after the last step's tags have played and been waited on.
        bool loopEndFlg;
        // Every run starts at five rounds and round count 0; ラウンド継続判定 adds another round only
        // while battleRound is above 1.
        gamedata.battleRound = 5;
        gamedata.roundCount  = 0;

        // The first branch plays every step with tags and takes player commands; it runs during
        // the final view or when result[1] is 0. Otherwise the second branch computes the steps
        // with almost no animation and no player input.
        if ( gamedata.finalView || gamedata.result[1] == 0 ) {//デバッグ中なら遭遇画面は無視
            loopEndFlg = false;
            do {
                // Nothing happens until bc reports the battle has started; continue in a do-while
                // jumps to the while(true) test, so this yields once per frame.
                if (!bc.battleStartFlg) { yield return 0; continue; }
            if (procWaitSwitch == 0) {
                switch(battleProc) {
                //最終リザルト--------無遭遇か最終
                case BattleProc.最終結果表示:
                    // FinalViews returns gamedata.finalViewList itself; procWaitSwitch 3 is set
                    // without TagExec, so this wait ends only when a callback raises waitEndFlag.
                    tagCode = FinalViews();
                    procWaitSwitch = 3;
                    break;
                case BattleProc.最終結果終了待ち:
                    // loopEndFlg makes procWaitSwitch 4 leave the loop once these tags have
                    // played.
                    tagCode = FinalViewsEnd();
                    procWaitSwitch = 2;
                    loopEndFlg = true;
                    break;


                case BattleProc.初期設定:
                    // The start tags in bc.tags are not passed to TagExec here; like the final
                    // view, this step waits in procWaitSwitch 3 for waitEndFlag. The fast branch
                    // calls InitBattleCalc with true instead.
                    bc.InitBattleCalc( false );//計算用ユニットの初期設定
                    tagCode=bc.tags;//戦場開始時情報
                    procWaitSwitch = 3;
                    break;
                case BattleProc.工作演出:
                    // A step with tags goes to 2 to play them; a step with none goes to 4 and
                    // advances without waiting. The skill steps below repeat this pattern.
                    tagCode = bc.SetTrickTag();
                    if (tagCode.Count > 0) {
                        procWaitSwitch = 2;
                        break;
                    } else {
                        //工作セットしてない時はこのまま行きます
                        procWaitSwitch = 4;
                        break;
                    }
                case BattleProc.開幕スキル効果発動:
                    tagCode = bc.SkillBattleStart();//スキルの効果を計算しタグを発火する
                    if (tagCode.Count > 0) {
                        procWaitSwitch = 2;
                        break;
                    } else {
                        //発動しなかった時はこのまま行きます
                        procWaitSwitch = 4;
                        break;
                    }
                case BattleProc.戦闘前会話:
                        // A pre-battle script is queued only when the view has no script event
                        // running, the current enemy division (indexed by battling[1]) has a
                        // script id above -1, and that script's scriptEvents entry is still false.
                        if(m_ViewBase.scriptEvent == 0 && GameDatas.Instance.userData.Divisions.enemy[ GameDatas.Instance.userData.gameData.battling[ 1 ] ].enemyDivision.script > -1 &&
                                    m_ViewBase.scriptEvent == 0 && gamedata.scriptEvents[GameDatas.Instance.userData.Divisions.enemy[ GameDatas.Instance.userData.gameData.battling[ 1 ] ].enemyDivision.script] == false) {
                            tagCode = bc.PreScriptEvent(GameDatas.Instance.userData.Divisions.enemy[ GameDatas.Instance.userData.gameData.battling[ 1 ] ].enemyDivision.script);
                            procScript = true;
                        }
                        if (procScript == true) {
                        procWaitSwitch = 2;
                        
                        break;
                    }
                        procWaitSwitch = 4;
                        break;
                case BattleProc.コマンド入力:
#region コマンド入力
                    // Entering command input: targets are recomputed and shown, and the loop waits
                    // in procWaitSwitch 1 for the UI to set commandMode.
                    bc.DBtext.SetActive(false);
                            bc.SetTarget ();
                            m_battleUiHandler.ViewTarget ( bc.Player2EnemyTarget, bc.Enemy2PlayerTarget );
                            m_battleUiHandler.commandMode = -1;
                    procWaitSwitch = 1;
                    //もし敵の戦術指示ユニットが存在しなかったならクリアです
                    if ( bc.battleDivision[ 1 ].CheckAlive( bc.battleDivision[ 1 ].tactics.user ) == false ) { bc.battleDivision[ 1 ].ClearTacticsData(); }
                    //まだ存在しないならセットします
                    if (bc.battleDivision[1].tactics.id == HDDataSetDef.NULL ) {
                        //戦術は適正に使う.
                        if ( enemyTacticsSet = bc.battleDivision[ 1 ].SetSelectTactics(bc.battleDivision[0]) ) {
                            m_battleUiHandler.commandMode = 6;//nextOcommandへ...
                        } else {
                            m_battleUiHandler.commandMode = 20;//nextOcommandへ...
                        }
                    }

                    // With atheist set the enemy keeps no tactics, and command case 6 also skips
                    // its tag.
                    if (gamedata.atheist) {
                          bc.battleDivision[ 1 ].ClearTacticsData();
                    }
                    bc.InitTactics ();
                    SoundManager5.Instance.StopAtoms();

                    m_battleUiHandler.ButtonInteractive (true);//Uiメニューを戻してください
                    inputMode = true;
#endregion コマンド
                        break;
                case BattleProc.ラウンド開始スキル効果:
#region ラウンド開始スキル効果
                    // Buttons are locked for the round and the round is counted; roundCount starts
                    // at 0 in MainLoop.
                    m_battleUiHandler.ButtonInteractive (false);
                    gamedata.roundCount ++ ;
                    m_ViewBase.HideNextRound();
                    if (m_ViewBase.voice == true) {
                    SoundManager5.Instance.PlayAtoms( "se/SE0223_battlefield" );
                    }
                    m_battleUiHandler.commandMode = -1;
                    //共通処理
                    bc.battleDivision[ 0 ].battle.selectTarget = m_battleUiHandler.target;
                    bc.battleDivision[ 0 ].battle.ClearTacticsFlg () ;
                    bc.battleDivision[ 1 ].battle.ClearTacticsFlg () ;
                    bc.battleDivision[ 0 ].ClearH104All () ;
                    bc.battleDivision[ 1 ].ClearH104All () ;
                    bc.battleDivision[ 0 ].battle.InitGJ() ;
                    bc.battleDivision[ 1 ].battle.InitGJ() ;
                    bc.BackUpHpNow();

                    bc.GetInitiative (); //戦術スキル実行前に済ませておく.
                            procWaitSwitch = 4;
#endregion ラウンド開始スキル効果
                        break;
                case BattleProc.開始戦術スキル:
                            //攻撃回数修正
                            //攻撃回数も変わります
                    bc.battleDivision[ 0 ].BattleDamagesInit();
                    bc.battleDivision[ 1 ].BattleDamagesInit();
                    // Tactics3 has priority; Tactics2 is tried only when Tactics3 yields no tags.
                    tagCode = bc.SkillBattleTactics3 ();
                    if ( tagCode.Count == 0 ) {
                        tagCode = bc.SkillBattleTactics2 ();
                    }
                    if ( tagCode.Count > 0 ) {
                        procWaitSwitch = 2;
                        break;
                    } else {
                        //発動しなかった時はこのまま行きます
                        procWaitSwitch = 4;
                        break;
                    }
                case BattleProc.ユニット戦闘:
                    bc.battleDivision[ 0 ].BattleDamagesInit();
                    bc.battleDivision[ 1 ].BattleDamagesInit();
                    // Unit combat for this pass; NextProc then uses bc.unitBattleEndFlg to choose
                    // between alternating with ラウンド戦術スキル and ending the round.
                    tagCode = bc.SkillBattleUnit ();
                    if ( tagCode.Count > 0 ) {
                        procWaitSwitch = 2;
                        break;
                    } else {
                        //発動しなかった時はこのまま行きます
                        procWaitSwitch = 4;
                        break;
                    }
                case BattleProc.ラウンド戦術スキル:
                    bc.battleDivision[ 0 ].BattleDamagesInit();
                    bc.battleDivision[ 1 ].BattleDamagesInit();

                    tagCode = bc.SkillBattleTactics2 ();
                    if ( tagCode.Count > 0 ) {
                        procWaitSwitch = 2;
                        break;
                    } else {
                        //発動しなかった時はこのまま行きます
                        procWaitSwitch = 4;
                        break;
                    }
                case BattleProc.ラウンド終了スキル効果:
#region ラウンド終了スキル効果
                     
                            // This step does no work of its own and only advances.
                            procWaitSwitch = 4;

                                break;
#endregion
                case BattleProc.終了戦術スキル:
#region スキル効果４
                    bc.battleDivision[ 0 ].BattleDamagesInit();
                    bc.battleDivision[ 1 ].BattleDamagesInit();
                            tagCode = bc.SkillBattleTactics4 ();
                            if (tagCode.Count > 0) {
                                procWaitSwitch = 2;
                                
                                break;
                            } else {
                                //発動しなかった時はこのまま行きます
                                procWaitSwitch = 4;
                                break;
                            }
#endregion
                case BattleProc.継続スキル効果:
#region スキル効果５
                    bc.battleDivision[ 0 ].BattleDamagesInit();
                    bc.battleDivision[ 1 ].BattleDamagesInit();
                            tagCode = bc.SkillBattleContinuation();
                            if (tagCode.Count > 0) {
                                 procWaitSwitch = 2;
                                
                                break;
                            } else {
                                //発動しなかった時はこのまま行きます
                                procWaitSwitch = 4;
                                break;
                            }
#endregion
case BattleProc.ラウンド継続判定:

                    SoundManager5.Instance.StopAtoms();
                            // battleRound above 1 means another round: the round-up, RoundEnd,
                            // update and field tags plus nextRound are queued, and procNextRound
                            // sends NextProc back to コマンド入力. At 1 or less the battle moves to
                            // rewards. procWaitSwitch 2 is set either way, so an empty tagCode
                            // still goes through TagExec.
                            if ( gamedata.battleRound > 1 ) {
                                tagCode = bc.SetRoundUp();
                                bc.battleDivision[ 0 ].RoundEnd();
                                bc.battleDivision[ 1 ].RoundEnd();
                                tagCode.AddRange( bc.SetUpDate(false) );
                                tagCode.AddRange( bc.SetField() );
                                tagCode.Add("nextRound");
                                procNextRound = true;
                            } else {
                                procNextRound = false;
                            }
                            procWaitSwitch = 2;
                            // unLockFlag true makes the TagExec callback unlock input when this
                            // cue ends.
                            bc.unLockFlag = true;
                    break;
                case BattleProc.報酬スキル効果:
                    bc.DBtext.SetActive(false);
                    SoundManager5.Instance.StopAtoms();

                                bc.SkillBattlePay();
                                procWaitSwitch = 4;
                    
                    break;
                case BattleProc.勝敗報酬判定:
#region スキル効果７
                    
                                // The UI commandMode is cast to a result enum here: it is -1 after
                                // normal rounds or when CheckAllDeath ended the fight, -3 after
                                // command 0, and 3 after a confirmed retreat.
                                procResult = bc.CheckResult( ( HDDataSetDef.ENUMRESULT0)m_battleUiHandler.commandMode);
                                procWaitSwitch = 4;
#endregion
                    break;
                case BattleProc.戦闘後会話:
                        // The post-battle script is built only while the view has no script event;
                        // procScript records whether it produced tags.
                        if(m_ViewBase.scriptEvent == 0) {
                            tagCode = bc.PostScriptEvent(GameDatas.Instance.userData.Divisions.enemy[ GameDatas.Instance.userData.gameData.battling[ 1 ] ].enemyDivision.script , procResult);
                            if (tagCode.Count > 0) {
                                procScript = true;
                            } else {
                                procScript = false;
                            }
                        }
                        if (procScript == true) {
                                procWaitSwitch = 2;
                                
                                break;
                        }
                        procWaitSwitch = 4;
                        break;
                case BattleProc.戦闘結果表示:
#region スキル効果８

                                // OnResultTag appends the result tags to tagCode, the division
                                // result tag is stored for the final summary, and loopEndFlg ends
                                // the loop once the tags have played.
                                OnResultTag();

                                gamedata.finalViewList.Add(bc.TagDivisionResult());

                                loopEndFlg = true;
                                procWaitSwitch = 2;
                    break;
#endregion
                default: break;
            }
            } else if (procWaitSwitch == 1) {
                // commandMode -1 means no command yet, so nothing happens until the UI sets 0 or
                // more.
                if ( m_battleUiHandler.commandMode > -1 ) {
                    switch ( m_battleUiHandler.commandMode ) {
                        case 0 :
                                                //---リザルト
                                                m_battleUiHandler.commandMode = -3 ;//操作は無視します
                                                procWaitSwitch = 0;
                                                battleProc = BattleProc.報酬スキル効果;//終了までとぶ
                                                break;
                                        case 1 :
                                                //---撤退命令
                                                procWaitSwitch = 0;
                                                // procWaitSwitch 0 lets the next frame re-run コマンド入力
                                                // while the dialog is open; the answer arrives in
                                                // OnEscapeCallback. Modes other than jp, us and cn
                                                // queue no dialog.
                                                m_battleUiHandler.commandMode = 7 ;//入力を無視してください→撤退まで
                                                switch (TextResource.mode) {
                                                    case "jp":
                                                    dialogcontrol.QueueDialog ("戦場から撤退しますか？",
                                                    OnEscapeCallback, DialogControl.Mode.YesNo);
                                                        break;
                                                    case "us":
                                                  dialogcontrol.QueueDialog ("Retreat from battle?",
                                                  OnEscapeCallback, DialogControl.Mode.YesNo);
                                                        break;
                                                    case "cn":
                                                    dialogcontrol.QueueDialog ("是否从战场上撤退？",
                                                    OnEscapeCallback, DialogControl.Mode.YesNo);
                                                        break;
                                                }

                                                break;
                                        case 2 :
                                                //---戦術操作にはいる---
                                                tagCode.AddRange(bc.TagDivisionInfo());
                                                // Command 2 plays division info; after playback
                                                // procWaitSwitch 4 sees commandMode 2 and returns to
                                                // input instead of advancing.
                                                procWaitSwitch = 2;
                                                bc.unLockFlag = true;

                                                break;
                                        case 3 :
                                                // Command 3 is rewritten to 11 and handled on the
                                                // next frame.
                                                m_battleUiHandler.commandMode = 11 ;
                                                break;
                                        case 4 :
                                                // Command 4 ends input: commandMode 0 is not in the
                                                // stay-in-input set tested at procWaitSwitch 4, so
                                                // NextProc moves on to ラウンド開始スキル効果.
                                                procWaitSwitch = 4;
                                                m_battleUiHandler.commandMode = 0 ;
                                                SoundManager5.Instance.PlaySound(string.Empty, "se/SE0850_systemse.06", 0f);
                                                break;
                                        case 5 :
                                                //---戦術操作リセットモーダル終了---
                                                tagCode.AddRange(bc.TagTacticsDelete());
                                                // Command 5 plays the delete tags, clears the
                                                // player's tactics and then returns to input.
                                                bc.battleDivision[0].ClearTacticsData();
                                            procWaitSwitch = 2;
                                            
												bc.unLockFlag = true;


                                                break;
                                        case 6 :
                                                //---相手の戦術---
                                                if(gamedata.atheist == false) {
                                                        // Builds the enemy tactics tag the way TagTactics
                                                        // does, but with powered 1; the level is again
                                                        // cost/100.
                                                        TacticsDataSet tds = BinaryLoad.ReadDataSet<TacticsDataSet>().Find( a => a.id == bc.battleDivision[1].tactics.id );




    TacticsCode tc=new TacticsCode();
    tc.powered=1;
    tc.level=tds.cost/100;
    tc.id=tds.id;
    tc.skill=tds.name;

    tagCode.Add(tc.Encode());
                                                    enemyTacticsSet = false;
                                                }
                                                procWaitSwitch = 2;
                                                bc.unLockFlag = true;
                                                break;
                                        case 7 :
                                                //---－モーダル終了---次コマンドへ
                                                if(endTacticsShow == false) {procWaitSwitch = 4;}
                                                bc.unLockFlag = true;
                                                break;
                                        case 10 :
                                                // Re-initializes tactics while staying in
                                                // procWaitSwitch 1 with commandMode 10, so this case
                                                // repeats each frame until the UI sets another
                                                // command.
                                                bc.InitTactics();
                                                bc.unLockFlag = true;
                                                break;
                                        case 11 :
                                                //---新規操作---
                            if(CoreModalControl.Instance.avtiveGameObject == this.gameObject) {
                               // Only while this object is the active modal: a set tactics id with
                               // atheist off is resolved to its index in the user's tactics list,
                               // applied with SetTacticsData and shown through TagTactics; an
                               // empty id deletes the tactics instead. While another modal is
                               // active, commandMode stays 11 and the case is retried next frame.
                               TacticalData td = bc.battleDivision[0].tactics;

                                if ( string.IsNullOrEmpty( td.id ) == false && gamedata.atheist == false ) {



                            td.index = GameDatas.Instance.userData.tacticsDatas.FindIndex( a => a.id == td.id );
                        TacticsDataSet tds = GameDatas.Instance.userData.tacticsDatas[td.index];
                        bc.battleDivision[0].SetTacticsData( td.user, td.index, (HDDataSetDef.ENUMTACTICSDATASETTIMING)td.timing, td.permanency, bc.battleDivision[1] );
                        bc.InitTactics();

    tagCode=TagTactics(tds);

                                        procWaitSwitch = 2;
                                } else {
                        tagCode.AddRange(bc.TagTacticsDelete());

                                     bc.battleDivision[0].ClearTacticsData();
                                        procWaitSwitch = 2;
                                                }
                            }
											bc.unLockFlag = true;

                                                break;
                                        case 20 :
                                                        // Plays whatever tagCode holds, possibly nothing,
                                                        // and returns to input through the commandMode 20
                                                        // test at procWaitSwitch 4.
                                                        procWaitSwitch = 2;
                                                        bc.unLockFlag = true;
                                                        break;
                                        default :
                                                // Any other command value only disables the buttons
                                                // and sets unLockFlag; commandMode is not reset
                                                // here.
                                                m_battleUiHandler.ButtonInteractive(false);
                                                bc.unLockFlag = true;
                                            break;
                                    }
                                }

                            } else if( procWaitSwitch == 2) {
                            // Plays the queued tags and clears tagCode right away; each string has
                            // already been passed to AddCue.
                            TagExec(tagCode);
                            procWaitSwitch = 3;
                            tagCode.Clear();
                            } else if (procWaitSwitch == 3) {
                            // Waits for the cue callback; the flag is consumed so the next wait
                            // needs a fresh callback.
                            if(waitEndFlag == true) {
                                procWaitSwitch = 4;
                                    waitEndFlag = false;
                            }
                            } else if( procWaitSwitch == 4) {
                                // This break leaves the do-while loop, not a switch.
                                if ( loopEndFlg == true ) { break; }
                                // From 最終結果表示 the loop advances to 最終結果終了待ち and continues without
                                // yielding, so that step runs in the same frame.
                                if ( battleProc == BattleProc.最終結果表示) {
                                    NextProc();
                                    procWaitSwitch = 0;
                                    continue;
                                }
                                //発生しかけた機能に関しては確定です.
                                if ( m_battleUiHandler.commandMode != 1
                                        && m_battleUiHandler.commandMode != 2
                                        && m_battleUiHandler.commandMode != 5
                                        && m_battleUiHandler.commandMode != 6
                                        && m_battleUiHandler.commandMode != 7 
						                && m_battleUiHandler.commandMode != 11 
                                        && m_battleUiHandler.commandMode != 20) {
                                    // Any other commandMode, such as -1 after a computed step or 0
                                    // after command 4, advances to the next step.
                                    NextProc();
                                    procWaitSwitch = 0;
                                } else {
                                    // Commands 1, 2, 5, 6, 7, 11 and 20 mark an input-side action
                                    // that has just finished, so the loop goes back to waiting for
                                    // a command with the buttons on.
                                    procWaitSwitch = 1;
                                    m_battleUiHandler.commandMode = -1;
                                    m_battleUiHandler.ButtonInteractive(true);
                                }
                            //追加したのはクリアしてください
                            bc.BTL_InitCalcL1M1N1();
                            // Both reset calls run after each pass through procWaitSwitch 4 that
                            // neither breaks nor continues, whether the loop advanced or went back
                            // to input.
                            bc.BTL_InitCalcCE();


                            }

                        //１コマのループ
                    yield return 0 ;
                        } while (true);
                        // One more frame passes after the loop ends, before the post-battle
                        // handling below.
                        yield return 0 ;
        } else {//回がおわっていたら
            // Fast branch: same step order, but with no player commands; skill steps discard their
            // tags and go straight to 4, so only 工作演出, the enemy tactics tag and the result steps
            // play anything.
            loopEndFlg = false;
            do {
                if (!bc.battleStartFlg) { yield return 0; continue; }
            if (procWaitSwitch == 0) {
                // This branch clears tagCode at the start of each step, so only the tags built on
                // the current pass can be played.
                tagCode.Clear();
                switch(battleProc) {
                //最終リザルト--------無遭遇か最終
                                case BattleProc.最終結果表示:
                                    tagCode = FinalViews();
                                    procWaitSwitch = 3;
                                    break;
                                case BattleProc.最終結果終了待ち:
                                    tagCode = FinalViewsEnd();
                                    procWaitSwitch = 2;
                                    loopEndFlg = true;
                                    break;
                case BattleProc.初期設定:
                    bc.InitBattleCalc( true );//計算用ユニットの初期設定
                    tagCode=bc.tags;//戦場開始時情報
                    procWaitSwitch = 3;
                    break;
                case BattleProc.工作演出:
                    tagCode = bc.SetTrickTag();
                    if (tagCode.Count > 0) {
                        procWaitSwitch = 2;
                    } else {
                        procWaitSwitch = 4;
                    }
                    break;
                case BattleProc.開幕スキル効果発動:
                    bc.SkillBattleStart();//スキルの効果を計算しタグを発火する
                        procWaitSwitch = 4;
                    break;
                case BattleProc.戦闘前会話:
                        // Pre-battle script tags are built whenever the enemy has a script id
                        // above -1, without the view and scriptEvents checks, but procWaitSwitch 4
                        // means they are not played.
                        if(GameDatas.Instance.userData.Divisions.enemy[ GameDatas.Instance.userData.gameData.battling[ 1 ] ].enemyDivision.script > -1) {
                            tagCode = bc.PreScriptEvent(GameDatas.Instance.userData.Divisions.enemy[ GameDatas.Instance.userData.gameData.battling[ 1 ] ].enemyDivision.script);
                            procScript = true;
                        }
                        procWaitSwitch = 4;
                    break;
                case BattleProc.コマンド入力:
#region コマンド入力
                    bc.DBtext.SetActive(false);
                            bc.SetTarget ();
                            m_battleUiHandler.ViewTarget ( bc.Player2EnemyTarget, bc.Enemy2PlayerTarget );
                            m_battleUiHandler.commandMode = -1;
                    // With no player command, procWaitSwitch 4 advances at once unless the enemy
                    // picked a tactic, in which case its tag is played first.
                    procWaitSwitch = 4;
                    if (bc.battleDivision[1].tactics.id == HDDataSetDef.NULL ) {
                        if ( enemyTacticsSet = bc.battleDivision[ 1 ].SetSelectTactics(bc.battleDivision[0]) ) {//前衛戦術は後衛戦術を見やしないので変な順で呼んでも平気
                            if (gamedata.atheist == false) {
                                TacticsDataSet tds = BinaryLoad.ReadDataSet<TacticsDataSet>().Find( a => a.id == bc.battleDivision[1].tactics.id );
    TacticsCode tc=new TacticsCode();
    tc.powered=1;
    tc.level=tds.cost/100;
    tc.id=tds.id;
    tc.skill=tds.name;

    tagCode.Add(tc.Encode());
                            enemyTacticsSet = false;
                            }                            
                            procWaitSwitch = 2;
                        }
                    }
                    if (gamedata.atheist) {
                             bc.battleDivision[ 1 ].ClearTacticsData();
                    }
                    bc.InitTactics ();
#endregion コマンド
                    break;
                case BattleProc.ラウンド開始スキル効果:
#region ラウンド開始スキル効果
                    if (m_ViewBase.voice == true) {
                SoundManager5.Instance.PlayAtoms( "se/SE0223_battlefield" );
                    }
                    m_battleUiHandler.commandMode = -1;
                    m_battleUiHandler.ButtonInteractive (false);
                    //共通処理
                    bc.battleDivision[ 0 ].battle.selectTarget = m_battleUiHandler.target;
                    bc.battleDivision[ 0 ].battle.ClearTacticsFlg () ;
                    bc.battleDivision[ 1 ].battle.ClearTacticsFlg () ;
                    bc.battleDivision[ 0 ].ClearH104All () ;
                    bc.battleDivision[ 1 ].ClearH104All () ;
                    bc.battleDivision[ 0 ].battle.InitGJ() ;
                    bc.battleDivision[ 1 ].battle.InitGJ() ;
                    bc.BackUpHpNow();
                    bc.GetInitiative (); //戦術スキル実行前に済ませておく.
                            procWaitSwitch = 4;
#endregion ラウンド開始スキル効果
                        break;
                case BattleProc.開始戦術スキル:
                            //攻撃回数修正
                            //攻撃回数も変わります
                    bc.SkillBattleTactics3 ();
                            procWaitSwitch = 4;
                        break;
                case BattleProc.ユニット戦闘:
                    bc.SkillBattleUnit ();
                    procWaitSwitch = 4;
                    break;
                case BattleProc.ラウンド戦術スキル:
                    bc.SkillBattleTactics2 ();
                    procWaitSwitch = 4;
                        break;
                case BattleProc.ラウンド終了スキル効果:
#region ラウンド終了スキル効果
                     
                            procWaitSwitch = 4;

                                break;
#endregion
                case BattleProc.終了戦術スキル:
#region スキル効果４
                    bc.SkillBattleTactics4 ();
                            procWaitSwitch = 4;
#endregion
                    break;
                case BattleProc.継続スキル効果:
#region スキル効果５
                    bc.SkillBattleContinuation();
                             procWaitSwitch = 4;
#endregion
                    break;
                case BattleProc.ラウンド継続判定:
                    SoundManager5.Instance.StopAtoms();
                            // Same round test as the first branch, but the round-up tags are
                            // dropped and no wait follows.
                            if ( gamedata.battleRound > 1 ) {
                                bc.SetRoundUp();
                                bc.battleDivision[ 0 ].RoundEnd();
                                bc.battleDivision[ 1 ].RoundEnd();
                                procNextRound = true;
                            } else {
                                procNextRound = false;
                            }
                            procWaitSwitch = 4;
                    break;
                case BattleProc.報酬スキル効果:
                    bc.DBtext.SetActive(false);
                    SoundManager5.Instance.StopAtoms();

                                bc.SkillBattlePay();
                                procWaitSwitch = 4;
                    
                    break;
                case BattleProc.勝敗報酬判定:
#region スキル効果７
                    
                                // The return value is not kept here, so procResult keeps its
                                // earlier value for 戦闘後会話.
                                bc.CheckResult( ( HDDataSetDef.ENUMRESULT0)m_battleUiHandler.commandMode);
                                procWaitSwitch = 4;
#endregion
                    break;
                case BattleProc.戦闘後会話:
                        // Builds the post-battle script only when a pre-battle script was built;
                        // 戦闘結果表示 clears tagCode before playing its own tags.
                        if(procScript == true) {
                            tagCode = bc.PostScriptEvent(GameDatas.Instance.userData.Divisions.enemy[ GameDatas.Instance.userData.gameData.battling[ 1 ] ].enemyDivision.script, procResult);
                        }
                        procWaitSwitch = 4;
                        break;
                case BattleProc.戦闘結果表示:
#region スキル効果８
           
                                    tagCode.Clear();
                                    // Encounter result tags come first; the division result is
                                    // stored for the final summary, and OnResultTag appends the
                                    // per-battle result tags after the encounter tags.
                                    tagCode = bc.TagEncountResult();
                                gamedata.finalViewList.Add(bc.TagDivisionResult());
                                OnResultTag();
                                loopEndFlg = true;
                                procWaitSwitch = 2;
                    break;
#endregion
                default: break;
            }
            } else if( procWaitSwitch == 2) {
                            TagExec(tagCode);
                            procWaitSwitch = 3;
                            tagCode.Clear();
                        } else if (procWaitSwitch == 3) {
                            if(waitEndFlag == true) {
                                procWaitSwitch = 4;
                                   waitEndFlag = false;
                            }
                        } else if( procWaitSwitch == 4) {
                                if ( loopEndFlg == true ) { 
                                break; }
                                if ( battleProc == BattleProc.最終結果表示) {
                                    NextProc();
                                    procWaitSwitch = 0;
                                    continue;
                                }
                                // Without player commands, each pass through procWaitSwitch 4 that
                                // does not end the loop advances.
                                NextProc();
                                procWaitSwitch = 0;
                            //追加したのはクリアしてください
                            bc.BTL_InitCalcL1M1N1();
                            bc.BTL_InitCalcCE();

                        }

                        //１コマのループ
                    yield return 0 ;
                        } while (true);
                        yield return 0 ;
        }


        // Outside the final view, HP and unit positions are written back, the finished setting is
        // dropped, and the scene is reloaded while more settings remain. finalView is false here
        // only when battleSettingData was non-empty when MainLoop began, so RemoveAt(0) has an
        // entry to remove.
        if(gamedata.finalView == false) {//ファイナルビュー区間にはこの処理をしない
            //HPを引き継いでおきます
            bc.battleDivision[0].RestoreDivs() ; 
            bc.battleDivision[0].SetUnitLocation();
            bc.battleDivision[1].RestoreDivs() ; 
            bc.battleDivision[1].SetUnitLocation();

                //結果戦闘中はシーン切り替えでぶっ飛ばします。
                gamedata.battleSettingData.RemoveAt(0);
                // Loading BattleScene again ends this coroutine; the next setting is now at index
                // 0.
                if (gamedata.battleSettingData.Count > 0) {
                    SceneManager.LoadScene("BattleScene");
                    yield break;
                }
        }

        // Settings remaining here means the final view ran while settings were still queued, and
        // the coroutine simply ends.
        if ( gamedata.battleSettingData.Count > 0) {
            yield break;
        } else {
            gamedata.finalView = false;//ステータス完走したので元に戻しておく
            // debugBattle, set by TestCreateDivision, returns to the selection scene instead of
            // the root node.
            if ( gamedata.debugBattle ) {
                ReturnSelect( null );
                yield break;
            }
            // Restores the settings list copied in OnAddModal before leaving for the root node.
            CoreModalControl.Instance.restorModalEvent(() => { 
                BattleSettingRelease();
                RootManager.GoRootNode(); 
            } );
        }
    }
#endregion メインループ

    #region SE以外の入力関連ローカルメソッド

#region 操作分岐
    
    /// <summary>
    /// 撤退確認ダイアログの結果
    /// </summary>
    /// <param name="b">If set to <c>true</c> b.</param>
    void OnEscapeCallback (bool b)
    {
        // On Yes, commandMode 3 and procWaitSwitch 4 make MainLoop's next check call NextProc from
        // 報酬スキル効果, so the run goes on to 勝敗報酬判定 with commandMode 3. On No nothing changes here.
        if (b == true) {
            battleProc = BattleProc.報酬スキル効果;
            m_battleUiHandler.commandMode = 3;
            procWaitSwitch = 4;
            
        }
    }
#endregion 変更分岐

#endregion SE以外の入力系

    #region 戦闘ループ以外のローカルメソッド

    /// <summary>
    /// 次の戦闘工程へ進める。
    /// </summary>
    void NextProc() {
        // After any of these five combat steps, a true result from bc.CheckAllDeath cuts the
        // sequence short to 報酬スキル効果, which then runs as usual.
        if ( battleProc == BattleProc.ユニット戦闘
            || battleProc == BattleProc.継続スキル効果
            || battleProc == BattleProc.開始戦術スキル
            || battleProc == BattleProc.ラウンド戦術スキル
            || battleProc == BattleProc.終了戦術スキル
         ) {
            //どっちか生きてたらそのまま回して…
            if (bc.CheckAllDeath() == true) {
                //報酬で終わる
               battleProc =  BattleProc.報酬スキル効果;
                return;  
            }

        }

        if(battleProc == BattleProc.最終結果表示) {
            // The final summary has its own two-step path that bypasses the battle sequence.
            battleProc = BattleProc.最終結果終了待ち;
        } else {
        // One battle runs 初期設定, 工作演出, 開幕スキル効果発動, 戦闘前会話, コマンド入力, ラウンド開始スキル効果, 開始戦術スキル, then ユニット戦闘
        // alternating with ラウンド戦術スキル until bc.unitBattleEndFlg is true. It continues with
        // ラウンド終了スキル効果, 終了戦術スキル, 継続スキル効果 and ラウンド継続判定, which loops to コマンド入力 or goes on to 報酬スキル効果,
        // 勝敗報酬判定, 戦闘後会話 and 戦闘結果表示. Any step not listed maps to 戦闘結果表示.
        battleProc = battleProc == BattleProc.初期設定 ? BattleProc.工作演出
                   : battleProc == BattleProc.工作演出 ? BattleProc.開幕スキル効果発動
                   : battleProc == BattleProc.開幕スキル効果発動 ? BattleProc.戦闘前会話
                   : battleProc == BattleProc.戦闘前会話 ? BattleProc.コマンド入力
                   : battleProc == BattleProc.コマンド入力 ? BattleProc.ラウンド開始スキル効果
                   : battleProc == BattleProc.ラウンド開始スキル効果 ? BattleProc.開始戦術スキル
                   : battleProc == BattleProc.開始戦術スキル ? BattleProc.ユニット戦闘
                   : battleProc == BattleProc.ユニット戦闘 ? bc.unitBattleEndFlg//ユニット戦闘が終わっていなければラウンド戦術スキルへ
                                ? BattleProc.ラウンド終了スキル効果
                                : BattleProc.ラウンド戦術スキル
                   : battleProc == BattleProc.ラウンド戦術スキル ? BattleProc.ユニット戦闘
                   : battleProc == BattleProc.ラウンド終了スキル効果 ? BattleProc.終了戦術スキル
                   : battleProc == BattleProc.終了戦術スキル ? BattleProc.継続スキル効果
                   : battleProc == BattleProc.継続スキル効果 ? BattleProc.ラウンド継続判定
                   : battleProc == BattleProc.ラウンド継続判定 && procNextRound == true ? BattleProc.コマンド入力
                   : battleProc == BattleProc.ラウンド継続判定 && procNextRound == false ? BattleProc.報酬スキル効果
                   : battleProc == BattleProc.報酬スキル効果 ? BattleProc.勝敗報酬判定
                   : battleProc == BattleProc.勝敗報酬判定 ? BattleProc.戦闘後会話
                   : battleProc == BattleProc.戦闘後会話 ? BattleProc.戦闘結果表示
                   : BattleProc.戦闘結果表示
                   ;
        }
    }

    #endregion 戦闘ループ以外のローカルメソッド




    //戦闘シーンから帰ったらこれを実行
    public void SetInputTarget (int n) {
        bc.Player2EnemyTarget = n;
    }

    void Update ()
    {
    }
    public override void OnClose ()
    {
        // Clearing isShow makes the next OnOpen play tagCode again with OnFirstCallback.
        isShow = false;
        EndModelEvent ();
    }

    public override void OnKeyUpdate()
    {
    }

    #region タッチ系

    public override void OnRightClick()
    {
    }

    public override void OnClick()
    {
    }


    #endregion タッチ系

#region 戦闘結果系

    private List<string> FinalViews()
    {
      // Builds the summary in place on gamedata.finalViewList: the accumulated item tag goes
      // first, ahead of the division results stored by each 戦闘結果表示, followed by blackin, the final
      // result from finalRewardList, and a wait. The list returned is that same list object.
      gamedata.finalViewList.Insert(0,bc.TagGetItem(gamedata.finalItemList));
      gamedata.finalViewList.Add("blackin");
      gamedata.finalViewList.Add(bc.SetFinalResult(gamedata.finalRewardList));
      gamedata.finalViewList.Add( "wait" );
      return gamedata.finalViewList;
    }

    private List<string> FinalViewsEnd()
    {
        // Closing tags for the final summary; 最終結果終了待ち plays them and then ends the loop.
        List<string> tags2 = new List<string>();
        tags2.Add( "modal" );
        tags2.Add("waitunlock pause");
        tags2.Add("finalResultEnd");
        tags2.Add("blackout");
        tags2.Add( "wait" );   
        return tags2;
    }

#endregion 結果系

    #region コントローラ制御

    /// <summary>
    /// 戦闘中はゲームデータを一時的に書き換えていたが当初の状態に戻す。
    /// </summary>
    void BattleSettingRelease() {
        // Puts back the copy taken in OnAddModal, undoing the RemoveAt calls MainLoop made as
        // battles finished.
        gamedata.battleSettingData=battleSettingBackup;
    }
    /// <summary>
    /// Null until OnAddModal fills it.
    /// </summary>
    List<DataSet.GameData.BattleSettingData> battleSettingBackup=null;

    public override void OnAddModal()
    {
            // Constructing a new List copies the entries, so later RemoveAt calls on
            // battleSettingData leave the backup intact; the entries themselves are shared.
            battleSettingBackup = new List<DataSet.GameData.BattleSettingData>(gamedata.battleSettingData);

        if (mainLoop == null) {
            mainLoop = StartCoroutine(MainLoop());
        }
        // The modal is activated only after the loop has been started.
        CoreModalControl.Instance.activeModal(this.gameObject);

        }
    #endregion コントローラ
    public void OnNext () {
        m_ViewBase.WaitReleaser ();
    }

    /// <summary>
    /// Battle steps; the numbers leave gaps, and NextProc chooses each next step by name, so the
    /// numeric values do not set the order.
    /// </summary>
    public enum BattleProc {
        初期設定 = 0,
        工作演出 = 50,
        開幕スキル効果発動 = 100,
        戦闘前会話 = 200,
        コマンド入力 = 300,
        ラウンド開始スキル効果 = 400,
        開始戦術スキル = 500,
        ユニット戦闘 = 600,
        ラウンド戦術スキル = 610,
        ラウンド終了スキル効果 = 700,
        終了戦術スキル = 710,
        継続スキル効果 = 800,
        ラウンド継続判定 = 899,
        報酬スキル効果 = 900,
        勝敗報酬判定 = 1000,
        戦闘後会話 = 1100,
        戦闘結果表示 = 1200,
        最終結果表示 = 2000,
        最終結果終了待ち = 2100,
    }
}
}
