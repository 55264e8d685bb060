/*
 * Holds a colour as four public floats so it can be serialized. It converts from a UnityEngine
 * Color or another instance and back through toColor, and the default constructor gives opaque
 * white.
 */
using UnityEngine;
using System;


[Serializable]
public class ColorSerializer
{
	public float r;
	public float g;
	public float b;
	public float a;

	public ColorSerializer()
	{
		r = 1.0f; g =1.0f; b = 1.0f;a = 1.0f;
	}
	public ColorSerializer(float r,float g,float b,float a)
	{
		this.r = r; this.g = g; this.b = b; this.a = a;
	}
	public ColorSerializer(ColorSerializer d)
	{
		this.r = d.r; this.g = d.g; this.b = d.b; this.a = d.a;
	}

	public ColorSerializer(Color d)
	{
		this.r = d.r; this.g = d.g; this.b = d.b; this.a = d.a;
	}

	public Color toColor()
	{
		return new Color(r,g,b,a);
	}

}
