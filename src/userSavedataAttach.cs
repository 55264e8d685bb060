using System;

/// <summary>
/// A save slot's details, stored beside the save and shown by the save screen without loading it.
/// values: 0 stage, 1 turn (as the map shows it: turns and missions), 2 day, 3 clears, 4 difficulty name,
/// 5 difficulty stars, 6-9 the four resources, 10 law, 11 chaos, 12 ruin, 13 mission, 14 memo, 15 week,
/// 16 mask icon (none), 17 r18 mode.
/// </summary>
[Serializable]
public class userSavedataAttach
{
	public string name = string.Empty;
	public string saveTime = string.Empty;
	public long playTime;
	public object[] values = new object[18];

	/// <summary>Takes the details from the game now; the initial save (init) starts with no play time.</summary>
	public void setData(GameDatas g, bool init)
	{
		var game = g.userData.gameData;
		var force = g.userData.forceData;
		name = g.rootManagerSave.SaveName;
		saveTime = DateTime.Now.ToString("yyyy/MM/dd HH:mm");
		playTime = init ? 0 : g.gamePlayTimes + (DateTime.Now - g.startPlayTimes).Ticks;
		values = new object[] {
			game.stage, game.turn + game.missions, game.Day, game.clear,
			HDDataSetDef.STRDIFFICULTY[game.difficulty], game.difficulty2,
			force.resource[0].now, force.resource[1].now, force.resource[2].now, force.resource[3].now,
			game.law, game.chaos, game.ruin, game.mission, string.Empty,
			game.weekTime.week, null, g.userData.r18mode,
		};
	}
}
