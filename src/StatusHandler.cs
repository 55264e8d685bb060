/*
 * Mirrors the user's game and force data into on-screen value controls each frame, and opens the
 * log modal on request. The three data properties go back to the GameDatas singleton on every
 * access, so nothing is cached between frames.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using CoreSystem;
using DataSet;

public class StatusHandler : ComponentsBase {
	[SerializeField][SetComponent("uiInfo/phase")] public valueControl phase;
	[SerializeField][SetComponent("uiInfo/turn")] valueControl turn;
	[SerializeField][SetComponent("uiInfo/resource{0}",4)] public valueControl[] resource;
	[SerializeField][SetComponent("uiInfo/total{0}",3)] public valueControl[] total;
	[SerializeField][CheckComponent("uiInfo/memoText")] valueControl _memoText;
	public static string memoText;
	
	ForceData forceData{ get{ return GameDatas.Instance.userData.forceData; } }
	GameData gameData{ get{ return GameDatas.Instance.userData.gameData; } }
	FieldMapSaveSet fieldMap{ get{ return GameDatas.Instance.userData.fieldMap; } }
	
	void Start() {
	}
	
	void Update() {
		// Until all three data objects exist nothing is updated, so the controls keep what they
		// last showed.
		if(gameData != null && forceData != null && fieldMap != null){
			turn.Check(gameData.turn + gameData.missions);
			phase.Check(gameData.missionClear + 1);
			
			for (int i = 0; i < 4; i++) {
				resource[i].Check(forceData.resource[i].now);
				resource[i].color = forceData.resource[i].isLimit ?Color.green : Color.white;
			}
			
			total[0].Check(forceData.domestic.mapOverrideCount[0]);
			total[1].Check(forceData.domestic.mapOverrideCount[1]);
			total[2].Check(forceData.domestic.mapOverrideCount[3]);
			
			// memoText is static, so whatever any code assigns to it is copied into the control on
			// the next frame.
			if(_memoText.text != memoText)
				_memoText.text = memoText;
		}
	}
	
	//ログ発動
	public void OnViewLog(coreButtonEventData e) {
		CoreModalControl.Instance.activeModal("ViewLog");
	}
}
