using System;
using System.Collections.Generic;
using DataSet;

/// <summary>
/// Shared definitions of the data classes: value bounds (MAX*/MIN*), "no value" markers (NON*),
/// default list sizes for SetInitialize, string tables (STR*), reward tables (REM*) and the enums
/// that the battle code casts to and from int.
/// </summary>
public static class HDDataSetDef
{
	//================================
	// Enums
	//================================
	// Order is ExValue.jobValue; the values are UnitData.job.
	public enum ENUMJOB { ブレイダー, ランサー, シューター, キャスター, ガーダー, デストロイヤー }
	// Same entries and order as STRTRIBE: names are parsed from tribe and geographic strings
	// (UnitViewerControl, SkillCheckControl) and the values index tribeIconsList.
	public enum ENUMTRIBE { 男, 女, 人, 魔, 神, 獣, 樹, 海, 器, 竜, 死, 蟲, 炎, 雷, 氷, 毒, 飛, 騎, 夜, 超, 全 }
	// Week 0..5 of WeekTime.GetWeekCorrection; also the divine values of units.
	public enum ENUMWEEK { 火, 水, 風, 土, 光, 闇 }
	// Values are the result codes written by BattleCalc.CheckResult. BattleControl casts
	// commandMode to this enum: -3 after the result command and 3 after a retreat.
	public enum ENUMRESULT0 { skip勝利 = -3, 撤退 = 3 }
	// Only used as a parameter type (GameData.SetResult).
	public enum ENUMRESULT1 { }
	// Low bits of DivisionData.target; any other value (0 included) targets the unit to finish.
	public enum ENUMTARGET { リーダー = 1, コスト = 2 }
	// Index into STRTAGLIFE.
	public enum ENUMTAGLIFE { 演出無し, 死亡演出, 再生演出, 蘇生演出 }
	// Only used as a field type (BattleCalc.timingNow).
	public enum ENUMTIMINGNOW { }
	// Order of the ranking lists in ViewRankHandler.
	public enum ENUMUNITRANKING { 攻撃ダメージ, 反撃ダメージ, 討伐数 }
	// Values are the attack pattern modes of DivisionData.CheckAttackPatternMode, which index
	// STRCHECKATTACKSKILL; the code only casts ints to it.
	public enum ENUMCHECKATTACKSKILL { }
	// Index into STRCHECKTARGETDEF2. The first three follow changeTargetSkill 0, 1 and 2 in
	// DivisionData.ChangeTargetSkill.
	public enum ENUMCHECKTARGETDEF { 標的後逸, 前進防御, 防御布陣, 萎縮, 離間工作 }
	// Stored as int in TacticalData.timing, 0 by default. ROUNDSELECTONLY and ROUNDENDONLY are the
	// names TacticalData.ExchangeTiming uses for the two round-only timings.
	public enum ENUMTACTICSDATASETTIMING
	{
		チャージ後即発動,
		ラウンド開始時のみ,
		ラウンド終了時のみ,
		ROUNDSELECTONLY = ラウンド開始時のみ,
		ROUNDENDONLY = ラウンド終了時のみ,
	}
	// Same order as ENUMWEEK (BattleCalc.GetAttributeCorrection).
	public enum ENUMEFFECTATTRIBUTE { 火, 水, 風, 土, 光, 闇 }
	// 2 is the assist-active state of DivisionData.state (UIMod/Game/Divisions.cs).
	public enum DIVSTATE { IN = 2 }
	// TrickDivisionControl.SetActive fills the slots with 0, which must mean START.
	public enum TRICKACTIVESTATE { START, END }

	/// <summary>
	/// Index and value pair, as made by Select((dat, idx) => ...) in DivisionData.
	/// </summary>
	public class aa<T1, T2>
	{
		public T1 idx;
		public T2 dat;
		public aa(T1 idx, T2 dat)
		{
			this.idx = idx;
			this.dat = dat;
		}
	}

	//================================
	// Markers
	//================================
	public const string NULL = "";
	public const int NONINDEX = -1;
	public const int NONID = -1;
	public const int NONINT = -1;
	public const float NONFLOAT = -1f;
	public const int NONDIVINE = -1;
	public const int NONDIVISION = -1;
	public const int NONLOCATION = -1;
	public const int NONLEADER = -1;
	public const int NONPOSITION = -1;
	public const int NONPOW = -1;
	public const int NONREINFORCEMENTS = -1;
	public const int NONMISSIONTYPE = -1;
	public const int NONMEDALDATACATEGORY = -1;
	public const int NONSKILLDATARELEASE = -1;
	// Not-held medals and ingots (ForceData.InitLab and IsMedals).
	public const int DISMEDALS = -1;
	public const int DISINGOT = -1;
	// Job correction multipliers of UnitData.BTL_JobCorrect.
	public const double NONJOBCORRECT = 1.0;
	public const double MAXJOBCORRECT = 1.5;
	// dominions of the player side (DivisionData.dominions).
	public const int PLAYER = 0;
	// Marks "no battle snapshot" in UnitData.battleHP.
	public const int INITBATTLEHP = -1;

	//================================
	// List sizes
	//================================
	// Skill groups in the layout of UnitInfoHandler: 0..7 base, 8..9 leader, 10..11 title,
	// 12..15 equipment, 16 trick, 17..21 tactics.
	public const int UNITDATASET_SKILLBASE = 8;
	public const int UNITDATASET_LEADER = 2;
	public const int UNITDATASET_SKILLETITLE = 2;
	public const int UNITDATASET_SKILLEQUIP = 4;
	public const int UNITDATASET_TRICK = 1;
	public const int UNITDATASET_TACTICS = 5;
	public const int UNITDATA_SKILLTITLE = UNITDATASET_SKILLETITLE;
	public const int UNITDATA_SKILLEQUIP = UNITDATASET_SKILLEQUIP;
	public const int UNITDATA_TRICK = UNITDATASET_TRICK;
	public const int UNITDATA_TACTICS = UNITDATASET_TACTICS;
	// title[0] and title[1]; one divine value per title (UnitData.ChangeDivine).
	public const int UNITDATA_TITLE = 2;
	public const int UNITDATA_DIVINE = UNITDATA_TITLE;
	public const int UNITDATASET_DIVINE = UNITDATA_DIVINE;
	// Two equipment slots (UnitData.equip, equipID[0] and [1]).
	public const int UNITDATA_EQUIP = 2;
	public const int UNITDATASET_EQUIPID = UNITDATA_EQUIP;
	// Read as [TextResource.iMode(0..4, 5)]: five lines for each of three languages.
	public const int UNITDATA_SCRIPT = 15;
	public const int UNITDATASET_SCRIPT = UNITDATA_SCRIPT;
	// Read as [TextResource.iMode(n, 3)]: three lines for each of three languages.
	public const int UNITDATA_ATTACK = 9;
	public const int UNITDATASET_ATTACK = UNITDATA_ATTACK;
	public const int UNITDATA_WINCOMM = 9;
	public const int UNITDATASET_WINCOMM = UNITDATA_WINCOMM;
	// image1[0] to image1[4] are read.
	public const int UNITDATA_IMAGE1 = 5;
	public const int UNITDATASET_IMAGE1 = UNITDATA_IMAGE1;
	// Attack and defence entries (BattleCalc, BattleSelecter reads effects[0..1]).
	public const int UNITDATASET_SOUNDS = 2;
	public const int UNITDATASET_EFFECTS = 2;
	// Six unit slots per division.
	public const int DIVISIONDATA_DIVS = 6;
	public const int DIVISIONDATASET_DIVS = DIVISIONDATA_DIVS;
	public const int REGISTRATIONDATA_DIVS = DIVISIONDATA_DIVS;
	public const int DIVISIONDATA_TRICK = 1;
	public const int DIVISIONDATA_IMAGE1 = 1;
	public const int DIVISIONDATASET_IMAGE1 = 1;
	// items[0] and items[1].
	public const int DIVIDATA_ITEMS = 2;
	// Six cities and resources: resource[5] is read and city i feeds resource i.
	public const int DOMESTICDATA_CITY = 6;
	public const int ForceData_RESOURCE = 6;
	// 41 medals (ForceData.InitLab).
	public const int ForceData_MEDALS = 41;
	public const int ForceData_ENSIGN = 1;
	public const int ForceData_INGOT = 1;
	public const int ForceData_BUDGET = 1;
	public const int ForceData_PAYMENT = 1;
	// Indexed by gameData.chapter.
	public const int ForceData_RESULT = MAXCHAPTER + 1;
	// type[0] and type[1] (InvestmentControl).
	public const int BASEINFO_TYPE = 2;
	public const int BASEINFO_COEFFICIENT = 2;
	// Two skills per item, so skillEquip[slot * 2 + n] (UnitData.SetEquip).
	public const int ITEMDATASET_ATTACH = 2;
	// status[0..3]: pow, def, spd, wis (EquipBlockHandler, SingleTitleBlockHandler).
	public const int ITEMDATASETE_STATUS = 4;
	public const int TITLEDATASET_STATUS = 4;
	// display[0] and display[1] (BattleCalc, BattleSelecter).
	public const int TACTICSDATASET_DISPLAY = 2;
	public const int ITEMDATASET_IMAGE = 1;
	public const int TITLEDATASET_MEDAL = 1;
	public const int TACTICSDATASET_EFFECT = 1;
	public const int DOMESTICSKILLDATASET_EFFECTS = 1;
	public const int LABORATORYDATASET_PREMISE = 1;
	public const int LABORATORYDATASET_MEDALS = 1;
	public const int LABORATORYDATASET_RELEASE = 1;
	public const int MISSIONDATASET_CHARACTER = 1;
	public const int CHARACTERDATA_EXID = 1;
	public const int CHARACTERDATA_IMAGE = 1;
	public const int BATTLESHIPDATA_SHIPSKILL = 1;
	// Indexed by difficulty (MissionClearControl).
	public const int REWARDDATA_SPECIAL = MAXDIFFICULTY + 1;
	public const int REWARDDATA_RESOURCE = ForceData_RESOURCE;
	public const int GAMEDATA_BONUS = 1;
	public const int GAMEDATA_BGM = 1;
	public const int GAMEDATA_MESSAGE = 1;
	// The "23" script command pads scriptEvents to 200 (AvgEventUser).
	public const int GAMEDATA_SCRIPTEVENTS = 200;
	// Item rarities 0..13; CalcR004 holds 14 entries and ingot ranks stop at 14 (ItemDrop).
	public const int ITEMRARECOUNT = 14;
	// Item types 0..10 (ItemDrop.SearchItem).
	public const int ITEMDROPCOUNT = 11;
	// 30 ranking cells, three per unit (UnitDataControl.UnitRankingSort).
	public const int RANKINGCOUNT = 10;
	public const int MAXCHECKTARGETSKILL = 5;

	//================================
	// Bounds
	//================================
	public const int MAXINDEX = 99999;
	public const int MAXID = 99999;
	public const int MINID = 0;
	public const int MINDIFFICULTY = 0;
	public const int MAXDIFFICULTY = 5;
	public const int MINDIFFICULTY2 = 0;
	public const int MAXDIFFICULTY2 = 5;
	// 0 chapter mode, 1 free mode (DivisionDataControl.GetRandomRank).
	public const int MINGAMEMODE = 0;
	public const int MAXGAMEMODE = 1;
	public const int MINWEEK = 0;
	public const int MAXWEEK = 5;
	// 0 day, 1 night.
	public const int MINTIME = 0;
	public const int MAXTIME = 1;
	public const int MINJOB = 0;
	public const int MAXJOB = 6;
	// ExValue.rankValue holds 18 ranks.
	public const int MINRANK = 0;
	public const int MAXRANK = 17;
	public const int MAXDIVINE = 5;
	public const int MINLEVEL = 1;
	public const int MAXLEVEL = 999;
	public const int MINEXP = 0;
	// Exp of MAXLEVEL by UnitData.CalcExp.
	public const int MAXEXP = (MAXLEVEL - 1) * (MAXLEVEL - 1) * 10;
	public const int MINGROWTH = 0;
	public const int MINLEVELLIMIT = MINLEVEL;
	public const int MAXLEVELLIMIT = MAXLEVEL;
	public const int MINDIVISION = 0;
	public const int MAXDIVISION = 99999;
	public const int MINLOCATION = 0;
	public const int MAXLOCATION = DIVISIONDATA_DIVS - 1;
	public const int MINCATEGORY = 0;
	public const int MAXCATEGORY = 99999;
	public const int MINCOST = 0;
	public const int MAXCOST = 99999;
	public const int MINPAY = 0;
	public const int MAXPAY = 99999;
	public const int MINOPEN = 0;
	public const int MAXOPEN = 99999;
	// (1250 - loyalty) in UnitData pay stays positive.
	public const int MINLOYALTY = 0;
	public const int MAXLOYALTY = 1000;
	public const int INITLOYALTY = 0;
	public const int MINVALOR = 0;
	public const int MAXVALOR = 99999;
	public const int MINHP = 0;
	public const int MAXHP = 99999;
	public const int MINPOW = 0;
	public const int MAXPOW = 99999;
	// Battle stat modifiers can be lowered (R007..R010 増減).
	public const int MINCORRECTPOW = -99999;
	public const int MAXCORRECTPOW = 99999;
	public const int MINSKILLDATAPOW = -99999;
	public const int MAXSKILLDATAPOW = 99999;
	public const int MINSKILLDATAVALUE = 0;
	public const int MAXSKILLDATAVALUE = 99999;
	public const int MINEFFECTPOWER = 0;
	public const int MAXEFFECTPOWER = 99999;
	public const int MINTACTICSDATASETCOST = 0;
	public const int MAXTACTICSDATASETCOST = 99999;
	public const int MINTACTICSDATASETPOWER = 0;
	public const int MAXTACTICSDATASETPOWER = 99999;
	public const int MINPASSIVEDATASETTYPE = 0;
	public const int MAXPASSIVEDATASETTYPE = 99999;
	public const int MINEQUIPTYPEID = 0;
	public const int MAXEQUIPTYPEID = 13;
	public const int MINITEMDATASETFLAGS = 0;
	public const int MAXITEMDATASETFLAGS = 99999;
	// -1 marks a locked item (ItemDrop).
	public const int MINITEMDATASETMAX = -1;
	public const int MINITEMDATASETEQUIPS = 0;
	public const int MAXITEMDATASETEQUIPS = 99999;
	public const int MINITEMDATASETRARE = 0;
	public const int MAXITEMDATASETRARE = ITEMRARECOUNT;
	public const int MINITEMDATASETPRICE = 0;
	public const int MAXITEMDATASETPRICE = 99999999;
	public const int MINITEMDATASETLIMIT = 0;
	public const int MAXITEMDATASETLIMIT = 99999;
	public const int MINTITLEDATASETPOS = 0;
	// 0 either title slot, 1 the first, 2 the second (SingleTitleBlockHandler).
	public const int MAXTITLEDATASETPOS = UNITDATA_TITLE;
	public const int MINMEDALDATACATEGORY = 0;
	public const int MAXMEDALDATACATEGORY = 99999;
	public const int MAXMEDALS = 99999;
	public const int MAXINGOT = 99999;
	public const int MINBUDGET = 0;
	public const int MAXBUDGET = 99999999;
	public const int MINPAYMENT = 0;
	public const int MAXPAYMENT = 99999999;
	public const int MINLABEXP = 0;
	public const int MINLABORATORYDATASETRESOURCE = 0;
	public const int MAXLABORATORYDATASETRESOURCE = ForceData_RESOURCE - 1;
	public const int MINLABORATORYDATASETTYPE = 0;
	public const int MAXLABORATORYDATASETTYPE = 99999;
	public const int MINCHARADATAINDEX = 0;
	public const int MAXCHARADATAINDEX = 99999;
	public const int MINTAME = 0;
	public const int MAXTAME = 99999;
	public const int MINFRIEND = 0;
	public const int MAXFRIEND = 99999;
	public const int MINLOVE = 0;
	public const int MAXLOVE = 99999;
	public const int MINMOVED = 0;
	public const int MAXMOVED = 100;
	public const int MINDOMINION = 0;
	public const int MAXDOMINION = 99999;
	public const int MINPOSITION = 0;
	public const int MAXPOSITION = 99999;
	public const int MAXLEADER = DIVISIONDATA_DIVS - 1;
	public const int MINROLE = 0;
	public const int MAXROLE = 99999;
	public const int MINMOVE = 0;
	public const int MAXMOVE = 99999;
	// ai of -6 or less never advances (DivisionData.AddInvasionRate); 0 is normal.
	public const int MINAI = -6;
	public const int MAXAI = 6;
	public const int AIATT = 0;
	public const int MINREINFORCEMENTS = 0;
	public const int MAXREINFORCEMENTS = 99999;
	// The reinforcement counter restores the division when it counts down to this value.
	public const int CHECKREINFORCEMENTS = 1;
	public const int MINFORCE = 0;
	public const int MAXFORCE = 99999;
	public const int MINPROGRESS = 0;
	public const int MAXPROGRESS = 100;
	// Holds the manual target bits 32768 + slot * 256 (DivisionData.SetSelectTargetComand).
	public const int MINTARGET = 0;
	public const int MAXTARGET = 65535;
	public const int MINSTRATEGY = 0;
	public const int MAXSTRATEGY = 99999;
	public const int MINSTATE = 0;
	public const int MAXSTATE = 99999;
	public const int MINBARRIER = 0;
	public const int MAXBARRIER = 99999;
	public const int MINWALL = 0;
	public const int MAXWALL = 99999;
	public const int MINUSER = 0;
	public const int MAXUSER = DIVISIONDATA_DIVS - 1;
	public const int MINTURN = 0;
	public const int MINTURN2 = 0;
	public const int MAXTURN = 99999;
	public const int MINMISSIONS = 0;
	public const int MAXMISSIONS = 99999;
	public const int MINCHAPTER = 0;
	public const int MAXCHAPTER = 99;
	public const int MINADVANCE = 0;
	public const int MAXADVANCE = 99999;
	public const int MINSCREENMODE = 0;
	public const int MAXSCREENMODE = 99999;
	public const int MINMISSIONCLEAR = 0;
	public const int MAXMISSIONCLEAR = 99999;
	public const int MININVASION = 0;
	public const int MAXINVASION = 99999;
	public const int MINLAW = 0;
	public const int MAXLAW = 99999;
	public const int MINCHAOS = 0;
	public const int MAXCHAOS = 99999;
	public const int MINRUIN = 0;
	public const int MAXRUIN = 99999;
	public const int MINROUTE = 0;
	public const int MAXROUTE = 99999;
	public const int MINCLEAR = 0;
	public const int MAXCLEAR = 99999;
	public const int MINTRANSFERS = 0;
	public const int MAXTRANSFERS = 99999;
	public const int STARTBATTLEROUND = 0;
	public const int ENDBATTLEROUND = 0;
	public const int MINBATTLEROUND = 0;
	public const int MAXBATTLEROUND = 99999;
	public const int MINMISSIONCATEGORY = 0;
	public const int MAXMISSIONCATEGORY = 99999;
	public const int MAXMISSIONTYPE = 99999;
	public const int MINMISSIONLIMIT = 0;
	public const int SPECIALMISSIONLIMIT = -1;
	public const int MAXMISSIONLIMIT = 99999;
	public const int MINMISSIONPROVISION = 0;
	public const int MAXMISSIONPROVISION = 99999;
	public const int MINMISSIONGOAL = 0;
	public const int MAXMISSIONGOAL = 99999;
	public const int MINMISSIONATTACKS = 0;
	public const int MAXMISSIONATTACKS = 99999;
	public const int MINMISSIONBATTLEREWARD = 0;
	public const int MAXMISSIONBATTLEREWARD = 99999;
	public const float MINMISSIONINFORATE = 0f;
	public const float MAXMISSIONINFORATE = 99999f;
	public const int MINMISSIONINKILLED = 0;
	public const int MAXMISSIONINKILLED = 99999;
	public const int MINRESULTINFOWIN = 0;
	public const int MAXRESULTINFOWIN = 99999;
	public const int MINRESULTINFOLOSE = 0;
	public const int MAXRESULTINFOLOSE = 99999;
	public const int MINRESULTINFOKILLED = 0;
	public const int MAXRESULTINFOKILLED = 99999;
	public const int MINRESULTINFODEAD = 0;
	public const int MAXRESULTINFODEAD = 99999;
	public const int MINRESULTINFOSCORE = 0;
	public const int MAXRESULTINFOSCORE = 99999999;
	public const int MINATTACK = 0;
	public const int MAXATTACK = 99999999;
	public const int MINSTRIKE = 0;
	public const int MAXSTRIKE = 99999999;
	public const int MINKILL = 0;
	public const int MAXKILL = 99999;
	public const int MINDEATH = 0;
	public const int MAXDEATH = 99999;
	public const int MINBATTLES = 0;
	public const int MAXBATTLES = 99999;
	public const int MINWINNER = 0;
	public const int MAXWINNER = 99999;
	public const int MINREWARDDATARESOURCE = 0;
	// ScriptEventData.type: 0 before battle, 1 won, 2 lost (BattleCalc.PostScriptEvent).
	public const int SCRIPTEVENTDATATYPESTART = 0;
	public const int SCRIPTEVENTDATATYPELOSE = 2;
	public const int SCRIPTEVENTDATASIDEALLY = 0;
	public const int SCRIPTEVENTDATASIDENON = 2;
	// Six base categories, one per city (DomesticData).
	public const int MINBASEINFOCATEGORY = 0;
	public const int MAXBASEINFOCATEGORY = DOMESTICDATA_CITY - 1;
	public const int MINBASEINFORANK = 0;
	public const int MAXBASEINFORANK = 10;
	public const int MINBASEINFORANKLIMIT = 0;
	// type values index ExValue.resourceImage.
	public const int MINBASEINFOTYPE = 0;
	public const int MAXBASEINFOTYPE = 4;
	public const float MINBASEINFOCOEFFICIENT = 0f;
	public const float MAXBASEINFOCOEFFICIENT = 99999f;
	public const int BASEINFO_COEFFICIENTPAY = 100;
	// Resource stock and storage limit (ResourceData).
	public const int MINBASEINFONEXT = 0;
	public const int MAXBASEINFONEXT = 99999999;
	public const int INITLIMIT = 10000;
	public const int ADDLIMIT = 10000;
	// Percentages around 100 (UnitData.BTL_StartDamage, BattleCalc).
	public const int MINSTARTCOEFF = 0;
	public const int MAXSTARTCOEFF = 200;
	public const int INITSTARTCOEFF = 100;
	public const int MINRECOVERYCOEFF = 0;
	public const int MAXRECOVERYCOEFF = 200;
	// Percent skill values, used as (100 - x) / 100 and similar.
	public const int MINE001 = 0;
	public const int MAXE001 = 100;
	public const int MINO001002 = 0;
	public const int MAXO001002 = 100;
	public const int MINI010 = 0;
	public const int MAXI010 = 100;
	public const int MINI012 = 0;
	public const int MAXI012 = 100;
	public const int MINI016 = 0;
	public const int MAXI016 = 100;
	public const int MINI017 = 0;
	public const int MAXI017 = 100;
	public const int MINJ008 = 0;
	public const int MAXJ008 = 100;
	public const int MINJ014 = 0;
	public const int MAXJ014 = 100;
	public const int MINJ015 = 0;
	public const int MAXJ015 = 100;
	public const int MINJ016 = 0;
	public const int MAXJ016 = 100;
	public const int MINJ023024 = 0;
	public const int MAXJ023024 = 100;
	public const int MINJ025 = 0;
	public const int MAXJ025 = 100;
	public const int MINR005 = 0;
	public const int MAXR005 = 100;
	public const int MINH016 = 0;
	public const int MAXH016 = 100;
	// Bounds of Random.Range in BattleCalc.CheckMedallion.
	public const int MINMEDALLIONRATE = 0;
	public const int MAXMEDALLIONRATE = 10;
	public const int MINMEDALLIONREWARD = 1;
	public const int MAXMEDALLIONREWARD = 10;
	// MakeCode.rank = STRTAGRANK + the unit rank (DivisionData.TagMake).
	public const int MINTAGRANK = MINRANK;
	public const int MAXTAGRANK = MAXRANK;
	public const int RATETAGRANK = MAXRANK + 1;

	//================================
	// Amounts
	//================================
	// Bit flag added to a count by SkillsControl.GetCountPassive; the bits below it hold the count.
	public const int COUNTPASSIVE = 0x10000;
	public const int COUNTPASSIVEAREA = COUNTPASSIVE - 1;
	public const int DAMAGELOYALTY = 1;
	public const int TURNENDADDFORCE = 1;
	public const int FORCETURNCOST = 1;
	public const int FORCEEXCHANGELEADER = 1;
	public const int RESTARTFORCE = 1;
	// Key drop chance out of 10000 (ItemDrop.GetKeyDrop).
	public const int _KEY_DROP_BASE = 100;
	public const int _KEY_DROP_DIFF1 = 100;
	public const int _KEY_DROP_DIFF2 = 100;
	// Flat stat gain and multiplier of player units (UnitData.SetStrength).
	public const int STRENGTHPLAYER = 0;
	public const double STRENGTHMAGNITUDEPLAYER = 1.0;
	// Enemy tables: five stats (pow, def, spd, wis, hp) per difficulty.
	public static readonly List<int> STRENGTHENEMY = SetInitialize((MAXDIFFICULTY + 1) * 5, 0);
	public static readonly List<int> STRENGTHENEMY2 = SetInitialize((MAXDIFFICULTY2 + 1) * 5, 0);
	public static readonly List<double> STRENGTHMAGNITUDENEMY = SetInitialize((MAXDIFFICULTY + 1) * 5, 1.0);
	public static readonly List<double> STRENGTHMAGNITUDENEMY2 = SetInitialize((MAXDIFFICULTY2 + 1) * 5, 1.0);
	// Six entries per difficulty, one per base category (BaseInfo, ResourceData).
	public static readonly List<double> DIFFICULTYCOEFF = SetInitialize((MAXDIFFICULTY + 1) * 6, 1.0);
	public static readonly List<int> RANKBOUNUSCOEFF = SetInitialize((MAXDIFFICULTY + 1) * 6, 1);
	public static readonly List<int> BASEADD = SetInitialize((MAXDIFFICULTY + 1) * 6, 0);
	// Indexed by difficulty (BaseInfo.rankLimit).
	public static readonly List<int> RANKLIMIT = SetInitialize(MAXDIFFICULTY + 1, MAXBASEINFORANK);

	//================================
	// Drops and rewards
	//================================
	// Ascending thresholds from index 1 (ItemDrop.GetDrop).
	public static readonly List<int> DROPRATE = new List<int> { 0, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400 };
	// Rank number of type 11 ids; GetDrop can pass DROPRATE.Count.
	public static readonly List<int> DROP11 = new List<int> { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 14 };
	// Per rarity, -1 never (BattleCalc.CheckMedallionList).
	public static readonly List<int> REMMEDALLIONLISTRATE = SetInitialize(ITEMRARECOUNT, 0);
	// Per rarity, percent (BattleCalc.CheckCrushMoney).
	public static readonly List<int> REMCRUSHMONEYRATE = SetInitialize(ITEMRARECOUNT, 50);
	// Mission evaluation (MissionReward): the first border at or below the spare turns gives
	// the rank index; REMPOINT, REMSTONE and STRMISSIONRANK are read with that index.
	public static readonly List<int> REMBORDER = new List<int> { 5, 4, 3, 2, 1, 0 };
	public static readonly List<int> REMPOINT = new List<int> { 5, 4, 3, 2, 1, 0 };
	public static readonly List<int> REMSTONE = new List<int> { 5, 4, 3, 2, 1, 0 };
	public static readonly List<int> REMSCORERATE = new List<int> { 100, 80, 60, 40, 20, 0 };
	// One entry per stone kind; MissionClearControl reads at most five.
	public static readonly List<int> REMGETMATERIAL = SetInitialize(5, 0);

	//================================
	// Strings
	//================================
	public const string STRTAGNONE = "none";
	public const string STRTAGRANK = "unit/rank";
	public const string STR_BATTLEBGM_D1 = "bgm/battle_d1";
	public const string STR_BATTLEBGM_D2 = "bgm/battle_d2";
	public const string STR_BATTLEBGM_N1 = "bgm/battle_n1";
	public const string STR_BATTLEBGM_N2 = "bgm/battle_n2";
	public const string STRTRIBEALL = "全";
	// Race characters; entries 0..19 are named by the K, L, M and N skills, 20 is "all"
	// (FieldCode.View).
	public static readonly List<string> STRTRIBE = new List<string> { "男", "女", "人", "魔", "神", "獣", "樹", "海", "器", "竜", "死", "蟲", "炎", "雷", "氷", "毒", "飛", "騎", "夜", "超", "全" };
	// Special attack characters are race characters; SpecialCalc reads entry 20.
	public static readonly List<string> STRSPECIAL = new List<string>(STRTRIBE);
	// Terrain effects per race (GameData.GetGeographEffect, BattleCalc.TagGeographic).
	public static readonly List<string> STREFFECT = STRTRIBE.GetRange(0, 20);
	// Same entries as UnitlistHandler.SSTRTYPE.
	public static readonly List<string> STRTYPE = new List<string> { "亜人", "魔獣", "精霊", "妖怪", "悪魔", "不死", "造魔", "竜族", "蟲族", "人間", "神族", "混沌", "異邦", "英霊", "英雄" };
	public static readonly List<string> STRJOBNAME = new List<string>(ExValue.jobValue);
	// Element names by divine value (StatusControl.ConvertDivine).
	public static readonly List<string> STRDIVINE = new List<string> { "火", "水", "風", "土", "光", "闇" };
	public static readonly List<string> STREFFECTATTRIBUTE = new List<string>(STRDIVINE);
	// Target strings of DivisionData.SetSelectTarget; 0 is one enemy and 4 one ally.
	public static readonly List<string> STREFFECTTARGET = new List<string> { "敵軍単体", "敵軍一列", "敵軍全体", "敵軍陣営", "自軍単体", "自軍一列", "自軍全体", "自軍陣営" };
	// Indexed by ENUMTAGLIFE; the names BattleView.DeadOrAlive handles.
	public static readonly List<string> STRTAGLIFE = new List<string> { STRTAGNONE, "death", "recovery", "resuscitation" };
	// Ailment skill ids in the slot order of BattleCalc.SetAilmentBefore (12 slots).
	public static readonly List<string> STRTAGAILMENT = new List<string> { "H101", "H103", "H104", "H105", "H106", "H107", "H108", "H109", "H110", "H111", "H112", "H113" };
	// Ailments removed by 治療付与 (SkillsControl.DelAilment2).
	public static readonly List<string> STRTAGAILMENT2 = new List<string>(STRTAGAILMENT);
	// Ailment name of a tactic to its skill id (BattleCalc.TacticsAilment).
	public static readonly Dictionary<string, string> TAGAILMENTNAME = new Dictionary<string, string>
	{
		{ "毒化攻撃", "H103" },
		{ "麻痺攻撃", "H104" },
		{ "呪の一撃", "H105" },
		{ "魅了攻撃", "H106" },
		{ "封印攻撃", "H107" },
		{ "解除攻撃", "H108" },
	};
	// Attack skill names; 0..2 switch off the formation rule, 3..7 are the pattern modes of
	// DivisionData.CheckAttackPatternMode (panels I005, I006, I010, I001, I002, I004, I019).
	public static readonly List<string> STRCHECKATTACKSKILL = new List<string> { "側面攻撃", "遠隔攻撃", "次元斬撃", "貫通攻撃", "扇形攻撃", "十字攻撃", "全域攻撃", "軍団攻撃" };
	// J001..J007 by name; the defence side of CheckAttackPattern and CheckAttackPatternMode.
	public static readonly List<string> STRCHECKDEFENCESKILL = new List<string> { "側面無効", "遠隔無効", "貫通無効", "扇形無効", "十字無効", "全域無効", "範囲無効" };
	public static readonly List<string> STRJ001007 = new List<string>(STRCHECKDEFENCESKILL);
	// G001..G005 by name (DivisionDataBattle.SetG001005).
	public static readonly List<string> STRG001005 = new List<string> { "解毒治療", "解呪治療", "麻痺治療", "削減治療", "絶対治療" };
	// F001..F007 by id (DivisionData.BTL_CalcTrickSkillPower).
	public static readonly List<string> STRF001007 = new List<string> { "F001", "F002", "F003", "F004", "F005", "F006", "F007" };
	// Skill ids behind the T038 (トレハン) and T039 (撃破金運) tricks.
	public static readonly List<string> STRT038 = new List<string> { "R003" };
	public static readonly List<string> STRT039 = new List<string> { "R004" };
	// Skill ids in ENUMCHECKTARGETDEF order (SkillsControl.TargetCheckSkillDef matches ids).
	public static readonly List<string> STRCHECKTARGETDEF2 = new List<string> { "J013", "J012", "L032", "萎縮", "離間工作" };
	public static readonly List<string> STRCHECKTARGETATT = new List<string> { "側面攻撃", "遠隔攻撃", "次元斬撃" };
	// Same names as MissionClearControl shows for difficulty 0..5.
	public static readonly List<string> STRDIFFICULTY = new List<string> { "VeryEasy", "Easy", "Normal", "Hard", "VeryHard", "Nightmare" };
	// "F" is compared in MissionClearControl; "G" is set there for a skipped win.
	public static readonly List<string> STRMISSIONRANK = new List<string> { "A", "B", "C", "D", "E", "F" };
	public static readonly List<string> STRMISSIONRANKPLUS = new List<string> { string.Empty, "+" };
	// One per resource; "pay" + m is the resource's text key (ItemUseFunctions.UseGetMaterial).
	public static readonly List<string> STRMATERIAL = new List<string> { "pay0", "pay1", "pay2", "pay3", "pay4", "pay5" };
	// Equipment types 0..13, read as text keys "t" + name.
	public static readonly List<string> STREQUIPTYPENAME = new List<string> { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13" };

	//================================
	// Methods
	//================================
	/// <summary>
	/// A list of n copies of fill; n of 0 or less gives an empty list.
	/// </summary>
	public static List<T> SetInitialize<T>(int n, T fill)
	{
		List<T> ret = new List<T>();
		for (int i = 0; i < n; i++)
		{
			ret.Add(fill);
		}
		return ret;
	}

	/// <summary>
	/// A list of n new instances; n of 0 or less gives an empty list.
	/// </summary>
	public static List<T> SetInitialize<T>(int n) where T : new()
	{
		List<T> ret = new List<T>();
		for (int i = 0; i < n; i++)
		{
			ret.Add(new T());
		}
		return ret;
	}

	public static T[] SetInitializeArray<T>(int n, T fill)
	{
		return SetInitialize(n, fill).ToArray();
	}

	/// <summary>
	/// Maps a mission id to a row 1..10 of the rarity tables in DivisionDataControl.GetRandomRank.
	/// </summary>
	public static int GetRandomChoiceStage(int stage)
	{
		return Math.Min(10, Math.Max(1, stage));
	}

	/// <summary>
	/// Price, paid from resource 2, of raising a storage limit; the price is the current limit.
	/// </summary>
	public static int GetResouceLimitCost(int limit)
	{
		return limit;
	}

	/// <summary>
	/// Called when the scene replay screen starts.
	/// </summary>
	public static void OnEventViewShowInit(GameDatas gd)
	{
		AvgSystem.AvgDataControl.sceneRecollectionMode = true;
	}

	/// <summary>
	/// Called before a scene is replayed: the start data is loaded, as in
	/// GameDatas.loadProcessStart, keeping the r18mode chosen for the scene. Loading ends
	/// recollection mode, so it is set again. GameDatas.isLoaded stays false: the replay node's
	/// Pre event (defaultNodeEventClass.SetAlbumScene) runs only for a node not entered from a load.
	/// </summary>
	public static void OnEventViewShow(GameDatas gd)
	{
		int r18mode = gd.userData.r18mode;
		gd.loadUserStartDatas(gd.initSaveDataName);
		gd.userData.r18mode = r18mode;
		AvgSystem.AvgDataControl.sceneRecollectionMode = true;
	}

	// Recruit tables of the E12-09 (鍵) and E12-10 (冠) items, chosen by the number used and by
	// day (ItemUseFunctions.GetEmploymentList). Each returns the ids that can be recruited: the
	// player's units that are not yet placed (barrack -1).
	public static List<string> 鍵１個使用(bool day) { return GetEmploymentList(); }
	public static List<string> 鍵２個使用(bool day) { return GetEmploymentList(); }
	public static List<string> 鍵４個使用(bool day) { return GetEmploymentList(); }
	public static List<string> 鍵10個使用(bool day) { return GetEmploymentList(); }
	public static List<string> 鍵20個使用(bool day) { return GetEmploymentList(); }
	public static List<string> 冠１個使用(bool day) { return GetEmploymentList(); }
	public static List<string> 冠２個使用(bool day) { return GetEmploymentList(); }
	public static List<string> 冠４個使用(bool day) { return GetEmploymentList(); }
	public static List<string> 冠10個使用(bool day) { return GetEmploymentList(); }
	public static List<string> 冠20個使用(bool day) { return GetEmploymentList(); }

	private static List<string> GetEmploymentList()
	{
		List<string> list = new List<string>();
		foreach (UnitData current in GameDatas.Instance.userData.UnitData.player)
		{
			if (current.barrack == -1)
			{
				list.Add(current.id);
			}
		}
		return list;
	}
}
