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
	/// End of a turn: income, upkeep, the divisions' force, the enemy's moves and the clock.
	/// </summary>
	public int OnTurnEnd() {
		if (m_type != EventType.Pre) return 0;
		userDataSet u = _userData;
		u.forceData.TurnEnd();
		u.UnitData.TurnEnd();
		u.Divisions.TurnEnd();
		foreach (DivisionData d in u.Divisions.enemy) {
			u.fieldMap.SetEnamyToBase(d, true);
		}
		u.fieldMap.SetEnamyToBaseDivision(u.Divisions.enemy);
		u.fieldMap.UpdateCrops(u.Divisions.enemy);
		u.gameData.IncMissionsWeek();
		return 0;
	}

	/// <summary>
	/// After a battle on a base: a won battle takes the base.
	/// </summary>
	public int OnOccupation() {
		if (m_type != EventType.Pre) return 0;
		GameData g = _userData.gameData;
		if (g.battleSettingData.Count > 0 && IsWin(g.battleSettingData[0].result[0])) {
			_userData.fieldMap.SetPlayerToEnamyBase(g.battleSettingData[0]);
		}
		return 0;
	}

	/// <summary>
	/// End of the battle result: a won event battle leaves by the exit the option names.
	/// </summary>
	public int OnEventBattleResult() {
		if (m_type == EventType.Post && EventBattleRes) {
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
