/*
 * Holds one map entry with read-only accessors: id, a head flag, wall, dominion, occupation and
 * condition ints, a memo string and two int arrays, corps and material. No getter here clamps or
 * null-replaces its field. Set and Clone both copy the two arrays so the copy owns them, while the
 * remaining fields are copied by value or share an immutable string.
 */
using System;
using CoreSystem;
using UnityEngine;

namespace DataSet
{
//=============================================================================
/// <summary>
/// }bvf[^Zbg
/// </summary>
[Serializable]
public class MissionMapDataSet : ICloneable
{
	[SerializeField] int				_id;					//!	ID
	[SerializeField] bool				_head;					//!	nʂ八
	[SerializeField] int				_wall;					//!	npX{
	/// <summary>
	/// The getter hands out this array itself, so callers can change its elements even though corps
	/// has no setter.
	/// </summary>
	[SerializeField] int[]				_corps;					//!	^QF统/m/LT/N/GsA
	[SerializeField] int				_dominion;				//!	ƍ_̑҂̐g
	/// <summary>
	/// Exposed the same way as _corps through the material getter.
	/// </summary>
	[SerializeField] int[]				_material;				//!	^	
	[SerializeField] int				_occupation;			//!	 _(\[gp)
	[SerializeField] int				_condition;				//!	nʂ󋵁@0 = j, 1 = Œ, 2 = Xto, 3 = AeB, 4 = rSrŋ幱
	[SerializeField] string				_memo;					//!	blsubN

	//=============================================================================
	/// <summary>
	/// ϔԍ
	/// </summary>
	public int id { get { return _id; } }

	//=============================================================================
	/// <summary>
	/// nʂ八
	/// </summary>
	public bool head { get { return _head; } }

	//=============================================================================
	/// <summary>
	/// scsB+npX{)
	/// </summary>
	public int wall { get { return _wall; } }

	//=============================================================================
	/// <summary>
	/// ^QF统/m/LT/N/GsA
	/// </summary>
	public int[] corps { get { return _corps; } }

	//=============================================================================
	/// <summary>
	/// 哸Đs(0  Ȃ1`:ӂ̒n2  @̘a
	/// </summary>
	public int dominion { get { return _dominion; } }

	//=============================================================================
	/// <summary>
	/// ^
	/// :c
	/// :V
	/// s
	/// o
	/// </summary>
	public int[] material { get { return _material; } }

	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public int occupation { get { return _occupation; } }

	//=============================================================================
	/// <summary>
	/// nʂ󋵁@0 = j, 1 = Œ, 2 = Xto, 3 = AeB, 4 = rSrŋ幱
	/// </summary>
	public int condition { get { return _condition; } }

	//=============================================================================
	/// <summary>
	/// Rg
	/// </summary>
	public string memo { get { return _memo; } }

	//=============================================================================
	/// <summary>
	/// ftHgRX|
	/// </summary>
	public MissionMapDataSet()
	{
		// Defaults: id and occupation -1, condition 1, the rest zero, false or empty.
		_id = -1;
		_head = false;
		_wall = 0;
		// Ten entries of -1 from HDDataSetDef.SetInitializeArray; material gets four zeros from
		// new int[4].
		_corps = HDDataSetDef.SetInitializeArray(10, -1);
		_dominion = 0;
		_material = new int[4];
		_occupation = -1;
		_condition = 1;
		_memo = string.Empty;
	}


	//=============================================================================
	/// <summary>
	/// RXgN^
	/// </summary>
	public MissionMapDataSet(MissionMapDataSet d) { Set(d); }

	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public void Set(MissionMapDataSet d)
	{
		_id = d._id;
		_head = d._head;
		_wall = d._wall;
		// Array Clone gives a new array with the same ints, so later edits to d's arrays do not
		// reach this instance.
		_corps = (int[])d._corps.Clone();
		_dominion = d._dominion;
		// Reads through the material getter, which returns the same array as d._material.
		_material = (int[])d.material.Clone();
		_occupation = d._occupation;
		_condition = d._condition;
		_memo = d._memo;
	}

	//=============================================================================
	/// <summary>
	/// N[
	/// </summary>
	public object Clone()
	{
		MissionMapDataSet dat = (MissionMapDataSet)this.MemberwiseClone();
		// A memberwise copy alone would leave both arrays shared; these lines give the clone its
		// own copies.
		dat._corps = (int[])_corps.Clone();
		dat._material = (int[])_material.Clone();
		return dat;
	}
}
}
