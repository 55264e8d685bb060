/*
 * Manages the player's and enemy's divisions for a battle. It keeps ten live player divisions,
 * fifty saved DivisionDataTemp slots grouped into banks of ten, and an enemy list filled from a
 * per-difficulty data file. GetPlayers and SetPlayers move one bank between the temp slots and the
 * live divisions. ReadDataSet followed by CreateEnemyUnits loads the enemy divisions, then builds
 * their UnitData into a caller's list and wires each slot to its unit's index. The remaining
 * methods sweep the divisions for healing, costs, standby, force and turn-end upkeep, reading game
 * state from GameDatas.Instance.
 */
using System.Collections.Generic;
using CoreModules;
using CoreSystem;

namespace DataSet
{

	[System.Serializable]
	public class DivisionDataControl : System.ICloneable, IHealControl
	{

		/// <summary>
		/// Set and Clone read this raw field directly, so it must be non-null there even though the
		/// getter would create it.
		/// </summary>
		[UnityEngine.SerializeField]
		private List<DivisionData> _player;
		/// <summary>
		/// The getter creates and stores an empty list when the field is null, so callers never get
		/// null.
		/// </summary>
		public List<DivisionData> player {
			get {
				return _player = _player != null ? _player
					: new List<DivisionData>();
			}
			set {
				_player = value;
			}
		}
		[UnityEngine.SerializeField]
		private List<DivisionDataTemp> _players;
		/// <summary>
		/// Unlike player and enemy, this getter returns the field as it is, without creating a
		/// list.
		/// </summary>
		public List<DivisionDataTemp> players {
			get {
				return _players;
			}
			set {
				_players = value;
			}
		}
		public int selectPlayers {
			get;
			set;
		}

		/// <summary>
		/// Level bonus per difficulty2 value, rebuilt on each CreateEnemyUnits call. It is indexed
		/// directly, so difficulty2 must be 0 to 5.
		/// </summary>
		private int[] addLevel;

		[UnityEngine.SerializeField]
		private List<DivisionData> _enemy;
		public List<DivisionData> enemy {
			get {
				return _enemy = _enemy != null ? _enemy
					: new List<DivisionData>();
			}
			set {
				_enemy = value;
			}
		}

		/// <summary>
		/// Index-to-division lookup filled by UpdateEnemyDic and left out of serialization.
		/// </summary>
		[System.NonSerialized]
		private Dictionary<int,DivisionData> _enemyDic;


		//================================================

		public DivisionDataControl ()
		{
			// 部隊作成.
			_player = new List<DivisionData>();
			// Ten live player divisions, matching the fixed 0 to 9 loops in IsStandby,
			// GetPlayerFoece and SetPlayerDivisionList.
			for (int i = 0; i < 10; i++) {
				_player.Add (new DivisionData());
			} 

			_players = new List<DivisionDataTemp>();
			// Fifty temp slots form five banks of ten. GetPlayers and SetPlayers address bank n at
			// offset n * 10, so n must be 0 to 4.
			for (int i = 0; i < 50; i++) {
				_players.Add (new DivisionDataTemp());
			} 


			selectPlayers = 0;

			_enemy = new List<DivisionData>();
		}
		public DivisionDataControl(DivisionDataControl dat)
		{
			Set (dat);
		}
		/// <summary>
		/// Deep copy from dat: every division and temp is cloned, so later edits to either object
		/// don't reach the other. dat's three raw lists are read directly and must be non-null.
		/// </summary>
		public void Set(DivisionDataControl dat)
		{
			_player = new List<DivisionData>();
			foreach (DivisionData item in dat._player) {
				_player.Add(item.Clone() as DivisionData);
			}

			_players = new List<DivisionDataTemp>();
			foreach (DivisionDataTemp item in dat._players) {
				_players.Add(item.Clone() as DivisionDataTemp);
			}
			selectPlayers = dat.selectPlayers;

			_enemy = new List<DivisionData>();
			foreach (DivisionData item in dat._enemy) {
				_enemy.Add(item.Clone() as DivisionData);
			}
		}
		/// <summary>
		/// MemberwiseClone copies the scalar fields. The three lists are then rebuilt with cloned
		/// entries so the clone owns them.
		/// </summary>
		public System.Object Clone()
		{
			DivisionDataControl clone = (DivisionDataControl)this.MemberwiseClone();

			clone._player = new List<DivisionData>();
			foreach (DivisionData item in _player) {
				clone._player.Add(item.Clone() as DivisionData);
			}

			clone._players = new List<DivisionDataTemp>();
			foreach (DivisionDataTemp item in _players) {
				clone._players.Add(item.Clone() as DivisionDataTemp);
			}
			clone.selectPlayers = selectPlayers;

			clone._enemy = new List<DivisionData>();
			foreach (DivisionData item in _enemy) {
				clone._enemy.Add(item.Clone() as DivisionData);
			}

			return clone;
		}

		/// <summary>
		/// Re-applies each leader's skill from its division's dominions. For player divisions it
		/// also drops tactics that CheckTactics no longer accepts for the stored user and index.
		/// Enemy divisions only get the leader skill step.
		/// </summary>
		public void RestoreSkills()
		{
			foreach (var item in player) {
				if (item.leader > HDDataSetDef.NONINDEX) {
					item.unit [item.leader].SetLeaderSkill (item.dominions);
				}
				// Only a tactics entry with both user and index set is checked; an unset entry is
				// left alone.
				if (item.tactics.user > HDDataSetDef.NONINDEX && item.tactics.index > HDDataSetDef.NONINDEX && !item.CheckTactics (item.tactics.user, item.tactics.index)) {
					item.ClearTacticsData ();
				}
			}

			foreach (var item in enemy) {
				if (item.leader > HDDataSetDef.NONINDEX) {
					item.unit [item.leader].SetLeaderSkill (item.dominions);
				}
			}
		}

		/// <summary>
		/// Returns the player's share of the combined strength as a percentage. Strength is the sum
		/// of HP times cost over the six slots that CheckUnit reports filled. Example: player 300
		/// and enemy 100 give 300 * 100 / 400 = 75.
		/// </summary>
		public float GetDifference(DivisionData pd,DivisionData ed)
		{
			int force = 0;
			int enforce = 0;
			for (int i = 0; i < 6; i++) {
				if (pd.CheckUnit (i)) {
					force += pd.unit [i].HP * pd.unit [i].cost;
				}
			}
			for (int i = 0; i < 6; i++) {
				if (ed.CheckUnit (i)) {
					enforce += ed.unit [i].HP * ed.unit [i].cost;
				}
			}
			// With both sides empty the division would be by zero, so -1 marks that case.
			if (force + enforce == 0) {
				return -1;
			}
			return (float)((float)(force * 100) / (float)(force + enforce));
		}

		/// <summary>
		/// There is no bounds check, so an n outside the list throws.
		/// </summary>
		public DivisionData GetPlayer(int n)
		{
			return _player [n];
		}

		/// <summary>
		/// Builds the dictionary only once; later calls return early and keep the existing entries.
		/// When two divisions share an index, the later one wins.
		/// </summary>
		public void UpdateEnemyDic() {
			if (_enemyDic != null) {
				return;
			}

			_enemyDic = new Dictionary<int, DivisionData>();
			foreach (var item in _enemy) {
				_enemyDic [item.index] = item;
			}
		}
		/// <summary>
		/// Searches by the index field rather than by list position, and returns null when nothing
		/// matches.
		/// </summary>
		public DivisionData GetEnemy(int n)
        {
			return _enemy.Find(a=>a.index == n);
        }

		/// <summary>
		/// The result follows the order of n. Indices with no matching enemy are skipped, so the
		/// result can be shorter than n.
		/// </summary>
		public List<DivisionData> GetEnemys(int[] n)
		{
			List<DivisionData> divs = new List<DivisionData>();

            foreach (int i in n)
            {
				// EnemydivのArrayがないので順不同でFind
				DivisionData dv = _enemy.Find(a=>a.index == i);
				if (dv != null) {
					divs.Add (dv);
				}
            }

			return divs;
		}

		public bool TestPlayer(int n)
		{
			return GetPlayer (n).CheckDivision ();
		}


		/// <summary>
		/// 部隊の読み込み
		/// </summary>
		public void ReadDataSet(string s)
        {
			// A null or empty name loads nothing and keeps the current enemies.
			if (string.IsNullOrEmpty(s))
			{
				return;
			}

			// The file name appends the current difficulty. For example, name "m1" at difficulty 3
			// reads "m1_3".
			var tmp = BinaryLoad.ReadDataSet<DivisionDataSet>(s+"_"+GameDatas.Instance.userData.gameData.difficulty);

            // A null load leaves the old enemies in place. Otherwise Clear keeps the same list
            // object, so holders of the enemy list see the new contents.
            if (tmp != null)
            {
				// データの初期化消しちゃだめなのよ。外でする。

                _enemy.Clear();
                for (int t = 0; t < tmp.Count; t++)
                {
					// Each loaded set becomes its own DivisionData.
					var d = new DivisionData(tmp[t]);
                    _enemy.Add(d);
                }


            }
        }


		/// <summary>
		/// Builds the enemy units for every division in div. Each slot j of a division's
		/// enemyDivision is either skipped by the game-mode and difficulty rules, or gets a
		/// UnitData made from the UnitDataSet with the matching id, which is then equipped,
		/// leveled, healed to full and appended to uni. uni is cleared first, so each unit's index
		/// equals its position in uni.
		/// </summary>
		public void CreateEnemyUnits(List<DivisionData> div, List<UnitData> uni)
		{
			List<UnitDataSet> unis = BinaryLoad.ReadDataSet<UnitDataSet>();
			int diffi = GameDatas.Instance.userData.gameData.difficulty;
			int diff2 = GameDatas.Instance.userData.gameData.difficulty2;
			int startReinforced = GameDatas.Instance.userData.Flags[84]; // 敵増援の開始タイミング設定
			int gameMode = GameDatas.Instance.userData.gameData.gameMode;
			int[] flags = GameDatas.Instance.userData.Flags;
			Dictionary<string,UnitDataSet> dic = new Dictionary<string, UnitDataSet> ();
			// Bonus for difficulty2 values 0 to 5; for example, difficulty2 of 2 adds 40 levels.
			addLevel = new int[] { 0, 20, 40, 80, 120, 160 };
			int freeGrinding = 0; // レベル調整にレベルを足す
			// 難易度ごとの { ターン除数, 上限 }
			int[][] hiringLevel = new int[][] {
				new int[] { 1000, 0 },
				new int[] { 10, 20 },
				new int[] { 10, 20 },
				new int[] { 10, 20 },
				new int[] { 5, 40 },
				new int[] { 5, 40 },
			};
			// fgTurn is the turn divided by the difficulty's divisor from hiringLevel, capped by
			// that difficulty's limit. Example: difficulty 4 at turn 120 gives 120 / 5 = 24, under
			// the cap of 40. For a nonnegative turn, difficulty 0's cap of 0 keeps it at 0.
			int fgTurn = 0;

			// Must run before flag 135 is read below, because it rewrites that flag from the
			// current mission id.
			setFreeBattle ();

			// The turn and flag bonuses apply only when flag 135 is 0. A nonzero flag 136 sets the
			// flag 137 to 139 sum to zero.
			if( flags[135] == 0 ){
				fgTurn = GameDatas.Instance.userData.gameData.turn / hiringLevel [diffi] [0];
				fgTurn = fgTurn > hiringLevel [diffi] [1] ? hiringLevel [diffi] [1] : fgTurn;
				if (flags [136] == 0) {
					freeGrinding = flags [137] + flags [138] + flags [139];
				} else {
					freeGrinding = 0;
				}
			}

			var itemList = BinaryLoad.ReadDataSet<ItemDataSet>();
			// A later duplicate of an id overwrites the earlier one.
			foreach (var item in unis) {
				dic [item.id] = item;
			}
			uni.Clear();
			for (int i = 0 ; i < div.Count ;i ++ ) {


				// A continue in the switches below drops slot j. Every skip rule spares the slot
				// that is the division's leader, so the leader's unit is built whenever its id is
				// found.
				for (int j = 0 ; j < div [i].enemyDivision.divs.Count ; j++ ) {

					switch( gameMode ){
					// In game mode 1, difficulty 1 drops slots 0, 4 and 5; difficulty 2 drops 1
					// and 5; difficulty 3 drops 5; difficulty 4 drops 2. Other difficulties keep
					// every slot.
					case 1:
						switch( diffi ){
						case 1:
							if( j == 0 || j == 4 || j == 5 ){
								if( div[i].leader != j ){
									continue;	//---skip ---
								}
							}
							break;
						case 2:
							if( j == 1 || j == 5 ){
								if( div[i].leader != j ){
									continue;	//---skip ---
								}
							}
							break;
						case 3:
							if( j == 5 ){
								if( div[i].leader != j ){
									continue;	//---skip ---
								}
							}
							break;
						case 4:
							if( j == 2 ){
								if( div[i].leader != j ){
									continue;	//---skip ---
								}
							}
							break;
						}
						break;
					// In other modes, difficulty 1 drops slots 0 and 4 and difficulty 2 drops slot
					// 1. Slot 5 is also dropped at difficulty 1 to 4 when flag 84 is 2 or 3, and
					// at difficulty 1, 2 or 4 when flag 84 is 1, 7 or 8.
					default:
						switch( diffi ){
						case 1:
							if( j == 0 || j == 4 ){
								if( div[i].leader != j ){
									continue;	//---skip ---
								}
							}
							break;
						case 2:
							if( j == 1 ){
								if( div[i].leader != j ){
									continue;	//---skip ---
								}
							}
							break;
						}

						if( ( diffi == 1 || diffi == 2 || diffi == 3 || diffi == 4 ) 
							&& ( startReinforced == 2 || startReinforced == 3 )
							&& j == 5 ){
							if( div[i].leader != j ){
								continue;	//---skip ---
							}
						}

						if( (diffi == 1 || diffi == 2 || diffi == 4) ){
							switch( startReinforced ){
							case 1:
							case 7:
							case 8:
								if (j == 5) {
									if (div [i].leader != j) {
										continue;	//---skip ---
									}
								}
								break;
							}
						}

						break;
					}
					
					// A slot whose id has no UnitDataSet gets no unit, and its divs entry is left
					// unchanged.
					string key = div [i].enemyDivision.divs [j].id;
					if (dic.ContainsKey (key)) {
						UnitDataSet tmp = dic [key];
						var equips = new int[]{ 
							div[i].enemyDivision.divs[j].items[0],
							div[i].enemyDivision.divs[j].items[1],
						};
						var equip = new List<ItemDataSet>(2) { null, null };
						UnitData unitDat = new UnitData (tmp);
						var enemyUnit = unitDat.Clone () as UnitData;
						enemyUnit.unitDatas.Set (tmp);

						enemyUnit.division = div [i].index;
						enemyUnit.location = j;

						// Only difficulty above 2 assigns equipment. A set item index picks that
						// exact item, while -1 draws a random item of the unit's equip type. Lower
						// difficulties pass null for both slots.
						if( diffi > 2 ){
							// 武装はランダム.
							if (enemyUnit.unitDatas.equipID [0] != -1) {
								if( equips[0] == -1 ){
									equip [0] = ChoicetRandomEquip (itemList, enemyUnit.unitDatas.equipID [0] );
								} else {
									equip [0] = ChoicetRandomEquip (itemList, enemyUnit.unitDatas.equipID [0], equips[0] );
								}
							}
							if (enemyUnit.unitDatas.equipID [1] != -1) {
								if( equips[1] == -1 ){
									equip[1] = ChoicetRandomEquip (itemList, enemyUnit.unitDatas.equipID [1]);
								} else {
									equip[1] = ChoicetRandomEquip (itemList, enemyUnit.unitDatas.equipID [1], equips[1]);
								}
							}
						}
						enemyUnit.SetEquip (0, equip[0]);
						enemyUnit.SetEquip (1, equip[1]);

						// Difficulty 0 fixes the level at 1. Otherwise the level is slot level +
						// addLevel[difficulty2] + fgTurn + freeGrinding, for example 10 + 40 + 24
						// + 3 = 77.
						int lv = 1;
						if (GameDatas.Instance.userData.gameData.difficulty > 0) {
							lv = div [i].enemyDivision.divs [j].level
							+ addLevel [diff2]
							+ fgTurn
							+ freeGrinding;

						}
						enemyUnit.SetExp(lv);

						enemyUnit.SetStatusAll ();
						enemyUnit.hp.Full();
						// The division slot stores the unit's position in uni, which also becomes
						// the unit's index, so the two stay linked.
						div [i].divs [j] = uni.Count;
						enemyUnit.index = uni.Count;

						enemyUnit.SetEnemy();

						uni.Add (enemyUnit);

					}
				}

				// SetTrick runs once per division, after all of its slots are built.
				div [i].SetTrick ();
			}
		}

		/// <summary>
		/// Sets flag 135 to 1 when the current mission id is one of the listed ids, and to 0
		/// otherwise. CreateEnemyUnits reads the flag right after this call.
		/// </summary>
		private void setFreeBattle()
		{
			int free = 0;
			switch( GameDatas.Instance.userData.gameData.mission ) {
			case "yx01":
			case "yx11":
			case "yx21":
			case "yx02":
			case "yx12":
			case "yx22":
			case "yx03":
			case "yx13":
			case "yx23":
			case "yx04":
			case "yx14":
			case "yx05":
			case "yx15":
			case "yx06":
			case "yx16":
			case "yx07":
			case "yx17":
			case "yx08":
			case "yx18":
			case "yx09":
			case "yx19":
			case "yx10":
			case "yx20":
				free = 1;
				break;
			}
			GameDatas.Instance.userData.Flags [135] = free;
		}


		/// <summary>
		/// ExchangeUnit calls this with _player itself, so the unique, leader and divs copies
		/// assign values to themselves. The effect is to renumber each division's index, and its
		/// units' division field, to the division's list position.
		/// </summary>
		private void SetPlayerDivisionList( List<DivisionData> playerList )
		{
			for (int i = 0; i < 10; i++) {
				var pl = _player [i];
				var tmp = playerList [i];
				pl.index = i;
				pl.unique = tmp.unique;

				pl.leader = tmp.leader;
				pl.divs = tmp.divs;

				for (int j = 0; j < 6; j++) {
					if (pl.unit [j] != null) {
						pl.unit [j].division = i;
					}
				}
				pl.trick = pl.trick;
			}

		}

		/// <summary>
		/// Loads bank n into the live divisions. It first detaches every unit in ud by setting
		/// division and location to -1. Then, for each of the ten slots, it removes units in a
		/// barrack from the temps and copies the temp into _player[i].
		/// </summary>
		public void GetPlayers(int n, List<UnitData> ud)
		{
			var active = ud;
			for (int i = 0; i < active.Count; i++) {
				if (active [i] != null) {
					ud[i].division = -1;
					ud[i].location = -1;
				}
			}

			// Bank n starts at n * 10; for example, bank 2 uses temps 20 to 29.
			var bn = n * 10;
			for (int i = 0; i < 10; i++) {
				SetPlayerToBarrackTempUpdate(ud, _players[bn + i]);
				_player [i].GetTemp (_players [bn + i]);
			}
		}

		/// <summary>
		/// Reverse of GetPlayers: saves the ten live divisions into bank n.
		/// </summary>
		public void SetPlayers(int n)
		{
			var bn = n * 10;
			var pd = _player;
			for (int i = 0; i < 10; i++) {
				pd[i].SetTemp (_players [bn + i]);
			}
		}

		/// <summary>
		/// Every temp is replaced with a fresh object rather than cleared in place, so earlier
		/// references to the old temps keep their data.
		/// </summary>
		public void ClearPlayers()
		{
			for (int i = 0; i < _players.Count; i++) {
				_players [i] = new DivisionDataTemp ();
			}
		}

		/// <summary>
		/// Swaps two live divisions when both positions are 0 to 9. An out-of-range position leaves
		/// the order unchanged, but the renumbering still runs.
		/// </summary>
		public void ExchangeUnit( int pos0, int pos1 )
		{
			List<DivisionData> division = _player;
			if (pos0 >= 0 && pos0 < 10 && pos1 >= 0 && pos1 < 10) {
				var d0 = division [pos0];
				division [pos0] = division [pos1];
				division [pos1] = d0;
			}

			SetPlayerDivisionList (_player);
		}

		//================================================

		/// <summary>
		/// 回復にかかるコストを算出
		/// </summary>
		/// <returns>The health cost.</returns>
		/// <param name="per">Per.</param>
		public int GetHealthCost( float per )
		{
			int cost = 0;
			foreach (var item in player) {
				// A leader of -1 marks an empty division, which this sweep and the other sweeps
				// below skip.
				if (item.leader != -1) {
					cost += item.GetHealthCost( per );
				}
			}
			return cost;
		}

		/// <summary>
		/// Like GetHealthCost, but also skips divisions on standby; Heal2 relates to Heal the same
		/// way.
		/// </summary>
		public int GetHealthCost2( float per )
		{
			int cost = 0;
			foreach (var item in player) {
				if (item.leader != -1 && !item.IsStandby()) {
					cost += item.GetHealthCost( per );
				}
			}
			return cost;
		}

		/// <summary>
		/// 回復処理
		/// </summary>
		/// <param name="per">Per.</param>
		public void Heal(float per)
		{
			foreach (var item in player) {
				if (item.leader != -1) {
					item.Heal (per);
				}
			}
		}

		public void Heal2(float per)
		{
			foreach (var item in player) {
				if (item.leader != -1 && !item.IsStandby()) {
					item.Heal (per);
				}
			}
		}

		/// <summary>
		/// Draws a rarity from the stage 0 rank range, then returns a clone of a random item with
		/// that rarity and equip type.
		/// </summary>
		public ItemDataSet RandomEquip( List<ItemDataSet> item, int poss )
		{
			int[] ranks = GetRandomRank( 0 );
			int rnk = UnityEngine.Random.Range (ranks [0], ranks [1] + 1);
			List<ItemDataSet> weapons = item.FindAll (a => a.rare == rnk && a.equipType.id == poss);
			return weapons[UnityEngine.Random.Range (0, weapons.Count)].Clone () as ItemDataSet;
		}

		/// <summary>
		/// Same draw, but uses the rank range for the current mission id.
		/// </summary>
		private ItemDataSet ChoicetRandomEquip( List<ItemDataSet> item, int poss )
		{
			int[] ranks = GetRandomRank( GameDatas.Instance.userData.gameData.missionData.id );
			int rnk = UnityEngine.Random.Range (ranks [0], ranks [1] + 1);
			List<ItemDataSet> tmp = item.FindAll (a => a.rare == rnk && a.equipType.id == poss);
			return tmp [UnityEngine.Random.Range (0, tmp.Count)].Clone () as ItemDataSet;
		}
		/// <summary>
		/// Returns a clone of the item with this index and equip type; the clone keeps edits off
		/// the shared item list.
		/// </summary>
		private ItemDataSet ChoicetRandomEquip( List<ItemDataSet> item, int poss, int index )
		{
			return item.Find( a => a.index == index && a.equipType.id == poss ).Clone () as ItemDataSet;
		}

		/// <summary>
		/// Returns the lowest and highest rarity for a stage. The stage is first mapped by
		/// GetRandomChoiceStage and must end up 1 to 10 to index the tables. Example: difficulty 4
		/// and stage 3 give {5, 9}, so Random.Range(5, 10) picks 5 to 9, since its int upper bound
		/// is exclusive.
		/// </summary>
		private int[] GetRandomRank( int stage )
		{
			stage = HDDataSetDef.GetRandomChoiceStage (stage);
			int[] rankStart;
			int[] rankEnd;
			switch (GameDatas.Instance.userData.gameData.difficulty) {
			case 4: // たたきつぶせー！
				if (GameDatas.Instance.userData.gameData.gameMode == 0) { // chaptermode
					rankStart = new int[]{ 4, 4, 5, 5, 6, 6, 7, 7, 8, 9 };
					rankEnd = new int[]{ 7, 8, 9, 10, 10, 11, 11, 12, 13, 13 };
				} else { // freemode
					rankStart = new int[]{ 4, 4, 5, 5, 6, 6, 7, 7, 8, 9 };
					rankEnd = new int[]{ 7, 8, 9, 10, 10, 11, 11, 12, 13, 13 };
				}
				break;
			case 5: // にげてー！
				if (GameDatas.Instance.userData.gameData.gameMode == 0) { // chaptermode
					rankStart = new int[]{ 5, 5, 6, 6, 7, 7, 8, 8, 9, 10 };
					rankEnd = new int[]{ 8, 9, 10, 11, 11, 12, 12, 13, 14, 14 };
				} else { // freemode
					rankStart = new int[]{ 5, 5, 6, 6, 7, 7, 8, 8, 9, 10 };
					rankEnd = new int[]{ 8, 9, 10, 11, 11, 12, 12, 13, 14, 14 };
				}
				break;
			default:// らくしょーでーす！
				if (GameDatas.Instance.userData.gameData.gameMode == 0) {	// chaptermode
					rankStart = new int[]{ 3, 3, 4, 4, 5, 5, 6, 6, 7, 8 };
					rankEnd = new int[]{ 5, 6, 7, 8, 8, 9, 9, 10, 11, 11 };
				} else { // freemode
					rankStart = new int[]{ 3, 3, 4, 4, 5, 5, 6, 6, 7, 8 };
					rankEnd = new int[]{ 5, 6, 7, 8, 8, 9, 9, 10, 11, 11 };
				}
				break;
			}
			return new int[]{rankStart [stage - 1], rankEnd [stage - 1] };
		}


		public void ClearStandby()
		{
			foreach (var item in player) {
				item.ClearStandby ();
			}
			foreach (var item in enemy) {
				item.ClearStandby ();
			}
		}

		public void SubRelocationCounter()
		{
			for (int i = 0;i < enemy.Count; i++) {
				enemy[i].SubRelocationCounter();
			}
		}

		/// <summary>
		/// Only enemies with no pending reinforcements advance their invasion rate.
		/// </summary>
		public void AddProgress()
		{
			for (int i = 0; i < enemy.Count; i++) {
				if (enemy [i].reinforcements == 0) {
					enemy [i].AddInvasionRate ();
				}
			}
		}


		/// <summary>
		/// Returns the indices of player divisions that are not on standby and whose state is
		/// DEPARTURE_TO_BASE.
		/// </summary>
		public List<int> GetPlayerToBaseActiveMach()
		{
			var plmach = player.FindAll (a => !a.IsStandby() && a.state == (int)DivisionState.DEPARTURE_TO_BASE );
			var active = new List<int> ();
			for (int i = 0 ; i < plmach.Count ; i++) {
				active.Add (plmach [i].index);
			}
			return active;
		}

		/// <summary>
		/// A unit whose division is -1 is not placed and is ignored. Otherwise the unit's slot is
		/// emptied and that division's dominion is reset to NORMAL.
		/// </summary>
		public void RemovePlayerUnit(UnitData un)
		{
			if (un.division != -1) {
				var index = un.division;
				player [index].RemoveUnit (un.location);
				player [index].dominion = (int)DominionType.NORMAL;
			}
		}


		/// <summary>
		/// スタンバイしてくださいかどうか
		/// </summary>
		/// <returns><c>true</c>, if standby was ised, <c>false</c> otherwise.</returns>
		public bool IsStandby()
		{
			// Only the ten live divisions are checked, and the first filled one on standby returns
			// true.
			for (int i = 0; i < 10; i++) {
				if (player [i].leader != -1 && player [i].IsStandby ()) {
					return true;
				}
			}
			return false;
		}

		public int GetPlayerFoece()
		{
			int force = 0;
			for (int i = 0; i < 10; i++) {
				if (player [i].leader != -1) {
					force += player [i].force;
				}
			}
			return force;
		}


		public void InitReinforcementsAll()
		{
			foreach (var item in player) {
				item.InitReinforcements ();
			}
			foreach (var item in enemy) {
				item.InitReinforcements ();
			}
		}

		/// <summary>
		/// Each division with any unit gains TURNENDADDFORCE, and its trick is reset only if its
		/// leader is alive. Enemy divisions must also have a position above -1.
		/// </summary>
		public void TurnEnd()
		{
			foreach (var item in player) {
				if (item.CheckUnit () > 0) {
					item.force += HDDataSetDef.TURNENDADDFORCE;
					if (item.CheckAlive (item.leader)) {
						item.SetTrick ();
					}
				}
			}
			foreach (var item in enemy) {
				if (item.position > -1 && item.CheckUnit () > 0) {
						item.force += HDDataSetDef.TURNENDADDFORCE;
					if (item.CheckAlive (item.leader)) {
						item.SetTrick ();
					}
				}
			}
		}

		public int CheckActivePlayer()
		{
			int actives = 0;
			foreach (var item in player) {
				if (item.CheckDivision ()) {
					++actives;
				}
			}
			return actives;
		}
		/// <summary>
		/// True when every division that passes CheckDivision is wiped out or on standby. With no
		/// such division both counts are 0, so it also returns true.
		/// </summary>
		public bool CheckAllDeathPlayer()
		{
			int affirmative = 0;
			int actives = 0;
			for (int i = 0; i < player.Count; i++) {
				if (player [i].CheckDivision ()) {
					++actives;
					if (player [i].CheckAllDeath () || player[i].IsStandby()) {
						++affirmative;
					}
				}
			}
			return affirmative == actives;
		}

		public void FullAllPlayer()
		{
			foreach (var item in player) {
				item.FullAll ();
			}
		}

		public void ClearForceAll()
		{
			foreach (var item in player) {
				item.ClearForce ();
			}
		}
		/// <summary>
		/// Clears force only on empty divisions and leaves filled ones as they are.
		/// </summary>
		public void UpdateForceAll()
		{
			foreach (var item in player) {

				if (item.leader == -1) {
					item.ClearForce ();
				}
			}
		}

		public void ClearMissionAll()
		{
			foreach (var item in player) {
				item.ClearMission ();
			}
		}


		/// <summary>
		/// Counts enemy divisions still waiting as reinforcements, which are the ones AddProgress
		/// does not advance.
		/// </summary>
		public int GetEnemyBackStandby()
		{
			int counter = 0;
			for (int i = 0; i < enemy.Count; i++) {
				if (enemy [i].reinforcements > 0) {
					++counter;
				}
			}
			return counter;
		}





		/// <summary>
		/// Sums Payment(0) for division n's units into three buckets, chosen by each unit's pay
		/// value, so pay must be 0 to 2. An n of -1 or 10 and above, or an empty division, returns
		/// all zeros.
		/// </summary>
		public int[] GeePlayerPaysTotal(int n)
		{
			int[]  pays = new int[3];

			if (n != -1 && n < 10) {
				DivisionData div = player [n];
				if (div.leader != -1) {
					for (int i = 0; i < 6; i++) {
						UnitData unit = div.unit [i];
						if (unit != null && unit.pay != -1) {
							pays [unit.pay] += unit.Payment (0);
						}
					}
				}
			}
			return pays;
		}


		/// <summary>
		/// Replaces unit index suidx with duidx in every temp slot across all banks.
		/// </summary>
		public void SwitchUnitTemp(int suidx, int duidx)
		{
			foreach (var item in _players) {
				SwitchUnit (item, suidx, duidx);
			}
		}

		public void SwitchUnit(DivisionDataTemp dv, int suidx, int duidx)
		{
			// Only the first slot holding suidx changes; if there is no match the temp stays as it
			// is.
			int swap = System.Array.FindIndex (dv.divs, a => a == suidx);
			if (0 <= swap) {
				dv.divs [swap] = duidx;
			}
		}

		// キャンプが始まるとき.
		public void SetPlayerToBarrackTempUpdate( List<UnitData> ud , DivisionDataTemp dv )
		{
			foreach (var item in _players) {
				SetPlayerToBarrackUpdate (ud, item);
			}
		}
		/// <summary>
		/// Empties slots whose unit has a nonzero barrack value. If the leader's slot is emptied,
		/// the leader becomes the highest filled slot, or -1 if none is left. Example: divs {3, -1,
		/// 7, ...} with leader 0 and unit 3 in a barrack gives divs {-1, -1, 7, ...} and leader 2.
		/// </summary>
		public void SetPlayerToBarrackUpdate(List<UnitData> ud,DivisionDataTemp dv)
		{
			for (int i = 0; i < 6; i++) {
				int r = dv.divs [i];
				if (r != -1) {
					// A unit index that is not found in ud leaves its slot filled.
					UnitData u = ud.Find (a => a.index == r);
					if ( u != null && u.barrack != 0 ) { 
						dv.divs [i] = -1;
						if (dv.leader == i) {
							dv.leader = -1;
							for (int j = 0 ; j < 6 ; j++) {
								if (dv.divs[j] != -1) {
									dv.leader = j;
								} 
							}
						}
					}
				}
			}
		}
	}
}
