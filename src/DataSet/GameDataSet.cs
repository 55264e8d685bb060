/*
 * Holds the saved state of one play session, plus two helper types. GameData keeps most of its
 * scalar progress values behind getters that clamp the stored field into an HDDataSetDef range and
 * write the clamped value back. Its list and WeekTime fields are filled with defaults on demand.
 * Battle context (opponents, field, map base, results) is read from the first BattleSettingData
 * entry. Turn and mission counters advance the WeekTime clock through IncTurnWeek and
 * IncMissionsWeek. GetGeographEffect combines a GeographDataSet terrain entry from the user's
 * field map with a parsed effect string, and HPMP keeps a current value bounded by its maximum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DataSet {
	[Serializable]
	public class GameData : ICloneable {
		// 難易度
		[SerializeField] private int _difficulty;
		/// <summary>
		/// Clamp-on-read pattern used by most scalar properties: the getter limits the field to
		/// [MINDIFFICULTY, MAXDIFFICULTY] and stores the result, so an out-of-range value from the
		/// setter or from deserialization is corrected the first time it is read. The setter itself
		/// stores any value unchecked.
		/// </summary>
		public int difficulty { get { return _difficulty = Math.Min(HDDataSetDef.MAXDIFFICULTY, Math.Max(HDDataSetDef.MINDIFFICULTY, _difficulty)); } set { _difficulty = value; } }
		// 難易度2
		[SerializeField] private int _difficulty2;
		public int difficulty2 { get { return _difficulty2 = Math.Min(HDDataSetDef.MAXDIFFICULTY2, Math.Max(HDDataSetDef.MINDIFFICULTY2, _difficulty2)); } set { _difficulty2 = value; } }
		// ゲームモード
		[SerializeField] private int _gameMode;
		public int gameMode { get { return _gameMode = Math.Min(HDDataSetDef.MAXGAMEMODE, Math.Max(HDDataSetDef.MINGAMEMODE, _gameMode)); } set { _gameMode = value; } }
		// チュートリアル
		[SerializeField] private bool _tutorial;
		public bool tutorial { get { return _tutorial; } set { _tutorial = value; } }
		// 残輸送力
		[SerializeField] private int _transfers;
		public int transfers { get { return _transfers = Math.Min(HDDataSetDef.MAXTRANSFERS, Math.Max(HDDataSetDef.MINTRANSFERS, _transfers)); } set { _transfers = value; } }
		// ゲーム開始時点でのbonusデータ
		[SerializeField] private List<bool> _bonus;
		/// <summary>
		/// A null list, for example from older save data, is replaced by a GAMEDATA_BONUS-sized
		/// all-false list and kept, so callers never receive null.
		/// </summary>
		public List<bool> bonus { get { return _bonus = _bonus != null ? _bonus : HDDataSetDef.SetInitialize<bool>(HDDataSetDef.GAMEDATA_BONUS, false); } set { _bonus = value; } }
		// アシモフ設定
		[SerializeField] private bool _atheist;
		public bool atheist { get { return _atheist; } set { _atheist = value; } }
		// 経過ターン数
		[SerializeField] private int _turn;
		/// <summary>
		/// The lower bound here is MINTURN2, while the constructor starts _turn at MINTURN.
		/// </summary>
		public int turn { get { return _turn = Math.Min(HDDataSetDef.MAXTURN, Math.Max(HDDataSetDef.MINTURN2, _turn)); } set { _turn = value; } }
		// ミッション数
		[SerializeField] private int _missions;
		public int missions { get { return _missions = Math.Min(HDDataSetDef.MAXMISSIONS, Math.Max(HDDataSetDef.MINMISSIONS, _missions)); } set { _missions = value; } }
		// 開始時刻(タイムスタンプ形式)
		[SerializeField] private WeekTime _startTime;
		/// <summary>
		/// Each read corrects week and time in place inside the shared WeekTime object, so every
		/// holder of this reference sees the clamped values. When the field is null, it is created
		/// at the minimum week and time.
		/// </summary>
		public WeekTime startTime {
			get {
				if(_startTime != null) {
					_startTime.week = Math.Min(HDDataSetDef.MAXWEEK, Math.Max(HDDataSetDef.MINWEEK, _startTime.week));
					_startTime.time = Math.Min(HDDataSetDef.MAXTIME, Math.Max(HDDataSetDef.MINTIME, _startTime.time));
				} else {
					_startTime = new WeekTime(HDDataSetDef.MINWEEK, HDDataSetDef.MINTIME);
				}
				return _startTime;
			}
			set { _startTime = value; }
		}
		// 現在時刻(タイムスタンプ形式)
		[SerializeField] private WeekTime _weekTime;
		/// <summary>
		/// When no current time exists yet, it starts as a copy of startTime, so the clock begins
		/// at the session start.
		/// </summary>
		public WeekTime weekTime { get { if(_weekTime == null) { _weekTime = new WeekTime(startTime); } return _weekTime; } set { _weekTime = value; } }
		// 現在のフェイズデータ
		[SerializeField] private PhaseData _phase;
		public PhaseData phase { get { if(_phase == null) { _phase = new PhaseData(); } return _phase; } set { _phase = value; } }
		// 章数
		[SerializeField] private int _chapter;
		public int chapter { get { return _chapter = Math.Min(HDDataSetDef.MAXCHAPTER, Math.Max(HDDataSetDef.MINCHAPTER, _chapter)); } set { _chapter = value; } }
		// ステージタイトル
		[SerializeField] private string _title;
		/// <summary>
		/// A null title is replaced by HDDataSetDef.NULL and stored. An empty string is kept as it
		/// is.
		/// </summary>
		public string title { get { return _title = _title != null ? _title : HDDataSetDef.NULL; } set { _title = value; } }
		// ミッションデータセット
		[SerializeField] private MissionDataSet _missionData;
		/// <summary>
		/// Read-only here; it is assigned only through SetMissionDataSet and cleared by
		/// ResetMissionDataSet.
		/// </summary>
		public MissionDataSet missionData { get { return _missionData; } }
		// ステージ番号
		[SerializeField] private int _stage;
		/// <summary>
		/// The lower bound is NONINDEX, so "no stage" stays a legal value after clamping.
		/// </summary>
		public int stage { get { return _stage = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _stage)); } set { _stage = value; } }
		// ミッション名
		[SerializeField] private string _mission;
		/// <summary>
		/// Unlike title, both null and empty values are turned into HDDataSetDef.NULL.
		/// ResetMissionDataSet's empty string therefore reads back as NULL.
		/// </summary>
		public string mission { get { return _mission = !string.IsNullOrEmpty(_mission) ? _mission : HDDataSetDef.NULL; } set { _mission = value; } }
		// 侵攻度
		[SerializeField] private int _advance;
		public int advance { get { return _advance = Math.Min(HDDataSetDef.MAXADVANCE, Math.Max(HDDataSetDef.MINADVANCE, _advance)); } set { _advance = value; } }
		// 画面サイズ状態
		[SerializeField] private int _screenMode;
		public int screenMode { get { return _screenMode = Math.Min(HDDataSetDef.MAXSCREENMODE, Math.Max(HDDataSetDef.MINSCREENMODE, _screenMode)); } set { _screenMode = value; } }
		// ミッションクリア達成数
		[SerializeField] private int _missionClear;
		public int missionClear { get { return _missionClear = Math.Min(HDDataSetDef.MAXMISSIONCLEAR, Math.Max(HDDataSetDef.MINMISSIONCLEAR, _missionClear)); } set { _missionClear = value; } }
		// 侵攻軍カウント集計
		[SerializeField] private List<int> _invasion;
		/// <summary>
		/// Every element is clamped into [MININVASION, MAXINVASION] in place on each read, and a
		/// null list becomes an empty list (not a pre-sized one).
		/// </summary>
		public List<int> invasion {
			get {
				if(_invasion != null) {
					for(int ali_count = 0; ali_count < _invasion.Count; ali_count++) {
						_invasion[ali_count] = Math.Min(HDDataSetDef.MAXINVASION, Math.Max(HDDataSetDef.MININVASION, _invasion[ali_count]));
					}
				} else {
					_invasion = new List<int>();
				}
				return _invasion;
			}
			set { _invasion = value; }
		}
		// 勢力度 正義
		[SerializeField] private int _law;
		public int law { get { return _law = Math.Min(HDDataSetDef.MAXLAW, Math.Max(HDDataSetDef.MINLAW, _law)); } set { _law = value; } }
		// 勢力度 中立
		[SerializeField] private int _chaos;
		public int chaos { get { return _chaos = Math.Min(HDDataSetDef.MAXCHAOS, Math.Max(HDDataSetDef.MINCHAOS, _chaos)); } set { _chaos = value; } }
		// 勢力度 悪
		[SerializeField] private int _ruin;
		public int ruin { get { return _ruin = Math.Min(HDDataSetDef.MAXRUIN, Math.Max(HDDataSetDef.MINRUIN, _ruin)); } set { _ruin = value; } }
		// 行動力
		[SerializeField] private int _moved;
		public int moved { get { return _moved = Math.Min(HDDataSetDef.MAXMOVED, Math.Max(HDDataSetDef.MINMOVED, _moved)); } set { _moved = value; } }
		// ルートカウント
		[SerializeField] private int _route;
		public int route { get { return _route = Math.Min(HDDataSetDef.MAXROUTE, Math.Max(HDDataSetDef.MINROUTE, _route)); } set { _route = value; } }
		// ステージクリア状態
		[SerializeField] private int _clear;
		public int clear { get { return _clear = Math.Min(HDDataSetDef.MAXCLEAR, Math.Max(HDDataSetDef.MINCLEAR, _clear)); } set { _clear = value; } }
		// ゲームオーバー状態
		[SerializeField] private int _gameOver;
		/// <summary>
		/// Uses the same MINCLEAR..MAXCLEAR range as clear.
		/// </summary>
		public int gameOver { get { return _gameOver = Math.Min(HDDataSetDef.MAXCLEAR, Math.Max(HDDataSetDef.MINCLEAR, _gameOver)); } set { _gameOver = value; } }
		// フェイズが変わる時に二重に処理しないように制御するためのフラグ
		[SerializeField] private bool _half;
		public bool half { get { return _half; } set { _half = value; } }
		// スクリプトイベントのチェック管理
		[SerializeField] private List<bool> _scriptEvents;
		/// <summary>
		/// When the field is null, a fresh GAMEDATA_SCRIPTEVENTS-sized all-false list is returned
		/// without being stored, so each such read gives a new list.
		/// </summary>
		public List<bool> scriptEvents { get { if(_scriptEvents == null) { return HDDataSetDef.SetInitialize<bool>(HDDataSetDef.GAMEDATA_SCRIPTEVENTS, false); } return _scriptEvents; } set { _scriptEvents = value; } }
		// 曲場で会敵してる対象の
		public List<int> battling {
			get {
				if(battleSettingData.Count > 0) {
					return new List<int>(battleSettingData[0].battling);
				}
				return null;
			}
		}
		// 戦場の環境ID
		public int battleField {
			get {
				if(battleSettingData.Count > 0) {
					return battleSettingData[0].battleField;
				}
				return 0;
			}
		}
		// マップベース名、:が使えないので[全角コロン]なら使えます(ここで:は._が残らないけど)
		public string baseName {
			get {
				if(battleSettingData.Count > 0) {
					return battleSettingData[0].baseName;
				}
				return string.Empty;
			}
		}
		/// <summary>
		/// Per-battle parameters. Only element 0 of battleSettingData is read by the GameData
		/// shortcut properties.
		/// </summary>
		[Serializable]
		public class BattleSettingData : ICloneable {
			/// <summary>
			/// 会敵している対象
			/// </summary>
			public int[] battling;
			/// <summary>
			/// マップベースファイル名、:が使えないので[全角コロン]なら使えます(ここで:は._が残らないけど)
			/// </summary>
			public string baseName;
			/// <summary>
			/// 戦場の環境ID
			/// </summary>
			public int battleField;
			/// <summary>
			/// 会敵対象の前戦闘結果
			/// </summary>
			public int[] result;
			/// <summary>
			/// マップベース戦?
			/// </summary>
			public int mapBase;
			/// <summary>
			/// 援軍が第1~3の何軍になるか指定。[0]は対象外、[1]は前衛軍、[2]は後援軍
			/// </summary>
			public int[] wall;
			/// <summary>
			/// Two-slot arrays for battling, result and wall, an empty base name, and mapBase -1.
			/// </summary>
			public BattleSettingData() {
				battling = new int[2];
				baseName = string.Empty;
				battleField = 0;
				result = new int[2];
				mapBase = -1;
				wall = new int[2];
			}
			/// <summary>
			/// battling and result get fresh arrays copied from dat, so later edits to either side
			/// do not affect the other.
			/// </summary>
			public BattleSettingData(BattleSettingData dat) {
				battling = new int[dat.battling.Length];
				dat.battling.CopyTo(battling, 0);
				baseName = dat.baseName;
				battleField = dat.battleField;
				result = new int[dat.result.Length];
				dat.result.CopyTo(result, 0);
				mapBase = dat.mapBase;
				wall = dat.wall;
			}
			/// <summary>
			/// MemberwiseClone copies the scalars and the string; battling and result are then
			/// replaced with array copies.
			/// </summary>
			public object Clone() {
				BattleSettingData clone = (BattleSettingData)MemberwiseClone();
				clone.battling = (int[])this.battling.Clone();
				clone.result = (int[])this.result.Clone();
				return clone;
			}
		}
		private List<BattleSettingData> _battleSettingData;
		public List<BattleSettingData> battleSettingData {
			get {
				// Creates and stores an empty list on first read, so this getter never returns
				// null and the shortcut properties can check Count directly.
				List<BattleSettingData> list = _battleSettingData ?? new List<BattleSettingData>();
				_battleSettingData = list;
				return list;
			}
			set {
				_battleSettingData = value;
			}
		}
		/// <summary>
		///  会敵対象の前戦闘結果[味方,敵]
		/// </summary>
		public List<int> result { get {
				if(battleSettingData.Count > 0) {
					return new List<int>(battleSettingData[0].result);
				}
				return null;
			}
		}
		// 友好お助け対象の前戦闘結果[味方,お助け]
		private List<int> _resultBattle;
		/// <summary>
		/// Created empty and stored on first read. There is no setter, so callers change the
		/// returned list in place.
		/// </summary>
		public List<int> resultBattle { get { List<int> list = _resultBattle ?? new List<int>(); List<int> result = list; _resultBattle = list; return result; } }
		// イベント戦(敵を倒す以外に勝利条件が追加される)
		[SerializeField] private bool _eventBattle;
		public bool eventBattle { get { return _eventBattle; } set { _eventBattle = value; } }
		// 戦闘状況(戦闘ラウンド値)
		[SerializeField] private int _battleRound;
		/// <summary>
		/// Clamped between ENDBATTLEROUND and MAXBATTLEROUND, while AddSubBattleRound uses
		/// MINBATTLEROUND as its floor.
		/// </summary>
		public int battleRound { get { return _battleRound = Math.Min(HDDataSetDef.MAXBATTLEROUND, Math.Max(HDDataSetDef.ENDBATTLEROUND, _battleRound)); } set { _battleRound = value; } }
		// カウント(簡易)
		[NonSerialized]
		public int roundCount;
		// 勝利時 表示パネル
		[SerializeField] private List<string> _finalViewList;
		/// <summary>
		/// As with scriptEvents, a null field yields a new empty list that is not stored.
		/// </summary>
		public List<string> finalViewList { get { if(_finalViewList == null) { return new List<string>(); } return _finalViewList; } set { _finalViewList = value; } }
		// 勝利時 獲得アイテムファイル名
		[SerializeField] private List<string> _finalItemList;
		public List<string> finalItemList { get { if(_finalItemList == null) { return new List<string>(); } return _finalItemList; } set { _finalItemList = value; } }
		// 勝利時 獲得報酬リスト
		[SerializeField] private List<int> _finalRewardList;
		/// <summary>
		/// When the field is null, returns a new 6-entry zero list without storing it.
		/// </summary>
		public List<int> finalRewardList { get { if(_finalRewardList == null) { return HDDataSetDef.SetInitialize<int>(6, 0); } return _finalRewardList; } set { _finalRewardList = value; } }
		// 勝利時 表示パネルフラグ
		[SerializeField] private bool _finalView;
		public bool finalView { get { return _finalView; } set { _finalView = value; } }
		// 保存用ファイルID
		[SerializeField] private string _file;
		public string file { get { return _file = _file != null ? _file : HDDataSetDef.NULL; } set { _file = value; } }
		// 保存時点のBGM ファイル名
		[SerializeField] private List<string> _bgm;
		/// <summary>
		/// Null entries are replaced by HDDataSetDef.NULL in place; a null list becomes a
		/// GAMEDATA_BGM-sized list of NULL strings.
		/// </summary>
		public List<string> bgm {
			get {
				if(_bgm != null) {
					for(int ali_count = 0; ali_count < _bgm.Count; ali_count++) {
						_bgm[ali_count] = _bgm[ali_count] != null ? _bgm[ali_count] : HDDataSetDef.NULL;
					}
				} else {
					_bgm = HDDataSetDef.SetInitialize<string>(HDDataSetDef.GAMEDATA_BGM, HDDataSetDef.NULL);
				}
				return _bgm;
			}
			set { _bgm = value; }
		}
		[SerializeField] private List<string> _message;
		/// <summary>
		/// Same normalization as bgm, sized by GAMEDATA_MESSAGE.
		/// </summary>
		public List<string> message {
			get {
				if(_message != null) {
					for(int ali_count = 0; ali_count < _message.Count; ali_count++) {
						_message[ali_count] = _message[ali_count] != null ? _message[ali_count] : HDDataSetDef.NULL;
					}
				} else {
					_message = HDDataSetDef.SetInitialize<string>(HDDataSetDef.GAMEDATA_MESSAGE, HDDataSetDef.NULL);
				}
				return _message;
			}
			set { _message = value; }
		}
		// 戦力低下戦暗号解読フラグ
		[SerializeField] private bool _weakening;
		public bool weakening { get { return _weakening; } set { _weakening = value; } }
		// 勝利条件達成フラグ
		private bool _winSkip;
		/// <summary>
		/// Changed only through SetWinSkip and ResetWinSkip.
		/// </summary>
		public bool winSkip { get { return _winSkip; } }
		public void SetWinSkip() { _winSkip = true; }
		public void ResetWinSkip() { _winSkip = false; }
		// マップビュー座標データ
		[SerializeField]
		private float[] _mapViewPosision {
			get; set;
		}
		// 資料室参照用
		[SerializeField] private bool _fix;	// ロック解除フラグ
		public bool fix { get { return _fix; } set { _fix = value; } }
		[SerializeField] private List<bool> _unitmasks;	// 敵ユニットロック解除フラグ(資料室)
		/// <summary>
		/// Defaults to 20 false flags, stored on first read when the field is null.
		/// </summary>
		public List<bool> unitmasks { get { List<bool> list = _unitmasks ?? HDDataSetDef.SetInitialize<bool>(20, false); List<bool> result = list; _unitmasks = list; return result; } set { _unitmasks = value; } }
		// ログoff用
		[SerializeField]
		private bool _logEnabled;
		public bool logEnabled {
			get {
				return _logEnabled;
			}

			set {
				_logEnabled = value;
			}
		}
		// 仕様用短縮バトル
		[SerializeField] private bool _debugBattle;
		public bool debugBattle { get { return _debugBattle; } set { _debugBattle = value; } }
		/// <summary>
		/// Starts every scalar at its range minimum (difficulty starts at 2) and every list at a
		/// default-filled or empty instance. This lets the Set and Clone paths that read raw fields
		/// find them non-null.
		/// </summary>
		public GameData() {
			_difficulty = 2;
			_difficulty2 = HDDataSetDef.MINDIFFICULTY2;
			_gameMode = HDDataSetDef.MINGAMEMODE;
			_tutorial = false;
			_transfers = HDDataSetDef.MINTRANSFERS;
			_bonus = HDDataSetDef.SetInitialize<bool>(HDDataSetDef.GAMEDATA_BONUS, false);
			_atheist = false;
			_turn = HDDataSetDef.MINTURN;
			_missions = HDDataSetDef.MINMISSIONS;
			_startTime = new WeekTime(HDDataSetDef.MINWEEK, HDDataSetDef.MINTIME);
			// Reads startTime through its getter, so the current time starts equal to the start
			// time.
			_weekTime = new WeekTime(startTime);
			_phase = new PhaseData();
			_chapter = HDDataSetDef.MINCHAPTER;
			_title = HDDataSetDef.NULL;
			_missionData = null;
			_stage = HDDataSetDef.NONINDEX;
			_mission = HDDataSetDef.NULL;
			_advance = HDDataSetDef.MINADVANCE;
			_screenMode = HDDataSetDef.MINSCREENMODE;
			_missionClear = HDDataSetDef.MINMISSIONCLEAR;
			_invasion = new List<int>();
			_law = HDDataSetDef.MINLAW;
			_chaos = HDDataSetDef.MINCHAOS;
			_ruin = HDDataSetDef.MINRUIN;
			_moved = HDDataSetDef.MINMOVED;
			_route = HDDataSetDef.MINROUTE;
			_clear = HDDataSetDef.MINCLEAR;
			_gameOver = HDDataSetDef.MINCLEAR;
			_half = false;
			_scriptEvents = HDDataSetDef.SetInitialize<bool>(HDDataSetDef.GAMEDATA_SCRIPTEVENTS, false);
			_eventBattle = false;
			_battleRound = HDDataSetDef.STARTBATTLEROUND;
			_winSkip = false;
			_finalViewList = new List<string>();
			_finalView = false;
			_finalItemList = new List<string>();
			_finalRewardList = HDDataSetDef.SetInitialize<int>(6, 0);
			_file = HDDataSetDef.NULL;
			_bgm = HDDataSetDef.SetInitialize<string>(HDDataSetDef.GAMEDATA_BGM, HDDataSetDef.NULL);
			_message = HDDataSetDef.SetInitialize<string>(HDDataSetDef.GAMEDATA_MESSAGE, HDDataSetDef.NULL);
			_weakening = false;
			_fix = false;
			_mapViewPosision = new float[3];
			_unitmasks = HDDataSetDef.SetInitialize<bool>(20, false);
			_logEnabled = true;
			_debugBattle = false;
		}
		public GameData(GameData dat) {
			Set(dat);
		}
		/// <summary>
		/// Scalars are copied through dat's getters, which also clamps dat's own fields. Lists and
		/// time objects are copied from dat's raw fields, so those fields must be non-null in dat.
		/// battleSettingData and resultBattle are not copied here.
		/// </summary>
		public void Set(GameData dat) {
			_difficulty = dat.difficulty;
			_difficulty2 = dat.difficulty2;
			_gameMode = dat.gameMode;
			_tutorial = dat.tutorial;
			_transfers = dat.transfers;
			_bonus = new List<bool>(dat._bonus);
			_atheist = dat.atheist;
			_turn = dat.turn;
			_missions = dat.missions;
			_startTime = (WeekTime)dat._startTime.Clone();
			_weekTime = (WeekTime)dat._weekTime.Clone();
			_phase = (PhaseData)dat._phase.Clone();
			_chapter = dat.chapter;
			_title = dat.title;
			_missionData = dat._missionData != null ? (MissionDataSet)dat._missionData.Clone() : null;
			_stage = dat.stage;
			_mission = dat.mission;
			_advance = dat.advance;
			_screenMode = dat.screenMode;
			_missionClear = dat.missionClear;
			_invasion = new List<int>(dat._invasion);
			_law = dat.law;
			_chaos = dat.chaos;
			_ruin = dat.ruin;
			_moved = dat.moved;
			_route = dat.route;
			_clear = dat.clear;
			_gameOver = dat.gameOver;
			_half = dat.half;
			// Read through the getter, so a null source list gives a default-sized list.
			_scriptEvents = new List<bool>(dat.scriptEvents);
			_eventBattle = dat.eventBattle;
			_winSkip = dat.winSkip;
			_battleRound = dat.battleRound;
			_finalViewList = new List<string>(dat._finalViewList);
			_finalView = dat._finalView;
			_finalItemList = new List<string>(dat._finalItemList);
			_finalRewardList = new List<int>(dat._finalRewardList);
			_file = dat.file;
			_bgm = new List<string>(dat._bgm);
			_message = new List<string>(dat._message);
			_weakening = dat.weakening;
			_fix = dat.fix;
			_mapViewPosision = (float[])dat._mapViewPosision.Clone();
			_unitmasks = new List<bool>(dat._unitmasks);
			_logEnabled = dat.logEnabled;
			_debugBattle = dat.debugBattle;
		}
		/// <summary>
		/// Starts from MemberwiseClone, then replaces each reference field with its own copy so the
		/// clone shares no mutable list, array or time object with this instance. Battle settings
		/// are cloned entry by entry.
		/// </summary>
		public object Clone() {
			GameData clone = (GameData)base.MemberwiseClone();
			clone._bonus = new List<bool>(_bonus);
			clone._startTime = (WeekTime)_startTime.Clone();
			clone._weekTime = (WeekTime)_weekTime.Clone();
			clone._phase = (PhaseData)_phase.Clone();
			clone._missionData = _missionData != null ? (MissionDataSet)_missionData.Clone() : null;
			clone._invasion = new List<int>(_invasion);
			clone._bgm = new List<string>(_bgm);
			clone._message = new List<string>(_message);
			clone._mapViewPosision = (float[])_mapViewPosision.Clone();
			// These go through getters, so a null field in the source still produces a non-null
			// default in the clone.
			clone._scriptEvents = new List<bool>(scriptEvents);
			clone._finalViewList = new List<string>(finalViewList);
			clone._finalItemList = new List<string>(finalItemList);
			clone._finalRewardList = new List<int>(finalRewardList);
			clone._unitmasks = new List<bool>(unitmasks);
			clone._battleSettingData = battleSettingData.ConvertAll(b => (BattleSettingData)b.Clone());
			clone._resultBattle = new List<int>(resultBattle);
			return clone;
		}
		/// <summary>
		/// finalRewardList is reassigned to a fresh 6-entry zero list, while the other two lists
		/// are emptied in place.
		/// </summary>
		public void ClearFinalViewData() {
			finalItemList.Clear();
			finalRewardList = HDDataSetDef.SetInitialize<int>(6, 0);
			finalViewList.Clear();
		}

		[Obsolete]
		public void SetResult(HDDataSetDef.ENUMRESULT0 res0, HDDataSetDef.ENUMRESULT1 res1) {
			result[0] = (int)res0;
			result[1] = (int)res1;
		}
		/// <summary>
		/// Adds val (negative to subtract) and keeps the result within [MINBATTLEROUND,
		/// MAXBATTLEROUND] before the setter stores it.
		/// </summary>
		public void AddSubBattleRound(int val) {
			battleRound = Math.Min(HDDataSetDef.MAXBATTLEROUND, Math.Max(HDDataSetDef.MINBATTLEROUND, this.battleRound + val));
		}
		/// <summary>
		/// Copies only the identifying values. It does not keep the MissionDataSet reference, and
		/// it takes mission from dat.name and title from dat.title.
		/// </summary>
		public void ImportMissionDataSet(MissionDataSet dat) {
			stage = dat.id;
			mission = dat.name;
			chapter = dat.chapter;
			title = dat.title;
		}
		/// <summary>
		/// Looks up the mission whose ident equals name in the data set loaded by BinaryLoad. If
		/// none matches, nothing changes.
		/// </summary>
		public void SetMissionDataSet(string name) {
			MissionDataSet missionDataSet = BinaryLoad.ReadDataSet<MissionDataSet>().Find(data => data.ident.Equals(name));
			if(missionDataSet != null) {
				SetMissionDataSet(missionDataSet);
			}
		}
		/// <summary>
		/// Stores the reference itself, not a copy. The mission is taken from ident and the title
		/// from name. Fields are written directly, so they are clamped only when next read.
		/// </summary>
		public void SetMissionDataSet(MissionDataSet dat) {
			_missionData = dat;
			_mission = _missionData.ident;
			_stage = _missionData.id;
			_chapter = _missionData.chapter;
			_title = _missionData.name;
		}
		/// <summary>
		/// _stage 0 and an empty _mission are stored; the getters later clamp stage and report
		/// mission as HDDataSetDef.NULL.
		/// </summary>
		public void ResetMissionDataSet() {
			_missionData = null;
			_mission = string.Empty;
			_stage = 0;
			_chapter = 0;
			_title = string.Empty;
		}
		/// <summary>
		/// The mission count is added to turn first, then logged, and only then reset, so
		/// dat.SetLog receives the count for the period just ended. A null dat skips only the
		/// logging.
		/// </summary>
		public void SetMissionInfoLog(MissionInfo dat) {
			turn = this.turn + this.missions;
			if(dat != null) {
				dat.SetLog(missions);
			}
			missions = HDDataSetDef.MINMISSIONS;
		}
		/// <summary>
		/// Each turn step also advances the clock by one IncTime step.
		/// </summary>
		public void IncTurnWeek() {
			this.turn++;
			IncTime();
		}
		public void IncMissionsWeek() {
			this.missions++;
			IncTime();
		}
		/// <summary>
		/// Same folding as SetMissionInfoLog without logging. Example: turn 5 and missions 3 become
		/// turn 8 and missions MINMISSIONS.
		/// </summary>
		public void AddTurnMissions() {
			turn = this.turn + this.missions;
			missions = HDDataSetDef.MINMISSIONS;
		}
		/// <summary>
		/// The start-time overloads forward to WeekTime.SetTime on the lazily created startTime and
		/// return its result.
		/// </summary>
		public double[] SetStartTime<T>(T wk, T tm) {
			return startTime.SetTime(wk, tm);
		}
		public double[] SetStartTime<T>(T[] wktm) {
			return startTime.SetTime(wktm);
		}
		public double[] SetStartTime<T>(List<T> wktm) {
			return startTime.SetTime(wktm.ToArray());
		}
		public double[] SetStartTime(WeekTime wktm) {
			return startTime.SetTime(wktm);
		}
		/// <summary>
		/// Resets the current time to the start time.
		/// </summary>
		public double[] SetTime() {
			return weekTime.SetTime(startTime);
		}
		public double[] SetTime<T>(T wk, T tm) {
			return weekTime.SetTime(wk, tm);
		}
		public double[] SetTime<T>(T[] wktm) {
			return weekTime.SetTime(wktm);
		}
		public double[] SetTime<T>(List<T> wktm) {
			return weekTime.SetTime(wktm.ToArray());
		}
		public double[] SetTime(WeekTime wktm) {
			return weekTime.SetTime(wktm);
		}
		public double[] IncTime() {
			return weekTime.IncTime();
		}
		public double[] GetTime {
			get { return weekTime.GetTime; }
		}
		/// <summary>
		/// True when the current time-of-day slot is 0.
		/// </summary>
		public bool Day {
			get {
				return (weekTime.time == 0);
			}
		}
		/// <summary>
		/// True when turn + missions reaches MAXTURN, when missions reaches MAXMISSIONS, or when
		/// missions exceeds the mission's provision. For example, provision 2 with missions 3 gives
		/// true. missionData must be set before this is read.
		/// </summary>
		public bool CheckTurnOverFlow {
			get {
				if((this.turn + this.missions < HDDataSetDef.MAXTURN) && (this.missions < HDDataSetDef.MAXMISSIONS) && (this.missions <= this.missionData.provision)) {
					return false;
				} else {
					return true;
				}
			}
		}
		/// <summary>
		/// Returns a percentage starting at 100. st is parsed into per-effect multipliers aligned
		/// with STREFFECT, and each is multiplied by the terrain's effect weight at the same index
		/// and added. When j019 is set, only positive terrain weights count. Example: weights [10,
		/// -5] and multipliers [1, 2] give 100 without j019 and 110 with it. The result is clamped
		/// to 1..199 only when a terrain entry exists; otherwise it is 100.
		/// </summary>
		public int GetGeographEffect(string st, bool j019) {
			List<int> list = new List<int>();
			int per = 100;
			GeographDataSet geographDataSet = (GameDatas.Instance.userData.fieldMap.geographData.Count > battleField) ? GameDatas.Instance.userData.fieldMap.geographData[battleField] : null;
			if(geographDataSet != null) {
				list = st.NTGetStrListIndex(HDDataSetDef.STREFFECT);
				for(int ali_count = 0; ali_count < list.Count; ali_count++) {
					if(j019) {
						if(geographDataSet.effect[ali_count] > 0) {
							per = per + geographDataSet.effect[ali_count] * list[ali_count];
						}
					} else {
						per = per + geographDataSet.effect[ali_count] * list[ali_count];
					}
				}
				per = Math.Min(199, Math.Max(1, per));
			}
			return per;
		}
		// マップビューオブジェクトの現在座標を[float[3]]で保存・取得
		public void SetMapViewPosision(Vector3 vec) {
			_mapViewPosision[0] = vec.x;
			_mapViewPosision[1] = vec.y;
			_mapViewPosision[2] = vec.z;
		}
		public Vector3 GetMapViewPosision() {
			return new Vector3(_mapViewPosision[0], _mapViewPosision[1], _mapViewPosision[2]);
		}
		public void ResetMapViewPosision() {
			_mapViewPosision[0] = 0f;
			_mapViewPosision[1] = 0f;
			_mapViewPosision[2] = 0f;
		}
	}
	/// <summary>
	/// One terrain type: id, name, two image names, and effect weights with one slot per STREFFECT
	/// entry, indexed in step with GetGeographEffect's parsed multipliers.
	/// </summary>
	[Serializable]
	public class GeographDataSet : ICloneable {
		private int _id;
		public int id { get { return _id; } set { _id = value; } }
		private string _name;
		public string name { get { return _name; } set { _name = value; } }
		private string[] _image;
		public string[] image { get { return _image; } set { _image = value; } }
		/// <summary>
		/// imageList and effectList return new lists, so changing them leaves the arrays unchanged.
		/// </summary>
		public List<string> imageList { get { return new List<string>(_image); } }
		private int[] _effect;
		public int[] effect { get { return _effect; } set { _effect = value; } }
		public List<int> effectList { get { return new List<int>(effect); } }

		public GeographDataSet() {
			_id = -1;
			_name = string.Empty;
			_image = HDDataSetDef.SetInitializeArray<string>(2, string.Empty) ;
			_effect = HDDataSetDef.SetInitializeArray<int>(HDDataSetDef.STREFFECT.Count, 0);
		}
		public GeographDataSet(GeographDataSet d) {
			Set(d);
		}
		/// <summary>
		/// Arrays are copied through temporary lists, so this instance owns its own image and
		/// effect arrays.
		/// </summary>
		public void Set(GeographDataSet d) {
			_id = d.id;
			_name = d.name;
			_image = new List<string>(d._image).ToArray();
			_effect = new List<int>(d._effect).ToArray();
		}
		public object Clone() {
			GeographDataSet clone = (GeographDataSet)base.MemberwiseClone();
			clone._image = new List<string>(_image).ToArray();
			clone._effect = new List<int>(_effect).ToArray();
			return clone;
		}
	}
	// hitpoint数値管理クラス
	[Serializable]
	public class HPMP : ICloneable {
		[SerializeField]
		private int _max;
		/// <summary>
		/// max is clamped into [MINHP, MAXHP], and now is clamped into [MINHP, max] on read. A now
		/// above max, for example after Heal, is cut back to max.
		/// </summary>
		public int max { get { return _max = Math.Min(HDDataSetDef.MAXHP, Math.Max(HDDataSetDef.MINHP, _max)); } set { _max = value; } }
		[SerializeField]
		private int _now;
		public int now { get { return _now = Math.Min(max, Math.Max(HDDataSetDef.MINHP, _now)); } set { _now = value; } }
		/// <summary>
		/// Fraction in 0..1, for example now 30 and max 100 give 0.3.
		/// </summary>
		public float Per { get { return (now / (float)max); } }
		public bool Death { get { return (now == HDDataSetDef.MINHP); } }
		public int DiffMaxNow { get { return max - now; } }

		public HPMP() {
			_max = HDDataSetDef.MINHP;
			_now = HDDataSetDef.MINHP;
		}
		public HPMP(HPMP dat) {
			Set(dat);
		}
		public HPMP(AbilityBase dat) {
			// Starts with current and maximum both equal to the ability's hp.
			Set(dat.hp, dat.hp);
		}
		public void Set(HPMP dat) {
			_max = dat.max;
			_now = dat.now;
		}
		/// <summary>
		/// Argument order is current first, then maximum.
		/// </summary>
		public void Set(int argnow, int argmax) {
			_max = argmax;
			_now = argnow;
		}
		public object Clone() {
			return (HPMP)MemberwiseClone();
		}
		public int Full() {
			// Assigning max to itself stores the clamped maximum before now is raised to it.
			max = max;
			now = max;
			return now;
		}
		/// <summary>
		/// Lowers (or raises) the maximum to the current value; the return is the value assigned.
		/// </summary>
		public int SetMaxNow() {
			return max = now;
		}
		public int SetNow1() {
			return now = 1;
		}
		public int SetNow0() {
			return now = 0;
		}
		/// <summary>
		/// Sets now to per percent of max rather than adding to it: max 200 with per 25 gives 50.
		/// </summary>
		public int AddPer(float per) {
			return now = (int)GetPerMax(per);
		}
		/// <summary>
		/// Subtracts val but never goes below 1, and never raises now. For now 10, val 15 gives 1,
		/// and val -3 gives 10. A now already at 0 stays 0.
		/// </summary>
		public int Sub1(int val) {
			now = Math.Min(now, Math.Max(1, now - val));
			return now;
		}
		public int Sub1Per(float per) {
			return Sub1((int)GetPerMax(per));
		}
		public int Sub1PerNow(float per) {
			return Sub1((int)GetPerNow(per));
		}
		public bool Check(int val) {
			return now >= val;
		}
		/// <summary>
		/// per is compared against the 0..1 fraction Per, while GetPerMax and GetPerNow take per on
		/// a 0..100 scale.
		/// </summary>
		public bool CheckPer(float per) {
			return (per >= Per) ? true : false;
		}
		public float GetPerMax(float per) {
			return (max * per) / 100.0f;
		}
		public float GetPerNow(float per) {
			return (now * per) / 100.0f;
		}
		/// <summary>
		/// per is a plain fraction of the missing amount: max 100, now 40 and per 0.5 give 40 + 30
		/// = 70.
		/// </summary>
		public int Heal(float per) {
			return now = now + (int)(DiffMaxNow * (double)per);
		}
		/// <summary>
		/// May exceed max when stored; the now getter clamps it to max on the next read.
		/// </summary>
		public int Heal(int add) {
			return now = now + add;
		}
	}
}
