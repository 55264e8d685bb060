/*
 * Wraps a float in a serializable reference type that has arithmetic, comparison, equality and
 * conversion operators. Values entering through the implicit float and double conversions are
 * rounded to a step of 1 / NTNewTypeDef.RATE. Values leaving through ToString, the explicit float
 * cast and Pow are also rounded to that step. The constructors and arithmetic operators keep the
 * raw value unrounded. Equals and CompareTo accept boxed short, int, long, float, double or Float,
 * and throw ArgumentException for null or any other type. Each operator builds a new instance, so
 * an existing Float never changes its value.
 */
using System;
using UnityEngine;

[Serializable] 
public class Float : IComparable { 
    /// <summary>
    /// This value is set only in constructors.
    /// </summary>
    private float val;
    public float Sqrt
    {
        get { return Mathf.Sqrt(val); }
    }
    public float Sign
    {
        get { return Mathf.Sign(val); }
    }


    // ---------------------------------------------------
    // コンストラクター
    // ---------------------------------------------------
    public  Float()
    {
        val = 0f;
    }
    public Float(float dat)
    {
        val = dat;
    }
    public Float(Float dat)
    {
        val = dat.val;
    }


    // ---------------------------------------------------
    // 演算子のオーバーロード
    // ---------------------------------------------------
    public static Float operator +(Float a ,Float b){ return new Float(a.val + b.val); }
    public static Float operator -(Float a ,Float b){ return new Float(a.val - b.val); }
    public static Float operator *(Float a ,Float b){ return new Float(a.val * b.val); }
    /// <summary>
    /// Float division does not throw: dividing by zero gives infinity, or NaN for 0 / 0.
    /// </summary>
    public static Float operator /(Float a ,Float b){ return new Float(a.val / b.val); }
    public static bool operator ==(Float a, Float b)
    {
        // Two nulls are equal; a null against a value is not.
        if ((object)a == (object)b) return true;
        if ((object)a == null || (object)b == null) return false;
        return a.val == b.val;
    }
    public static bool operator !=(Float a ,Float b){ return !(a == b); }
    /// <summary>
    /// The ordering operators read a.val and b.val directly, so a null operand throws
    /// NullReferenceException.
    /// </summary>
    public static bool operator >(Float a ,Float b){ return a.val > b.val; }
    public static bool operator <(Float a ,Float b){ return a.val < b.val; }
    public static bool operator >=(Float a ,Float b){ return a.val >= b.val; }
    public static bool operator <=(Float a ,Float b){ return a.val <= b.val; }


    /// <summary>
    /// The float operand is used raw, with no rounding to the RATE step.
    /// </summary>
    public static Float operator +(Float a, float b) { return new Float(a.val + b); }
    public static Float operator -(Float a, float b) { return new Float(a.val - b); }
    public static Float operator *(Float a, float b) { return new Float(a.val * b); }
    public static Float operator /(Float a, float b) { return new Float(a.val / b); }
    /// <summary>
    /// The boxed float is never null, so a null Float compares unequal to any float value.
    /// </summary>
    public static bool operator ==(Float a, float b)
    {
        if ((object)a == null || (object)b == null) return false;
        if ((object)a == (object)b) return true;
        return a.val == b;
    }
    /// <summary>
    /// Unlike ==, this reads a.val directly, so a null a throws NullReferenceException.
    /// </summary>
    public static bool operator !=(Float a, float b) { return a.val != b; }
    public static bool operator >(Float a, float b) { return a.val > b; }
    public static bool operator <(Float a, float b) { return a.val < b; }
    public static bool operator >=(Float a, float b) { return a.val >= b; }
    public static bool operator <=(Float a, float b) { return a.val <= b; }


    public override bool Equals(object obj)
    {
        bool eq = false;
        bool isError = false;

        if (obj == null) {
            isError = true;
        }
        else if (obj.GetType().ToString() == "System.Int16") {
            short dat = (short)obj;
            // The integer is converted to float before comparing, so large values may lose
            // precision.
            eq = (this.val == dat) ? true : false;
        }
        else if (obj.GetType().ToString() == "System.Int32") {
            int dat = (int)obj;
            eq = (this.val == dat) ? true : false;
        }
        else if (obj.GetType().ToString() == "System.Int64") {
            long dat = (long)obj;
            eq = (this.val == dat) ? true : false;
        }
        else if (obj.GetType().ToString() == "System.Single") {
            // Only the incoming float is rounded to the RATE step, while this.val is compared as
            // stored.
            var dat = Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
            eq = (this.val == dat) ? true : false;
        }
        else if (obj.GetType().ToString() == "System.Double") {
            var dat = Mathf.Round((float)(double)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
            eq = (this.val == dat) ? true : false;
        }
        else if (obj.GetType().ToString() == "Float") {
            Float dat = (Float)obj;
            // Two Float instances are compared on their raw values, with no rounding.
            eq = (this.val == dat.val) ? true : false;
        }
        else {
            isError = true;
        }
        if (isError) {
            throw new System.ArgumentException("別の型とは比較できません。", "obj");
        }

        return eq;
    }
    public override int GetHashCode()
    {
        // Values that round to the same RATE step give the same hash.
        return (int)Mathf.Round(val * NTNewTypeDef.RATE);
    }


    // ---------------------------------------------------
    // 比較
    // ---------------------------------------------------
    public int CompareTo(object obj)
    {
        int r = 0;
        bool isError = false;

        if (obj == null) {
            isError = true;
        }
        else if (obj.GetType().ToString() == "System.Int16") {
            short dat = (short)obj;
            r = val.CompareTo(dat);
        }
        else if (obj.GetType().ToString() == "System.Int32") {
            int dat = (int)obj;
            r = val.CompareTo(dat);
        }
        else if (obj.GetType().ToString() == "System.Int64") {
            // The long is narrowed to float before comparing.
            float dat = (long)obj;
            r = val.CompareTo(dat);
        }
        else if (obj.GetType().ToString() == "System.Single") {
            var dat = Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
            r = val.CompareTo(dat);
        }
        else if (obj.GetType().ToString() == "System.Double") {
            var dat = Mathf.Round((float)(double)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
            r = val.CompareTo(dat);
        }
        else if (obj.GetType().ToString() == "Float") {
            Float dat = (Float)obj;
            r = val.CompareTo(dat.val);
        }
        else {
            isError = true;
        }
        if (isError) {
            throw new System.ArgumentException("別の型とは比較できません。", "obj");
        }

        return r;
    }


    // ---------------------------------------------------
    // 演算子のオーバーロード
    // ---------------------------------------------------
    public static Float operator ++(Float dat)
    {
        // A new object: other references to the operand keep their value, and x++ yields the old one.
        return new Float(dat.val + 1);
    }
    /// <summary>
    /// Like ++, this returns a new object and leaves other references unchanged.
    /// </summary>
    public static Float operator --(Float dat)
    {
        return new Float(dat.val - 1);
    }
    public override string ToString()
    {
        // Only the displayed text is rounded, and the stored value stays unchanged.
        return (Mathf.Round(val * NTNewTypeDef.RATE) / NTNewTypeDef.RATE).ToString();
    }


    // ---------------------------------------------------
    // 型変換
    // ---------------------------------------------------
    public static implicit operator Float(float dat)
    {
        // Every float assigned to a Float is rounded to the nearest multiple of 1 / RATE.
        return new Float(Mathf.Round(dat * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
    }
    public static implicit operator Float(double dat)
    {
        // Rounding is done in double by Math.Round before the result is narrowed to float.
        return new Float((float)(Math.Round(dat * NTNewTypeDef.RATE) / NTNewTypeDef.RATE));
    }
    public static explicit operator float(Float dat)
    {
        // The result is rounded on the way out, and a null operand throws NullReferenceException.
        return (Mathf.Round(dat.val * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
    }


    // ---------------------------------------------------
    // 計算式
    // ---------------------------------------------------
    public float Pow(Float dat)
    {
        // The exponent is the raw value of dat, and only the result is rounded.
        return (Mathf.Round(Mathf.Pow(val, dat.val) * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
    }
    public float Pow(float dat)
    {
        return (Mathf.Round(Mathf.Pow(val, dat) * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
    }
}
