/*
 * Holds one mission definition: ids, per-language text lists (name, comment, advance limit and the
 * win, lose and special condition texts), numeric settings, map paths, a character index list and
 * a RewardData. Most getters clamp their field between an HDDataSetDef minimum and maximum and
 * write the clamped value back, and string getters replace null with HDDataSetDef.NULL, so reading
 * a property also repairs the stored field. Set copies through those getters, which yields clamped
 * values, fresh lists and a cloned reward. Clone starts from a memberwise copy and replaces only
 * the character list and the reward.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using UnityEngine;

namespace DataSet
{
//=============================================================================
/// <summary>
/// BMMVf[^Zbg
/// </summary>
[Serializable]
public class MissionDataSet : ICloneable
{
	/// <summary>
	/// Returned by id unclamped; the default constructor sets HDDataSetDef.NONID.
	/// </summary>
	[SerializeField] int				_id;							//!	ID
	/// <summary>
	/// Read-only through ident, which returns it unchanged, including null.
	/// </summary>
	[SerializeField] string				_ident;							//!	ident
	/// <summary>
	/// Per-language text; name indexes it with TextResource.IndexMode, and the read throws if the
	/// list has no entry at that index.
	/// </summary>
	[SerializeField] List<string>		_name;							//!	薼
	/// <summary>
	/// chapter clamps this between MINCHAPTER and MAXCHAPTER on every read; e.g. a stored value
	/// below MINCHAPTER is returned, and saved back, as MINCHAPTER.
	/// </summary>
	[SerializeField] int				_chapter;						//!	͂ĂȂ
	[SerializeField] string				_title;							//!	ve~bȳŉʕ\
	/// <summary>
	/// type clamps this with NONMISSIONTYPE as the lower bound, which is also the default value.
	/// </summary>
	[SerializeField] int				_type;							//!	^Cv
	[SerializeField] int				_category;						//!	J
	/// <summary>
	/// difficulty clamps to MINDIFFICULTY..MAXDIFFICULTY and stores the result, the same pattern
	/// category follows with its own bounds.
	/// </summary>
	[SerializeField] int				_difficulty;					//!	Փx(UI)
	[SerializeField] string				_display;						//!	o리ƏiK
	/// <summary>
	/// mapdata and mapdataset have setters that store values as given, including null; their
	/// getters turn null into HDDataSetDef.NULL on the next read.
	/// </summary>
	[SerializeField] string				_mapdata;						//!	}bvf[^pX
	[SerializeField] string				_mapdataset;					//!	}bvŒɔzufZbg
	[SerializeField] string				_connect;						//!	ʐڑ
	[SerializeField] List<string>		_comment;						//!	BMM
	/// <summary>
	/// The limit getter clamps from SPECIALMISSIONLIMIT up to MAXMISSIONLIMIT, while the default
	/// constructor stores MINMISSIONLIMIT.
	/// </summary>
	[SerializeField] int				_limit;							//!	ɃKEΏۂԌ̂Id
	[SerializeField] List<string>		_advanceLimit;					//!	ڃXL
	/// <summary>
	/// The setter stores the caller's list itself, so later edits to that list show through
	/// character.
	/// </summary>
	[SerializeField] List<int>			_character;						//!	ӂ̃ɔtIuW FしName
	/// <summary>
	/// moved clamps between MINMOVED and MAXMOVED only on read; its setter stores any value as
	/// given.
	/// </summary>
	[SerializeField] int				_moved;							//!	o\̈ړ
	/// <summary>
	/// Unlike moved, costTurn neither clamps nor replaces this value on read or write.
	/// </summary>
	[SerializeField] int				_costTurn;						//!	KvԂ̈ړ(ɕ)
	[SerializeField] string				_image;							//!	̉摜lۑpX
	/// <summary>
	/// provision, goal, attacks and battleReward each clamp between their own MINMISSION and
	/// MAXMISSION constants on read; their setters store unclamped values.
	/// </summary>
	[SerializeField] int				_provision;						//!	퓬oɂ̃Gิ
	[SerializeField] int				_goal;							//!	Ԑԗ^Ԃvt߂Β퓬n܂
	[SerializeField] int				_attacks;						//!	퓬J݉
	[SerializeField] int				_battleReward;					//!	퓬ɂSçBʂ邱ƂŊlJE饟o鐔l
	/// <summary>
	/// The reward getter creates a default RewardData when this is null, so the property never
	/// returns null.
	/// </summary>
	[SerializeField] RewardData			_reward;						//!	V[P
	[SerializeField] int				_conditions;					//!	l̏s
	/// <summary>
	/// Like the other condition texts, one entry per language, read at TextResource.IndexMode.
	/// </summary>
	[SerializeField] List<string>		_winConditions;					//!	피
	[SerializeField] List<string>		_loseConditions;				//!	sk
	[SerializeField] List<string>		_spConditions;					//!	bpi

	//=============================================================================
	/// <summary>
	/// CfbNX
	/// </summary>
	public int id { get { return _id; } }
	//=============================================================================
	/// <summary>
	/// ident
	/// </summary>
	public string ident { get { return _ident; } }
	//=============================================================================
	/// <summary>
	/// O
	/// </summary>
	public string name { get { return _name[TextResource.IndexMode]; } }
	//=============================================================================
	/// <summary>
	/// `
	/// </summary>
	public int chapter { get { return _chapter = Math.Min(HDDataSetDef.MAXCHAPTER, Math.Max(HDDataSetDef.MINCHAPTER, _chapter)); } }
	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public string title { get { return _title = _title != null ? _title : HDDataSetDef.NULL; } }
	//=============================================================================
	/// <summary>
	/// ʏChXK\^CԖ{\^
	/// </summary>
	public int type { get { return _type = Math.Min(HDDataSetDef.MAXMISSIONTYPE, Math.Max(HDDataSetDef.NONMISSIONTYPE, _type)); } }
	//=============================================================================
	/// <summary>
	/// J
	/// </summary>
	public int category { get { return _category = Math.Min(HDDataSetDef.MAXMISSIONCATEGORY, Math.Max(HDDataSetDef.MINMISSIONCATEGORY, _category)); } }
	//=============================================================================
	/// <summary>
	/// Փx
	/// </summary>
	public int difficulty { get { return _difficulty = Math.Min(HDDataSetDef.MAXDIFFICULTY, Math.Max(HDDataSetDef.MINDIFFICULTY, _difficulty)); } }
	//=============================================================================
	/// <summary>
	/// keAiɕK₭ɕ\p
	/// </summary>
	public string display { get { return _display = _display != null ? _display : HDDataSetDef.NULL; } }
	//=============================================================================
	/// <summary>
	/// }bvf[^
	/// </summary>
	public string mapdata { get { return _mapdata = _mapdata != null ? _mapdata : HDDataSetDef.NULL; } set { _mapdata = value; } }
	//=============================================================================
	/// <summary>
	/// }bǵz
	/// </summary>
	public string mapdataset { get { return _mapdataset = _mapdataset != null ? _mapdataset : HDDataSetDef.NULL; } set { _mapdataset = value; } }
	//=============================================================================
	/// <summary>
	/// €
	/// </summary>
	public string connect { get { return _connect = _connect != null ? _connect : HDDataSetDef.NULL; } }
	//=============================================================================
	/// <summary>
	/// Rg
	/// </summary>
	public string comment { get { return _comment[TextResource.IndexMode]; } }
	//=============================================================================
	/// <summary>
	/// ݒ瓦̐
	/// </summary>
	public int limit { get { return _limit = Math.Min(HDDataSetDef.MAXMISSIONLIMIT, Math.Max(HDDataSetDef.SPECIALMISSIONLIMIT, _limit)); } set { _limit = value; } }
	//=============================================================================
	/// <summary>
	/// XL
	/// </summary>
	public string advanceLimit { get { return _advanceLimit[TextResource.IndexMode]; } }
	//=============================================================================
	/// <summary>
	/// ̃(IuWFҋ@gpB
	/// </summary>
	public List<int> character
	{
		get
		{
			// Each read clamps every element in place between NONINDEX and MAXINDEX; a null list
			// is replaced by MISSIONDATASET_CHARACTER entries of NONINDEX.
			if (_character != null)
			{ for (int i = 0; i < _character.Count; ++i) { _character[i] = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _character[i])); } }
			else { _character = HDDataSetDef.SetInitialize(HDDataSetDef.MISSIONDATASET_CHARACTER, HDDataSetDef.NONINDEX); }
			// Returns the stored list, not a copy, so callers that modify it change this object.
			return _character;
		}
		//	Zbg
		set { _character = value; }
	}
	//=============================================================================
	/// <summary>
	/// \͕
	/// </summary>
	public int moved { get { return _moved = Math.Min(HDDataSetDef.MAXMOVED, Math.Max(HDDataSetDef.MINMOVED, _moved)); } set { _moved = value; } }
	//=============================================================================
	/// <summary>
	/// ͓s
	/// </summary>
	public int costTurn { get { return _costTurn; } set { _costTurn = value; } }
	//=============================================================================
	/// <summary>
	/// ̃NfBgacufL̂摜XǉB~p
	/// </summary>
	public string image { get { return _image = _image != null ? _image : HDDataSetDef.NULL; } set { _image = value; } }
	//=============================================================================
	/// <summary>
	/// wߕύX
	/// </summary>
	public int provision { get { return _provision = Math.Min(HDDataSetDef.MAXMISSIONPROVISION, Math.Max(HDDataSetDef.MINMISSIONPROVISION, _provision)); } set { _provision = value; } }
	//=============================================================================
	/// <summary>
	/// \܂
	/// </summary>
	public int goal { get { return _goal = Math.Min(HDDataSetDef.MAXMISSIONGOAL, Math.Max(HDDataSetDef.MINMISSIONGOAL, _goal)); } set { _goal = value; } }
	//=============================================================================
	/// <summary>
	/// \J
	/// </summary>
	public int attacks { get { return _attacks = Math.Min(HDDataSetDef.MAXMISSIONATTACKS, Math.Max(HDDataSetDef.MINMISSIONATTACKS, _attacks)); } set { _attacks = value; } }
	//=============================================================================
	/// <summary>
	/// Â\͕
	/// </summary>
	public int battleReward { get { return _battleReward = Math.Min(HDDataSetDef.MAXMISSIONBATTLEREWARD, Math.Max(HDDataSetDef.MINMISSIONBATTLEREWARD, _battleReward)); } set { _battleReward = value; } }
	//=============================================================================
	/// <summary>
	/// V[P
	/// </summary>
	public RewardData reward { get { if (_reward == null) { _reward = new RewardData(); }return _reward; } }
	//=============================================================================
	/// <summary>
	/// sCfbNX
	/// </summary>
	public int conditions { get { return _conditions; } }
	//=============================================================================
	/// <summary>
	///피ϓ
	/// </summary>
	public string winConditions { get { return _winConditions[TextResource.IndexMode]; } }
	//=============================================================================
	/// <summary>
	/// skϓ
	/// </summary>
	public string loseConditions { get { return _loseConditions[TextResource.IndexMode]; } }
	//=============================================================================
	/// <summary>
	/// bpŒʈϓ
	/// </summary>
	public string spConditions { get { return _spConditions[TextResource.IndexMode]; } }

	//=============================================================================
	/// <summary>
	/// fftHg
	/// </summary>
	public MissionDataSet()
	{
		// Every clamped field except _limit starts at its getter's lower bound; _limit starts at
		// MINMISSIONLIMIT while its getter clamps from SPECIALMISSIONLIMIT.
		_id = HDDataSetDef.NONID;
		// Text lists get three string.Empty slots via HDDataSetDef.SetInitialize, giving the name,
		// comment, advanceLimit and condition getters entries to index.
		_name = HDDataSetDef.SetInitialize(3, string.Empty);
		_chapter = HDDataSetDef.MINCHAPTER;
		_title = HDDataSetDef.NULL;
		_type = HDDataSetDef.NONMISSIONTYPE;
		_category = HDDataSetDef.MINMISSIONCATEGORY;
		_difficulty = HDDataSetDef.MINDIFFICULTY;
		_display = HDDataSetDef.NULL;
		_mapdata = HDDataSetDef.NULL;
		_mapdataset = HDDataSetDef.NULL;
		_connect = HDDataSetDef.NULL;
		_comment = HDDataSetDef.SetInitialize(3, string.Empty);
		_limit = HDDataSetDef.MINMISSIONLIMIT;
		_advanceLimit = HDDataSetDef.SetInitialize(3, string.Empty);
		// Same shape the character getter builds when the list is null.
		_character = HDDataSetDef.SetInitialize(HDDataSetDef.MISSIONDATASET_CHARACTER, HDDataSetDef.NONINDEX);
		_moved = HDDataSetDef.MINMOVED;
		_costTurn = 0;
		_image = HDDataSetDef.NULL;
		_provision = HDDataSetDef.MINMISSIONPROVISION;
		_goal = HDDataSetDef.MINMISSIONGOAL;
		_attacks = HDDataSetDef.MINMISSIONATTACKS;
		_battleReward = HDDataSetDef.MINMISSIONBATTLEREWARD;
		_reward = new RewardData();
		_winConditions = HDDataSetDef.SetInitialize(3, string.Empty);
		_loseConditions = HDDataSetDef.SetInitialize(3, string.Empty);
		_spConditions = HDDataSetDef.SetInitialize(3, string.Empty);
	}

	//=============================================================================
	/// <summary>
	/// RXgN^
	/// </summary>
	public MissionDataSet(MissionDataSet dat) { Set(dat); }
	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public void Set(MissionDataSet dat)
	{
		// Scalars are copied through dat's getters, so each clamped value arrives already clamped
		// and null strings arrive as HDDataSetDef.NULL; those getters also write the repaired
		// values back into dat.
		_id = dat.id;
		// Text lists are read from the fields and copied into new lists, so this instance shares
		// no text list with dat.
		_name = new List<string>(dat._name);
		_type = dat.type;
		_chapter = dat.chapter;
		_title = dat.title;
		_category = dat.category;
		_difficulty = dat.difficulty;
		_display = dat.display;
		_mapdata = dat.mapdata;
		_mapdataset = dat.mapdataset;
		_connect = dat.connect;
		_comment = new List<string>(dat._comment);
		_limit = dat.limit;
		_advanceLimit = new List<string>(dat._advanceLimit);
		// Reads through the getter, so a null source list is rebuilt before copying.
		_character = new List<int>(dat.character);
		_moved = dat.moved;
		_costTurn = dat.costTurn;
		_image = dat.image;
		_provision = dat.provision;
		_goal = dat.goal;
		_attacks = dat.attacks;
		_battleReward = dat.battleReward;
		// Also reads through the getter, so a null source reward is replaced with a default.
		_reward = (RewardData)dat.reward.Clone();
		_winConditions = new List<string>(dat._winConditions);
		_loseConditions = new List<string>(dat._loseConditions);
		_spConditions = new List<string>(dat._spConditions);
	}
	//=============================================================================
	/// <summary>
	/// N[
	/// </summary>
	public object Clone()
	{
		// MemberwiseClone shares every reference field; the next two lines replace the character
		// list and the reward, while the text lists stay shared with this instance.
		MissionDataSet dat = (MissionDataSet)this.MemberwiseClone();
		// Goes through the character getter, so this instance's own list is clamped or rebuilt
		// before it is copied.
		dat._character = new List<int>(character);
		dat._reward = (RewardData)reward.Clone();

		return dat;
	}
}
}
