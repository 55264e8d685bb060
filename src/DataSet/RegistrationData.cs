/*
 * Holds an index, a unique string and a list of DiviData. index clamps between NONINDEX and
 * MAXINDEX, unique replaces null with HDDataSetDef.NULL, and divs builds a list through
 * HDDataSetDef.SetInitialize with REGISTRATIONDATA_DIVS when the field is null. Both Set and Clone
 * clone each DiviData into a new list, so the copy owns its entries.
 */
using System;
using System.Collections.Generic;
using CoreSystem;
using UnityEngine;

namespace DataSet
{
//=============================================================================
/// <summary>
/// µf[^Zbg
/// </summary>
[Serializable]
public class RegistrationData : ICloneable
{
	[SerializeField] int				_index;						//!	ԍ
	[SerializeField] string				_unique;					//!	胆j[NID
	/// <summary>
	/// The divs setter stores the given list itself, without copying it.
	/// </summary>
	[SerializeField] List<DiviData>		_divs;						//!	fBU[䏊

	//=============================================================================
	/// <summary>
	/// ԍ
	/// </summary>
	public int index { get { return _index = Math.Min(HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index)); } set { _index = value; } }

	//=============================================================================
	/// <summary>
	/// 胆j[NID
	/// </summary>
	public string unique { get { return _unique = _unique != null ? _unique : HDDataSetDef.NULL; } set { _unique = value; } }

	//=============================================================================
	/// <summary>
	/// fBU[䏊
	/// </summary>
	public List<DiviData> divs { get { return _divs = _divs != null ? _divs : HDDataSetDef.SetInitialize<DiviData>(HDDataSetDef.REGISTRATIONDATA_DIVS); } set { _divs = value; } }

	//=============================================================================
	/// <summary>
	/// ftHgRX|
	/// </summary>
	public RegistrationData()
	{
		// divs gets the same default the getter builds for a null field.
		_index = HDDataSetDef.NONINDEX;
		_unique = HDDataSetDef.NULL;
		_divs = HDDataSetDef.SetInitialize<DiviData>(HDDataSetDef.REGISTRATIONDATA_DIVS);
	}

	//=============================================================================
	/// <summary>
	/// RXgN^
	/// </summary>
	public RegistrationData(RegistrationData dat)
	{
		Set(dat);
	}

	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public void Set(RegistrationData dat)
	{
		_index = dat.index;
		_unique = dat.unique;
		_divs = new List<DiviData>();
		// Clones every DiviData into a new list, so entries are not shared with dat.
		foreach (DiviData div in dat._divs) { _divs.Add((DiviData)div.Clone()); }
	}

	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public object Clone()
	{
		// The memberwise copy's shared list is replaced by a list of cloned DiviData entries.
		RegistrationData result = (RegistrationData)this.MemberwiseClone();
		result._divs = new List<DiviData>();
		foreach (DiviData div in _divs) { result._divs.Add((DiviData)div.Clone()); }
		return result;
	}
}
}
