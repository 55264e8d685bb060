/*
 * Holds one passive entry: an index, a string id, a type and a limit, each clamped or
 * null-replaced on read, plus per-language name and comment lists. The name and comment setters
 * overwrite only the slot at TextResource.IndexMode, leaving the other language slots untouched.
 * Set and Clone both give the copy its own text lists, so writing a name on one instance leaves
 * the other unchanged.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using UnityEngine;

namespace DataSet
{
//=============================================================================
/// <summary>
/// p bZOf[^Zbg
/// </summary>
[Serializable]
public class PassiveDataSet : ICloneable
{
	/// <summary>
	/// index clamps between NONINDEX and MAXINDEX; the default is NONINDEX.
	/// </summary>
	[SerializeField] int			_index;						//!	To_ID p
	[SerializeField] string			_id;						//!	证ߗpID
	/// <summary>
	/// Must have an entry at TextResource.IndexMode for both reading and writing name; the default
	/// constructor gives three.
	/// </summary>
	[SerializeField] List<string>	_name;						//!	薼
	/// <summary>
	/// type clamps between MINPASSIVEDATASETTYPE and MAXPASSIVEDATASETTYPE on read.
	/// </summary>
	[SerializeField] int			_type;						//!	^C
	/// <summary>
	/// limit uses the MINITEMDATASETLIMIT and MAXITEMDATASETLIMIT bounds.
	/// </summary>
	[SerializeField] int			_limit;						//!	
	[SerializeField] List<string>	_comment;					//!	Rg

	//=============================================================================
	/// <summary>
	/// To_ID
	/// </summary>
	public int index { get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); } set { _index = value; } }

	//=============================================================================
	/// <summary>
	/// 证ߗpID
	/// </summary>
	public string id { get { return _id = _id != null ? _id : HDDataSetDef.NULL; } set { _id = value; } }

	//=============================================================================
	/// <summary>
	/// 薼
	/// </summary>
	public string name { get { return _name[TextResource.IndexMode]; } set { _name[TextResource.IndexMode] = value; } }

	//=============================================================================
	/// <summary>
	/// ʏ퓬/΋vــ_an_^C
	/// </summary>
	public int type { get { return _type = Math.Min(HDDataSetDef.MAXPASSIVEDATASETTYPE, Math.Max(HDDataSetDef.MINPASSIVEDATASETTYPE, _type)); } set { _type = value; } }

	//=============================================================================
	/// <summary>
	/// ̐ߊgpvʂޕ
	/// </summary>
	public int limit { get { return _limit = Math.Min(HDDataSetDef.MAXITEMDATASETLIMIT, Math.Max(HDDataSetDef.MINITEMDATASETLIMIT, _limit)); } set { _limit = value; } }

	//=============================================================================
	/// <summary>
	/// Rg
	/// </summary>
	public string comment { get { return _comment[TextResource.IndexMode]; } set { _comment[TextResource.IndexMode] = value; } }

	//=============================================================================
	/// <summary>
	/// ftHgRX|
	/// </summary>
	public PassiveDataSet()
	{
		_index = HDDataSetDef.NONINDEX;
		_id = HDDataSetDef.NULL;
		_name = HDDataSetDef.SetInitialize(3, string.Empty);
		// The type default is the upper bound MAXPASSIVEDATASETTYPE, not the minimum.
		_type = HDDataSetDef.MAXPASSIVEDATASETTYPE;
		_limit = HDDataSetDef.MINITEMDATASETLIMIT;
		_comment = HDDataSetDef.SetInitialize(3, string.Empty);
	}

	//=============================================================================
	/// <summary>
	/// RXgN^
	/// </summary>
	public PassiveDataSet(PassiveDataSet dat) { Set(dat); }

	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public void Set(PassiveDataSet dat)
	{
		// index, id, type and limit come through dat's getters, so they arrive clamped or with
		// null replaced.
		_index = dat.index;
		_id = dat.id;
		// New lists, so the name and comment setters on either instance do not affect the other.
		_name = new List<string>(dat._name);
		_type = dat.type;
		_limit = dat.limit;
		_comment = new List<string>(dat._comment);
	}

	//=============================================================================
	/// <summary>
	/// N[
	/// </summary>
	public object Clone()
	{
		// The clone gets its own _name and _comment, so the name setter on the clone leaves the
		// original alone.
		PassiveDataSet dat = (PassiveDataSet)this.MemberwiseClone();
		dat._name = new List<string>(_name);
		dat._comment = new List<string>(_comment);
		return dat;
	}
}
}
