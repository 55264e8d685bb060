/*
 * Holds three plain ints, basic, add and now, whose getters and setters store and return them
 * unchanged; nothing clamps them. The copy constructor and Set copy all three, and Clone's
 * memberwise copy is complete because no field is a reference.
 */
using System;
using CoreSystem;
using UnityEngine;

namespace DataSet
{
//=============================================================================
/// <summary>
/// tF[Yf[^Zbg
/// </summary>
[Serializable]
public class PhaseData : ICloneable
{
	/// <summary>
	/// No relation among basic, add and now is computed or enforced in this class.
	/// </summary>
	[SerializeField] int		_basic;							//!	t[
	[SerializeField] int		_add;							//!	t[Z
	[SerializeField] int		_now;							//!	t[@()

	//=============================================================================
	/// <summary>
	/// t[
	/// </summary>
	public int basic { get { return _basic; } set { _basic = value; } }

	//=============================================================================
	/// <summary>
	/// t[Z
	/// </summary>
	public int add { get { return _add; } set { _add = value; } }

	//=============================================================================
	/// <summary>
	/// t[@()
	/// </summary>
	public int now { get { return _now; } set { _now = value; } }

	//=============================================================================
	/// <summary>
	/// ftHgRX|
	/// </summary>
	public PhaseData()
	{
		_basic = 0;
		_add = 0;
		_now = 0;
	}

	//=============================================================================
	/// <summary>
	/// RXgN^
	/// </summary>
	public PhaseData(PhaseData dat) { Set(dat); }

	//=============================================================================
	/// <summary>
	/// 
	/// </summary>
	public void Set(PhaseData dat)
	{
		// Same values a memberwise copy would give, but written into an existing instance.
		_basic = dat.basic;
		_add = dat.add;
		_now = dat.now;
	}

	//=============================================================================
	/// <summary>
	/// N[
	/// </summary>
	public object Clone()
	{
		// A memberwise copy duplicates all three ints, so clone and source share nothing.
		return (PhaseData)this.MemberwiseClone();
	}
}
}
