/*
 * Holds a string id and an int level; id returns HDDataSetDef.NULL in place of null and level
 * clamps between MINLEVEL and MAXLEVEL, each storing the result on read. Set copies through those
 * getters and Clone is a memberwise copy.
 */
using System;
using CoreSystem;
using UnityEngine;

namespace DataSet
{
//=============================================================================
/// <summary>
/// x[XfZbg
/// </summary>
[Serializable]
public class Premise : ICloneable
{
	[SerializeField] string			_id;						//!	킹ُߗpID
	/// <summary>
	/// The setter stores any value; e.g. a level above MAXLEVEL is read back, and saved, as
	/// MAXLEVEL.
	/// </summary>
	[SerializeField] int			_level;						//!	

	//=============================================================================
	/// <summary>
	/// القߗpID
	/// </summary>
	public string id { get { return _id = _id != null ? _id : HDDataSetDef.NULL; } set { _id = value; } }

	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public int level { get { return _level = Math.Min(HDDataSetDef.MAXLEVEL, Math.Max(HDDataSetDef.MINLEVEL, _level)); } set { _level = value; } }

	//=============================================================================
	/// <summary>
	/// ftHgRX|
	/// </summary>
	public Premise()
	{
		_id = HDDataSetDef.NULL;
		// Both defaults already satisfy the getters, so a fresh instance reads back unchanged.
		_level = HDDataSetDef.MINLEVEL;
	}

	//=============================================================================
	/// <summary>
	/// RXgN^
	/// </summary>
	public Premise(Premise dat) { Set(dat); }
	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public void Set(Premise dat)
	{
		// Reading dat.id and dat.level also writes the repaired values back into dat.
		_id = dat.id;
		_level = dat.level;
	}
	//=============================================================================
	/// <summary>
	/// N[
	/// </summary>
	public object Clone()
	{
		return (Premise)this.MemberwiseClone();
	}
}
}
