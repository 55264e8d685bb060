/*
 * Runs a modal panel that lists the player and enemy divisions for the selected map base, lets the
 * user pick one of each and browse their units, then starts a battle or leaves for the base.
 * OnOpen fills both lists, sets the three command buttons' index, clickability and label from
 * battleMode and whether enemies exist, and after the open cues auto-selects defaults. Selection
 * state in selectPlayer, selectEnemy, unitIndex, unitLineIndex and isUnitIndexEnemy is written by
 * the button handlers and read by OnInfoView. onDone and onDoneEnc pack the choice into a
 * BattleSettingData taken from the static mapBaseData before leaving the modal.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using CoreSystem;
using DataSet;

public class MapSelectorControl : ControlBaseT<MapSelectorView>
{
    /// <summary>
    /// OnOpen indexes three buttons here, so the array needs at least three elements.
    /// </summary>
    [SerializeField, SetComponent("Panel/Command/Button{0}", 3)]
    private GameObject[] m_Button;

    [SerializeField, SetComponent("Panel/InfoUnitMini")]
    private GameObject m_InfoUnitMini;

    /// <summary>
    /// These are filled by DrawList in OnOpen, and OnSelectDivisionOne reads them, so it only works
    /// after OnOpen has run.
    /// </summary>
    private List<GameObject> SelEnemys;
    private List<GameObject> SelPlayers;

    /// <summary>
    /// The player list keeps only slots that have a leader, while the enemy list comes from the
    /// map's corps; both are searched by DivisionData.index.
    /// </summary>
    private List<DivisionData> m_playerList = new List<DivisionData>();
    private List<DivisionData> m_enemyList;

    /// <summary>
    /// unitIndex names a division by its index, unitLineIndex is a slot in that division's unit
    /// array, and isUnitIndexEnemy tells which list unitIndex belongs to.
    /// </summary>
    public int unitIndex;
    public int unitLineIndex;
    public bool isUnitIndexEnemy = false;

    /// <summary>
    /// A value of -1 means nothing is chosen. selectPlayer holds a division index and selectEnemy a
    /// listIndex, which is what the battle settings record.
    /// </summary>
    public int selectPlayer = -1;
    public int selectEnemy = -1;

    /// <summary>
    /// Both are static, so they are set outside this instance: battleMode picks the button layout
    /// and right-click behaviour, and mapBaseData supplies the name, field, id, dominion and wall
    /// in onDone.
    /// </summary>
    public static bool battleMode;
    public static MapBaseDataSet mapBaseData;

    /// <summary>
    /// Stores the enemy listIndex committed by onDone; being static, it outlives the panel.
    /// </summary>
    public static int selectEnemyBackup=-1;

    public GameData temp;

    [SerializeField, SetComponent("Panel/Player")]
    private MapListPlayerHandler _PlayerList;

    [SerializeField, SetComponent("Panel/Enemy")]
    private MapListPlayerHandler _EnemyList;

    [SerializeField, SetComponent("Panel/MenuPanelPrefab")]
    private coreSelectedEventExpander _MenuPanelPrefab;

    [SerializeField, SetComponent("Panel/Enemy/List/Group0")]
    private UnitGroupHandler  _OnecSelect;

    //------------------------------------------------------------- ｻｳﾝﾄﾞ
    // 部隊チェック
    [SerializeField] private AudioClip  _soundSetCheck;
	// 部隊選択
	[SerializeField] private AudioClip  _soundSetClick;
    // 「出撃」の選択
    [SerializeField] private AudioClip  _soundSetDrop;
    // 「キャンセル」
    [SerializeField] private AudioClip  _soundCancel;
    // 「攻撃開始」
    [SerializeField] private AudioClip  _soundSetAttack;
    //-------------------------------------------------------------


    private void Start()
    {
        m_ViewBase.SetInitialize();
        CoreModalControl.Instance.addModal(gameObject);
    }

    public      void        onCancelDone( coreButtonEventData b )
    {
        CoreModalControl.Instance.restorModal(gameObject);
    }

    private void Update()
    {
    }

    


    public override void OnOpen()
    {
        // Reopening while already shown only restores input and the dialog flag, leaving the lists
        // and selections as they were.
        if (isShow)
        {
            OnUnlockInput();
            EndModelEvent();
            InformationCutinControl.isDialog = true;
            return;
        }

        OnSetInputFirst();
        isShow = true;

        selectPlayer = -1;
        selectEnemy = -1;

        // The map info here comes from the field map's selectID, not from the static mapBaseData
        // used later for the battle settings.
        MapBaseDataSet mapInfo = _userData.fieldMap.GetMapBase( _userData.fieldMap.selectID );

        m_enemyList = _userData.Divisions.GetEnemys(mapInfo.corps);
        _EnemyList.SetList( m_enemyList );

        m_playerList.Clear();
        // Only the first ten player slots are scanned, so the player array needs at least ten
        // entries; a leader of -1 marks an empty slot.
        for (int i = 0; i < 10; i++)
        {
            if (_userData.Divisions.player[i].leader != -1 )
            {
                m_playerList.Add(_userData.Divisions.player[i]);
            }
        }
        _PlayerList.SetList( m_playerList );
        


        SelEnemys  = _EnemyList.DrawList();
        SelPlayers = _PlayerList.DrawList();


        // In battleMode all three buttons are clickable. Otherwise the first two follow
        // IsPlayerAttack, and with no enemies button 0 gets index 1, the value onDone sends to the
        // base node, while button 1 is disabled.
        if (battleMode)
        {
            ButtonSetter(m_Button[0], 0, true,					 "s開戦");
            ButtonSetter(m_Button[1],-1, true,					 "s突撃");
            ButtonSetter(m_Button[2],-1, true,					 "s降伏");
        }
        else
        {
            bool isStart = _userData.fieldMap.IsPlayerAttack(mapInfo);
            if ( m_enemyList.Count > 0 )
            {
                ButtonSetter(m_Button[0], 0, isStart,				 "s開戦");
                ButtonSetter(m_Button[1],-1, isStart,				 "s突撃");
                ButtonSetter(m_Button[2],-1, true,					 "s中止");
            }
            else
            {
                ButtonSetter(m_Button[0], 1, isStart,				 "s占領");
                ButtonSetter(m_Button[1],-1, false,					 "s突撃");
                ButtonSetter(m_Button[2],-1, true,					 "s中止");
            }
        }

        _PlayerList.Reset();
        _EnemyList.Reset();

        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("open");
        m_ViewBase.AddCue("wait");
        // This runs after the open and wait cues. On the first opening under this GameObject name
        // it records a screen flag and clicks the help button; later openings set the dialog flag
        // instead.
        m_ViewBase.ExecCue( () => {
            OnSelectDivisionOne();
            OnUnlockInputFirst();
            EndModelEvent();
			if ( !_systemData.defaultScreenSet.IsScreenFlag(gameObject.name) )
            {
				_systemData.defaultScreenSet.AddScreenFlag(gameObject.name);
				CoreModalControl.ExecuteEventClick("SelectorMenuPanelPrefab/uiInfo_bt_que");
			}
            else
            {
                InformationCutinControl.isDialog = true;
            }
        } );
    }

    public override void OnClose()
    {
        isShow = false;
        OnlockInput();
        m_ViewBase.ResetCue();
        m_ViewBase.AddCue("close");
        m_ViewBase.AddCue("wait");
        m_ViewBase.ExecCue( () => {
            EndModelEvent();
        } );
    }


    /// <summary>
    /// An ix of -1 keeps the button's existing index, a disabled button is tinted gray, and an
    /// empty tx leaves the label as it is.
    /// </summary>
    private void ButtonSetter(GameObject g, int ix, bool b, string tx)
    {
        var cb = g.GetComponent<coreButtonExpander>();
        if (ix != -1) cb.buttonIndex = ix;
        cb.enableClick     = b;
        cb.SetBaseColor(b == false ? Color.gray : Color.white);
        if ( !string.IsNullOrEmpty( tx ) ) g.GetComponent<valueControl>().text = TextResource.Get("scene_mapselector", tx);
    }

    /// <summary>
    /// Both loops run from last to first, so every non-standby entry is toggled on but the recorded
    /// selection ends at the lowest one. With entries 0 and 2 both active, selectEnemy ends as
    /// entry 0's listIndex.
    /// </summary>
    public void OnSelectDivisionOne()
    {
        if (SelEnemys.Count > 0)
        {
            for (int i = SelEnemys.Count-1; i >= 0; i--)
            {
                var c = SelEnemys[i].GetComponent<UnitGroupHandler>();
                if ( c.data!=null && c.data.IsStandby() == false )
                {
                    var t = SelEnemys[i].GetComponent<Toggle>();
                    t.isOn = true;
                    c.SetSildRight(true);
                    // Enemies are recorded by listIndex and players by index, matching what onDone
                    // writes into battling.
                    selectEnemy = c.data.listIndex;
                }
            }
        }
        if (SelPlayers.Count > 0)
        {
            for (int i = SelPlayers.Count-1; i >= 0; i--)
            {
                var c = SelPlayers[i].GetComponent<UnitGroupHandler>();
                if ( c.data!=null && c.data.IsStandby() == false )
                {
                    var t = SelPlayers[i].GetComponent<Toggle>();
                    t.isOn = true;
                    c.SetSildLeft(true);
                    selectPlayer = c.data.index;
                }
            }
        }
    }

    public void OnSelectDivisionPlayer( coreButtonEventData e )
    {
        selectPlayer = e.buttonIndex;
        OnInfoView();
        SoundManager5.Instance.PlaySystem(_soundSetDrop);
    }

    public void OnSelectDivisionEnemy( coreButtonEventData e )
    {
        // This uses the event's index to find the enemy division; a missing match throws.
        var data = m_enemyList.Find(a => a.index == e.buttonIndex );
        selectEnemy = data.listIndex;
        OnInfoView();
        SoundManager5.Instance.PlaySystem(_soundSetDrop);
    }

    public void OnSelectPlayer( coreButtonEventData e )
    {
        // The slot is recomputed only when the division or side changes, starting at the first
        // filled unit, so reselecting the same division keeps the current slot.
        if ( unitIndex != e.buttonIndex || isUnitIndexEnemy )
        {
            isUnitIndexEnemy  = false;
            unitIndex     = e.buttonIndex;
            unitLineIndex = testIndex2( m_playerList.Find(a => a.index == unitIndex ), 0, 0);
        }
        OnInfoView();
    }

    public void OnSelectEnemy( coreButtonEventData e )
    {
        if ( unitIndex != e.buttonIndex || !isUnitIndexEnemy )
        {
            isUnitIndexEnemy  = true;
            unitIndex     = e.buttonIndex;
            unitLineIndex = testIndex2( m_enemyList.Find(a => a.index == unitIndex ), 0, 0);
        }
        OnInfoView();
    }

    public void OnViewPlayer( int n )
    {
        // The slot changes only when the current division exists and slot n holds a unit; n must
        // be a valid index into that unit array.
        var p = m_playerList.Find( a => a.index == unitIndex );
        if (p != null && p.unit[n] != null)
        {
            isUnitIndexEnemy = false;
            unitLineIndex = n;
            OnInfoView();
        }
    }

    public void OnViewEnemy( int n )
    {
        var e = m_enemyList.Find(a => a.index == unitIndex);
        if (e != null && e.unit[n] != null)
        {
            isUnitIndexEnemy = true;
            unitLineIndex = n;
            OnInfoView();
        }
    }

    /// <summary>
    /// The sign of n picks the scan: positive steps right, negative steps left, and zero picks the
    /// first filled slot.
    /// </summary>
    public void OnViewPlayerAdd( int n )
    {
        unitLineIndex = !isUnitIndexEnemy
            ? testIndex2(m_playerList.Find(a => a.index == unitIndex), unitLineIndex, n)
            : testIndex2(m_enemyList.Find(a => a.index == unitIndex), unitLineIndex, n);
        OnInfoView();
    }
    
    /// <summary>
    /// Checks the five slots after n and then n itself, wrapping modulo 6. For n = 4 with only slot
    /// 1 filled it checks 5, 0 and 1 and returns 1; if no slot is filled it returns 0.
    /// </summary>
    public int OnRightScanDivisionUnit( UnitData[] d, int n )
    {
        int index = 0;
        for ( int i = n+1; i <= n+6; i++)
        {
            if (d[i%6] != null)
            {
                index = i%6;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// Counts down from n+5 to n, which modulo 6 means n-1, n-2 and so on, ending at n. For n = 2
    /// with slots 0 and 4 filled it checks 1 and then 0, and returns 0.
    /// </summary>
    public int OnLeftScanDivisionUnit( UnitData[] d, int n )
    {
        int index = 0;
        for (int i = n+5; i >= n; i--)
        {
            if (d[i%6] != null)
            {
                index = i%6;
                break;
            }
        }
        return index;
    }

    /// <summary>
    /// A null division gives 0, and so does a division whose scanned slots are all empty, so
    /// callers cannot tell either case from a real slot 0.
    /// </summary>
    public int testIndex2(DivisionData dv, int n, int v)
    {
        if (dv != null)
        {
            UnitData[] d = dv.unit;
            int index = 0;
            if  (v > 0) index = OnRightScanDivisionUnit( d, n);
            else
            if  (v < 0) index = OnLeftScanDivisionUnit(  d, n);
            else
            {
                for (int i = 0; i < 6; i++)
                {
                    if (d[i] != null)
                    {
                        index = i;
                        break;
                    }
                }
            }
            return index;
        }

        return 0;
    }

    /// <summary>
    /// The mini info panel is activated whenever the division is found, even when the chosen slot
    /// is empty and no new data is drawn.
    /// </summary>
    public void OnInfoView()
    {
        var p = !isUnitIndexEnemy 
            ? m_playerList.Find(a => a.index == unitIndex )
            : m_enemyList.Find(a => a.index == unitIndex );
        if ( p!=null )
        {
            var d = p.unit[unitLineIndex];
            if (d != null)
            {
                var i = m_InfoUnitMini.GetComponent<IShowInfo>();
                i.InfomationDrawData( d );
            }
            m_InfoUnitMini.SetActive( true );
        }
    }

    public void OnRightDivisionUnit( coreButtonEventData e )
    {
        // The scan starts from the current slot of whichever side is active, so the view steps to
        // the next filled unit on that side.
        unitLineIndex = !isUnitIndexEnemy
            ? testIndex2(m_playerList.Find(a => a.index == unitIndex), unitLineIndex, 1)
            : testIndex2(m_enemyList.Find(a => a.index == unitIndex), unitLineIndex, 1);
		SoundManager5.Instance.PlaySystem(_soundSetCheck);
        OnInfoView();
    }

    public void OnLeftDivisionUnit( coreButtonEventData e )
    {
        unitLineIndex = !isUnitIndexEnemy
            ? testIndex2(m_playerList.Find(a => a.index == unitIndex), unitLineIndex, -1)
            : testIndex2(m_enemyList.Find(a => a.index == unitIndex), unitLineIndex, -1);
		SoundManager5.Instance.PlaySystem(_soundSetCheck);
		OnInfoView();
    }

    private bool GetCheckButton( GameObject[] sel )
    {
        // Returns true when the EventSystem's selected object matches any non-null entry of sel;
        // null entries are skipped.
        GameObject g = CoreModalControl.Instance.EventSystemTarget.currentSelectedGameObject;
        bool b = false;
        for ( int i = 0; i < sel.Length; i++ )
        {
            if ( sel[i] != null )
            {
                b |= ( g == sel[i] );
            }
        }
        return b;
    }


    public override void OnKeyUpdate()
    {
        // The else-if chain fires at most one hotkey per frame, checked in the listed order, each
        // one clicking a menu panel button by path.
        if (Input.GetButtonDown("HelpMode") )
        {
            CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_que");
        }
        else
        if (Input.GetButtonDown("SaveMode") )
        {
            CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_save");
        }
        else
        if (Input.GetButtonDown("LoadMode") )
        {
            CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_load");
        }
        else
        if (Input.GetButtonDown("QuickSaveMode") )
        {
            CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_saveQ");
        }
        else
        if (Input.GetButtonDown("QuickLoadMode") )
        {
            CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_loadQ");
        }
        else
        if (Input.GetButtonDown("ConfigMode") )
        {
            CoreModalControl.ExecuteEventClick("MenuPanelPrefab/uiInfo_bt_opt");
        }
        else
        if (Input.GetButtonDown("Task") )
        {
            // The Task key looks up the selector menu panel by name and opens its main menu only
            // if the panel exists.
            GameObject G = GameObject.Find("SelectorMenuPanelPrefab");
            if ( G != null )
            {
                G.GetComponent<MenuHandler>().CallMainMenu();
            }
        }
    }

    public override void OnRightClick()
    {
        // In battleMode a right-click asks a yes/no question through the Dialog modal, and yes
        // leads to the lose node; with no Dialog modal nothing happens.
        if ( battleMode )
        {
            GameObject G = CoreModalControl.Instance.GetModal("Dialog");
            DialogControl c = null;
            if (G)
            {
                c = G.GetComponent<DialogControl>();
            }
            if (c == null) return;
            c.QueueDialogSwitch(
                TextResource.Get("scene_mapselector", "mes300"), a =>
                {
                    if (a == true)
                    {
                        MapControl.GoAttack = true;
                        CoreModalControl.Instance.restorModalEvent(() =>
                        {
                            RootManagers.RootManager.GoRootNode("lose");
                        });

                    }
                },
                DialogControl.Mode.YesNo, true, this
                );
        }
        else
        {
			// 通常時のキャンセルサウンド設置
			SoundManager5.Instance.PlaySystem(_soundCancel);
			CoreModalControl.Instance.restorModal(gameObject);
		}
    }

    public void OnRightKey()
    {
        CoreModalControl.ExecuteEventClick("Panel/InfoUnitMini/>>");
    }

    public void OnLeftKey()
    {
        CoreModalControl.ExecuteEventClick("Panel/InfoUnitMini/<<");
    }

    public void onDone( coreButtonEventData ev )
    {
        // Button index 1, set in OnOpen when there are no enemies, needs only a player and goes to
        // the base node; any other index needs both sides selected and goes to battle.
        if ( ev.buttonIndex == 1 )
        {
            if (selectPlayer != -1)
            {
                MapControl.menumode = 1;
                _userData.gameData.battleSettingData.Clear();
                // 部隊決定音
                SoundManager5.Instance.PlaySystem(_soundCancel);
                MapControl.GoAttack = true;
                CoreModalControl.Instance.restorModalEvent( () =>
                {
                    RootManagers.RootManager.GoRootNode("base");
                });
            }
        }
        else
        {
            if (selectPlayer != -1 && selectEnemy != -1)
            {
                // This is stored before the modal closes, so the enemy choice stays available
                // after the panel is gone.
                selectEnemyBackup = selectEnemy;
                MapControl.menumode = 2;
                _userData.gameData.battleSettingData.Clear();
                _userData.gameData.eventBattle = battleMode;
                
                // battling[0] is the player division index and battling[1] the enemy listIndex.
                // result[1] is 0 here but 1 in onDoneEnc, which builds the same settings
                // otherwise.
                var battletemp = new GameData.BattleSettingData();
                battletemp.battling[0] = selectPlayer;
                battletemp.battling[1] = selectEnemy;
                
                battletemp.baseName    = mapBaseData.name;
                battletemp.battleField = mapBaseData.geograph;
                battletemp.result[1]         = 0;
                battletemp.mapBase     = mapBaseData.id;
                // A dominion of 1 puts the base wall on side 0; any other value puts it on side 1.
                if (mapBaseData.dominion == 1)
                {
                    battletemp.wall[0]      = mapBaseData.wall;
                }
                else
                {
                    battletemp.wall[1]      = mapBaseData.wall;
                }
                _userData.gameData.battleSettingData.Add(battletemp);

                SoundManager5.Instance.PlaySystem(_soundSetAttack);
                MapControl.GoAttack = true;
                CoreModalControl.Instance.restorModalEvent( () =>
                {
                    RootManagers.RootManager.GoRootNode("battle");
                });
            }
        }
    }
    public void onDoneEnc(coreButtonEventData b)
    {
        // This matches the battle branch of onDone except that result[1] is 1 and
        // selectEnemyBackup is left unchanged.
        if (selectPlayer != -1 && selectEnemy != -1)
        {
            MapControl.menumode = 2;
            _userData.gameData.battleSettingData.Clear();
            _userData.gameData.eventBattle = battleMode;
            var battletemp = new GameData.BattleSettingData();
            battletemp.battling[0] = selectPlayer;
            battletemp.battling[1] = selectEnemy;
            battletemp.baseName = mapBaseData.name;
            battletemp.battleField = mapBaseData.geograph;            
            battletemp.result[1] = 1;
            battletemp.mapBase = mapBaseData.id;
            if (mapBaseData.dominion == 1)
            {
                battletemp.wall[0] = mapBaseData.wall;
            }
            else
            {
                battletemp.wall[1] = mapBaseData.wall;
            }
            _userData.gameData.battleSettingData.Add(battletemp);

            SoundManager5.Instance.PlaySystem(_soundSetAttack);
            MapControl.GoAttack = true;
            CoreModalControl.Instance.restorModalEvent( () =>
            {
                RootManagers.RootManager.GoRootNode("battle");
            });
        }
    }
    public void OnSetDivisionState( coreButtonEventData e )
    {
        // The button index is used straight as the player slot: a toggle that is on sets state 2
        // and one that is off sets state 3, then the list is redrawn.
        var v = e.selectTarget.GetComponent<Toggle>().isOn;
        _userData.Divisions.player[e.buttonIndex].state = v ? 2 : 3;
		SoundManager5.Instance.PlaySystem(_soundSetCheck);
		_PlayerList.OnCallUpdareDraw();
    }

    public void OnSetDivisionAllState(coreButtonEventData e)
    {
        // The button index itself becomes the state of every player slot that has a leader; empty
        // slots are left alone.
        foreach (var d in _userData.Divisions.player)
        {
            if (d.leader != -1)
            {
                d.state = e.buttonIndex;
            }
        }

		SoundManager5.Instance.PlaySystem(_soundSetCheck);
		_PlayerList.OnCallUpdareDraw();
    }

}
