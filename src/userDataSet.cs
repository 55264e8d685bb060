/*
 * Holds a player's save state: flags, game and force data, units, divisions, map state and the
 * item table. Reference tables are marked NonSerialized and are read again from binary data. The
 * constructor builds empty defaults and loads the item table, and OnExternalLoad fills in any
 * reference tables that are still null. OnInitialization turns UnitDataSet entries into player
 * units, so that table must already be loaded. OnPostInitialization, also reached through
 * OnRestor, restores the map, unit and division state. After deserialization, the saved item table
 * is merged with the freshly read one and the missing parts are recreated.
 */
#pragma warning disable 414
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using static InformationCutinControl;

using SkillConfig;
using DataSet;

[Serializable]
public class userDataSet {
	/// <summary>
	/// Both flag arrays have a fixed size, 200 ints and 512 bytes, and OnReturnTitle zeroes them in
	/// place.
	/// </summary>
	public int[] Flags;
	public byte[] Flags8;

	public int debugLevel;
	public int r18mode;
	public ActiveLogControl activeLogControl;
	public Queue<CutinQueueData> DialogQueue;

	public GameData gameData;
	public ForceData forceData;
	[NonSerialized]public SkillListControl skillList;
	public UnitDataControl UnitData;
	[NonSerialized]public List<UnitDataSet> UnitDataSet;
	public DivisionDataControl Divisions;
	public FieldMapSaveSet fieldMap;
	[NonSerialized]public List<TacticsDataSet> tacticsDatas;
	public List<ItemDataSet> itemDatas;
	/// <summary>
	/// The list is built anew on each read: the items whose equip type id is 11, or an empty list
	/// when itemDatas is null. Adding to or removing from the returned list does not change
	/// itemDatas, but changes to the items themselves do.
	/// </summary>
	public List<ItemDataSet> resourceType {
		get {
			if (itemDatas!=null) {
				return itemDatas.FindAll((a)=>a.equipType.id==11);
			} else {
				return new List<ItemDataSet>();
			}
		}
	}
	[NonSerialized]public List<TitleDataSet> titelData;

	public bool unitDataRead;

	[NonSerialized]public List<ResearchMatrixSet> ResearchMatrixData;

	[NonSerialized]public List<MedalDataSet> medalData;

	public DefaultScreenSet defaultScreenSet;


	public userDataSet ()
	{
		debugLevel = 0;
		this.Flags = new int[200];
		this.Flags8 = new byte[512];
		this.r18mode = 0;
		this.activeLogControl = new ActiveLogControl();
		this.DialogQueue = new Queue<CutinQueueData>();
		this.gameData = new GameData();
		this.forceData = new ForceData();
		this.skillList = new SkillListControl();
		this.UnitData = new UnitDataControl();
		this.Divisions = new DivisionDataControl();
		this.fieldMap = new FieldMapSaveSet();
		this.itemDatas = itemDatas ?? BinaryLoad.ReadDataSet<ItemDataSet>();

		this.defaultScreenSet = new DefaultScreenSet();
	}
	/// <summary>
	/// UserDataSetの初環地系処理
	/// </summary>
	public void OnInitialization () {
		this.fieldMap.InitRead();
		// [DataSet.UnitData]
		for (int i = 0; i < this.UnitDataSet.Count; i++)
		{
			// Each new unit starts outside any division (-1) with standby -1.
			var data = new UnitData(UnitDataSet[i]);
			data.division = -1;
			data.GetMaxLevel();
			data.standby = -1;
			this.UnitData.player.Add(data);
		}
		unitDataRead = true;
		// Works on GameDatas.Instance.userData rather than on this instance, and needs at least 36
		// player units.
		this.CreatePlayerDivisionTest ();
		// Every item whose rare is 2 or lower gets max 0.
		for (int i = 0; i < itemDatas.Count; i++) {
			var si = itemDatas [i];
			if (si.rare <= 2) {
				si.max = 0;
			}
		}
	}

	/// <summary>
	/// UserDataSetの外部ロード時の処理
	/// </summary>
	public void OnExternalLoad (GameDatas gamedatas) {
		// Each table is loaded only when it is null, so a repeated call reuses the existing
		// tables. The research entries are still rebound to forceData on every call.
		this.UnitDataSet = this.UnitDataSet ?? BinaryLoad.ReadDataSet<UnitDataSet >();
		this.tacticsDatas = this.tacticsDatas ?? BinaryLoad.ReadDataSet<TacticsDataSet >();
		this.titelData = this.titelData ?? BinaryLoad.ReadDataSet<TitleDataSet>();

		this.ResearchMatrixData = this.ResearchMatrixData ?? BinaryLoad.ReadDataSet<ResearchMatrixSet>();

		foreach( var s in this.ResearchMatrixData ) {
			s.SetInstance( this.forceData );
		}
		this.medalData = this.medalData ?? BinaryLoad.ReadDataSet<MedalDataSet>();
	}

	/// <summary>
	/// UserDataSetの読込後初期化系処理
	/// </summary>
	public void OnPostInitialization () {
		this.fieldMap.RestorData();

		this.UnitData.UpdateSet();
		this.UnitData.RestoreSkills();
		this.Divisions.RestoreSkills();
		this.UnitData.InitBattleHP();
	}
	/// <summary>
	/// Raises every unit's valor and every medal count to their maximum values, and sets every
	/// resource's now to 10000000.
	/// </summary>
	void DebugProc(){
		foreach (var player in this.UnitData.player) {
			player.valor = HDDataSetDef.MAXVALOR;
		}
		for (int i=0 ; i<this.forceData.medals.Count ; i++) {
			this.forceData.medals[i] = HDDataSetDef.MAXMEDALS;
		}
		foreach (var d in this.forceData.resource) {
			d.now = 10000000;
		}
	}


	/// <summary>
	/// UserDataSetの復帰時処理
	/// </summary>
	public void OnRestor () {
		this.OnPostInitialization();
	}

	/// <summary>
	/// Runs after deserialization. skillList is NonSerialized and is always rebuilt, while the
	/// other fields that may come back null are recreated only when missing.
	/// </summary>
	[OnDeserializedAttribute]
	internal void OnDeserializingMethod (StreamingContext context) {
		this.skillList = new SkillListControl();
		this.activeLogControl = this.activeLogControl ?? new ActiveLogControl();
		this.DialogQueue = this.DialogQueue ?? new Queue<CutinQueueData>();

		this.defaultScreenSet = this.defaultScreenSet ?? new DefaultScreenSet();

		// Merges by position: saved entries keep their objects and take new values through
		// UpdateSet, and extra table entries are appended. For example, with 40 saved entries and
		// 45 read, 40 are updated and 5 are appended. Saved entries beyond the length of the table
		// are kept.
		var itemDatas = BinaryLoad.ReadDataSet<ItemDataSet>();
		for( int i = 0 ; i < itemDatas.Count ; i++ ) {
			if( i < this.itemDatas.Count ) {
				this.itemDatas[i].UpdateSet( itemDatas[i] );
			} else {
				this.itemDatas.Add( itemDatas[i] );
			}
		}

		forceData.resource[3].MaxLimit();

		this.UnitDataSet = this.UnitDataSet ?? BinaryLoad.ReadDataSet<UnitDataSet >();
		// Pads scriptEvents up to GAMEDATA_SCRIPTEVENTS entries; a save that is 10 entries short
		// gets 10 new ones.
		this.gameData.scriptEvents.AddRange( HDDataSetDef.SetInitialize( HDDataSetDef.GAMEDATA_SCRIPTEVENTS - gameData.scriptEvents.Count , false ) );
	}

	/// <summary>
	/// Replaces all 10 division slots with new DivisionData, then fills divisions 0 to 5 with six
	/// units each. Division i takes units i*6 to i*6+5 (division 2 gets 12 to 17), marks them
	/// standby 0 and copies trick from the leader in slot 0.
	/// </summary>
	void CreatePlayerDivisionTest(){
		for (int i=0 ; i < 10; i++) {
			GameDatas.Instance.userData.Divisions.player[i] = new DivisionData();
		}
		for (int i=0 ; i < 6 ; i++) {
			var data = GameDatas.Instance.userData.Divisions.player[i];
			data.index = i; 
			data.unique = "第"+i.ToString("000")+"てすと師団"; 
			data.leader = 0;
			data.dominion = 1;
			for( int j = 0 ; j < 6 ; j++ ) {
				data.SetUnit(j, GameDatas.Instance.userData.UnitData.player[i*6+j]);
				GameDatas.Instance.userData.UnitData.player[i*6+j].standby = 0;
			}
			data.trick = data.unit[data.leader].trick;
			data.force = 0;
			data.barrier = 0;
			data.wall = 0;
			GameDatas.Instance.userData.Divisions.player[i] = data;
		}
	}

	/// <summary>
	/// Sets units i*6 to i*6+5 to division i at locations 0 to 5 and records their indexes in divs;
	/// this needs 60 player units.
	/// </summary>
	void CreatePlayerDivisionTest2(){
		for (int i=0 ; i < 10 ; i++) {
			var data = new DivisionData();
			data.index = i; 
			data.unique = "第"+i.ToString("000")+"テスト師団Sub"; 
			data.leader = 0;
			data.dominion = 1;
			for ( int j = 0 ; j < 6 ; j++ ) {
				GameDatas.Instance.userData.UnitData.player[i*6+j].division = i;
				GameDatas.Instance.userData.UnitData.player[i*6+j].location = j;
				data.divs[j] = GameDatas.Instance.userData.UnitData.player[i*6+j].index;
			}
			data.trick = data.unit[data.leader].trick;
		}
	}

	public void OnDataReset(){
	}
	public void OnDataResetData( List<bool> b ){
		GameDatas.Instance.avgDataUser.scenarioLog.Clear ();
	}

	public void OnCreateData(){
	}

	/// <summary>
	/// Only the flag arrays are reset; every other part of the save state stays as it is.
	/// </summary>
	public void OnReturnTitle(){
		for (int i = 0; i < this.Flags.Length; i++) {
			this.Flags [i] = 0;
		}
		for (int i = 0; i < this.Flags8.Length; i++) {
			this.Flags8 [i] = 0;
		}
	}
}
