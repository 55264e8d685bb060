/*
 * Holds six int counters: attack, strike, kill, death, battles and winner. Each getter clamps its
 * field between its own HDDataSetDef MIN and MAX constants and stores the clamped value, while
 * setters store input unchecked. The default constructor starts every counter at its minimum, Set
 * copies through the clamping getters, and Clone is a memberwise copy.
 */
using System;
using CoreSystem;
using UnityEngine;

namespace DataSet
{
//=============================================================================
/// <summary>
/// LOf[^Zbg
/// </summary>
[Serializable]
public class RankingData : ICloneable
{
	/// <summary>
	/// Read pattern for every counter: if _attack were set below MINATTACK, attack returns
	/// MINATTACK and overwrites _attack with it.
	/// </summary>
	[SerializeField] int			_attack;					//!	U
	[SerializeField] int			_strike;					//!	U
	[SerializeField] int			_kill;						//!	
	[SerializeField] int			_death;						//!	Sŝ
	[SerializeField] int			_battles;					//!	퓬
	/// <summary>
	/// winner uses MINWINNER and MAXWINNER, following the same pattern as the other five counters.
	/// </summary>
	[SerializeField] int			_winner;					//!	吟_

	//=============================================================================
	/// <summary>
	/// U
	/// </summary>
	public int attack { get { return _attack = Math.Min(HDDataSetDef.MAXATTACK, Math.Max(HDDataSetDef.MINATTACK, _attack)); } set { _attack = value; } }

	//=============================================================================
	/// <summary>
	/// U
	/// </summary>
	public int strike { get { return _strike = Math.Min(HDDataSetDef.MAXSTRIKE, Math.Max(HDDataSetDef.MINSTRIKE, _strike)); } set { _strike = value; } }

	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public int kill { get { return _kill = Math.Min(HDDataSetDef.MAXKILL, Math.Max(HDDataSetDef.MINKILL, _kill)); } set { _kill = value; } }

	//=============================================================================
	/// <summary>
	/// Sŝ
	/// </summary>
	public int death { get { return _death = Math.Min(HDDataSetDef.MAXDEATH, Math.Max(HDDataSetDef.MINDEATH, _death)); } set { _death = value; } }

	//=============================================================================
	/// <summary>
	/// 퓬
	/// </summary>
	public int battles { get { return _battles = Math.Min(HDDataSetDef.MAXBATTLES, Math.Max(HDDataSetDef.MINBATTLES, _battles)); } set { _battles = value; } }

	//=============================================================================
	/// <summary>
	/// 吟_
	/// </summary>
	public int winner { get { return _winner = Math.Min(HDDataSetDef.MAXWINNER, Math.Max(HDDataSetDef.MINWINNER, _winner)); } set { _winner = value; } }

	//=============================================================================
	/// <summary>
	/// ftHgRX|
	/// </summary>
	public RankingData()
	{
		// Each default equals the lower bound its getter uses, so a new instance reads back
		// unchanged.
		_attack = HDDataSetDef.MINATTACK;
		_strike = HDDataSetDef.MINSTRIKE;
		_kill = HDDataSetDef.MINKILL;
		_death = HDDataSetDef.MINDEATH;
		_battles = HDDataSetDef.MINBATTLES;
		_winner = HDDataSetDef.MINWINNER;
	}

	//=============================================================================
	/// <summary>
	/// RXgN^
	/// </summary>
	public RankingData(RankingData dat) { Set(dat); }
	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public void Set(RankingData dat)
	{
		// Values come through dat's getters, so the copy holds clamped counters even if dat held
		// out-of-range ones, and dat's fields are clamped too.
		_attack = dat.attack;
		_strike = dat.strike;
		_kill = dat.kill;
		_death = dat.death;
		_battles = dat.battles;
		_winner = dat.winner;
	}

	//=============================================================================
	/// <summary>
	/// N[
	/// </summary>
	public object Clone()
	{
		// All fields are ints, so the memberwise copy shares nothing with this instance.
		return (RankingData)this.MemberwiseClone();
	}
}
}
