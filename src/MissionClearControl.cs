/*
 * Builds the mission result screen and applies its rewards. Start calls CreateMissionInfoData,
 * which derives rank strings from MR's values, appends a MissionInfo, adds resources and items to
 * the player's data, and fills the result texts and item rows. Start then sets the background and
 * sets the view's isStart so the open animation can continue. OnOpen and OnClose queue view cues,
 * and closing advances the turn missions before the callback moves to the root node.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using DataSet;


/// <summary>
/// リザルトの管理クラス<br/>
/// </summary>
public class MissionClearControl : ControlBaseT<MissionClearView>
{

	#region SerializeField region

	/// <summary>背景画像</summary>
	[SerializeField, SetComponent("Back")] GameObject _back;

	/// <summary>ミッション名</summary>
	[SerializeField] GameObject _name;

	/// <summary>ミッション難易度</summary>
	[SerializeField] GameObject _difficulty;

	/// <summary>クリアターン数</summary>
	[SerializeField] GameObject _clearTurn;

	/// <summary>撃破数</summary>
	[SerializeField] GameObject _clash;

	/// <summary>占領拠点数</summary>
	[SerializeField] GameObject _occupation;

	/// <summary>勝利数</summary>
	[SerializeField] GameObject _wins;

	/// <summary>敗北数</summary>
	[SerializeField] GameObject _lose;

	/// <summary>ミッション得点</summary>
	[SerializeField] GameObject _score;

	/// <summary>入手倍率</summary>
	[SerializeField] GameObject _rate;

	/// <summary>評価</summary>
	[SerializeField] GameObject _evaluation;

	/// <summary>報酬</summary>
	[SerializeField] List<GameObject> _reward;

	/// <summary>入手アイテムリスト</summary>
	[SerializeField] GameObject _getItem;

	/// <summary>ミッションゴール短縮情報</summary>
	[SerializeField] List<GameObject> _goals;

	/// <summary>アイテム表示用</summary>
	[SerializeField] GameObject _getItemPrefab;

	/// <summary>報酬計算</summary>
	[SerializeField] MissionReward MR;

	/// <summary>
	/// Four tables, each holding 30 item ids as six rows of five. The mission's difficulty picks
	/// the table. The player's difficulty picks the row and the stone index picks the column,
	/// giving index difficulty * 5 + i. The player's difficulty must stay within 0–5 and at most
	/// five stone counts may arrive; otherwise the index runs into the next row or past the end.
	/// </summary>
	private class MaterialSelecter
	{
		public static List<string> First = new List<string>
		{
			"E11-01","E11-02","E11-03","E11-04","E11-05",
			"E11-01","E11-02","E11-03","E11-04","E11-05",
			"E11-02","E11-03","E11-04","E11-05","E11-06",
			"E11-02","E11-03","E11-04","E11-05","E11-06",
			"E11-04","E11-05","E11-06","E11-07","E11-08",
			"E11-04","E11-05","E11-06","E11-07","E11-08",
		};
		public static List<string> Middle = new List<string>
		{
			"E11-01","E11-02","E11-03","E11-04","E11-05",
			"E11-02","E11-03","E11-04","E11-05","E11-06",
			"E11-03","E11-04","E11-05","E11-06","E11-07",
			"E11-03","E11-04","E11-05","E11-06","E11-07",
			"E11-06","E11-06","E11-07","E11-08","E11-09",
			"E11-06","E11-06","E11-07","E11-08","E11-09",
		};
		public static List<string> Final = new List<string>
		{
			"E11-01","E11-02","E11-03","E11-04","E11-05",
			"E11-02","E11-03","E11-04","E11-05","E11-06",
			"E11-04","E11-05","E11-06","E11-07","E11-08",
			"E11-04","E11-05","E11-06","E11-07","E11-08",
			"E11-06","E11-07","E11-08","E11-09","E11-10",
			"E11-06","E11-07","E11-08","E11-09","E11-10",
		};
		public static List<string> Epilogue = new List<string>
		{
			"E11-01","E11-02","E11-03","E11-04","E11-05",
			"E11-02","E11-03","E11-04","E11-05","E11-06",
			"E11-04","E11-05","E11-06","E11-07","E11-08",
			"E11-05","E11-06","E11-07","E11-08","E11-09",
			"E11-06","E11-07","E11-08","E11-09","E11-10",
			"E11-07","E11-08","E11-09","E11-10","E11-11",
		};

	}

	#endregion


	#region private/public var

	/// <summary>
	/// プレイヤーの基本データを参照する
	/// </summary>
	DataSet.GameData gamedata
	{
		get { return GameDatas.Instance.userData.gameData; }
	}

	/// <summary>
	/// 部隊データへアクセスを容易にするプロパティ
	/// </summary>
	ForceData forcedata
	{
		get
		{
			return GameDatas.Instance.userData.forceData;
		}
		set
		{
			GameDatas.Instance.userData.forceData = value;
		}
	}

	/// <summary>入手アイテムリスト</summary>
	List<GameObject> getItems = new List<GameObject>();
	#endregion


	#region MonoBehaviour method
	// Use this for initialization
	void Start()
	{
		// ミッション情報を作る
		CreateMissionInfoData(gamedata.missions, forcedata.killing);

		// 背景画像を作る
		Texture2D tex = BinaryLoad.LoadResources<Texture2D>(GetBackfile());
		// The texture must load, because its width and height are read directly. The sprite covers
		// the whole texture, with its pivot at the bottom-left corner.
		_back.GetComponent<Image>().sprite =
			Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), Vector2.zero);

		// 表示開始
		m_ViewBase.isStart = true;
		// This runs after CreateMissionInfoData, so items gained on this screen already have max
		// above -1. OpenRankItems receives the item's position in this filtered list, whereas the
		// reward loop passes s.rare.
		List<ItemDataSet> itd = GameDatas.Instance.userData.itemDatas.FindAll(a => { return a.equipType.id == 11; });
		for (int i = 0; i < itd.Count; i++)
		{
			if (itd[i].max > -1)
			{
				ItemDrop.OpenRankItems(i);
			}
		}
	}

	// Update is called once per frame
	void Update()
	{

	}
	#endregion

	#region override
	public override void OnOpen()
	{
		// A second open skips the animation; it only unlocks input and ends the modal event.
		if (isShow)
		{
			OnUnlockInput();
			EndModelEvent();
			return;
		}

		isShow = true;

		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("open");
		m_ViewBase.AddCue("wait");
		m_ViewBase.ExecCue(() => { OnUnlockInputFirst(); EndModelEvent(); });

	}

	public override void OnClose()
	{

		// Every call advances the turn missions before the close cues are queued. OnClick and
		// OnRightClick both come here before handing the object back through restorModal.
		isShow = false;

		// ミッションを進める
		gamedata.AddTurnMissions();

		m_ViewBase.ResetCue();
		m_ViewBase.AddCue("close");
		m_ViewBase.AddCue("wait");
		m_ViewBase.ExecCue(() => { RootManagers.RootManager.GoRootNode(); });

	}

	public override void OnKeyUpdate()
	{

	}

	public override void OnRightClick()
	{
		OnClose();
		CoreModalControl.Instance.restorModal(this.gameObject);
	}

	public override void OnClick()
	{
		OnClose();
		CoreModalControl.Instance.restorModal(this.gameObject);
	}

	public override void OnAddModal()
	{
		m_ViewBase.SetInitialize();
		CoreModalControl.Instance.activeModal(this.gameObject);
	}
	#endregion




	/// <summary>
	/// ミッション得点情報を作成
	/// </summary>
	void CreateMissionInfoData(int log, int killed)
	{

		// When no mission is set, the data set is read and the entry at list index 11 is used, so
		// the code below can read missionData.
		if (gamedata.missionData == null)
		{
			List<DataSet.MissionDataSet> missions= BinaryLoad.ReadDataSet<MissionDataSet>();
			gamedata.SetMissionDataSet(missions[11]);
		}

		// ターン評価計算
		string rank = HDDataSetDef.STRMISSIONRANK[MR.EvaluateTurn] + HDDataSetDef.STRMISSIONRANKPLUS[MR.AddKilling] + HDDataSetDef.STRMISSIONRANKPLUS[MR.AddField];
		// 入手倍率得点計算
		Double rate = MR.ScoreRate;
		// rank joins the turn grade with two suffixes and is later compared with "S+", "S++", "F"
		// and "G". rank2 comes from MR.EvaluateScoreRate alone.
		string rank2 = HDDataSetDef.STRMISSIONRANK[MR.EvaluateScoreRate];

		// A win skip forces both grades to "G" and the rate to 0. Downstream, "G" zeroes the
		// resource rewards and adds fixed items, and the flag also skips the stone roll.
		// ResetWinSkip at the end of this method clears the flag.
		if (GameDatas.Instance.userData.gameData.winSkip)
		{
			rank = "G";
			rate = 0.0f;
			rank2 = "G";
		}


		// Each run appends one MissionInfo. log holds the raw gamedata.missions count, while the
		// clear turn shown below is one less.
		MissionInfo info = new MissionInfo();
		info.index = gamedata.missionData.id;
		info.name = gamedata.missionData.name;
		info.difficulty = gamedata.difficulty;
		info.difficulty2 = gamedata.difficulty2;
		info.rank = rank;
		info.rate = (float)rate;
		info.score = rank2;
		info.log = log;
		info.killed = killed;
		forcedata.missions.Add(info);

		// Both tables have six entries, so difficulty and difficulty2 must be 0–5. For example,
		// difficulty 2 shows "Normal", and difficulty2 3 shows stars split over two lines.
		string[] str0 = new string[] { "VeryEasy", "Easy", "Normal", "Hard", "VeryHard", "Nightmare" };
		string[] str1 = new string[] { string.Empty, "★", "★★", "★\n★★", "★★\n★★", "★★\n★★★" };

		_name.GetComponent<Text>().text = info.name;
		_difficulty.transform.Find("value1").GetComponent<Text>().text = str0[info.difficulty];
		_difficulty.transform.Find("value2").GetComponent<Text>().text = str1[info.difficulty2];

		_clearTurn.transform.Find("value").GetComponent<Text>().text = (gamedata.missions - 1).ToString();
		_wins.transform.Find("value").GetComponent<Text>().text = forcedata.resultNow[0].ToString();
		_lose.transform.Find("value").GetComponent<Text>().text = forcedata.resultNow[1].ToString();
		_clash.transform.Find("value").GetComponent<Text>().text = forcedata.killing.ToString();
		// Each count is right-aligned in two characters, so 3 and 10 give " 3 / 10".
		_occupation.transform.Find("value").GetComponent<Text>().text =
			string.Format("{0,2} / {1,2}", forcedata.domestic.mapOverrideCount[0], forcedata.domestic.mapOverrideCount[3]);
		_score.transform.Find("value").GetComponent<Text>().text = forcedata.resultNow[4].ToString();
		_rate.transform.Find("value").GetComponent<Text>().text = rate.ToString();
		_evaluation.transform.Find("value").GetComponent<Text>().text = rank;
		_goals[0].transform.Find("Label").GetComponent<Text>().text
			= string.Format(TextResource.Get("scene_missionclear", "label01", false), gamedata.missionData.goal);
		_goals[1].transform.Find("Label").GetComponent<Text>().text
			= string.Format(TextResource.Get("scene_missionclear", "label02", false), gamedata.missionData.attacks);
		_goals[2].transform.Find("Label").GetComponent<Text>().text
			= TextResource.Get("scene_missionclear", "label03", false);

		// ターン制限
		if (MR.EvaluateTurn > 0)
		{
			// These toggles are only switched off here, never on, so a met goal keeps the state
			// set in the scene.
			_goals[0].GetComponent<Toggle>().isOn = false;
		}

		// 撃破制限
		if (MR.AddKilling == 0)
		{
			_goals[1].GetComponent<Toggle>().isOn = false;
		}

		// エリア制限
		if (MR.AddField == 0)
		{
			_goals[2].GetComponent<Toggle>().isOn = false;
		}

		// 報酬を作り、追加も行う
		List<int> ratematerial = MR.GetRewardMaterial();
		// Four resources are granted and shown. For example, a base reward of 100 plus a rate
		// material of 20 adds 120 to resource[i].now; with rank "G" the value is 0. The reward
		// lists need at least four entries.
		for (int i = 0; i < 4; i++)
		{
			int value = rank == "G" ? 0 : gamedata.missionData.reward.resource[i] + ratematerial[i];
			forcedata.resource[i].now += value;
			_reward[i].transform.Find("value").GetComponent<Text>().text = value.ToString();
		}

		// スペシャル報酬
		string[] specials = gamedata.missionData.reward.special[gamedata.difficulty].Split(';');
		Dictionary<string, int> str_special = new Dictionary<string, int>();

		// Specials are stored as id;count pairs per difficulty, such as "idA;2;idB;1", and are
		// granted only for "S+" or "S++". The loop stops at the first empty element, so a trailing
		// ';' ends it cleanly. Dictionary.Add throws if a name is already present, and that
		// includes the fixed grants below.
		if (rank == "S+" || rank == "S++")
		{
			for (int i = 0; i < specials.Length && string.IsNullOrEmpty(specials[i]) == false; i += 2)
			{
				str_special.Add(GetItemName(specials[i]), int.Parse(specials[i + 1]));
			}
		}

		if (info.difficulty < 3 && rank == "G")
		{
			str_special.Add(GetItemName("E07-02"), 1);
		}

		if (rank == "G")
		{
			str_special.Add(GetItemName("E11-18"), 1);
		}

		// バトライン以下かつB評価でアミュレット(慈愛のお守り)
		if (info.difficulty < 3 && rank == "F")
		{
			str_special.Add(GetItemName("E12-05"), 1);
		}

		// VH以下でマンナ末を確定ドロップ
		if (info.difficulty == 1 || info.difficulty == 2 || info.difficulty == 3)
		{
			str_special.Add(GetItemName("E12-03"), 2);
		}

		// ミッションをクリアして得た宝石の数
		List<int> rs = new List<int>();
		// On a win skip rs stays empty, so the merge loop below adds no stones.
		if (!GameDatas.Instance.userData.gameData.winSkip)
		{
			rs = MR.GetStone();
		}

		// 得た宝石の数をショップに並べてるものに加える
		// ただし宝石id順にしとかないとダメ
		List<string> mS;
		switch (this.gamedata.missionData.difficulty)
		{
			case 1:
				mS = MaterialSelecter.First;
				break;
			case 2:
				mS = MaterialSelecter.Middle;
				break;
			case 3:
				mS = MaterialSelecter.Final;
				break;
			case 4:
				mS = MaterialSelecter.Epilogue;
				break;
			default:
				mS = MaterialSelecter.First;
				break;
		}

		for (int i = 0; i < rs.Count; i++)
		{
			// Example: player difficulty 1 and stone index 2 read mS[7]. Counts of zero or less
			// are ignored. A positive count is added to an existing entry of the same name or
			// creates a new one.
			string itemname = GetItemName(mS[gamedata.difficulty * 5 + i]);
			if (str_special.Count > 0 && str_special.ContainsKey(itemname))
			{
				if (rs[i] > 0)
					str_special[itemname] += rs[i];
			}
			else
			{
				if (rs[i] > 0)
					str_special.Add(itemname, rs[i]);
			}
		}

		// Rows are rebuilt in the dictionary's enumeration order. The first empty name ends the
		// whole loop. Names with no matching item, such as ids returned unchanged by GetItemName,
		// are skipped.
		getItems.Clear();
		foreach (var item in str_special)
		{
			if (item.Key == string.Empty) break;
			ItemDataSet s = GameDatas.Instance.userData.itemDatas.Find(a => { return a.name == item.Key; });
			if (s != null)
			{
				int itemtype = s.equipType.id;
				GameObject o = Instantiate(_getItemPrefab);
				o.transform.SetParent(_getItem.transform);
				o.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
				// Rows stack downward 35 units apart from y = 160, so the third row (index 2) sits
				// at y = 90.
				o.GetComponent<RectTransform>().localPosition = new Vector3(-120, 160 + getItems.Count * -35, 0);
				// The icon is chosen by the equip type padded to two digits; for example, type 7
				// loads "ui_icon_item07". A count of 1 shows no multiplier, while a count of 3
				// shows "x3".
				o.GetComponent<Image>().sprite = Resources.Load<Sprite>("ui_icon_item" + itemtype.ToString("00"));
				o.transform.Find("Name").GetComponent<Text>().text = item.Key;
				o.transform.Find("valueText").GetComponent<Text>().text = item.Value == 1 ? string.Empty : "x" + item.Value;
				o.SetActive(true);
				getItems.Add(o);

				// 図鑑を開く
				if (s.max == -1)
				{
					// max of -1 marks an item not yet found. On the first find the count is set to
					// item.Value, and the rank is opened.
					s.max = item.Value;
					ItemDrop.OpenRankItems(s.rare);
				}
				else
				{
					s.max += item.Value;
				}
			}
		}

		// Cleared last, after every check in this method that reads winSkip.
		GameDatas.Instance.userData.gameData.ResetWinSkip();

	}

	/// <summary>
	/// アイテム名を返す
	/// </summary>
	string GetItemName(string id)
	{
		// Linear search by id. When no item matches, the id itself is returned, so callers still
		// get a key.
		ItemDataSet s = GameDatas.Instance.userData.itemDatas.Find(a => { return a.id == id; });
		if (s != null)
		{
			return s.name;
		}
		return id;
	}

	string GetBackfile()
	{

		// Mission ids map to background names, and several ids share one name. Ids not listed,
		// such as 16 or 21, fall back to bg0.
		string filePath = "uiChapterCall_bg0";

		switch (gamedata.missionData.id)
		{
			case 11:
			case 12:
				filePath = "uiChapterCall_bg1";
				break;
			case 13:
			case 14:
			case 15:
				filePath = "uiChapterCall_bg2";
				break;
			case 17:
				filePath = "uiChapterCall_bg11";
				break;
			case 18:
			case 19:
			case 20:
				filePath = "uiChapterCall_bg3";
				break;
			case 22:
				filePath = "uiChapterCall_bg12";
				break;
			case 23:
				filePath = "uiChapterCall_bg15";
				break;
			case 24:
			case 25:
			case 26:
				filePath = "uiChapterCall_bg4";
				break;
			case 28:
				filePath = "uiChapterCall_bg13";
				break;
			case 29:
			case 30:
			case 31:
				filePath = "uiChapterCall_bg5";
				break;
			case 33:
				filePath = "uiChapterCall_bg14";
				break;
			case 34:
			case 35:
			case 36:
				filePath = "uiChapterCall_bg6";
				break;
			case 37:
			case 38:
			case 39:
				filePath = "uiChapterCall_bg7";
				break;
			case 40:
			case 41:
			case 42:
				filePath = "uiChapterCall_bg8";
				break;
			case 43:
				filePath = "uiChapterCall_bg9";
				break;
			case 501:
				filePath = "cg_ye_31_b";
				break;
			case 503:
				filePath = "cg_ye_27_g";
				break;
			case 201:
			case 202:
			case 203:
			case 204:
			case 205:
			case 206:
			case 207:
			case 208:
			case 209:
			case 210:
				filePath = "ChapterCall_bg16";
				break;
			default:
				filePath = "uiChapterCall_bg0";
				break;
		}

		// The suffix from TextResource.GetTokenWoJP is appended to every name before it is loaded.
		return filePath + TextResource.GetTokenWoJP();

	}
}
