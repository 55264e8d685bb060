/*
 * Hosts the named handlers that adventure scenario events call. callFunction unpacks the cut list,
 * the current stage, an int, the string options and the event type into fields, then passes the
 * handler name to execFunction, so every handler reads its per-call state from those fields and
 * callFunction has to run first. Most handlers change state only when the event type is Start and
 * return -1, while many check handlers return 0 when their condition holds. They read and write
 * the numbered user and system Flags, rewrite cut images, choices and window text, and move units
 * in and out of the roster. Flag arithmetic goes through CalacNumeric and comparisons through
 * CalacComparison, and slots such as Flags[150], Flags[152], Flags[160], Flags[197] and Flags[198]
 * carry state from one handler to another.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DataSet;

/*
    アドベンチャー用ユーザー定義スクリプト
*/
public class AvgEventUser : coreEventClassBase {

	/// <summary>
	/// Cut list of the running scenario, taken from arg[0] on each callFunction; the handlers that
	/// rewrite images, choices or marker window texts walk its cuts.
	/// </summary>
	private avgViewControlRoot m_cuts;
	/// <summary>
	/// Current stage, taken from arg[1]; the window and choice handlers edit its window text and
	/// select entries directly.
	/// </summary>
	private avgViewControlData m_stage;
	/// <summary>
	/// Integer taken from arg[2], overwritten on every call.
	/// </summary>
	private int m_select;
	/// <summary>
	/// Handler arguments from arg[3], read by position; each handler below has its own layout, and
	/// actDebug rewrites entries in place so that the handlers it calls read the shifted values.
	/// </summary>
	private List<string> m_option;
	/// <summary>
	/// Event phase from arg[4]; most handlers only change state when it is EventType.Start, and
	/// setHeroCondition also acts on EventType.Load.
	/// </summary>
	protected EventType m_type;

	#region メインメソッド
	/// <summary>
	/// Entry point. The casts expect arg to hold, in this order, the cut root, the stage data, an
	/// int, a List&lt;string&gt; and an EventType, and an element of another type throws
	/// InvalidCastException. The fields are overwritten on every call, so a handler only sees the
	/// arguments of the call that reached it. The value from execFunction is returned unchanged.
	/// </summary>
	public override int callFunction(string name, object[] arg, object[] option = null){
		//アクセス用のデータを取得
		m_cuts = (avgViewControlRoot)arg[0];
		m_stage = (avgViewControlData)arg[1];
		m_select = (int)arg[2];
		m_option = (List<string>)arg[3];
		m_type = (EventType)arg[4];
		//定義済みのメソッドを呼び出す
		return execFunction(name, option);
	}
	#endregion


	#region テストイベント
	/// <summary>
	/// Placeholder handlers with no effect; each returns -1.
	/// </summary>
	public int testEvent(){
		return -1;
	}
	public int testEvent2(){
		return -1;
	}
	public int selectEvent(){
		return -1;
	}
	#endregion


	#region 


	public int OnFileTest()
	{
		return -1;
	}


	public int OnLoadData(){
		foreach(var p in m_cuts.cuts)
		{
			foreach(var m in p.mainimage)
			{
				
			}

		}
		return -1;
	}

	/*
		画像ログを記憶
	*/
	public int AddImageLog()
	{
		// Passes the first option to the image log of the system AVG data on every event type,
		// because no m_type test is made here or in AddBgmLog.
		GameDatas.Instance.systemData.avgDataControl.SetImageLog(m_option[0]);
		return -1;
	}

	/*
		BGMログを記憶
	*/
	public int AddBgmLog()
	{
		// Same as AddImageLog, but for the BGM log.
		GameDatas.Instance.systemData.avgDataControl.SetBgmLog(m_option[0]);
		return -1;
	}

	/*
		一貫性チェック
	*/
	public int consistencyCheck()
	{
		// Acts only on Start while Flags[150] is non-zero, and omakeFlagOn sets that flag. It
		// snapshots Flags[42] to Flags[45] into Flags[197] so that endScenario can restore them.
		// It then forces every flag after the first one that is zero or less back to 1, and also
		// sets Flags[152], which lifts the write guard in setAdvFlags.
		if (m_type != EventType.Start || _userData.Flags[150] == 0){
			return -1;
		}
		// The leading "1" keeps leading zero flags in the parsed number, and endScenario writes
		// that first digit back into Flags[41].
		string flag = "1";
		// Cleared before the loop, so it stays zero until the parse at the end succeeds.
		_userData.Flags[197] = 0;
		// i is incremented before it is used, so the loop visits Flags[42] to Flags[45] only.
		var i = 41;
		var found = false;
		while(i < 45){
			i ++;
			// Each digit is appended before the flag can change below, so the snapshot keeps the
			// original values. It stays one digit per flag only while each flag is between 0 and
			// 9.
			flag += _userData.Flags[i].ToString();
			if(_userData.Flags[i] <= 0){
				// Worked example: Flags[42..45] = 1,0,1,0 builds "11010" and stores Flags[197] =
				// 11010. Flags[43] is the first zero and is kept. Flags[45] is the second zero, so
				// it becomes 1 and Flags[152] becomes 1. There is no Flags[50] write because i is
				// 45.
				if(!found){
					found = true;
				}else{
					_userData.Flags[152] = 1;
					_userData.Flags[i] = 1;
					if(i != 45){
						// The companion slot five places higher, Flags[47] to Flags[49], is raised
						// together with the flag; endScenario later copies Flags[42..44] back into
						// those same slots.
						_userData.Flags[i+5] = 1;
					}
				}
			}
		}
		_userData.Flags[197] = int.Parse(flag);
		return -1;
	}

	#endregion

	#region ナイトメアモード

	/*
		交換アイテム設定
		arg  : 1～10
	*/
	public int setExchangeItem()
	{
		// On Start, each option in order sets one of Flags[161] onward. "1" or "2" stores that
		// number and any other text stores 0. Flags[160] then marks the exchange as active, and
		// loadExchangeItem applies it to the current cuts at once. loadExchangeItem only reads
		// Flags[161] to Flags[170].
		if(m_type == EventType.Start){
			var t = 0;
			foreach(var a in m_option)
			{
				t += 1;
				switch(a){
					case "X":
					case "0":
						_userData.Flags[160 + t] = 0;
						break;
					case "1":
					case "2":
						_userData.Flags[160 + t] = int.Parse(a);
						break;
					default:
						_userData.Flags[160 + t] = 0;
						break;
				}
			}
			_userData.Flags[160] = 1;
			loadExchangeItem();
		}
		return -1;
	}

	/*
		交換アイテム
	*/
	public int loadExchangeItem()
	{
		// Rewrites the standing and background images of every cut according to the exchange
		// flags, as long as Flags[160] is non-zero. setExchangeItem calls it, and so does the
		// start of setHeroCondition, so it can run more than once over the same cuts. The a/b
		// replacements leave an image unchanged when it is already in the target form.
		if(_userData.Flags[160] != 0)
		{
			string code = string.Empty;
			int find = 0;
			int flag = 0;
			foreach(var p in m_cuts.cuts)
			{
				//立ち絵
				foreach(var m in p.mainimage)
				{
					code = string.Empty;
					find = 0;
					for(var c = 1; c <= 10; c++){
						//　交換フラグが設定されているかどうか
						flag = _userData.Flags[160 + c];
						// find is the index just past the first '/', or 0 when there is none. The
						// length test makes sure four characters follow it, so Substring cannot
						// throw.
						find = m.image.IndexOf("/") + 1;
						if(flag != 0 && find > 0 && m.image.Length >= find + 4 && find > 0)
						{
							// Slot c gives a two-digit code, for example c = 3 gives "03", which
							// is compared with the four characters after the slash, such as
							// "cn03".
							code = c.ToString("00");
							//会話立ち絵の「装備面」であるかどうか
							if(m.image.Substring(find, 4) == "cn" + code)
							{
								//装備絵
								if(c <= 5){
									//装備絵かどうか？　解除済みかどうか？
									if(flag == 1 && _userData.Flags[40 + c] == 0){
										// 未解除なら表示なし
										m.image = "fn99_9999";
										// For slots 1 to 5 with value 1 and Flags[40 + c] still 0,
										// the image and both overlay slots are overwritten with
										// one fixed name, so m.addimage must hold at least two
										// entries. The break stops testing further slots for this
										// image.
										m.addimage[0] = "fn99_9999";
										m.addimage[1] = "fn99_9999";
										break;
									}
									else{
										//装着絵かどうか？
										if (_userData.Flags[60 + c] == 0)
										{
											// In every other case, slots 1 to 5 pick a variant
											// from Flags[60 + c]. A value of 0 turns
											// "cnXX_b"/"fnXXb" into the "a" forms, and any other
											// value does the reverse; the break ends the slot
											// search.
											m.image = m.image.Replace("cn" + code + "_b", "cn" + code + "_a");
											m.addimage[0] = m.addimage[0].Replace("fn" + code + "b", "fn" + code + "a");
											m.addimage[1] = m.addimage[1].Replace("fn" + code + "b", "fn" + code + "a");
											break;
										}
										else
										{
											m.image = m.image.Replace("cn" + code + "_a", "cn" + code + "_b");
											m.addimage[0] = m.addimage[0].Replace("fn" + code + "a", "fn" + code + "b");
											m.addimage[1] = m.addimage[1].Replace("fn" + code + "a", "fn" + code + "b");
											break;
										}
									}
								}
								//変形絵
								else{
									// Slots 6 to 10 only blank the image while Flags[40 + c] is 0.
									// In both outcomes the first matching slot ends the search.
									if(_userData.Flags[40 + c] == 0){
										// 未解除なら表示なし
										m.image = "fn99_9999";
										m.addimage[0] = "fn99_9999";
										m.addimage[1] = "fn99_9999";
										break;
									}else{
										break;
									}
								}
							}
						}
					}
				}
				//背景
				foreach(var m in p.bgimage)
				{
					code = string.Empty;
					find = 0;
					for(var c = 1; c <= 5; c++){
						//　交換フラグが設定されているかどうか
						flag = _userData.Flags[160 + c];
						// Backgrounds only use slots 1 to 5 and need eight characters after the
						// slash.
						find = m.image.IndexOf("/") + 1;
						if(flag != 0 && find > 0 && m.image.Length >= find + 8 && find > 0)
						{
							// Slot c maps to the first of three background numbers, (c - 1) * 3 +
							// 1. For example, c = 2 gives base "04": stage 1 (Flags[62] = 1) turns
							// "ye_04" into "ye_05", and stage 2 turns it into "ye_06", which is c
							// * 3.
							code = ((c - 1)* 3 + 1).ToString("00");
							//対象の背景であるかどうか
							if(m.image.Substring(find, 8) == "cg_ye_" + code)
							{
								//背景第1段階
								if(_userData.Flags[60 + c] == 1){
									m.image = m.image.Replace("ye_" + code, "ye_" + ((c - 1)* 3 + 2).ToString("00"));
								}
								//背景第2段階
								if(_userData.Flags[60 + c] == 2){
									m.image = m.image.Replace("ye_" + code, "ye_" + (c * 3).ToString("00"));
								}
								// A matched base background ends the search even when Flags[60 +
								// c] is neither 1 nor 2, and the image then stays as it was.
								break;
							}
						}
					}
				}
			}
		}
		return -1;
	}
	#endregion
	#region スキップ制御
	/*
		シーン再生モード制御
	*/
	public int actConfigPage()
	{
		// On Start, as long as the system scene log does not hold "S_s403b", every standing image
		// whose name after the slash starts with "cn09" has "cn09_11" replaced by "cn09_12". Both
		// overlays have "fn09_00" replaced by "fn09_02". Once that scene is logged, nothing
		// changes.
		if(m_type == EventType.Start && !GameDatas.Instance.systemData.avgDataControl.GetSceneLogCheck("S_s403b")){
			//CG差し替え処理
			var find = 0;
			foreach(var p in m_cuts.cuts)
			{
				foreach(var m in p.mainimage)
				{
					find = m.image.IndexOf("/") + 1;
					if(find > 0 && m.image.Length >= find + 4 && find > 0)
					{
						if(m.image.Substring(find, 4) == "cn09"){
							m.image = m.image.Replace("cn09_11", "cn09_12");
							m.addimage[0] = m.addimage[0].Replace("fn09_00", "fn09_02");
							m.addimage[1] = m.addimage[1].Replace("fn09_00", "fn09_02");
						}
					}
				}
			}
		}
		return -1;
	}
	/// <summary>
	/// ナイトメアモード開始
	/// </summary>
	public int startLunaticMode(){
		// On Start, this sets Flags[41] to Flags[49] to 1 and Flags[152] to 1. It saves Flags[61]
		// to Flags[65] as a digit string in Flags[198] and then forces them to 2. Example: values
		// 0,1,2,0,1 give "01201", which is stored as 1201, and endLunaticMode restores them.
		if(m_type == EventType.Start){
			string value = string.Empty;
			_userData.Flags[198] = 0;
			_userData.Flags[152] = 1;
			for(var i = 1; i <= 9; i++){
				_userData.Flags[40 + i] = 1;
				if(i <= 5){
					value += _userData.Flags[60 + i].ToString();
					_userData.Flags[60 + i] = 2;
				}
			}
			// int.Parse drops a leading zero, and endLunaticMode puts it back by padding to five
			// digits.
			_userData.Flags[198] = int.Parse(value);
		}
		return -1;
	}
	/// <summary>
	/// ナイトメアモード終了
	/// </summary>
	public int endLunaticMode(){
		// Restores only on Start while Flags[61] is 2, which is the value startLunaticMode wrote.
		if(m_type == EventType.Start && _userData.Flags[61] == 2){
			_userData.Flags[152] = 1;
			// Padding to five digits restores leading zeros: 1201 becomes "01201", and digits 1 to
			// 5 go back into Flags[61] to Flags[65] as 0,1,2,0,1.
			string value = _userData.Flags[198].ToString("00000");
			for(var i = 1; i <= 5; i++){
				_userData.Flags[60 + i] = int.Parse(value.Substring(i - 1,1));
			}
			// After the restore, Flags[69] is set to 1 and the Flags[198] snapshot is cleared.
			_userData.Flags[69] = 1;
			_userData.Flags[198] = 0;
		}
		return -1;
	}

	#endregion

	/// <summary>
	/// エンディングを閲覧した難易度を記録
	/// </summary>
	public int endingMemory(){
		// On Start, records the highest difficulty at which the ending numbered by the first
		// option was seen, counting difficulty 0 as 1. An index below 24 raises both the user
		// Flags[100 + index] and the system Flags[index]. Index 27 raises only the user flag, and
		// other indices do nothing. Example: difficulty 3 with option "5" lifts Flags[105] from 2
		// to 3, but a stored 4 stays 4.
		if(m_type == EventType.Start){
			int newLevel = _userData.gameData.difficulty;

			//難易度が0の場合は1として扱う。
			if(newLevel == 0){
				newLevel = 1;
			}
			var shapeIndex = int.Parse(m_option[0]);
			if(shapeIndex < 24){
				//ユーザーデータ
				if(_userData.Flags[shapeIndex + 100] < newLevel){
					_userData.Flags[shapeIndex + 100] = newLevel;
				}
				//システムデータ
				if(_systemData.Flags[shapeIndex] < newLevel){
					_systemData.Flags[shapeIndex] = newLevel;
				}
			}
			if(shapeIndex == 27){
				if (_userData.Flags[shapeIndex + 100] < newLevel)
				{
					_userData.Flags[shapeIndex + 100] = newLevel;
				}
			}
		}
		return -1;
	}

    /// <summary>
    /// Static, so it reads GameDatas.Instance directly instead of the per-call fields. For each of
    /// the 20 unit masks that is set, achievements[i + 9] is raised, never lowered, from the
    /// current difficulty: 1 for difficulty 1 or above, 2 for 3, 3 for 4 and 4 for 5, while
    /// difficulty 2 only reaches 1. Example: a stored 0 with difficulty 4 passes the first test (1)
    /// and the third (3), and ends at 3.
    /// </summary>
    public static void Clear_LimitedType_Memory()
    {
        for (var i = 0; i < 20; i++)
        {
            if (GameDatas.Instance.userData.gameData.unitmasks[i])
            {
                var regimen = GameDatas.Instance.systemData.achievements[i + 9];
                var gameData = GameDatas.Instance.userData.gameData;
                if (regimen < 1 && gameData.difficulty >= 1) { regimen = 1; }
                if (regimen < 2 && gameData.difficulty == 3) { regimen = 2; }
                if (regimen < 3 && gameData.difficulty == 4) { regimen = 3; }
                if (regimen < 4 && gameData.difficulty == 5) { regimen = 4; }
                GameDatas.Instance.systemData.achievements[i + 9] = regimen;
            }
        }
    }

    /// <summary>
    /// 特定分岐入り直して、二つ目以後のスチルが解放されているか
    /// </summary>
    public int isSecondStage(){
		// On Start, option "2", "3" or "4" adds up the other three of Flags[42] to Flags[45] and
		// returns 0 only when all three are 0. For example, "3" adds Flags[42], Flags[44] and
		// Flags[45]. Any other option leaves the sum at 0 and so also returns 0. Outside Start the
		// result is -1.
		if(m_type == EventType.Start){
			var check = 0;
			switch(m_option[0]){
				case "2":
					check = _userData.Flags[40 + 3] + _userData.Flags[40 + 4] + _userData.Flags[40 + 5];
					break;
				case "3":
					check = _userData.Flags[40 + 2] + _userData.Flags[40 + 4] + _userData.Flags[40 + 5];
					break;
				case "4":
					check = _userData.Flags[40 + 2] + _userData.Flags[40 + 3] + _userData.Flags[40 + 5];
					break;
			}
			if(check == 0){
				return 0;
			}
			return -1;
		}
		return -1;
	}

	/// <summary>
	/// シナリオを完全に終了
	/// </summary>
	public int endScenario(){
		// On Start, clears the exchange marker Flags[160]. When Flags[150] is 1, it also undoes
		// consistencyCheck by restoring the Flags[197] snapshot, and then clears Flags[152].
		if(m_type == EventType.Start){
			_userData.Flags[160] = 0;
			if(_userData.Flags[150] == 1)
			{
				//記憶しておいたフラグを復元する
				if (_userData.Flags[197] != 0)
				{
					// Trace with Flags[197] = 11010: the string "11010" writes 1,1,0,1,0 into
					// Flags[41] to Flags[45]. For i = 2 to 4, Flags[47] to Flags[49] copy
					// Flags[42] to Flags[44], and Flags[50] is cleared when Flags[42] came back as
					// 0.
					var find = _userData.Flags[197].ToString("00000");
					for (var i = 1; i <= 5; i++)
					{
						_userData.Flags[40 + i] = int.Parse(find.Substring(i-1,1));
						if(i == 1 || i == 5)
						 continue;
						_userData.Flags[45 + i]  = _userData.Flags[40 + i];
						if(i == 2 && _userData.Flags[42] == 0)
							_userData.Flags[50]  = 0;
					}
					_userData.Flags[197] = 0;
				}
				_userData.Flags[152] = 0;
			}
		}
		return -1;
	}

	/*
		難易度選択肢の反映
	*/
	public int configSlgLevel()
	{
		// On Start, walks the choices of every cut that has any, numbering them from 0. Choice 0
		// is disabled while system Flags[6], Flags[1] and Flags[3] are all 0, and choice 4 while
		// Flags[1] and Flags[3] are 0. Choice 5 is disabled while Flags[7] is 0, which also ends
		// the walk for that cut. In the remaining cases, the choice whose number equals the
		// current difficulty gets the "txt_configSlgLevel" text appended, while a disabled choice
		// 0 or 4 gets no suffix.
		if(m_type == EventType.Start){
			var num = 0;
			foreach(var p in m_cuts.cuts)
			{
				if(p.select.Count != 0)
				{
					num = -1;
					foreach(var s in p.select)
					{
						num++;
						if(num == 0 && _systemData.Flags[6] == 0 && _systemData.Flags[1] == 0 && _systemData.Flags[3] == 0)
						{
							s.enable = false;
						}
						else if(num == 4 && _systemData.Flags[1] == 0 && _systemData.Flags[3] == 0)
						{
							s.enable = false;
						}
						else
						{
							if(num == 5 && _systemData.Flags[7] == 0)
							{
								s.enable = false;
								break;
							}
							if(num == _userData.gameData.difficulty)
							{
								s.text += CoreSystem.TextResource.Get("system_node", "txt_configSlgLevel", false);
							}
						}
					}
				}
			}
		}
		return -1;
	}

	/// <summary>
	/// 特定記憶獲得時の選択肢反映
	/// </summary>
	public int setNewSkillChoices(){
		// On Start, the first option picks a block of title indices and a pair count from the
		// table below; for example "9" gives 540 and 4 pairs. An empty option list and options
		// missing from the table change nothing.
		if(m_type == EventType.Start){
			if(m_option.Count <= 0) return -1;
			var option = m_option[0];
			var index = 0;
			var count = 0;
			switch (option)
			{
				case "0":
					index = 420;
					count = 5;
					break;
				case "1":
					index = 460;
					count = 5;
					break;
				case "2":
					index = 470;
					count = 5;
					break;
				case "3":
					index = 480;
					count = 5;
					break;
				case "4":
					index = 490;
					count = 5;
					break;
				case "5":
					index = 500;
					count = 5;
					break;
				case "6":
					index = 430;
					count = 5;
					break;
				case "7":
					index = 510;
					count = 5;
					break;
				case "8":
					index = 520;
					count = 5;
					break;	
				case "9":
					index = 540;
					count = 4;
					break;
				case "10":
					index = 530;
					count = 4;
					break;
				case "11":
					index = 450;
					count = 5;
					break;
				case "13":
					index = 572;
					count = 3;
					break;
				case "15":
					index = 440;
					count = 5;
					break;
				case "17":
					index = 566;
					count = 3;
					break;
				case "19":
					index = 550;
					count = 5;
					break;
			}
			// Every listed case sets a non-zero index and count, so this test only filters out
			// options that are not listed.
			if(index != 0 && count != 0)
				setNewSkillChoicesData(option, index, count);
		}
		return -1;
	}

	/// <summary>
	/// 特定記憶獲得時の選択肢反映の処理
	/// </summary>
	public void setNewSkillChoicesData(string charaNo, int skillIndex, int count){
		// Builds a choice list of title pairs for the cut whose window text is the marker
		// "setNewSkill_" + charaNo, then replaces that marker with a summary of all pairs. select
		// counts the choices processed, and it picks both the numbering label and the title
		// indices.
		int select = 0;
		// Full-width digits; entry select + 1 is the label, so choices are numbered from "１".
		var skillList = new List<string>(){"０","１","２","３","４","５","６","７"};
        var result = string.Empty;
		var nameList = BinaryLoad.ReadDataSet<PassiveDataSet>();
		// Separator between the two names of a pair in the summary: a plain " + " when the text
		// mode is "us", and a full-width one otherwise.
		var last = CoreSystem.TextResource.mode == "us" ? " + " : "　＋　";
        // The marker in window.text is how the target cut is found. Because it is overwritten at
        // the end, a second call finds no cut and returns without doing anything.
        var targetData = m_cuts.cuts.Find(test => test.select.Count > 0 && test.window.text == "setNewSkill_" + charaNo);
		if(targetData == null){
			return;
		}
		foreach(var p in targetData.select){
			// Once count pairs are listed, or the seventh choice is reached, the next choice
			// becomes the closing entry and the loop stops. Example: count 5 from skillIndex 420
			// lists title indices 420/421, 422/423 and so on up to 428/429, and the sixth choice
			// closes the list.
			if(count <= select || select == 7){
				p.enable = true;
				p.text = skillList[select + 1] + "．" + CoreSystem.TextResource.Get("system_node","txt_setNewSkillChoicesData",false);
				break;
			}else{
				// Choice number select uses title skillIndex + 2 * select and the index after it;
				// for example, select 2 with 540 reads 544 and 545.
				var data1 = _userData.titelData.Find(a => a.index == skillIndex + select * 2);
				var data2 = _userData.titelData.Find(a => a.index == skillIndex + (select * 2 + 1));
                var range2 = HDDataSetDef.SetInitialize<string>(2, string.Empty);
                // range2 holds the two passive names used in the summary, or an empty string for a
                // title that is missing.
                range2[0] = data1 == null ? string.Empty : nameList.Find(a => a.id == data1.attach.id).name;
				range2[1] = data2 == null ? string.Empty : nameList.Find(a => a.id == data2.attach.id).name;

                p.enable = true;
				// A choice is enabled even when one of its titles is missing. Its text then stays
				// as it was, and only the separator is added to the summary.
				if(data1 != null && data2 != null){
					p.text = CoreSystem.TextResource.Get("system_node",skillList[select + 1],false) + "．" + data1.name + data2.name;
					result += CoreSystem.TextResource.Get("system_node",skillList[select + 1],false) + ":" + range2[0] + last + range2[1];
				}
                // A ';' is appended after every second pair; otherwise the separator is a gap of
                // three full-width spaces, or two plain spaces in "us" mode.
                if ((select + 1) % 2 == 0)
                {
                    result += ";";
                }
                else
                {
                    result += !(CoreSystem.TextResource.mode == "us") ? "　　　" : "  ";
                }
                select++;
			}
		}
		targetData.window.text = result;
	}

	#region セレクトイベント
	/// <summary>
	/// ウィンドウ内容を入力された文字列に入れ替える
	/// </summary>
	public int ExchangeText() {
			// Replaces the stage window text with the first option, on every event type.
			m_stage.window.text = m_option[0];
			return -1;
	}

	/// <summary>
	/// ウィンドウ内容を元に戻す
	/// </summary>
	public int ExchangeText2() {
			// Restores the window text from window.str[0].
			m_stage.window.text = m_stage.window.str[0];
			return -1;
	}
	/// <summary>
	/// 対象文字列を指定文字列に置換
	/// </summary>
	public int ReplaceText() {
			// Replaces every occurrence of the first option with the second in the current window
			// text.
			m_stage.window.text = m_stage.window.text.Replace(m_option[0], m_option[1]);
			return -1;
	}

	/*
		計算式:フラグ．＝　index：n
		有効なタグ：　＝
	*/
	public int CalacNumeric(string tag, int dest, int num){
		// Shorthand without callbacks, so the operator is always applied with num.
		return CalacNumeric(tag,dest,num,null,null,null,null,null);
	}
	/*
		計算式:フラグ．＝　index：n
		有効なタグ：　＝
	*/
	public int CalacNumeric(string tag, int dest, int num, Func<int> e0, Func<int> e1, Func<int> e2, Func<int> e3, Func<int> e4){
		// Applies tag to dest and returns the new value without storing it; callers assign the
		// result themselves. Both ASCII and full-width operator spellings are accepted. Each
		// operator can take its operand from its own callback, e0 to e4, instead of num. An
		// unknown tag returns dest unchanged.
		var flag = dest;
		switch(tag){
			case "="://代入
			case "＝":
				flag = e0 == null ? num : e0();
				break;
			case "+="://加算
			case "＋＝":
				// Example: "＋＝" with dest 3 and num 4 returns 7.
				flag += e1 == null ? num : e1();
				break;
			case "-="://減算
			case "－＝":
				flag -= e2 == null ? num : e2();
				break;
			case "*="://乗算
			case "＊＝":
				flag *= e3 == null ? num : e3();
				break;
			case "/="://除算
			case "／＝":
				var result = e4 == null ? num : e4();
				// Division only happens for a positive divisor, so 0 or a negative divisor returns
				// dest unchanged and "/=" with 0 never throws. Integer division truncates: 7
				// divided by 2 gives 3.
				if(result > 0){
					flag /= result;
				}
				break;
		}
		return flag;
	}
	/*
		計算式:フラグ　==　index：n
		有効なタグ：　==　！=　>=　<=　>　<
	*/
	public int CalacComparison(string tag, int dest, int num){
		// Returns -1 when the comparison fails or the tag is unknown. Otherwise it returns a code
		// for the operator: 0 for ==, 1 for !=, 2 for >=, 3 for <=, 4 for > and 5 for <. The check
		// handlers only test the result against -1.
		int result = -1;
		switch(tag){
			//flag == index
			case "=="://等しい
				if(dest != num){
					break;
				}
				result = 0;
				break;
			//flag != index
			case "!="://等しくない
				if(dest == num){ break; }
				result = 1;
				break;
			//flag >= index
			case ">="://以上
				if(dest < num){ break; }
				result = 2;
				break;
			//flag <= index
			case "<="://以下
                if (dest > num) { break; }
				result = 3;
				break;
			//flag > index
			case ">"://より大きい
                if (dest <= num) { break; }
				result = 4;
				break;
			//flag < index
			case "<"://より小さい
				if(dest >= num){ break; }
				result = 5;
				break;
			//flag >= index
			case "&gt;="://以上
				// The HTML-escaped forms map to the same codes as the plain operators, so a tag
				// read as "&gt;=" still compares as >=.
				if(dest < num){ break; }
				result = 2;
				break;
			//flag <= index
			case "&lt;="://以下
				if(dest > num){ break; }
				result = 3;
				break;
			//flag > index
			case "&gt;"://より大きい
				if(dest <= num){ break; }
				result = 4;
				break;
			//flag < index
			case "&lt;"://より小さい
				if(dest < num){ result = 5; }
				break;
		}
		return result;
	}
	/*
		計算式:フラグ　==　index：n
		有効なタグ：　==　！=　>=　<=　>　<
	*/
	public int CalacComparison(string tag, int dest, int num, Action e0, Action e1, Action e2, Action e3, Action e4, Action e5){
		// Runs at most one callback, the one whose position matches the code from the
		// three-argument overload, and returns that code. A null callback or a failed comparison
		// runs nothing. Example: ">=" with dest 5 and num 5 gives 2 and runs e2.
		int result = CalacComparison(tag,dest,num);
		switch(result){
			case 0:
				if(e0 != null){ e0(); }
				break;
			case 1:
				if(e1 != null){ e1(); }
				break;
			case 2:
				if(e2 != null){ e2(); }
				break;
			case 3:
				if(e3 != null){ e3(); }
				break;
			case 4:
				if(e4 != null){ e4(); }
				break;
			case 5:
				if(e5 != null){ e5(); }
				break;
		}
		return result;
	}
	/*
		おまけON
	*/
	public int omakeFlagOn(){
		if(m_type == EventType.Start){
			// Turns on scene recollection mode and Flags[150]. While Flags[150] is set,
			// consistencyCheck and endScenario act, setAdvFlags drops writes to Flags[41..50] and
			// Flags[61..65] unless Flags[152] is 1, and checkSlgRankSover returns -1.
			AvgSystem.AvgDataControl.sceneRecollectionMode = true;
			_userData.Flags[150] = 1;
			return -1;
		}
		return -1;
	}

	/*
		スキップ機能解除
	*/
	public int skipModeCancel(){
		if(m_type == EventType.Start){
			// On Start, switches off the shared skip mode.
			AvgSystem.AvgDataControl.skipMode = false;
			return -1;
		}
		return -1;
	}

	/*
		　シーン再生モードであるかどうか
	*/
	public int checkSceneRecollectionMode(){
		// Returns 0 only on Start while scene recollection mode is on.
		if(m_type == EventType.Start && AvgSystem.AvgDataControl.sceneRecollectionMode){
			return 0;
		}
		return -1;
	}

	/*
		デバッグ設定の計算式
	*/
	public int setDebugFlag(){
		// Applies the operator in the first option and the number in the second to
		// _userData.debugLevel, on every event type; for example "+=" and "2" raise 1 to 3.
		var index = int.Parse(m_option[1]);
		_userData.debugLevel = CalacNumeric(m_option[0],_userData.debugLevel,index);
		return -1;
	}

	/*
		デバッグフラグチェック
	*/
	public int checkDebugFlag(){
		// Returns 0 when debugLevel satisfies the operator and number given in the first two
		// options.
		if(CalacComparison(m_option[0],_userData.debugLevel,int.Parse(m_option[1])) != -1){
			return 0;
		}
		return -1;
	}

	/*
		クエストID保存
	*/
	public int checkQuestId()
	{
		// The first option is the index of the flag that receives the mission id; an id outside 0
		// to 999 leaves that flag untouched. The option is parsed before the Start test, so a
		// non-numeric option throws on every event type.
		var num = int.Parse(m_option[0]);
			if(m_type == EventType.Start)
			{
				if (_userData.gameData.missionData.id >= 0 && _userData.gameData.missionData.id <= 999)
				{
					_userData.Flags[num] = _userData.gameData.missionData.id;
				}
			}
			return -1;
	}

	/*
		難易度保存
	*/
	public int checkDifficultyValue()
	{
		// On Start, copies the current difficulty into the flag whose index is the first option.
		var num = int.Parse(m_option[0]);
		if(m_type == EventType.Start){
			_userData.Flags[num] = _userData.gameData.difficulty;
		}
		return -1;
	}
	/*
		難易度指定
	*/
	public int setDifficultyValue()
	{
		// On Start, sets difficulty from the first option with no range check.
		var difficulty = int.Parse(m_option[0]);
		if (m_type == EventType.Start){
			_userData.gameData.difficulty = difficulty;
		}
		return -1;
	}
	/*
		難易度指定(分岐用)
	*/
	public int setDifficulty2Value()
	{
		// On Start, stores the first option in difficulty2, which checkClearBonus compares with
		// its second option.
		var num = int.Parse(m_option[0]);
		if(m_type == EventType.Start){
			_userData.gameData.difficulty2 = num;
		}
		return -1;
	}

	/// <summary>
	/// 時間帯の取得
	/// </summary>
	/// <returns></returns>
	public int checkClockTime(){
		// Writes the time of day into the flag named by the first option, but only for times 0 and
		// 1; any other time leaves that flag unchanged.
		var index = int.Parse(m_option[0]);
		if(m_type == EventType.Start){
			//時間帯をフラグに設定
			if(_userData.gameData.weekTime.time == 0){
				_userData.Flags[index] = 0;
			}
			if(_userData.gameData.weekTime.time == 1){
				_userData.Flags[index] = 1;
			}
		}
		return -1;
	}

	/*
		時間帯設定
	*/
	public int setClockTime()
	{
		// Only 0 or 1 is accepted; other values are ignored.
		var flag = int.Parse(m_option[0]);
		if(m_type == EventType.Start){
			if(-1 < flag && flag < 2){
				_userData.gameData.weekTime.time = flag;
			}
		}
		return -1;
	}
	/*
		曜日設定
	*/
	public int setDayOfTheWeek()
	{
		// Only days 0 to 5 are accepted.
		var dayOfTheWeek = int.Parse(m_option[0]);
		if(m_type == EventType.Start && -1 < dayOfTheWeek && dayOfTheWeek < 6){
			_userData.gameData.weekTime.week = dayOfTheWeek;
		}
		return -1;
	}

	#region Flags8の設定
	/// <summary>
	/// 通常のフラグの8bit版(アドベンチャー)
	/// </summary>
	public int setAdvFlags8bit()
	{
		// Option layout is operator, value, flag index, all parsed as byte, so a value or index
		// outside 0 to 255 throws. Only ASCII "=", "+=" and "-=" are handled; other tags write the
		// value back unchanged.
		if(m_type == EventType.Start){
			var argData = byte.Parse(m_option[1]);
			var targetFlg = byte.Parse(m_option[2]);
			var num = GameDatas.Instance.userData.Flags8[targetFlg];
			
			switch(m_option[0]){
				//代入、加算、減算
				case "=":
					num = argData;
					break;
				case "+=":
					// The cast wraps modulo 256: 250 "+=" 10 stores 4, and 3 "-=" 5 stores 254.
					num = (byte)(num + argData);
					break;
				case "-=":
					num = (byte)(num - argData);
					break;
			}
			GameDatas.Instance.userData.Flags8[targetFlg] = num;
		}
		return -1;
	}
	/// <summary>
	/// システムフラグの8bit版
	/// </summary>
	public int setSystemFlags8bit(){
		if(m_type == EventType.Start){
			// Same layout as setAdvFlags8bit, but parsed as int and run through CalacNumeric, so
			// all its operators work; an index above 255 is clamped to 255.
			var argData = int.Parse(m_option[1]);
			var targetFlg = int.Parse(m_option[2]);
			if(targetFlg > 255){
				targetFlg = 255;
			}
			var flag = 0;
			flag = CalacNumeric(m_option[0],_systemData.Flags8[targetFlg],argData);

			// Clamps instead of wrapping: 250 "+=" 10 stores 255, and 3 "-=" 5 stores 0.
			if(flag < 0){
				flag = 0;
			}
			if(flag > 255){
				flag = 255;
			}
			_systemData.Flags8[targetFlg] = (byte)flag;
		}
		return -1;
	}
	#endregion
	#region 各データ(フラグ)の設定

	/// <summary>
	/// 通常のフラグ(アドベンチャー)
	/// </summary>
	public int setAdvFlags(){
		// Option layout is operator, value, flag index; the new value comes from CalacNumeric.
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			var targetFlg = int.Parse(m_option[2]);
			
			// 外側で処理出来ないので、、、、
			if (_userData.Flags[150] == 1 && _userData.Flags[152] != 1)
			{
				// While Flags[150] is 1 and Flags[152] is not 1, writes to Flags[41] to Flags[50]
				// and Flags[61] to Flags[65] are dropped. consistencyCheck, startLunaticMode and
				// endLunaticMode set Flags[152] to 1, and endScenario clears it.
				if ((41 <= targetFlg && targetFlg <= 50) || (61 <= targetFlg && targetFlg <= 65))
				{
					return -1;
				}
			}
			
			_userData.Flags[targetFlg] = CalacNumeric(m_option[0],_userData.Flags[targetFlg],argData);
		}
		return -1;
	}
	/// <summary>
	/// 通常のフラグのチェック(アドベンチャー)
	/// </summary>
	public int checkAdvFlags(){
		if(m_type == EventType.Start){
			// Returns 0 when the flag named by the third option satisfies the operator in the
			// first against the value in the second; for example ">=", "3", "20" tests Flags[20]
			// >= 3.
			var argData = int.Parse(m_option[1]);
			var targetFlg = int.Parse(m_option[2]);
			//フラグのチェック
			if(CalacComparison(m_option[0],_userData.Flags[targetFlg],argData) != -1){
				return 0;
			}
			return -1;
		}
		return -1;
	}
	/// <summary>
	/// 通常のフラグのチェック(アドベンチャー)
	/// </summary>
	public int checkAdvFlags2(){
		if(m_type == EventType.Start){
			// Two comparisons joined by entry 3, which is "and" or "or". Entries 0 to 2 are
			// operator, value and flag for the first test, and entries 4 to 6 are the same for the
			// second; any other joiner returns -1. Both comparisons are always evaluated, so
			// entries 1, 2, 5 and 6 must all parse.
			var argData1 = int.Parse(m_option[1]);
			var targetFlg1 = int.Parse(m_option[2]);
			var argData2 = int.Parse(m_option[5]);
			var targetFlg2 = int.Parse(m_option[6]);

			bool flg1 = false;
			bool flg2 = false;

			//フラグのチェック
			// 条件に合致した場合、trueを返します。
			flg1 = CalacComparison(m_option[0],_userData.Flags[targetFlg1],argData1) != -1;
			flg2 = CalacComparison(m_option[4],_userData.Flags[targetFlg2],argData2) != -1;

			switch(m_option[3]){
				case "and":
					if(flg1 && flg2){
						return 0;
					}
					break;
				case "or":
					if(flg1 || flg2){
						return 0;
					}
					break;
			}
		}
		return -1;
	}
	/*
		アドベンチャー用ルート分岐
	*/
	public int beyondTheBorder(){
		if(m_type == EventType.Start){
			// Returns 0 on Start when the named score ("law", "chaos", "ruin", or "level" for
			// difficulty) is at least the number in the second option.
			var num = int.Parse(m_option[1]);
			switch(m_option[0]){
				case "law":
					if(num <= _userData.gameData.law){
						return 0;
					}
					break;
				case "chaos":
					if(num <= _userData.gameData.chaos){
						return 0;
					}
					break;
				case "ruin":
					if(num <= _userData.gameData.ruin){
						return 0;
					}
					break;
				case "level":
					if(num <= _userData.gameData.difficulty){
						return 0;
					}
					break;
			}
		}
		return -1;
	}
	public int rightFlagsGreaterEqualLeftFlags(){
		if(m_type == EventType.Start){
			// Returns 0 on Start when the flag indexed by the second option is at least the flag
			// indexed by the first.
			var left = int.Parse(m_option[0]);
			var right = int.Parse(m_option[1]);

			var leftFlags = _userData.Flags[left];
			var rightFlags = _userData.Flags[right];
			//指定フラグ(右フラグ)　>=　指定フラグ(左フラグ)
			if(rightFlags >= leftFlags){
				return 0;
			}
			return -1;
		}
		return -1;
	}

    public int checkRoute()
    {
        if (m_type == EventType.Start)
        {
            // Route 1 matches "law" and route 2 matches "chaos"; any other option returns -1.
            switch (m_option[0])
            {
                case "law":
                    if (_userData.gameData.route == 1)
                    {
                        return 0;
                    }
                    break;
                case "chaos":
                    if (_userData.gameData.route == 2)
                    {
                        return 0;
                    }
                    break;
            }
        }
        return -1;
    }
	/// <summary>
	/// システムフラグ
	/// </summary>
	public int setSystemFlags(){
		if(m_type == EventType.Start){
			// Same layout as setAdvFlags, but it works on system flags and has no
			// recollection-mode guard.
			var argData = int.Parse(m_option[1]);
			var targetFlg = int.Parse(m_option[2]);
			//フラグ設定
			_systemData.Flags[targetFlg] = CalacNumeric(m_option[0],_systemData.Flags[targetFlg],argData);
		}
		return -1;
	}

	/*
		システムフラグのチェック
	*/
	public int checkSystemFlags(){
		if(m_type == EventType.Start){
			// Same layout and result as checkAdvFlags, read from system flags.
			var argData = int.Parse(m_option[1]);
			var targetFlg = int.Parse(m_option[2]);
			//フラグのチェック
			if(CalacComparison(m_option[0],_systemData.Flags[targetFlg],argData) != -1){
				return 0;
			}
			return -1;
		}
		return -1;
	}

	/*
		システムフラグのチェック
	*/
	public int checkSystemFlags2(){
		if(m_type == EventType.Start){
			// Same seven-entry layout as checkAdvFlags2, read from system flags.
			var argData1 = int.Parse(m_option[1]);
			var targetFlg1 = int.Parse(m_option[2]);
			var argData2 = int.Parse(m_option[5]);
			var targetFlg2 = int.Parse(m_option[6]);

			bool flg1 = false;
			bool flg2 = false;

			//フラグのチェック
			// 条件に合致した場合、trueを返します。
			flg1 = CalacComparison(m_option[0],_systemData.Flags[targetFlg1],argData1) != -1;
			flg2 = CalacComparison(m_option[4],_systemData.Flags[targetFlg2],argData2) != -1;

			switch(m_option[3]){
				case "and":
					if(flg1 && flg2){
						return 0;
					}
					break;
				case "or":
					if(flg1 || flg2){
						return 0;
					}
					break;
			}
		}
		return -1;
	}

	/*
		通常のフラグのチェック(アドベンチャー)
	*/
	public int checkAdvFlags8bit(){
		if(m_type == EventType.Start){
			// Compares an 8-bit user flag, widened to int, using the checkAdvFlags layout;
			// checkSystemFlags8bit does the same with system Flags8.
			var argData = int.Parse(m_option[1]);
			var targetFlg = int.Parse(m_option[2]);
			//フラグのチェック
			if(CalacComparison(m_option[0],GameDatas.Instance.userData.Flags8[targetFlg],argData) != -1){
				return 0;
			}
			return -1;
		}
		return -1;
	}
	/*
		システムフラグのチェック
	*/
	public int checkSystemFlags8bit(){
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			var targetFlg = int.Parse(m_option[2]);
			//フラグのチェック
			if(CalacComparison(m_option[0],GameDatas.Instance.systemData.Flags8[targetFlg],argData) != -1){
				return 0;
			}
			return -1;
		}
		return -1;
	}
	#endregion
	#region 言語チェック
	/// <summary>
	/// 言語チェック
	/// </summary>
	public int checkLanguage()
	{
		var result = -1;
		if(m_type == EventType.Start){
			// Returns 0 on Start when the first option equals the current text resource mode, such
			// as "us".
			result = m_option[0] == CoreSystem.TextResource.mode ? 0 : -1;
		}
		return result;
	}

	/// <summary>
	/// レーティングチェック
	/// </summary>
	public int checkSensitive()
	{
		var result = -1;
		if(m_type == EventType.Start){
			// On Start, "void" returns 0 when userData's runtime type has no public property named
			// r18mode. "0" and "1" return 0 when r18mode has that value. Other options, and any
			// non-Start call, return -1.
			switch(m_option[0]){
				case "void":
					if(GameDatas.Instance.userData.GetType().GetProperty("r18mode") == null){
						result = 0;
					}else{
						result = -1;
					}
					break;
				case "0":
					if(GameDatas.Instance.userData.r18mode== 0){
						result = 0;
					}else{
						result = -1;
					}
					break;
				case "1":
					if(GameDatas.Instance.userData.r18mode == 1){
						result = 0;
					}else{
						result = -1;
					}
					break;
			}
		}
		return result;
	}
	#endregion

	

	/*
		インターミッションの位置登録
	*/
	public int setInterMissionPos()
	{
		if(m_type == EventType.Start){
			// On Start, stores the first option in Flags[80].
			_userData.Flags[80] = int.Parse(m_option[0]);
			return -1;
		}
		return -1;
	}
	/*
		女神の機嫌
	*/
	public int setGoddesForbidden()
	{
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			// Changes Flags[83] with the given operator and value; isCantGoTrueEnd checks whether
			// it equals 4.
			var targetFlg = 83;
			_userData.Flags[targetFlg] = CalacNumeric(m_option[0],_userData.Flags[targetFlg],argData);
		}
		return -1;
	}

	/// <summary>
	/// クリアカウント設定
	/// </summary>
	public int setMissionClearCount()
	{
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			// Option layout is operator, value; a result below 0 is clamped to 0, so 2 "-=" 5
			// stores 0. setGameClearCount and setTurnCountCalc follow the same pattern.
			_userData.gameData.advance = CalacNumeric(m_option[0],_userData.gameData.advance,argData);
			if(_userData.gameData.advance < 0){
				_userData.gameData.advance = 0;
			}
		}
		return -1;
	}
	/// <summary>
	/// クリアカウント設定
	/// </summary>
	public int setGameClearCount()
	{
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			_userData.gameData.clear = CalacNumeric(m_option[0],_userData.gameData.clear,argData);
			if(_userData.gameData.clear < 0){
				_userData.gameData.clear = 0;
			}
		}
		return -1;
	}
	/// <summary>
	/// 現在のターン数設定
	/// </summary>
	public int setTurnCountCalc()
	{
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			_userData.gameData.turn = CalacNumeric(m_option[0],_userData.gameData.turn,argData);
			if(_userData.gameData.turn < 0){
				_userData.gameData.turn = 0;
			}
		}
		return -1;
	}
	/*
		計算式:フラグ(食料)　＝　index
	*/
	public int setFoodCalc()
	{
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			// Resource slots 0 to 5 belong to setFoodCalc, setManaCalc, setMaterialCalc,
			// setMoneyCalc, setMedicCalc and setArmyCalc in that order. Each takes operator and
			// value options and floors the result at 0; no upper limit is applied here.
			_userData.forceData.resource[0].now = CalacNumeric(m_option[0],_userData.forceData.resource[0].now,argData);
			if(_userData.forceData.resource[0].now < 0){
				_userData.forceData.resource[0].now = 0;
			}
		}
		return -1;
	}
	/*
		計算式:フラグ(魔力)　＝　index
	*/
	public int setManaCalc()
	{
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			_userData.forceData.resource[1].now = CalacNumeric(m_option[0],_userData.forceData.resource[1].now,argData);
			if(_userData.forceData.resource[1].now < 0){
				_userData.forceData.resource[1].now = 0;
			}
		}
		return -1;
	}
	/*
		計算式:フラグ(資材)　＝　index
	*/
	public int setMaterialCalc()
	{
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			_userData.forceData.resource[2].now = CalacNumeric(m_option[0],_userData.forceData.resource[2].now,argData);
			if(_userData.forceData.resource[2].now < 0){
				_userData.forceData.resource[2].now = 0;
			}
		}
		return -1;
	}
	/*
		計算式:フラグ(所持金)　＝　index
	*/
	public int setMoneyCalc()
	{
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			_userData.forceData.resource[3].now = CalacNumeric(m_option[0],_userData.forceData.resource[3].now,argData);
			if(_userData.forceData.resource[3].now < 0){
				_userData.forceData.resource[3].now = 0;
			}
		}
		return -1;
	}
	/*
		計算式:フラグ(医療物資)　＝　index
	*/
	public int setMedicCalc()
	{
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			_userData.forceData.resource[4].now = CalacNumeric(m_option[0],_userData.forceData.resource[4].now,argData);
			if(_userData.forceData.resource[4].now < 0){
				_userData.forceData.resource[4].now = 0;
			}
		}
		return -1;
	}
	/*
		計算式:フラグ(兵装)　＝　index
	*/
	public int setArmyCalc()
	{
		if(m_type == EventType.Start){
			var argData = int.Parse(m_option[1]);
			_userData.forceData.resource[5].now = CalacNumeric(m_option[0],_userData.forceData.resource[5].now,argData);
			if(_userData.forceData.resource[5].now < 0){
				_userData.forceData.resource[5].now = 0;
			}
		}
		return -1;
	}
	/*
		シーン再生記録消去
	*/
	public int sceneRecordDelete()
	{
		if(m_type == EventType.Start){
			// Calls OnDataResetData with null on Start; eraseScenarioLog makes the same call on
			// every event type.
			_userData.OnDataResetData(null);
		}
		return -1;
	}

	/*
		ポイントの計算式
	*/
	public int setPoint()
	{
        if (m_type == EventType.Start)
        {
            // Option layout is category, operator, value. The three category keys update law,
            // chaos and ruin in that order, and beyondTheBorder later compares against those
            // values; an unknown category changes nothing.
            int argData = int.Parse(m_option[2]);
            switch (m_option[0])
            {
                case "治世":
                    _userData.gameData.law = CalacNumeric(m_option[1], _userData.gameData.law, argData);
                    break;
                case "覇道":
                    _userData.gameData.chaos = CalacNumeric(m_option[1], _userData.gameData.chaos, argData);
                    break;
                case "破滅":
                    _userData.gameData.ruin = CalacNumeric(m_option[1], _userData.gameData.ruin, argData);
                    break;
            }
        }
        return -1;
	}

    /// <summary>
    /// Twenty names whose positions 0 to 19 are also the user flag indices holding affinity values;
    /// the affinity handlers look names up here.
    /// </summary>
    private string[] CHARNAME = new string[]
        {
                "ヴァーリ",
                "ヒルデ",
                "ファナ",
                "フローラ",
                "ウルル",
                "ナンナ",
                "リンデ",
                "シギュン",
                "ヘルモーズ",
                "ヘイムダル",
                "ヨルム",
                "ノルン",
                "ユミル",
                "レギン",
                "ヴェスラ",
                "ロキ",
                "覇王ロキ",
                "ジーク",
                "ベルク",
                "ヴィザール"
        };
	
	/// <summary>
	/// 相性の計算式
	/// </summary>
	public int setAffinity()
	{
		if(m_type == EventType.Start){
			var temp = 0;
			var argData = int.Parse(m_option[2]);
			// A name that is not in the list falls back to index 19, the last entry, so that flag
			// is changed instead.
			temp = System.Array.IndexOf(CHARNAME,m_option[0]);
			temp = temp != -1 ? temp : 19;
			_userData.Flags[temp] = CalacNumeric(m_option[1],_userData.Flags[temp],argData);
		}
		return -1;
	}
	/// <summary>
	/// 条件分岐送りの相性のチェック
	/// </summary>
	/// <returns></returns>
	public int checkAffinityJump()
	{
		if(m_type == EventType.Start){
			// Option layout is name, operator, value; an unknown name is tested against Flags[19].
			var argData = int.Parse(m_option[2]);
			var temp = 0;
			temp = System.Array.IndexOf(CHARNAME,m_option[0]);
			temp = temp != -1 ? temp : 19;
			if(CalacComparison(m_option[1],_userData.Flags[temp],argData) != -1){
				return 0;
			}
			return -1;
		}
		return -1;
	}

    public int memberControl()
    {
        return -1;
    }

	/// <summary>
	/// 条件分岐送りの相性のチェック
	/// </summary>
	/// <returns></returns>
	public int checkAffinityJump2(){
		if(m_type == EventType.Start){
			var argData1 = 0;
			// Seven entries, as in checkAdvFlags2, but entries 0 and 4 are names rather than flag
			// indices and entries 1 and 5 hold the operators. An unknown name falls back to index
			// 0 here, not 19.
			argData1 = System.Array.IndexOf(CHARNAME,m_option[0]);
			argData1 = argData1 != -1 ? argData1 : 0;
			var playenFlag = int.Parse(m_option[2]);

			var argData2 = 0;
			argData2 = System.Array.IndexOf(CHARNAME,m_option[4]);
			argData2 = argData2 != -1 ? argData2 : 0;
			var argData3 = int.Parse(m_option[6]);

			bool flg1 = false;
			bool flg2 = false;

			//フラグのチェック
			// 条件に合致した場合、trueを返します。
			flg1 = CalacComparison(m_option[1],_userData.Flags[argData1],playenFlag) != -1;
			flg2 = CalacComparison(m_option[5],_userData.Flags[argData2],argData3) != -1;

			switch(m_option[3]){
				case "and":
					if(flg1 && flg2){
						return 0;
					}
					break;
				case "or":
					if(flg1 || flg2){
						return 0;
					}
					break;
			}
		}
		return -1;
	}
	
	/// <summary>
	/// セーブタイトルのエンディングナンバー設定
	/// </summary>
	public int setSaveTitle()
	{
		if(m_type == EventType.Start)
		{
			// The two options set SaveName and SaveSubName. "none" keeps the current value,
			// "delete" ends up clearing it because it is first stored and then replaced by an
			// empty string, and any other text is stored as given.
			var set1 = m_option[0];
			var set2 = m_option[1];
			if(set1 != "none"){
				GameDatas.Instance.rootManagerSave.SaveName = set1;
			}
			if(set1 == "delete"){
				GameDatas.Instance.rootManagerSave.SaveName = string.Empty;
			}
			if(set2 != "none"){
				GameDatas.Instance.rootManagerSave.SaveSubName = set2;
			}
			if(set2 == "delete"){
				GameDatas.Instance.rootManagerSave.SaveSubName = string.Empty;
			}
		}
		return -1;
	}
	/// <summary>
	/// チャプター数登録用のもの
	/// </summary>
	public int setChapterNum()
	{
		if(m_type == EventType.Start)
		{
			// The chapter number goes into both gameData.chapter and Flags[84].
			var argData = int.Parse(m_option[0]);
			_userData.gameData.chapter = argData;
            _userData.Flags[84] = argData;
		}
		return -1;
	}

	/*
		分岐データ代入
	*/
	public int setRouteData()
	{
		// Values 1 and 2 are the routes that checkRoute recognises.
		var num = int.Parse(m_option[0]);
		if(m_type == EventType.Start){
			_userData.gameData.route = num;
		}
		return -1;
	}

	/*
		取得したシナリオログチェック
	*/
	public int checkScenarioLog()
	{
		//シーン確認
		if(m_type == EventType.Start && _avgDataUser.CheckSceneLog(m_option[0]))
		{
			// Reached on Start when the user scene log holds the scene named by the first option.
			// decheckScenarioLog returns 0 in the opposite case, and the System variants ask the
			// system data log instead.
			return 0;
		}
		return -1;
	}
	/*
		取得が確認できないシナリオログチェック
	*/
	public int decheckScenarioLog()
	{
		//シーン確認
		if(m_type == EventType.Start && !_avgDataUser.CheckSceneLog(m_option[0]))
		{
			return 0;
		}
		return -1;
	}
	public int eraseScenarioLog()
	{
		// Unlike sceneRecordDelete, this call is made on every event type.
		_userData.OnDataResetData(null);
		return -1;
	}
	
	/*
		取得したシナリオログチェック
	*/
	public int checkSystemScenarioLog()
	{
		//シーン確認
		if(m_type == EventType.Start && _systemData.avgDataControl.GetSceneLogCheck(m_option[0]))
		{
			return 0;
		}
		return -1;
	}

	/*
		取得が確認できないシステムシナリオログチェック
	*/
	public int decheckSystemScenarioLog()
	{
		//シーン確認
		if(m_type == EventType.Start && !_systemData.avgDataControl.GetSceneLogCheck(m_option[0]))
		{
			return 0;
		}
		return -1;
	}

	/// <summary>
	/// 取得したシナリオログチェック
	/// </summary>
	/// <returns></returns>
	public int enableSelect()
	{
		//シーン確認
		if(m_type == EventType.Start && _avgDataUser.CheckSceneLog(m_option[0]))
		{
			// On Start, and only when the scene in the first option is logged, each later option
			// sets the choice one position before it. "none" leaves the choice alone, "true"
			// enables it and any other text disables it; for example, options scene, "none",
			// "false" leave choice 0 and disable choice 1.
			for(var i = 1; i < m_option.Count; i++ ){
				// none以外の場合
				if(m_option[i] != "none")
				{
					// trueなら当然有効(String型になっているので比較方法は注意)
					m_stage.select[i - 1].enable = m_option[i] == "true";
				}
			}
		}
		return -1;
	}

	public int checkSlgRankSover()
	{
		if(m_type == EventType.Start && _userData.Flags[150] != 1)
		{
			// Skipped while Flags[150] is 1. The first option indexes the mission list, whose
			// length is counted by enumeration, and an index past the end returns -1. Ranks "S",
			// "S+" and "S++" return -1, and any other rank returns 0.
			var index = int.Parse(m_option[0]);
			var cnt = 0;
			foreach (MissionInfo mi in GameDatas.Instance.userData.forceData.missions)
			{	
				cnt++;
			}
			if(cnt <= index)return -1;
			string rank = GameDatas.Instance.userData.forceData.missions[index].rank;
			switch (rank)
			{
				case "S":
					return -1;
				case "S+":
					return -1;
				case "S++":
					return -1;
				default:
					return 0;
			}
		}
		return -1;
	}

	/// <summary>
	/// 記憶付与
	/// </summary>
	public int addUnitTitle()
	{
		
		if(m_type == EventType.Start)
		{
			// Options 0 and 1 are unit ids; the text after their first character is parsed as an
			// inclusive range, so "m1010" to "m1012" covers m1010, m1011 and m1012. Ids are
			// rebuilt with four digits. Options 2 and 3 are the title indices put into skill slots
			// 0 and 1.
			for(var i = int.Parse(m_option[0].Substring(1)); i <= int.Parse(m_option[1].Substring(1)); i++){
				var unitId = "m" + i.ToString("0000");
				var unitData = _userData.UnitData.player.Find(a => a.id == unitId);
				var titleData1 = _userData.titelData.Find(a => a.index == int.Parse(m_option[2]));
				var titleData2 = _userData.titelData.Find(a => a.index == int.Parse(m_option[3]));
				// Units or titles that are not found are skipped without notice; only units with
				// barrack 0 or 1 queue a cut-in message.
				if(unitData != null && titleData1 != null && titleData2 != null)
				{
					unitData.SetSkillTitleSkill(0,titleData1.index,titleData1);
					unitData.SetSkillTitleSkill(1,titleData2.index,titleData2);
					if(unitData.barrack == 0 || unitData.barrack == 1)
					{
                        //獲得した記憶[{0}]
                        InformationCutinControl.QueueInfo(string.Format(CoreSystem.TextResource.Get("system_node", "txt_addUnitTitle", false),unitData.unique) + ",2," + unitData.image1[0] + ",se/SE0805_comedy.09", null, "cut3");
					}
				}
			}
		}
		return -1;
	}
	/// <summary>
	/// 記憶全消し
	/// </summary>
	public int delUnitTitle()
	{
		if(m_type == EventType.Start)
		{
			// Uses the same id range format as addUnitTitle and removes all titles from each unit
			// found.
			for(var i = int.Parse(m_option[0].Substring(1)); i <= int.Parse(m_option[1].Substring(1)); i++){
				var unitId = "m" + i.ToString("0000");
				var unitData = _userData.UnitData.player.Find(a => a.id == unitId);
				if(unitData != null)
				{
					unitData.DelSkillTitleAll();
					if(unitData.barrack == 0 || unitData.barrack == 1)
					{

                        //[{0}]の記憶が消失した…
                        InformationCutinControl.QueueInfo(string.Format(CoreSystem.TextResource.Get("system_node", "txt_delUnitTitle", false), unitData.unique) + ",2," + unitData.image1[0] + ",se/SE0805_comedy.09", null, "cut3");
					}
				}
			}
		}
		return -1;
	}

	public int memberInitialization(){
		// Runs on every event type. The two ids are tried in order and each one is healed. The
		// first whose barrack is 0 or above ends the loop, and a barrack of 2 or more is reset to
		// 0; a negative barrack moves on to the next id.
		string[] ids = {"m1006","m1005"};
		foreach(var i in ids){
			var temp = _userData.UnitData.player.Find(a => a.id == i);
			temp.hp.now = temp.hp.max;
			if(temp.barrack == 0 || temp.barrack == 1){
				break;
			}else if(0 < temp.barrack){
				temp.barrack = 0;
				temp.hp.now = temp.hp.max;
				break;
			}
		}

		// すべてのプレイアブルユニットの再配置
		var units = _userData.UnitData.player.FindAll(a => a.category == 0);
		// Then every category-0 unit assigned to a division (division 0 or more) with barrack 2 or
		// higher goes back to barrack 0 at full HP.
		foreach(var u in units){
			if(0 <= u.division && 2 <= u.barrack){
				u.barrack = 0;
				u.hp.now = u.hp.max;
			}
		}
		return -1;
	}

	/// <summary>
	/// ヒーローすべて除籍
	/// ヒーロー 味方兵は復帰
	/// </summary>
	public int removeHero(){
		if(m_type == EventType.Start)
		{

			// On Start, every category-0 unit with barrack 0 or 1 is checked by id. A variant id
			// is swapped back to its base unit through SwitchUnitRestart, a base id falls through
			// directly, and any other id is skipped by continue. Each handled unit other than
			// m1000 leaves its division and loses its standby state and equipment; every handled
			// unit gets barrack 2, and m1000 is finally set back to barrack 0.
			var units = _userData.UnitData.player.FindAll(a => a.category == 0);
			foreach(var u in units){
				if(u.barrack == 0 || u.barrack == 1){
					switch(u.id){
						case "m1001":
						case "m1002":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1000"),true);
							break;
						case "m1013":
						case "m1014":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1012"),true);
							break;
						case "m1016":
						case "m1017":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1015"),true);
							break;
						case "m1019":
						case "m1020":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1018"),true);
							break;
						case "m1022":
						case "m1023":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1021"),true);
							break;
						case "m1025":
						case "m1026":
						case "m1027":
						case "m1028":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1024"),true);
							break;
						case "m1011":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1010"),true);
							break;
						case "m1033":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1032"),true);
							break;
						case "m1035":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1034"),true);
							break;
						case "m1039":
						case "m1041":
						case "m1042":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1040"),true);
							break;
						case "m1030":
						case "m1031":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1029"),true);
							break;
						case "m1038":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1037"),true);
							break;
						case "m1046":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1045"),true);
							break;
						case "m1049":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1049"),true);
							break;
						case "m1043":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1043"),true);
							break;
						case "m1051":
							SwitchUnitRestart(u,_userData.UnitData.player.Find(a => a.id == "m1051"),true);
							break;
						case "m1012":
						case "m1015":
						case "m1018":
						case "m1021":
						case "m1024":
						case "m1010":
						case "m1032":
						case "m1034":
						case "m1037":
						case "m1040":
						case "m1029":
						case "m1045":
							break;
						default:
							continue;
                    }
					if(u.id != "m1000")
					{
						_userData.Divisions.RemovePlayerUnit(u);
						u.standby = 0;
						u.RemoveEquipAll();
					}
					u.barrack = 2;
				}
			}
			_userData.UnitData.player.Find(a => a.id == "m1000").barrack = 0;
		}
		return -1;		
	}
	
	/// <summary>
	/// 編成の処理と復帰の処理.
	/// </summary>
	public void SwitchUnitRestart(UnitData ud, UnitData ud2, bool removeFlg){
		// Puts ud2 in the place of ud. When ud belongs to a division, that division swaps the two
		// indices after bounds checks on both indices and on the division; when ud has no
		// division, ud2.SetSwitch(ud) is used instead. SwitchUnitTemp is applied in both cases,
		// and with removeFlg, ud2 gets 2 added to its barrack and is taken out of the divisions.
		if(ud == null || ud2 == null)return;
		if(_userData.UnitData.player[ud.index].division > HDDataSetDef.NONDIVISION){
			if( ud.index > HDDataSetDef.NONINDEX && ud.index < _userData.UnitData.player.Count && ud2.index > HDDataSetDef.NONINDEX && ud2.index < _userData.UnitData.player.Count && _userData.UnitData.player[ud.index].division > HDDataSetDef.NONDIVISION && _userData.UnitData.player[ud.index].division < _userData.Divisions.player.Count){
				_userData.Divisions.player[_userData.UnitData.player[ud.index].division].SwitchUnit(ud.index,ud2.index);
			}
		}else if(_userData.UnitData.player[ud.index].division == HDDataSetDef.NONDIVISION){
			ud2.SetSwitch(ud);
		}
		_userData.Divisions.SwitchUnitTemp(ud.index,ud2.index);
		if(removeFlg){
			ud2.barrack += 2;
			_userData.Divisions.RemovePlayerUnit(ud2);
		}
	}

	/// <summary>
	/// 真ルートに入らされない条件
	/// </summary>
	public int isCantGoTrueEnd()
	{
		if(m_type == EventType.Start)
		{
			// The result is inverted: it returns -1 only when every condition holds and 0 if any
			// one fails. The conditions are law plus chaos at least 50, Flags[83] equal to 4,
			// Flags[51], Flags[50], Flags[59] and Flags[57] equal to 1, and Flags[1] to Flags[5]
			// each at least 5. A non-Start call also returns -1.
			var result = 0;
			if(m_type == EventType.Start)
			{
				result = 50 <= _userData.gameData.law + _userData.gameData.chaos && _userData.Flags[83] == 4 && _userData.Flags[51] == 1 && _userData.Flags[50] == 1 && _userData.Flags[59] == 1 && _userData.Flags[57] == 1 && _userData.Flags[1] >= 5 && _userData.Flags[2] >= 5 && _userData.Flags[3] >= 5 && _userData.Flags[4] >= 5 && _userData.Flags[5] >= 5 ? -1 : 0;
				
			}
			return result;
		}
		return -1;
	}
	/// <summary>
	/// 編成に女神がいないかどうか
	/// </summary>
	/// <returns></returns>
	public int goddesIsNotMember()
	{
		if(m_type == EventType.Start)
		{
			var result = 0;
			// Returns 0 when the unit named in the first option is missing or has a negative
			// barrack, and -1 when it is present with barrack 0 or more; a non-Start call returns
			// -1.
			UnitData ud = _userData.UnitData.player.Find(a => a.id == m_option[0]);
			// nullでなおかつ、待機状態より上の場合(退場していない場合は待機状態以上)
			if(ud != null && 0 <= ud.barrack)
			{
				result = -1;
			}
			else
			{
				return result;
			}
		}
		return -1;
	}

	/// <summary>
	/// ボーナスステージ演出で使った記憶を解除。
	/// </summary>
	public int clearBonusSkill()
	{
		// Runs on every event type and returns -1 when it changed something, 0 otherwise.
		var option1 = m_option[0];
		switch(option1)
		{
			case "0":
				var unitList = _userData.UnitData.player.FindAll(a => a.category == 0);
				var count = 0;
				var flg = false;
				// When the second option is "1", only difficulty 5 continues, and then only units
				// marked for that mode in setSubUnitTitle are handled. In all other cases only
				// units without that mark are handled.
				if(m_option[1] == "1")
				{
					if(_userData.gameData.difficulty != 5){
						return 0;
					}else{
						flg = true;
					}
				}
				foreach(var u in unitList)
				{
					count += setSubUnitTitle(u,flg);
				}
				if(0 < count){
					return -1;
				}
				return 0;
			case "1":
				// Case "1" acts only while Flags[110] is positive and either m1006 or m1011 has a
				// negative barrack. Both units then get barrack 2, and m1006 takes the place of
				// m1005 without being removed.
				if (0 < _userData.Flags[110])
				{
					var hilda = _userData.UnitData.player.Find(a => a.id == "m1006");
					var weeza = _userData.UnitData.player.Find(a => a.id == "m1011");
					if(hilda.barrack < 0 || weeza.barrack < 0)
					{

						hilda.barrack = 2;
						weeza.barrack = 2;
						SwitchUnitRestart(_userData.UnitData.player.Find(a => a.id == "m1005"),hilda,false);
						return -1;
					}
				}
				return 0;
			default:
				return 0;
		}
	}

	#region 

	/// <summary>
	/// 図鑑に入っていないユニットに記憶を着ける
	/// </summary>
	public int setSubUnitTitle(UnitData ud, bool isNightMareProcess){
		// Returns 1 after giving ud its fixed title pair, and 0 otherwise. That covers a negative
		// barrack, a first title slot already filled, an id not in the table, a table entry whose
		// mode flag differs from isNightMareProcess, and a title index missing from titelData.
		if(ud.barrack < 0){
			return 0;
		}
		if(ud.skillTitle[0].id != string.Empty){
			return 0;
		}
		var titleId1 = -1;
		var titleId2 = -1;
		var nightMareFlag = false;

		switch(ud.id){
			case "m1007":
				nightMareFlag = true;
				titleId1 = 604;
				titleId2 = 605;
				break;
			case "m1036":
				titleId1 = 598;
				titleId2 = 599;
				break;
			case "m1043":
				titleId1 = 590;
				titleId2 = 591;
				break;
			case "m1044":
				titleId1 = 560;
				titleId2 = 561;
				break;
			case "m1047":
				titleId1 = 578;
				titleId2 = 579;
				break;
			case "m1051":
				titleId1 = 584;
				titleId2 = 585;
				break;
			case "m1054":
				titleId1 = 592;
				titleId2 = 593;
				break;
			case "m1055":
				titleId1 = 594;
				titleId2 = 595;
				break;
			case "m1056":
				titleId1 = 596;
				titleId2 = 597;
				break;
			case "m1057":
				titleId1 = 600;
				titleId2 = 601;
				break;
			case "m1058":
				titleId1 = 602;
				titleId2 = 603;
				break;
			case "m1059":
				nightMareFlag = true;
				titleId1 = 606;
				titleId2 = 607;
				break;
			case "m1060":
				nightMareFlag = true;
				titleId1 = 608;
				titleId2 = 609;
				break;
			case "m1061":
				nightMareFlag = true;
				titleId1 = 610;
				titleId2 = 611;
				break;
			case "m1062":
				nightMareFlag = true;
				titleId1 = 612;
				titleId2 = 613;
				break;
			case "m1063":
				nightMareFlag = true;
				titleId1 = 614;
				titleId2 = 615;
				break;
			case "m1064":
				nightMareFlag = true;
				titleId1 = 620;
				titleId2 = 621;
				break;
			case "m1065":
				nightMareFlag = true;
				titleId1 = 622;
				titleId2 = 623;
				break;
			case "m1066":
				nightMareFlag = true;
				titleId1 = 624;
				titleId2 = 625;
				break;
			case "m1067":
				nightMareFlag = true;
				titleId1 = 626;
				titleId2 = 627;
				break;
			case "m1068":
				nightMareFlag = true;
				titleId1 = 628;
				titleId2 = 629;
				break;
			case "m1069":
				nightMareFlag = true;
				titleId1 = 630;
				titleId2 = 631;
				break;
			case "m1070":
				nightMareFlag = true;
				titleId1 = 632;
				titleId2 = 633;
				break;
			case "m1071":
				nightMareFlag = true;
				titleId1 = 634;
				titleId2 = 635;
				break;
			case "m1072":
				nightMareFlag = true;
				titleId1 = 636;
				titleId2 = 637;
				break;
			case "m1073":
				nightMareFlag = true;
				titleId1 = 638;
				titleId2 = 639;
				break;
			case "m1074":
				nightMareFlag = true;
				titleId1 = 640;
				titleId2 = 641;
				break;
			case "m1075":
				nightMareFlag = true;
				titleId1 = 642;
				titleId2 = 643;
				break;
			case "m1076":
				nightMareFlag = true;
				titleId1 = 644;
				titleId2 = 645;
				break;
			case "m1077":
				nightMareFlag = true;
				titleId1 = 646;
				titleId2 = 647;
				break;
			case "m1078":
				nightMareFlag = true;
				titleId1 = 648;
				titleId2 = 649;
				break;
			case "m1079":
				nightMareFlag = true;
				titleId1 = 650;
				titleId2 = 651;
				break;
			case "m1080":
				nightMareFlag = true;
				titleId1 = 652;
				titleId2 = 653;
				break;
			case "m1081":
				nightMareFlag = true;
				titleId1 = 654;
				titleId2 = 655;
				break;
			case "m1082":
				nightMareFlag = true;
				titleId1 = 656;
				titleId2 = 657;
				break;
			case "m1083":
				nightMareFlag = true;
				titleId1 = 658;
				titleId2 = 659;
				break;
			case "m1085":
				nightMareFlag = true;
				titleId1 = 660;
				titleId2 = 661;
				break;
			case "m1086":
				nightMareFlag = true;
				titleId1 = 564;
				titleId2 = 565;
				break;
			case "m1090":
				titleId1 = 616;
				titleId2 = 617;
				break;
			default:
				return 0;
		}
		if(isNightMareProcess != nightMareFlag){
			return 0;
		}

		var tds1 = _userData.titelData.Find(a => a.index == titleId1);
		var tds2 = _userData.titelData.Find(a => a.index == titleId2);
		if(tds1 != null && tds2 != null){
			ud.SetSkillTitleSkill(0,tds1.index,tds1);
			ud.SetSkillTitleSkill(1,tds2.index,tds2);
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// クリアボーナスの解除チェック.
	/// </summary>
	public int checkClearBonus(){
		if(m_type == EventType.Start)
		{
			// Difficulty must be at least option 0 and difficulty2 at least option 1, or the
			// result is 0. Example: options "0", "4" with difficulty2 of 4 or more add m1062 and
			// m1086 from the second table, while options "3", "0" add only m1056.
			if(_userData.gameData.difficulty < int.Parse(m_option[0])) return 0;
			if(_userData.gameData.difficulty2 < int.Parse(m_option[1])) return 0;

			var list = new List<string>();
			switch(m_option[0])
			{
				case "1":
					list.Add("m1058");
					break;
				case "2":
					list.Add("m1055");
					break;
				case "3":
					list.Add("m1056");
					break;
				case "4":
					list.Add("m1036");
					break;
				case "5":
					list.Add("m1047");
					break;
				default:
					break;
			}

			switch(m_option[0])
			{
				case "0":
					switch(m_option[1])
					{
						case "1":
							list.Add("m0257");
							break;
						case "2":
							list.Add("m0258");
							break;
						case "3":
							list.Add("m0259");
							break;
						case "4":
							list.Add("m1062");
							list.Add("m1086");
							break;
						case "5":
							list.Add("m1090");
							list.Add("m1063");
							break;
						default:
							break;
					}
					break;
				default:
					break;
			}

			var flg = 0;
			foreach(var unitId in list)
			{
				UnitData unit = _userData.UnitData.player.Find(a => a.id == unitId);
				// Units already at barrack 0 or 1 are left alone. Others go back to barrack 0 at
				// full HP and make the result -1.
				if(unit != null && unit.barrack != 0 && unit.barrack != 1)
				{
					unit.barrack = 0;
					string[] lists = new string[]{
						"m1000",
						"m1001",
						"m1002",
					};
					for(var i = 0; i < lists.Length; i++)
					{
						string nowHero = lists[i];
						UnitData hero = _userData.UnitData.player.Find(a => a.id == nowHero);
						if(hero.barrack == 0 || hero.barrack == 1)
						{
							// Experience follows the first of m1000, m1001 and m1002 with barrack
							// 0 or 1, as 10 * (level - 1)^2, so level 11 gives 1000. If none of
							// them qualifies, exp stays unchanged.
							unit.exp = 10 * (hero.level - 1) * (hero.level - 1);
							break;
						}
					}
					unit.hp.now = unit.hp.max;
					flg = -1;
				}
			}
			return flg;
		}
		return -1;
	}

	/// <summary>
	/// 女神将軍復活したら、召喚状況を変更させる。
	/// </summary>
	public int changeHeroCondition()
	{
		if(m_type == EventType.Start)
		{
			// Returns 0 on every path. When the unit in the first option exists with barrack 0 or
			// more, the first member of its group with barrack 0 or 1 is reset to standby 0 and
			// full HP. If that member is not the option unit itself, the option unit is restored
			// as well and takes its place through SwitchUnitRestart without removal.
			var heroList = getHeroUnitList(m_option[0]);
			var goddes = _userData.UnitData.player.Find(a => a.id == m_option[0]);
			if(goddes == null || goddes.barrack < 0)
			{
				return 0;
			}
			else
			{
				foreach(var unitId in heroList)
				{
					UnitData hero = _userData.UnitData.player.Find(a => a.id == unitId);
					if(hero != null && (hero.barrack == 0 || hero.barrack == 1))
					{
						hero.standby = 0;
						hero.hp.now = hero.hp.max;
						if(hero.id == m_option[0]){
							break;
						}else{
							goddes.standby = 0;
							goddes.hp.now = goddes.hp.max;
							SwitchUnitRestart(hero, goddes, false);
							break;
						}
					}
				}
			}
		}
		return 0;
	}

	/// <summary>
	/// その女神の系統に所属しているキャラクター達を取得する
	/// </summary>
	public List<string> getHeroUnitList(string goddesId)
	{
		// The group is chosen by m_option[0]. An id from any listed group returns all ids of that
		// group in a fixed order; any other id returns an empty list, and changeHeroCondition then
		// changes nothing.
		List<string> result = new List<string>();
		switch(m_option[0])
		{
			case "m1000":
			case "m1001":
			case "m1002":
				result.Add("m1000");
				result.Add("m1001");
				result.Add("m1002");
				break;
			case "m1012":
			case "m1013":
			case "m1014":
				result.Add("m1012");
				result.Add("m1013");
				result.Add("m1014");
				break;
			case "m1015":
			case "m1016":
			case "m1017":
				result.Add("m1015");
				result.Add("m1016");
				result.Add("m1017");
				break;
			case "m1020":
			case "m1018":
			case "m1019":
				result.Add("m1018");
				result.Add("m1019");
				result.Add("m1020");
				break;
			case "m1021":
			case "m1022":
			case "m1023":
				result.Add("m1021");
				result.Add("m1022");
				result.Add("m1023");
				break;
			case "m1024":
			case "m1025":
			case "m1026":
			case "m1027":
			case "m1028":
				result.Add("m1024");
				result.Add("m1025");
				result.Add("m1026");
				result.Add("m1027");
				result.Add("m1028");
				break;
			case "m1010":
			case "m1011":
				result.Add("m1010");
				result.Add("m1011");
				break;
			case "m1040":
			case "m1039":
				result.Add("m1040");
				result.Add("m1039");
				break;
			case "m1030":
			case "m1029":
				result.Add("m1029");
				result.Add("m1030");
				break;
			case "m1032":
			case "m1033":
				result.Add("m1032");
				result.Add("m1033");
				break;
			case "m1037":
			case "m1038":
				result.Add("m1037");
				result.Add("m1038");
				break;
			case "m1045":
			case "m1046":
				result.Add("m1045");
				result.Add("m1046");
				break;
		}
		return result;
	}

	public int setHeroCondition()
	{
        // loadExchangeItem runs first on every event type, and the method stops there unless
        // Flags[160] is set. On Start or Load, Flags[199] picks a block of unit indices. The cut
        // whose window text is "setHeroCondition_" plus that flag value gets a choice for each
        // available unit in the block.
        loadExchangeItem();
		//交換アイテムフラグが設定されていないなら、召喚条件を変更しない
		if(_userData.Flags[160] == 0){
			return -1;
		}
        if(m_type == EventType.Start || m_type == EventType.Load)
        {
            var startUnit = 0;
            var unitCount = 0;
            // Example: Flags[199] = 5 gives indices 724 to 728. A value missing from the table
            // leaves the block empty.
            switch(_userData.Flags[199])
            {
                case 0:
                    startUnit = 700;
                    unitCount = 3;
                    break;
                case 1:
                    startUnit = 712;
                    unitCount = 3;
                    break;
                case 2:
                    startUnit = 715;
                    unitCount = 3;
                    break;
                case 3:
                    startUnit = 718;
                    unitCount = 3;
                    break;
                case 4:
                    startUnit = 721;
                    unitCount = 3;
                    break;
                case 5:
                    startUnit = 724;
                    unitCount = 5;
                    break;
                case 6:
                    startUnit = 732;
                    unitCount = 2;
                    break;
                case 7:
                    startUnit = 734;
                    unitCount = 2;
                    break;
                case 8:
                    startUnit = 737;
                    unitCount = 2;
                    break;
                case 9:
                    startUnit = 739;
                    unitCount = 2;
                    break;
                case 11:
                    startUnit = 710;
                    unitCount = 2;
                    break;
                case 15:
                    startUnit = 705;
                    unitCount = 2;
                    break;
                case 17:
                    startUnit = 745;
                    unitCount = 2;
                    break;
                case 19:
                    startUnit = 729;
                    unitCount = 2;
                    break;
            }
            // Units are kept in player-list order; the loop stops at the end of that list or at
            // the seventh choice.
            var units = _userData.UnitData.player.FindAll(a => startUnit <= a.index && a.index < startUnit + unitCount);
            int available = 0;
			int idx = 0;
            string[] skillList = new string[] { "０", "１", "２", "３", "４", "５", "６", "７" };
            var selectData = m_cuts.cuts.Find(a => a.select.Count > 0 && a.window.text == "setHeroCondition_" + _userData.Flags[199].ToString());
			if(selectData != null){
                foreach(var p in selectData.select)
                {
					if(idx == units.Count){
						break;
					}
					if(idx == 7)
						break;
					// Only units with barrack 0 or more fill a choice. The label and main image
					// slot follow available, while the choice position follows idx, so a skipped
					// unit leaves its own choice untouched.
					if(-1 < units[idx].barrack)
					{
						p.text = skillList[available + 1] + "．" + units[idx].unique;
						if(available < selectData.mainimage.Count){
							selectData.mainimage[available].image = "unit/" + units[idx].image1[0];
						}
                    	p.enable = true;
						available++;
                	}
					idx++;
                }
                // The pre-wait grows by 0.3 for each unit after the first: three units give 0.5 +
                // 2 * 0.3 = 1.1.
                selectData.preWait = (float)(((units.Count - 1) * 0.3) + 0.5);

                // The message depends on whether every unit of the block is available; both
                // versions insert the "char" text for Flags[199].
                if(available < unitCount){
                    selectData.window.text = string.Format(CoreSystem.TextResource.Get("system_node", "txt_setHeroCondition_0", false) ,CoreSystem.TextResource.Get("exvalues", "char" + _userData.Flags[199], false));
				}else{
                    selectData.window.text = string.Format(CoreSystem.TextResource.Get("system_node", "txt_setHeroCondition_1", false) ,CoreSystem.TextResource.Get("exvalues", "char" + _userData.Flags[199], false));
				}

				//選択できるユニットが1人の場合は選択肢を出さない
				if(available == 1)
				{
					// With a single available unit, the choices are removed and its image is
					// centred at y -120, with its first move target at y -20; this needs the cut
					// to have at least one main image.
					selectData.select = new List<avgViewSelectData>();
					selectData.select_enable = false;
					selectData.mainimage[0].transform.position.x = 0f;
					selectData.mainimage[0].transform.position.y = -120f;
					if( 0 < selectData.mainimage[0].moveData.Count ){
						selectData.mainimage[0].moveData[0].transform.position.x = 0f;
						selectData.mainimage[0].moveData[0].transform.position.y = -20f;
					}

				}
			}
        }
		return -1;
	}

	/// <summary>
	/// ゲーム開始時のデバック用
	/// </summary>
	public int actDebug()
	{
		// Debug settings, selected by the first option. Several cases rewrite m_option in place
		// before reusing other handlers, and the cases that touch units scan ids m0000 to m0559
		// and m1000 to m1059.
		if(m_type == EventType.Start)
		{
			switch(m_option[0])
			{
				//リソース
				case "1":
					// Shifting the options moves operator and value to positions 0 and 1, where
					// the resource handlers read them; only the first four resources are set.
					m_option[0] = m_option[1];
					m_option[1] = m_option[2];
					setFoodCalc();
					setManaCalc();
					setMaterialCalc();
					setMoneyCalc();
					break;
                case "1.5":
                    _userData.forceData.resource[0].limit = 10000000;
                    _userData.forceData.resource[1].limit = 10000000;
                    _userData.forceData.resource[2].limit = 10000000;
                    break;
                //ターン数
                case "2":
					// The list becomes "=", then the old second entry if there was one, then
					// "999". setTurnCountCalc reads position 1, so with only the case code given
					// the turn becomes 999; otherwise the second option is used.
					m_option[0] = "=";
					m_option.Add("999");
					setTurnCountCalc();
					break;
				
				//勲章
				case "3":
					// Sets every medal count to 999.
					var cnt = 0;
					foreach(var a in GameDatas.Instance.userData.forceData.medals)
					{
						GameDatas.Instance.userData.forceData.medals[cnt] = 999;
						cnt ++;
					}
					break;
				case "4"://難易度解放
                    // Unlocks one step from the current difficulty in the system flags that
                    // configSlgLevel reads. Difficulty 0 sets Flags[6] when Flags[1], Flags[3] and
                    // Flags[6] are all 0, and difficulty 4 sets Flags[1] when Flags[1] and
                    // Flags[3] are 0. Difficulty 5 sets Flags[7], and also Flags[1] under that
                    // same condition.
                    if (_userData.gameData.difficulty == 0 && _systemData.Flags[1] == 0 && _systemData.Flags[3] == 0 && _systemData.Flags[6] == 0)
                    {
						_systemData.Flags[6] = 1;
					}
                    else if (_userData.gameData.difficulty == 4 && _systemData.Flags[1] == 0 && _systemData.Flags[3] == 0)
                    {
						_systemData.Flags[1] = 1;
					}
                    else if (_userData.gameData.difficulty == 5 && _systemData.Flags[7] == 0)
                    {
						_systemData.Flags[7] = 1;
						if( _systemData.Flags[1] == 0 && _systemData.Flags[3] == 0 )
							_systemData.Flags[1] = 1;
					}
					break;							
				//すべてのキャラクター復帰
				case "6":
					var unitId = string.Empty;
					for(var i = 0; i < 560; i++)
					{
						unitId = "m" + i.ToString("0000");
						var unitD = _userData.UnitData.player.Find(a => a.id == unitId);
						if(unitD != null)
						{
							// A barrack of 2 to 4 drops by 2, so 3 becomes 1; every other value,
							// including negative ones, becomes 0.
							unitD.barrack = 1 < unitD.barrack && unitD.barrack < 5 ? unitD.barrack - 2 : 0;
						}
					}

					for(var i = 1000; i < 1060; i++)
					{
						unitId = "m" + i.ToString("0000");
						var unitD = _userData.UnitData.player.Find(a => a.id == unitId);
						if(unitD != null)
						{
							unitD.barrack = 1 < unitD.barrack && unitD.barrack < 5 ? unitD.barrack - 2 : 0;
						}
					}
					break;
				//すべてのキャラクター初期ランク固定
				case "7":
					unitId = string.Empty;
					for(var i = 0; i < 560; i++)
					{
						unitId = "m" + i.ToString("0000");
						var unitD = _userData.UnitData.player.Find(a => a.id == unitId);
						if(unitD != null && 0 <= unitD.barrack)
						{
							// Keeps the multiple of three and replaces the remainder with the
							// option, so rank 7 with "2" gives 6 + 2 = 8; an option above 2 moves
							// the rank into the next group of three.
							unitD.rank = unitD.rank / 3 * 3 + int.Parse(m_option[1]);
						}
					}

					for(var i = 1000; i < 1060; i++)
					{
						unitId = "m" + i.ToString("0000");
						var unitD = _userData.UnitData.player.Find(a => a.id == unitId);
						if(unitD != null && 0 <= unitD.barrack)
						{
							unitD.rank = unitD.rank / 3 * 3 + int.Parse(m_option[1]);
						}
					}
					break;
				//キャラクターレベル設定
				case "8":
					unitId = string.Empty;
					// Target experience for level L is 10 * (L - 1)^2, so L = 5 gives 160; it is
					// capped at each unit's growth after GetMaxLevel runs.
					var level = 10 * (int.Parse(m_option[1]) - 1) * (int.Parse(m_option[1]) - 1);
					
					for(var i = 0; i < 560; i++)
					{
						unitId = "m" + i.ToString("0000");
						var unitD = _userData.UnitData.player.Find(a => a.id == unitId);
						if(unitD != null && 0 <= unitD.barrack)
						{
							//レベル初期化
							unitD.GetMaxLevel();
							if(unitD.growth < level)
							{
								unitD.exp = unitD.growth;
							}else{
								unitD.exp = level;
							}
							unitD.hp.now = unitD.hp.max;
						}
					}

					for(var i = 1000; i < 1060; i++)
					{
						unitId = "m" + i.ToString("0000");
						var unitD = _userData.UnitData.player.Find(a => a.id == unitId);
						if(unitD != null && 0 <= unitD.barrack)
						{
							unitD.GetMaxLevel();
							if(unitD.growth < level)
							{
								unitD.exp = unitD.growth;
							}else{
								unitD.exp = level;
							}
							unitD.hp.now = unitD.hp.max;
						}
					}
					break;
				case "9"://好感度設定
					// Cases "9" and "10" set loyalty and valor to the given number for every unit
					// with barrack 0 or more.
					var loy = int.Parse(m_option[1]);
					unitId = string.Empty;
					for(var i = 0; i < 560; i++)
					{
						unitId = "m" + i.ToString("0000");
						var unitD = _userData.UnitData.player.Find(a => a.id == unitId);
						if(unitD != null && 0 <= unitD.barrack)
						{
							unitD.loyalty = loy;
						}
					}

					for(var i = 1000; i < 1060; i++)
					{
						unitId = "m" + i.ToString("0000");
						var unitD = _userData.UnitData.player.Find(a => a.id == unitId);
						if(unitD != null && 0 <= unitD.barrack)
						{
							unitD.loyalty = loy;
						}
					}
					break;
				case "10"://武勲設定
					var valor = int.Parse(m_option[1]);
					unitId = string.Empty;
					for(var i = 0; i < 560; i++)
					{
						unitId = "m" + i.ToString("0000");
						var unitD = _userData.UnitData.player.Find(a => a.id == unitId);
						if(unitD != null && 0 <= unitD.barrack)
						{
							unitD.valor = valor;
						}
					}

					for(var i = 1000; i < 1060; i++)
					{
						unitId = "m" + i.ToString("0000");
						var unitD = _userData.UnitData.player.Find(a => a.id == unitId);
						if(unitD != null && 0 <= unitD.barrack)
						{
							unitD.valor = valor;
						}
					}
					break;
				case "11":
					foreach(var a in _userData.itemDatas)
					{
						// Case "11" gives max 999 to each item of equip type 11 whose max is 0 or
						// less; case "12" gives max 1 to such items of other types, except type
						// 13.
						if(a.equipType.id == 11 && a.max <= 0)
						{
							a.max = 999;
						}
					}
					break;
				case "12":
					foreach(var a in _userData.itemDatas)
					{
						if(a.equipType.id != 11 && a.equipType.id != 13 && a.max <= 0)
						{
							a.max = 1;
						}
					}
					break;
				case "13":
					// The value stays at position 1, so setGameClearCount assigns it directly.
					m_option[0] = "=";
					setGameClearCount();
					break;
				case "14":
					var cont = 0;
					while(cont <= 7)
					{
						// System flags 0 to 7 all receive the same number.
						_systemData.Flags[cont] = int.Parse(m_option[1]);
						cont ++;
					}
					break;

				case "15":
					var clearCount = int.Parse(m_option[1]);
					// Cases "15", "16", "19" and "20" store the second option directly in
					// Flags[146], Flags[130], Flags[149] and Flags[153].
					GameDatas.Instance.userData.Flags[146] = clearCount;
					break;

				case "16":
					 _userData.Flags[130] = int.Parse(m_option[1]);
					 break;

				case "17":
					// Flags[139] becomes a cost per difficulty times the given number minus 2, so
					// difficulty 2 with "5" gives 10 * 3 = 30. Difficulty 3 or above uses 15, and
					// a number below 2 gives a negative value.
					var cnt18 = int.Parse(m_option[1]) - 2;
					var cost = 0;
					switch(_userData.gameData.difficulty)
					{
						case 0:
							cost = 0;
							break;
						case 1:
							cost = 5;
							break;
						case 2:
							cost = 10;
							break;
						default:
							cost = 15;
							break;
					}
					_userData.Flags[139] = cost * cnt18;
					break;

				case "18"://デバックレベルを適用
					// Sets the static GameDatas.debugLevel, not the userData.debugLevel that
					// setDebugFlag changes.
					GameDatas.debugLevel = int.Parse(m_option[1]);
					break;

                case "19":
                    {
                        var jiyuu = int.Parse(m_option[1]);
                        _userData.Flags[149] = jiyuu;
                        break;
                    }
                case "20":
                    {
                        var quad_number = int.Parse(m_option[1]);
                        _userData.Flags[153] = quad_number;
                        break;
                    }
                case "23"://scriptEventsの配列数を200以上にする
					// Pads scriptEvents with false entries up to
					// HDDataSetDef.GAMEDATA_SCRIPTEVENTS; a list that is already that long or
					// longer is left as it is.
					var gsize = GameDatas.Instance.userData.gameData.scriptEvents.Count;
					if(gsize < HDDataSetDef.GAMEDATA_SCRIPTEVENTS)
					{
						GameDatas.Instance.userData.gameData.scriptEvents.AddRange(HDDataSetDef.SetInitialize<bool>(HDDataSetDef.GAMEDATA_SCRIPTEVENTS - gsize, false));
					}
				break;
				}
		}
		return -1;
	}

	#endregion

	#region メンバー変数

	#endregion
	#endregion
}
