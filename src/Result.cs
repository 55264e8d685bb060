using System;
using UnityEngine;

/// <summary>
/// UnityのVectorを扱うデータ
/// </summary>
[Serializable]
public class Vector2Serializer
{
    /// <summary>
    /// Public fields so Unity's serializer can store the pair; the default constructor leaves both
    /// at zero.
    /// </summary>
    public float	x;
    public float	y;

	/**
	 * コンストラクタ
	 */
	public Vector2Serializer()
	{
		x	= 0;
		y	= 0;
	}

	/**
	 * コンストラクタ
	 * @param x X座標
	 * @param y Y座標
	 */
	public Vector2Serializer(float x, float y)
	{
		this.x	= x;
		this.y	= y;
	}

	/**
	 * コンストラクタ
	 * @param d コピー元
	 */
	public Vector2Serializer(Vector2Serializer d)
	{
		x	= d.x;
		y	= d.y;
	}

	/**
	 * コンストラクタ
	 */
	public Vector2Serializer(Vector2 d)
	{
		// Set copies only x and y, so this wraps a UnityEngine.Vector2 value.
		this.Set (d);
	}

	/**
	 * Vector2へ変換
	 */
	public Vector2 toVector2()
	{
		return new Vector2 (x, y);
	}

	/**
	 * パラメータをセット
	 * @param d	
	 */
	public void	Set(Vector2 d)
	{
		x	= d.x;
		y	= d.y;
	}
};

/// <summary>
/// UnityのVectorを扱うデータ
/// </summary>
[Serializable]
public struct Vector3S
{
    public float	x;
    public float	y;
    public float	z;
	

	/**
	 * コンストラクタ
	 * @param vx X座標
	 * @param vy Y座標
	 * @param vz Z座標
	 */
	public Vector3S( float vx, float vy, float vz)
	{
		x	= vx;
		y	= vy;
		z	= vz;
	}

	/**
	 * コンストラクタ
	 * @param v3 コピー元
	 */
	public Vector3S( Vector3 v3 )
	{
		x	= v3.x;
		y	= v3.y;
		z	= v3.z;
	}

	/**
	 * コンストラクタ
	 * @param v3 コピー元
	 */
	public Vector3S( Vector3S v3 )
	{
		x	= v3.x;
		y	= v3.y;
		z	= v3.z;
	}

	/**
	 * パラメータをセット
	 * @param vx X座標
	 * @param vy Y座標
	 * @param vz Z座標
	 */
	public void Set( float vx, float vy, float vz )
	{
		x	= vx;
		y	= vy;
		z	= vz;
	}

	/**
	 * パラメータをセット
	 * @param v3 コピー元
	 */
	public void Set( Vector3 v3 )
	{
		x	= v3.x;
		y	= v3.y;
		z	= v3.z;
	}

	/**
	 * パラメータをセット
	 * @param v3 コピー元
	 */
	public void Set( Vector3S v3 )
	{
		x	= v3.x;
		y	= v3.y;
		z	= v3.z;
	}

	// cast
	public static explicit operator Vector3( Vector3S v3 )
	{
		return new Vector3( v3.x, v3.y, v3.z );
	}
};

/// <summary>
/// UnityのVectorを扱うデータ
/// </summary>
[Serializable]
public class Vector3Serializer
{
    public float	x;
    public float	y;
    public float	z;
	

	/**
	 * コンストラクタ
	 */
	public Vector3Serializer()
	{
		x	= 0;
		y	= 0;
		z	= 0;
	}

	/**
	 * コンストラクタ
	 * @param x X座標
	 * @param y Y座標
	 * @param z Z座標
	 */
	public Vector3Serializer( float x, float y, float z)
	{
		this.x	= x;
		this.y	= y;
		this.z	= z;
	}

	/**
	 * コンストラクタ
	 * @param d コピー元
	 */
	public Vector3Serializer( Vector3Serializer d )
	{
		this.x	= d.x;
		this.y	= d.y;
		this.z	= d.z;
	}

	/**
	 * コンストラクタ
	 * @param d コピー元
	 */
	public Vector3Serializer( Vector3 d )
	{
		this.x	= d.x;
		this.y	= d.y;
		this.z	= d.z;
	}

	/// <summary>
	/// Returns a new Vector3 each call; changing the result does not write back to x, y, z.
	/// </summary>
	public Vector3	toVector3()
	{
		return new Vector3( x, y, z );
	}

};
