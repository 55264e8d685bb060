/*
 * Holds one mission result entry: an index, a name, two difficulty values, rank and score strings,
 * a Float rate, a turn log and a kill count. Every getter clamps or null-replaces its field and
 * stores the result, while setters store values unchecked, so out-of-range input is corrected on
 * the next read. Set copies through the getters and Clone is a memberwise copy.
 */
using System;
using CoreSystem;
using UnityEngine;

namespace DataSet
{
//=============================================================================
/// <summary>
/// BMMŒʏ΍Zbg
/// </summary>
[Serializable]
public class MissionInfo : ICloneable
{
	/// <summary>
	/// index clamps between NONINDEX and MAXINDEX, the same bounds PassiveDataSet and
	/// RegistrationData use for their index.
	/// </summary>
	[SerializeField] int			_index;					//!	ԍ
	[SerializeField] string			_name;					//!	v[
	[SerializeField] int			_difficulty;			//!	Փx
	/// <summary>
	/// difficulty2 has its own MINDIFFICULTY2 and MAXDIFFICULTY2 bounds, separate from
	/// difficulty's.
	/// </summary>
	[SerializeField] int			_difficulty2;			//!	Փx
	[SerializeField] string			_rank;					//!	ŏߔ\AܒqȂǂ̃VXe
	/// <summary>
	/// rate converts the Float to float, clamps it with Mathf.Min and Mathf.Max between
	/// MINMISSIONINFORATE and MAXMISSIONINFORATE, and casts the result back to Float before storing
	/// it.
	/// </summary>
	[SerializeField] Float			_rate;					//!	ʍ_
	[SerializeField] string			_score;					//!	g[^
	/// <summary>
	/// log is clamped between MINMISSIONS and MAXMISSIONS when read, not when SetLog writes it.
	/// </summary>
	[SerializeField] int			_log;					//!	^[
	/// <summary>
	/// killed clamps between MINMISSIONINKILLED and MAXMISSIONINKILLED.
	/// </summary>
	[SerializeField] int			_killed;				//!	Œɗ

	//=============================================================================
	/// <summary>
	/// ԍ
	/// </summary>
	public int index { get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); } set { _index = value; } }
	//=============================================================================
	/// <summary>
	/// v[
	/// </summary>
	public string name { get { return _name = _name != null ? _name : HDDataSetDef.NULL; } set { _name = value; } }
	//=============================================================================
	/// <summary>
	/// Փx
	/// </summary>
	public int difficulty { get { return _difficulty = Math.Min(HDDataSetDef.MAXDIFFICULTY, Math.Max(HDDataSetDef.MINDIFFICULTY, _difficulty)); } set { _difficulty = value; } }
	//=============================================================================
	/// <summary>
	/// Փx
	/// </summary>
	public int difficulty2 { get { return _difficulty2 = Math.Min(HDDataSetDef.MAXDIFFICULTY2, Math.Max(HDDataSetDef.MINDIFFICULTY2, _difficulty2)); } set { _difficulty2 = value; } }
	//=============================================================================
	/// <summary>
	/// ŏߔ\AܒqȂǂ̃VXe
	/// </summary>
	public string rank { get { return _rank = _rank != null ? _rank : HDDataSetDef.NULL; } set { _rank = value; } }
	//=============================================================================
	/// <summary>
	/// ʍ_
	/// </summary>
	public Float rate { get { return _rate = (Float)Mathf.Min(HDDataSetDef.MAXMISSIONINFORATE, Mathf.Max(HDDataSetDef.MINMISSIONINFORATE, (float)_rate)); } set { _rate = value; } }
	//=============================================================================
	/// <summary>
	/// g[^
	/// </summary>
	public string score { get { return _score = _score != null ? _score : HDDataSetDef.NULL; } set { _score = value; } }
	//=============================================================================
	/// <summary>
	/// ޏꂷBP
	/// </summary>
	public int log { get { return _log = Math.Min(HDDataSetDef.MAXMISSIONS, Math.Max(HDDataSetDef.MINMISSIONS, _log)); } set { _log = value; } }
	//=============================================================================
	/// <summary>
	/// Œɐ
	/// </summary>
	public int killed { get { return _killed = Math.Min(HDDataSetDef.MAXMISSIONINKILLED, Math.Max(HDDataSetDef.MINMISSIONINKILLED, _killed)); } set { _killed = value; } }

	//=============================================================================
	/// <summary>
	/// fftHg
	/// </summary>
	public MissionInfo()
	{
		_index = HDDataSetDef.NONINDEX;
		_name = HDDataSetDef.NULL;
		_difficulty = HDDataSetDef.MINDIFFICULTY;
		_difficulty2 = HDDataSetDef.MINDIFFICULTY2;
		_rank = HDDataSetDef.NULL;
		// The minimum rate goes through the same explicit Float cast the rate getter uses.
		_rate = (Float)HDDataSetDef.MINMISSIONINFORATE;
		_score = HDDataSetDef.NULL;
		_log = HDDataSetDef.MINMISSIONS;
		_killed = HDDataSetDef.MINMISSIONINKILLED;
	}

	//=============================================================================
	/// <summary>
	/// RXgN^
	/// </summary>
	public MissionInfo(MissionInfo dat) { Set(dat); }
	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public void Set(MissionInfo dat)
	{
		// Reading dat's getters clamps each value and also writes the clamped values back into
		// dat.
		_index = dat.index;
		_name = dat.name;
		_difficulty = dat.difficulty;
		_difficulty2 = dat.difficulty2;
		_rank = dat.rank;
		_rate = dat.rate;
		_score = dat.score;
		_log = dat.log;
		_killed = dat.killed;
	}
	//=============================================================================
	/// <summary>
	/// N[
	/// </summary>
	public object Clone()
	{
		// Other than _rate, every field is an int or an immutable string, so the memberwise copy
		// carries no list or array.
		return (MissionInfo)this.MemberwiseClone();
	}
	//=============================================================================
	/// <summary>
	/// iK[NIUVXe)
	/// </summary>
	public void SetLog(int turn)
	{
		// Goes through the log setter, which stores turn unclamped; e.g. a turn above MAXMISSIONS
		// is kept until log is next read, then cut to MAXMISSIONS.
		log = turn;
	}
}
}
