using System.Collections.Generic;
using RootManagers;
using DataSet;

/// <summary>
/// NodeEvent: the node functions that node options name ("function@args"), and OnEndNode, called at
/// the end of every node. RootManager calls a node's functions when it is entered (Pre), left
/// (Post) or resumed (Init), so each acts at one of them. Each returns what RootManager reads: 0
/// goes on, 1 skips the screen, 2 ends the node, 3 restarts at a position set beforehand.
/// </summary>
public class defaultNodeEventClass : RootManagerEvent {
	/// <summary>
	/// The event battle just fought was won; set by the battle and by the map menu's sleep.
	/// </summary>
	public static bool EventBattleRes = false;

	/// <summary>
	/// The scenario file that the extras' scene replay asked for.
	/// </summary>
	public static string AlbumSceneFlag = string.Empty;

	public int OnEndNode() {
		return 0;
	}

	/// <summary>
	/// Back at the title: the save screen lists the saves on disk, as resuming a game does.
	/// </summary>
	public int OnTitle() {
		if (m_type == EventType.Pre) {
			GameDatas.Instance.saveloadUserCheckAll();
		}
		return 0;
	}

	/// <summary>
	/// Replays the scene chosen in the extras: the story starts on AlbumSceneFlag's file.
	/// </summary>
	public int SetAlbumScene() {
		if (m_type != EventType.Pre) return 0;
		AvgSystem.avgDataControlUser a = GameDatas.Instance.avgDataUser;
		a.filename = AlbumSceneFlag;
		a.jumplabel = string.Empty;
		a.onLoaded = false;
		a.indexNum = 0;
		return 0;
	}

	/// <summary>
	/// End of a turn: enemies left standing on the player's ground take it, then income, healing
	/// and force, the enemies' advance and moves (each moves by its invasion rate, CheckMove),
	/// the reinforcements' countdown, and the clock; the divisions stand ready again and the map
	/// redraws its bases and the bases in reach.
	/// </summary>
	public int OnTurnEnd() {
		if (m_type != EventType.Pre) return 0;
		userDataSet u = _userData;
		List<DivisionData> enemy = u.Divisions.enemy;
		u.fieldMap.SetEnamyToBaseDivision(enemy);
		u.forceData.TurnEnd();
		u.UnitData.TurnEnd();
		u.Divisions.TurnEnd();
		u.Divisions.AddProgress();
		u.Divisions.SubRelocationCounter();
		foreach (DivisionData d in enemy) {
			u.fieldMap.SetEnamyToBase(d, d.CheckMove());
		}
		u.Divisions.ClearStandby();
		u.fieldMap.UpdateCrops(enemy);
		u.fieldMap.ClearAttackMap();
		u.gameData.IncMissionsWeek();
		return 0;
	}

	/// <summary>
	/// After a battle or an occupation on a base: the base's enemies are counted again (a beaten
	/// division has left it), and a won battle, or the occupation command, which clears the battle
	/// settings, takes the chosen base once no enemy holds it.
	/// </summary>
	public int OnOccupation() {
		if (m_type != EventType.Pre) return 0;
		GameData g = _userData.gameData;
		FieldMapSaveSet f = _userData.fieldMap;
		f.UpdateCrops(_userData.Divisions.enemy);
		if (g.battleSettingData.Count == 0) {
			GameData.BattleSettingData s = new GameData.BattleSettingData();
			s.battling[0] = _userData.Divisions.player.FindIndex(a => a.leader != -1);
			s.mapBase = f.selectID;
			f.SetPlayerToEnamyBase(s);
		} else if (IsWin(g.battleSettingData[0].result[0])) {
			f.SetPlayerToEnamyBase(g.battleSettingData[0]);
		}
		f.ClearAttackMap();
		return 0;
	}

	/// <summary>
	/// End of the battle result: a won event battle leaves by the exit the option names.
	/// </summary>
	public int OnEventBattleResult() {
		if (m_type == EventType.Post && EventBattleRes && MapSelectorControl.battleMode) {
			EventBattleRes = false;
			return SetGoNode(m_option[0]);
		}
		return 0;
	}

	/// <summary>
	/// The battle's result codes for a win: -1, and -3 for a win by skip.
	/// </summary>
	private static bool IsWin(int result) {
		return result == -1 || result == -3;
	}
}
