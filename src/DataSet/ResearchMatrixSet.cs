/*
 * Holds one entry with index, page, row, level limits, cost and experience numbers, and
 * fixed-length arrays of images, unit slot indices, _medalions values and counts, function texts
 * and info texts. The current level and open flag live in a ForceData attached with SetInstance
 * and are looked up at this entry's index; until one is attached, level reads 0, open reads false
 * and writes to either are dropped. GetMedal, GetPay, GetUnit, IsUnitOpen and GetFunction all take
 * their result from that level.
 */
using System;
using CoreSystem;
using UnityEngine;

namespace DataSet
{
//=============================================================================
/// <summary>
/// gf[^Zbg
/// </summary>
[Serializable]
public class ResearchMatrixSet : ICloneable
{
	[SerializeField]	string[]		_openimage;				//!	J摜
	/// <summary>
	/// Each entry is -1 for no unit or an index into GameDatas.Instance.userData.UnitData.player,
	/// as GetUnit reads it.
	/// </summary>
	[SerializeField]	int[]			_opendata;				//!	ybgŎԍ(\[gp)
	[SerializeField]	int[]			_medalions;				//!	gpybgŎԍ(\[gp)
	/// <summary>
	/// Three counts by default; GetMedal adds the level term to one of these.
	/// </summary>
	[SerializeField]	int[]			_medalioncounts;		//!	gpybg
	[SerializeField]	string[]		_function;				//!	\[
	
	/// <summary>
	/// Not serialized; assigned only in SetInstance, and shared by reference with any Clone of this
	/// instance.
	/// </summary>
	ForceData							_forceData;				//!	g̎Aiug

	[SerializeField]	string[]		_infotext;				//!	Âւ̉

	//=============================================================================
	/// <summary>
	/// CfbNX
	/// </summary>
	public int index { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// y[W͏樂(]BpAܒqp)
	/// </summary>
	public int page { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// s   
	/// </summary>
	public int row { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// Aĝ
	/// </summary>
	public int levelmax { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public int level
	{
		get
		{
			// Without a ForceData the level is taken as 0, so IsComp is then true only when
			// levelmax is also 0.
			if(_forceData == null) return 0;
			// index selects this entry's slot in ForceData.labLevels, so index must lie inside
			// that array.
			return _forceData.labLevels[index];
		}
		set
		{
			// Writes with no ForceData attached are ignored, so the default constructor's level =
			// 0 has no effect.
			if (_forceData != null) _forceData.labLevels[index] = value;
		}
	}

	//=============================================================================
	/// <summary>
	/// Jt
	/// </summary>
	public bool open
	{
		get
		{
			// open uses ForceData.labOpens at the same index, giving false when nothing is
			// attached.
			return _forceData != null ? _forceData.labOpens[index] : false;
		}
		set
		{
			if (_forceData != null) _forceData.labOpens[index] = value;
		}
	}

	//=============================================================================
	/// <summary>
	/// gpybg݌W(\[gpI(Ԍnp))
	/// </summary>
	public int coef { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// J摜(ƎԍیqIgpoA݌݂ȂƎԍller\Kv)
	/// </summary>
	public string[] openimage { get { return _openimage; } }

	//=============================================================================
	/// <summary>
	/// ybgďgpŎԍz(\[g̒displayŎĂ_\)
	/// </summary>
	public int[] opendata { get { return _opendata; } }

	//=============================================================================
	/// <summary>
	/// gpybg
	/// </summary>
	public int[] medalions { get { return _medalions; } }

	//=============================================================================
	/// <summary>
	/// gpybg
	/// </summary>
	public int[] medalioncounts { get { return _medalioncounts; } }

	//=============================================================================
	/// <summary>
	/// Ï
	/// </summary>
	public int pay { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// Ï
	/// </summary>
	public int cost { get; private set; } = 0;
	//=============================================================================
	/// <summary>
	/// Ïvl
	/// </summary>
	public int costcoef { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// o
	/// </summary>
	public int exp { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// Rg
	/// </summary>
	public string comment { get; private set; } = string.Empty;

	//=============================================================================
	/// <summary>
	/// \[
	/// </summary>
	public string[] function { get { return _function; } }

	//=============================================================================
	/// <summary>
	/// Âւ̉
	/// </summary>
	public string[] infotext { get { return _infotext; } }

	//=============================================================================
	/// <summary>
	/// UIt[vpAĂΐeX 
	/// </summary>
	public bool IsComp { get { return level == levelmax; } }
	//=============================================================================
	/// <summary>
	/// UI______ہp
	/// </summary>
	public bool IsNextOpen { get { return level > 0; } }

	//=============================================================================
	/// <summary>
	/// ftHgRX|
	/// </summary>
	public ResearchMatrixSet()
	{
		index = 0;
		page = 0;
		row = 0;
		levelmax = 0;
		level = 0;
		open = false;
		coef = 0;
		// InitArray ignores the array passed in and returns a new one: five slots for images, unit
		// indices, functions and info texts, three for _medalions and counts.
		_openimage = InitArray(_openimage, 5, string.Empty);
		_opendata = InitArray(_opendata, 5, -1);
		_medalions = InitArray(_medalions, 3, -1);
		_medalioncounts = InitArray(_medalioncounts, 3, 0);
		pay = 0;
		cost = 0;
		exp = 0;
		costcoef = 0;
		comment = string.Empty;
		_function = InitArray(_function, 5, string.Empty);
		_infotext = InitArray(_infotext, 5, string.Empty);
	}

	//=============================================================================
	/// <summary>
	/// RXgN^
	/// </summary>
	public ResearchMatrixSet(ResearchMatrixSet dat) { Set(dat); }
	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public void Set(ResearchMatrixSet dat)
	{
		// index is assigned before level and open, so those writes land in this instance's
		// ForceData at dat's index.
		index = dat.index;
		page = dat.page;
		row = dat.row;
		levelmax = dat.levelmax;
		// In the copy constructor no ForceData is attached yet, so this value is dropped;
		// SetInstance must be called to give the copy a level.
		level = dat.level;
		open = dat.open;
		coef = dat.coef;
		// Arrays are cloned so the copy owns them; Set does not copy _forceData.
		_openimage = (string[])dat._openimage.Clone();
		_opendata = (int[])dat._opendata.Clone();
		_medalions = (int[])dat._medalions.Clone();
		_medalioncounts = (int[])dat._medalioncounts.Clone();
		pay = dat.pay;
		cost = dat.cost;
		exp = dat.exp;
		costcoef = dat.costcoef;
		comment = dat.comment;
		_function = (string[])dat._function.Clone();
		_infotext = (string[])dat._infotext.Clone();
	}

	//=============================================================================
	// <summary>
	// qƂ̎Ԍfll@݂ύXBէgp
	//=============================================================================
	public void SetInstance(ForceData dat) { _forceData = dat; }

	//=============================================================================
	/// <summary>
	/// N[
	/// </summary>
	public object Clone()
	{
		// The memberwise copy shares every array and the ForceData, so level and open on the clone
		// read and write the same slot as this instance.
		return (ResearchMatrixSet)this.MemberwiseClone();
	}

	//=============================================================================
	/// <summary>
	/// zǉ
	/// </summary>
	public T[] InitArray<T>(T[] obj, int n, T ini)
	{
		// Allocates a fresh array of n entries, each set to ini; the incoming obj is replaced, not
		// resized.
		obj = new T[n];
		for (int i = 0; i < obj.Length; ++i) { obj[i] = ini; }
		return obj;
	}

	//=============================================================================
	/// <summary>
	/// LdA|bvC̐ݗpʒlԂ
	/// </summary>
	public int GetMedal(int n)
	{
		// Integer division truncates; e.g. medalioncounts[n] = 25, coef = 3, level = 2 gives (25 +
		// 6) / 10 = 3. n must index medalioncounts, which holds three entries after the default
		// constructor.
		return (medalioncounts[n] + coef * level) / 10;
	}

	//=============================================================================
	/// <summary>
	/// LdA|bvC̐ݗpʒlԂ
	/// </summary>
	public int GetPay()
	{
		// Linear in level; e.g. cost = 100, costcoef = 50, level = 2 gives 100 + 100 = 200.
		return cost + costcoef * level;
	}

	//=============================================================================
	/// <summary>
	/// ݗpUbgԂ
	/// </summary>
	public UnitData GetUnit()
	{
		// Passes the current level, so with no ForceData attached it looks up opendata[0].
		return GetUnit(level);
	}

	//=============================================================================
	/// <summary>
	/// UbгJԍݒ
	/// </summary>
	public bool IsUnitOpen()
	{
		// Uses level as an index, so level must stay below openimage's length, five after the
		// default constructor.
		return openimage[level] == string.Empty;
	}

	//=============================================================================
	/// <summary>
	/// UbгJԍݒ
	/// </summary>
	public UnitData GetUnit(int d)
	{
		if (GameDatas.Instance == null) return null;
		// Returns null for d above 4, the last index of the five opendata slots the default
		// constructor builds.
		if (d > 4) return null;
		int Idx = opendata[d];
		// An opendata value of -1 means no unit for that slot, giving null.
		if (Idx != -1) { return GameDatas.Instance.userData.UnitData.player[Idx]; }
		return null;
	}

	//=============================================================================
	/// <summary>
	/// vZLq0àɕԂ
	/// </summary>
	public string GetFunction()
	{
		// Indexed by the current level like IsUnitOpen; with no ForceData it reads function[0].
		return function[level];
	}
}
}
