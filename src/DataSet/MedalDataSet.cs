/*
 * Holds one record of an index, symbol, id, image key, price, rank and limit, plus name and
 * comment text kept as per-language string lists that the name and comment properties index with
 * TextResource.IndexMode. Every scalar property has a private setter, so values change only
 * through the default constructor or through Set, which copies another instance. Set and the copy
 * constructor build fresh name and comment lists, while Clone returns a memberwise copy.
 */
using System.Collections.Generic;
using System;
using CoreSystem;
using UnityEngine;

namespace DataSet
{
//=============================================================================
/// <summary>
/// u䏊@`f[^Zbg
/// </summary>
[Serializable]
public class MedalDataSet : ICloneable
{
	/// <summary>
	/// One entry per language slot; name reads the entry at TextResource.IndexMode, so that index
	/// must be below the list's count or the List indexer throws.
	/// </summary>
	[SerializeField] List<string>				_name;					//!	薼
	[SerializeField] List<string>				_comment;				//!	Rg

	//=============================================================================
	/// <summary>
	/// CfbNX
	/// </summary>
	public int index { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// ̃VмакCfbNX
	/// </summary>
	public string symbol { get; private set; } = string.Empty;

	//=============================================================================
	/// <summary>
	/// ̌CfbNX
	/// </summary>
	public string id { get; private set; } = string.Empty;

	//=============================================================================
	/// <summary>
	/// O
	/// </summary>
	public string name { get { return _name[TextResource.IndexMode]; } }

	//=============================================================================
	/// <summary>
	/// ̎ʐ^摜CfbNX
	/// </summary>
	public string image { get; private set; } = string.Empty;

	//=============================================================================
	/// <summary>
	/// Rg
	/// </summary>
	public string comment { get { return _comment[TextResource.IndexMode]; } }

	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public int price { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// N̊
	/// </summary>
	public int rank { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// Œʐݒ艿(\[gp)
	/// </summary>
	public int limit { get; private set; } = 0;

	//=============================================================================
	/// <summary>
	/// fftHg
	/// </summary>
	public MedalDataSet()
	{
		index = 0;
		id = string.Empty;
		// Seeds both text lists through HDDataSetDef.SetInitialize with a count of 3 and
		// string.Empty, so name and comment have slots to index before any data is copied in.
		_name = HDDataSetDef.SetInitialize(3, string.Empty);
		symbol = string.Empty;
		image = string.Empty;
		_comment = HDDataSetDef.SetInitialize(3, string.Empty);
		price = 0;
		rank = 0;
		limit = 0;
	}

	//=============================================================================
	/// <summary>
	/// RXgN^
	/// </summary>
	public MedalDataSet(MedalDataSet dat) { Set(dat); }

	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public void Set(MedalDataSet dat)
	{
		index = dat.index;
		id = dat.id;
		// New lists here keep later changes to the source's text lists from showing up in this
		// copy.
		_name = new List<string>(dat._name);
		symbol = dat.symbol;
		image = dat.image;
		_comment = new List<string>(dat._comment);
		price = dat.price;
		rank = dat.rank;
		limit = dat.limit;
	}

	//=============================================================================
	/// <summary>
	/// N[
	/// </summary>
	public object Clone()
	{
		// MemberwiseClone copies the list references, so the clone and this instance share _name
		// and _comment.
		return (MedalDataSet)this.MemberwiseClone();
	}
}
}
