/*
 * Shows a detail panel for one of the twelve units in the current battle. Start loads the passive
 * skill table, hides the panel, and waits for the battle view's makeEnd flag before filling units
 * with six player slots and then six enemy slots. ShowPanel(u) calls Init, which clears every
 * widget and then fills the image, stats, equipment, tribe, texts and ailment icons from units[u].
 * Init also builds three parallel skill columns through ViewSkillList. HidePanel stops the ailment
 * coroutines Init started and moves the panel away; Update calls it through OnClose whenever the
 * panel is shown while the battle calculator's unLockFlag is false.
 */
namespace BattleSystem
{
	using System.Collections.Generic;
	using System.Text;

	using UnityEngine;
	using UnityEngine.UI;

	using CoreSystem;
	using DataSet;

	public class UnitViewerControl : MonoBehaviour
	{
		#region DataSet
		/// <summary>
		/// m_ViewBase's makeEnd flag gates CreateUnitList; bc supplies the H101 values used to grey
		/// skills and the unLockFlag polled by Update.
		/// </summary>
		[SerializeField]
		BattleView		m_ViewBase = null;		// バトルビューベースクラス
		[SerializeField]
		BattleCalc		bc		= null;

		/// <summary>
		/// Filled with exactly twelve entries: slots 0-5 come from the player division and 6-11
		/// from the enemy one. Empty slots hold a fresh UnitData, so a slot number is always its
		/// index.
		/// </summary>
		public List<UnitData>	units;

		// =====================================================================
		// UIテーブル
		// =====================================================================
		public GameObject		panel;			// メインパネル
		public GameObject		status;
		public GameObject		skills;
		public GameObject		clause;
		public GameObject		battleStart;

		public RectTransform	imageRect;		// ユニットの画像ベースのサイズ
		public Image			image;			// ユニットの画像用
		public List<GameObject>	divines;		// 神威アイコン
		public Text				title;			// 称号のテキスト
		public Image			job;			// 職種アイコン
		public Text				unique;			// ユニット名のテキスト
		public GameObject		leader;			// リーダーフラグ用
		public Text				division;		// 所属部隊名のテキスト
		public Text				parameter;		// ステータスのテキスト
		public List<GameObject>	abnormals;		// 状態異常アイコン群
		/// <summary>
		/// Handles of the ailment animations started by Init, kept so HidePanel can stop them.
		/// </summary>
		public List<Coroutine>	abnormalCoroutine;

		public Text				skillName;		// スキル名表示用テキスト
		public Text				skillValue;		// スキル値表示用テキスト
		public Text				skillText;		// スキル効果表示用テキスト
		public Text				level;			// レベル
		public GameObject		hp;				// HP
		public List<GameObject>	items;			// アイテムアイコン群
		public Text				rank;			// 階級
		public Text				exp;			// 経験値
		public Text				tribe;			// 種族
		public Text				tribeText;		// 種族のテキスト
		public List<Image>		tribeIcons;		// 種族アイコン
		public Text				special;		// 突然種族
		public Text				specialText;	// 突然種族のテキスト
		public List<Image>		specialIcons;	// 突然種族アイコン
		public Text				script;			// キャラ説明
		public Text				comment;		// キャラ説明
		public Text				cost;			// コスト
		public Text				loyalty;		// 士気・武勲
		public Text				categorize;		// カテゴリ

		/// <summary>
		/// Set by ShowPanel and cleared by HidePanel; Update auto-closes only while it is true.
		/// </summary>
		public bool		isShow;
		public Material	grayscale;
		/// <summary>
		/// Indexed by the integer value of HDDataSetDef.ENUMTRIBE in the us text mode.
		/// </summary>
		public List<Sprite>	tribeIconsList;	// 種族アイコン

		Material				normal;
		/// <summary>
		/// sk, sv and st are rebuilt by each Init and hold the skill name, value and effect
		/// columns, one line per skill in the same order.
		/// </summary>
		StringBuilder			sk;
		StringBuilder			sv;
		StringBuilder			st;
		List<PassiveDataSet>	passive	= new List<PassiveDataSet>();
		#endregion

		// =====================================================================
		// MonoBehaviour
		// =====================================================================
		#region 
		void Start()
		{
			units				= new List<UnitData>();
			abnormalCoroutine	= new List<Coroutine>();
			// Must be loaded before any Init, since ViewSkillList looks up every skill id in this
			// list.
			passive	= BinaryLoad.ReadDataSet<PassiveDataSet>();

			// Runs while abnormalCoroutine is still empty, so it only hides the icons and moves
			// the panel away.
			HidePanel();
			StartCoroutine( SetUnitList() );
		}

		System.Collections.IEnumerator SetUnitList()
		{
			while( !m_ViewBase.makeEnd ) yield return null;
			CreateUnitList();
		}

		void SetFlip(int u)
		{
			// Enemy slots (u above 5) are mirrored with a negative x scale. The pivot is the
			// sprite's pixel pivot divided by 512, plus 0.1 for enemies; for example, a pivot x of
			// 256 gives 0.5 for a player and 0.6 for an enemy.
			Vector2	del	= image.GetComponent<RectTransform>().pivot;

			if( u > 5 )
			{
				imageRect.localScale = new Vector3(-1,1,1);
				image.GetComponent<RectTransform>().anchoredPosition = new Vector2(-50, 105);
				del.x = image.GetComponent<Image>().sprite.pivot.x / 512f + 0.1f;
			}
			else
			{
				imageRect.localScale = new Vector3(1,1,1);
				image.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 105);
				del.x = image.GetComponent<Image>().sprite.pivot.x / 512f;
			}
			image.GetComponent<RectTransform>().pivot = del;
		}

		/// <summary>
		/// Needs at least eight values: sta[0..3] are the current attack, defense, speed and
		/// intelligence, and sta[4..7] are their base values. Each line shows the current value and
		/// its difference from the base.
		/// </summary>
		string SetParams(params int[] sta)
		{
			string	pow		= TextResource.Get("scene_battle", "攻撃");
			string	def		= TextResource.Get("scene_battle", "防御");
			string	spd		= TextResource.Get("scene_battle", "速度");
			string	wis		= TextResource.Get("scene_battle", "知力");

			// The custom format puts a sign on nonzero differences and a leading space on zero.
			// For example, sta[0]=120 and sta[4]=100 give the attack line [120 (+20)].
			return "<color=red>"    + pow + "[" + string.Format("{0,3} ({1,3})]</color>\n", sta[0], (sta[0]-sta[4]).ToString("+###;-###; ##0"))
				+  "<color=orange>" + def + "[" + string.Format("{0,3} ({1,3})]</color>\n", sta[1], (sta[1]-sta[5]).ToString("+###;-###; ##0"))
				+  "<color=lime>"   + spd + "[" + string.Format("{0,3} ({1,3})]</color>\n", sta[2], (sta[2]-sta[6]).ToString("+###;-###; ##0"))
				+  "<color=cyan>"   + wis + "[" + string.Format("{0,3} ({1,3})]</color>\n", sta[3], (sta[3]-sta[7]).ToString("+###;-###; ##0"));
		}

		void CreateUnitList()
		{
			// battling[0] indexes the player division list and battling[1] the enemy one.
			DivisionData	div	= GameDatas.Instance.userData.Divisions.player[GameDatas.Instance.userData.gameData.battling[0]];
			for( int i = 0; i < 6; i++ )
			{
				// CheckUnit returns false for an empty slot; the placeholder keeps the enemy side
				// starting at index 6.
				if( !div.CheckUnit(i) )
				{
					units.Add(new UnitData());
				}
				else
				{
					units.Add(div.unit[i]);
				}
			}

			div				= GameDatas.Instance.userData.Divisions.enemy[GameDatas.Instance.userData.gameData.battling[1]];
			for( int i = 0; i < 6; i++ )
			{
				if( !div.CheckUnit(i) )
				{
					units.Add(new UnitData());
				}
				else
				{
					units.Add(div.unit[i]);
				}
			}
		}

		void Clear()
		{
			image.sprite		= null;
			foreach( var d in divines )
			{
				d.GetComponent<Image>().sprite	= null;
				d.SetActive(false);
			}
			title.text			= string.Empty;
			job.sprite			= null;
			unique.text			= string.Empty;
			leader.SetActive(false);
			division.text		= string.Empty;
			// A zeroed array of eight gives a stat block with every value and difference at zero.
			parameter.text		= SetParams(new int[8]);
			foreach( var a in abnormals )
			{
				// Only stops the animations; HidePanel deactivates the icons.
				a.GetComponent<SpriteAnims>().Stop();
			}

			skillName.text		= string.Empty;
			level.text			= "Lv.0";
			hp.transform.Find("gauge").GetComponent<Image>().fillAmount	= 0;
			hp.transform.Find("text").GetComponent<Text>().text			= string.Format("HP:{0,5}", 0);
			foreach( var i in items )
			{
				i.GetComponent<Image>().sprite		= null;
				i.transform.Find("text").GetComponent<Text>().text			= string.Empty;
				i.SetActive(false);
			}
			rank.text			= "E";
			exp.text			= string.Format("Ex:{0,8}", 0);

			script.text			= string.Empty;
			comment.text		= string.Empty;

			cost.text			= string.Empty;
			loyalty.text		= string.Empty;
			categorize.text		= string.Empty;
		}

		/// <summary>
		/// Precondition: u is 0-11 and units is filled. Clear runs first, so anything not set for
		/// this unit, such as unused divine or item slots, stays blank.
		/// </summary>
		public void Init( int u )
		{
			Clear();
			UnitData		un		= units[u];
			// Slots 0-5 search the player divisions and 6-11 the enemy ones, matching on the
			// unit's division index rather than on list position.
			DivisionData	div		= u <= 5 ? GameDatas.Instance.userData.Divisions.player.Find(a => a.index==un.division) :
											   GameDatas.Instance.userData.Divisions.enemy. Find(a => a.index==un.division);

			image.sprite		=  BinaryLoad.LoadSprite("unit/" + un.unitDatas.image1[0], 0.5f, 0.5f);
			ChangeScale(un.unitDatas.id);
			// DEATH swaps in the grayscale material; null restores the Image's default material.
			image.material		= un.DEATH ? grayscale : null;
			SetFlip(u);

			unique.text			= un.unique;
			job.sprite			= Resources.Load<Sprite>(TextResource.mode + "/battles/job0" + un.job);
			// Divine entries of -1 leave their icon hidden; un.divine must not hold more entries
			// than divines.
			for( int i = 0; i < un.divine.Count; i++ )
			{
				if( un.divine[i] != -1)
				{
					divines[i].GetComponent<Image>().sprite	= Resources.Load<Sprite>(TextResource.mode + "/battles/divine0" + un.divine[i]);
					divines[i].SetActive(true);
				}
			}

			parameter.text		= SetParams(un.status.pow,		un.status.def,		un.status.spd,		un.status.wis,
											 un.battle.baseStatus[0], un.battle.baseStatus[1],
											 un.battle.baseStatus[2], un.battle.baseStatus[3]);
			division.text		= div.unique;
			// The leader index is a slot within the division, so enemy slots are shifted down by
			// six; for example, u=8 is compared with slot 2.
			if( div.leader == (u <= 5 ? u : u-6) ) leader.SetActive(true);

			level.text			= "Lv." + un.level;
			exp.text			= string.Format("Ex:{0,8}", un.exp);
			hp.transform.Find("gauge").GetComponent<Image>().fillAmount	= un.hp.Per;
			hp.transform.Find("text").GetComponent<Text>().text			= string.Format("HP:{0,5}", un.hp.now);
			string	name;
			// Equipment with equipID -1 is skipped. The shown name is the item table's name when
			// an item with the same id exists, and the icon uses a two-digit equipID, so 3 becomes
			// ui_icon_item03.
			for(int i = 0; i < un.equip.Count; i++ )
			{
				if( un.equip[i].equipID != -1)
				{
					name			= un.equip[i].name;
					ItemDataSet	data= GameDatas.Instance.userData.itemDatas.Find(a => a.id==un.equip[i].id);
					if( data != null ) name	= data.name;
					items[i].GetComponent<Image>().sprite		= Resources.Load<Sprite>(TextResource.mode + "/battles/ui_icon_item" + un.equip[i].equipID.ToString("00"));
					items[i].transform.Find("text").GetComponent<Text>().text			= name;
					items[i].SetActive(true);
				}
			}

			cost.text			= $"cost：{un.cost}";
			string	sMorale		= TextResource.Get("scene_battle", "士気");
			string	sValor		= TextResource.Get("scene_battle", "武勲");
			// Loyalty of 250 or more is shown in white, anything lower in red.
			loyalty.text		= sMorale+":" +
								  $"<color={(un.loyalty >= 250 ? "white" : "red")}>{un.loyalty}</color>" +
								  $"　{sValor}:{un.valor}";
			// ランク
			rank.text			= SetRank(un.rank);
			// 種族アイコン
			for(int i = 0; i < tribeIcons.Count; i++ )
			{
				// All tribe and special icons and texts are reset first. Only the slots for this
				// unit's letters are filled below, and any other text mode leaves them empty.
				tribeIcons[i].enabled		= false;
			}
			for(int i = 0; i < specialIcons.Count; i++ )
			{
				specialIcons[i].enabled		= false;
			}
			tribeText.text		= string.Empty;
			specialText.text	= string.Empty;
			switch(TextResource.mode)
			{
			case "us" :
				// Each character of the tribe string must be a member name of ENUMTRIBE, or
				// Enum.Parse throws. Its integer value picks the sprite, and the string must be no
				// longer than tribeIcons.
				for(int i = 0; i < un.tribe.Length; i++ )
				{
					tribeIcons[i].enabled		= true;
					tribeIcons[i].sprite		= tribeIconsList[(int)System.Enum.Parse(typeof(HDDataSetDef.ENUMTRIBE), un.tribe.Substring(i, 1))];
				}
				// The same rule holds for special and specialIcons.
				for(int i = 0; i < un.special.Length; i++ )
				{
					specialIcons[i].enabled		= true;
					specialIcons[i].sprite		= tribeIconsList[(int)System.Enum.Parse(typeof(HDDataSetDef.ENUMTRIBE), un.special.Substring(i, 1))];
				}
				break;
			case "jp" :
			case "cn" :
				// In jp and cn, each character is looked up as a text key and the labels are
				// appended after a leading colon.
				tribeText.text		= "：";
				specialText.text	= "：";
				for(int i = 0; i < un.tribe.Length; i++ )
				{
					tribeText.text		+= TextResource.Get("scene_battle", un.tribe.Substring(i, 1));
				}
				for(int i = 0; i < un.special.Length; i++ )
				{
					specialText.text	+= TextResource.Get("scene_battle", un.special.Substring(i, 1));
				}
				break;
			}

			// un.title must hold at least two entries.
			title.text			= un.title[0].name + " " + un.title[1].name;
			// Semicolons and full-width spaces are stripped from both description texts.
			script.text			= GetScriptText(un);
			script.text			= script.text.Replace(";", string.Empty);
			script.text			= script.text.Replace("　", string.Empty);
			comment.text		= un.comment.Replace(";", string.Empty);
			comment.text		= comment.text.Replace("　", string.Empty);
			// カテゴライズ
			string	text		= TextResource.Get("scene_battle", un.unitDatas.type);
			categorize.text		= text + " : " + un.unitDatas.name;

			// GetAilment flags are 1 when active. Entries 1-10 map onto abnormals 0-9 in a
			// different order; for example, flag 4 drives icon 0 and flag 1 drives icon 3.
			List<int>	abnormal	= un.skills.skills.GetAilment();
			int		power		= 0;
			// The poison icon's value is the summed power of every H103 skill on the unit.
			foreach( var h in un.skills.skills.GetSkillId("H103") )
			{
				power			+= h.power;
			}

			if( abnormal[4] == 1 ) abnormalCoroutine.Add(StartCoroutine(abnormals[0].GetComponent<SpriteAnims>().Play(TextResource.Get("scene_battle", "魅"), un.battle.CalcH106)));	// 魅了
			if( abnormal[3] == 1 ) abnormalCoroutine.Add(StartCoroutine(abnormals[1].GetComponent<SpriteAnims>().Play(TextResource.Get("scene_battle", "呪"), 0      )));	// 呪い
			if( abnormal[2] == 1 ) abnormalCoroutine.Add(StartCoroutine(abnormals[2].GetComponent<SpriteAnims>().Play(TextResource.Get("scene_battle", "痺"), un.battle.CalcH104)));	// 麻痺
			if( abnormal[1] == 1 ) abnormalCoroutine.Add(StartCoroutine(abnormals[3].GetComponent<SpriteAnims>().Play(TextResource.Get("scene_battle", "毒"), power      )));	// 毒
			if( abnormal[6] == 1 ) abnormalCoroutine.Add(StartCoroutine(abnormals[4].GetComponent<SpriteAnims>().Play(TextResource.Get("scene_battle", "解"), 0      )));	// 解呪不可
			if( abnormal[5] == 1 ) abnormalCoroutine.Add(StartCoroutine(abnormals[5].GetComponent<SpriteAnims>().Play(TextResource.Get("scene_battle", "封"), 0      )));	// スキル封印
			if( abnormal[7] == 1 ) abnormalCoroutine.Add(StartCoroutine(abnormals[6].GetComponent<SpriteAnims>().Play(TextResource.Get("scene_battle", "攻"), un.battle.CalcH109)));	// 攻撃弱化
			if( abnormal[8] == 1 ) abnormalCoroutine.Add(StartCoroutine(abnormals[7].GetComponent<SpriteAnims>().Play(TextResource.Get("scene_battle", "防"), un.battle.CalcH110)));	// 防御弱化
			if( abnormal[9] == 1 ) abnormalCoroutine.Add(StartCoroutine(abnormals[8].GetComponent<SpriteAnims>().Play(TextResource.Get("scene_battle", "速"), un.battle.CalcH111)));	// 速度弱化
			if( abnormal[10]== 1 ) abnormalCoroutine.Add(StartCoroutine(abnormals[9].GetComponent<SpriteAnims>().Play(TextResource.Get("scene_battle", "知"), un.battle.CalcH112)));	// 知力弱化

			sk				= new StringBuilder();
			sv				= new StringBuilder();
			st				= new StringBuilder();
			int	count		= 0;
			// Base skills pass the side (0 for player, 1 for enemy) to the H101 check; the other
			// lists pass -2.
			int	my			= u > 5 ? 1 : 0;
			// count threads through every call, so only the very first line lacks a newline.
			count			= ViewSkillList(my, count, un.unitDatas.skillBase,		 "#fffacd", un);
			count			= ViewSkillList(-2, count, un.skillTitle,	 "magenta", un);
			count			= ViewSkillList(-2, count, un.skillEquip,	 "cyan",    un);
			// Leader skills are listed only when the leader icon was switched on above.
			if( leader.activeSelf )
			{
				count		= ViewSkillList(-2, count, un.unitDatas.leader, "red",     un);
			}

			skillText.text	= st.ToString();
			skillName.text	= sk.ToString();
			skillValue.text	= sv.ToString();
		}

		/// <summary>
		/// Each entry is inserted at the front of sk, sv and st, so the last skill added ends up on
		/// top; adding A then B gives B, newline, A. Returns c increased by one for each non-empty
		/// id.
		/// </summary>
		int	ViewSkillList(int d, int c, List<SkillData> skill, string color, UnitData u)
		{
			string	org		= color;
			for( int j = 0; j < skill.Count; j++)
			{
				// Empty ids add no line and do not advance c.
				if( skill[j].id == string.Empty) continue;

				List<SkillConfig.SkillBase>	skills	= u.skills.skills.GetSkillId(skill[j].id);
				// Grey (#808080) is used when the unit is dead, when the unit's skill set has no
				// entry for this id, or when j is below GetPowerH101 and d equals GetTargetH101.
				// For example, with a power of 2 and a target of 1, an enemy's first two base
				// skills turn grey.
				color		= !(j < bc.GetPowerH101() &&
								d == bc.GetTargetH101()) && !u.DEATH && skills.Count != 0 ? org : "#808080";
				// List.Find returns null for an id missing from passive, so every non-empty id
				// must exist there.
				string	name		= passive.Find(a => a.id == skill[j].id).name;
				string	comment		= passive.Find(a => a.id == skill[j].id).comment;
				string	enter		= c != 0 ? "\n" : string.Empty;
				// A power of 0 shows [---]; otherwise the power is right-aligned in three
				// characters, and names are left-aligned in five.
				if( skill[j].power == 0 )
				{
					sk.Insert(0, $"<color={color}>{name,-5}</color>{enter}");
					sv.Insert(0, $"<color={color}>[---]</color>{enter}");
				}
				else
				{
					sk.Insert(0, $"<color={color}>{name,-5}</color>{enter}");
					sv.Insert(0, $"<color={color}>[{skill[j].power,3}]</color>{enter}");
				}
				if( skills.Count > 0 )
				{
					// A skill with no entry still adds a blank line, so st stays aligned with sk
					// and sv.
					st.Insert(0, color != "#808080" ? comment+enter : "<color=#808080>" + comment + "</color>"+enter);
				}
				else
				{
					st.Insert(0, string.Empty+enter);
				}
				c++;
			}
			return c;
		}

		/// <summary>
		/// Loyalty is split into five tiers: above 750, above 550, above 350, above 150, and the
		/// rest; 600 gives tier 3. The tier and 5 go to TextResource.iMode, whose result indexes
		/// un.script.
		/// </summary>
		string	GetScriptText(UnitData un)
		{
			if( un.loyalty > 750 )
			{
				return un.script[TextResource.iMode(4,5)];
			}
			else if( un.loyalty > 550 )
			{
				return un.script[TextResource.iMode(3,5)];
			}
			else if( un.loyalty > 350 )
			{
				return un.script[TextResource.iMode(2,5)];
			}
			else if( un.loyalty > 150 )
			{
				return un.script[TextResource.iMode(1,5)];
			}
			else
			{
				return un.script[TextResource.iMode(0,5)];
			}
		}

		string	SetRank(int r)
		{
			// Ranks 0-17 step through E, D, C, B, A and S with none, one or two pluses; 10 gives
			// B+. Any other value, negatives included, gives R.
			switch(r)
			{
			case 0:		return "E";
			case 1:		return "E+";
			case 2:		return "E++";
			case 3:		return "D";
			case 4:		return "D+";
			case 5:		return "D++";
			case 6:		return "C";
			case 7:		return "C+";
			case 8:		return "C++";
			case 9:		return "B";
			case 10:	return "B+";
			case 11:	return "B++";
			case 12:	return "A";
			case 13:	return "A+";
			case 14:	return "A++";
			case 15:	return "S";
			case 16:	return "S+";
			case 17:	return "S++";
			default:	return "R";
			}
		}

		/// <summary>
		/// Listed ids get a 384 by 384 image placed at y 50; every other id gets 512 by 512 at y
		/// 105.
		/// </summary>
		void	ChangeScale(string id)
		{
			bool	scale	= false;
			switch(id)
			{
			case "m0043" :
			case "m0282" :
			case "m0288" :
			case "m0291" :
			case "m0303" :
			case "m0309" :
			case "m0489" :
			case "m0008" :
			case "m0162" :
			case "m0340" :
			case "m0345" :
			case "m0382" :
			case "m0504" :
			case "m1034" :
			case "m0157" :
			case "m0310" :
			case "m0081" :
			case "m0082" :
			case "m0220" :
			case "m0292" :
			case "m0293" :
			case "m0304" :
			case "m0512" :
			case "m0158" :
			case "m0179" :
			case "m0181" :
			case "m0380" :
			case "m0383" :
			case "m0384" :
			case "m0388" :
			case "m0389" :
			case "m0486" :
			case "m0498" :
			case "m0515" :
			case "m0546" :
			case "m0553" :
			case "m0521" :
			case "m1019" :
			case "m0054" :
			case "m0128" :
			case "m0259" :
			case "m0264" :
			case "m0271" :
			case "m0287" :
			case "m0305" :
			case "m0297" :
			case "m0298" :
			case "m0301" :
			case "m0308" :
			case "m0354" :
			case "m0506" :
			case "m0532" :
			case "m0536" :
			case "m0548" :
			case "m0618" :
			case "m1058" :
			case "m1059" :
				scale		= true;
				break;
			}
			// 大きくする
			if( scale )
			{
				image.GetComponent<RectTransform>().sizeDelta		= new Vector2(384, 384);
				image.GetComponent<RectTransform>().anchoredPosition= new Vector2(0, 50);
			}
			else
			{
				image.GetComponent<RectTransform>().sizeDelta		= new Vector2(512, 512);
				image.GetComponent<RectTransform>().anchoredPosition= new Vector2(0, 105);
			}
		}

		public void	ShowPanel(int u)
		{
			isShow	= true;
			Init(u);
			// The panel is never deactivated; showing and hiding only move it between y 0 and y
			// 730.
			panel.GetComponent<RectTransform>().anchoredPosition 	= Vector2.zero;
		}
		public void	HidePanel()
		{
			// Stops every coroutine Init has recorded.
			foreach( var c in abnormalCoroutine)
			{
				StopCoroutine(c);
			}
			foreach( var a in abnormals)
			{
				a.SetActive(false);
			}
			panel.GetComponent<RectTransform>().anchoredPosition 	= new Vector2(0, 730);
			isShow	= false;
		}

		/// <summary>
		/// b is not read, so Update can pass null.
		/// </summary>
		public void OnClose(coreButtonEventData b)
		{
			// Selection goes back to battleStart before the panel is hidden.
			CoreModalControl.Instance.SetSelect(battleStart);
			HidePanel();
		}

		void	Update()
		{
			// Checked every frame: while the panel is shown, a false unLockFlag on bc closes it.
			if( isShow && !bc.unLockFlag )
			{
				OnClose(null);
			}
		}
		#endregion
	}
}
