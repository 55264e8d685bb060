/*
 * A struct marked [System.Serializable] that holds a rotation's x, y, z and w as plain public
 * floats. Constructors and Set overloads copy all four from raw floats, a Unity Quaternion or
 * another QuaternionS.
 */
using UnityEngine;

[System.Serializable]
public struct QuaternionS {
	
	public float x;
	public float y;
	public float z;
	public float w;
	
	public QuaternionS(float qx, float qy, float qz, float qw){
		this.x = qx;
		this.y = qy;
		this.z = qz;
		this.w = qw;
	}
	
	public QuaternionS(Quaternion q){
		this.x = q.x;
		this.y = q.y;
		this.z = q.z;
		this.w = q.w;		
	}

	public QuaternionS(QuaternionS q){
		this.x = q.x;
		this.y = q.y;
		this.z = q.z;
		this.w = q.w;		
	}
	
	public void Set(float qx, float qy, float qz, float qw)
	{
		this.x = qx;
		this.y = qy;
		this.z = qz;
		this.w = qw;
	}
    
    public void Set(Quaternion q)
	{
		this.x = q.x;
		this.y = q.y;
		this.z = q.z;
		this.w = q.w;
	}
    
    public void Set(QuaternionS q)
	{
		this.x = q.x;
		this.y = q.y;
		this.z = q.z;
		this.w = q.w;
	}
	
	/// <summary>
	/// The conversion is explicit, so it must be written as (Quaternion)q; the components are
	/// passed through unchanged, without normalising.
	/// </summary>
	public static explicit operator Quaternion(QuaternionS q)
	{
		return new Quaternion(q.x,q.y,q.z,q.w);
	}
}
