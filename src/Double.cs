/*
 * Wraps a double in a serializable reference type whose conversions, text form, hash and mixed
 * comparisons snap values to a grid of step 1/NTNewTypeDef.RATE by computing Math.Round(x * RATE)
 * / RATE. Values entering through the implicit conversions are snapped. The constructors and
 * arithmetic operators keep the raw result, so a chain of operations can leave the stored value
 * off the grid until it is read back through the explicit cast, ToString or Pow. Being a class, a
 * variable of this type can be null.
 */
using UnityEngine;

[System.Serializable]
public class Double : System.IComparable {
	/// <summary>
	/// Raw stored value; nothing rounds it when it is set through the constructors or operators.
	/// </summary>
	private double val;

	public double Sqrt {
		get { return System.Math.Sqrt(val); }
	}
	/// <summary>
	/// Math.Sign yields -1, 0 or 1 and throws ArithmeticException for NaN; the int result is
	/// widened to double.
	/// </summary>
	public double Sign {
		get { return System.Math.Sign(val); }
	}

	public Double() {
		val = 0d;
	}
	public Double(double dat) {
		val = dat;
	}
	public Double(Double dat) {
		val = dat.val;
	}

	/// <summary>
	/// Results come from the constructor, so they are not snapped to the rounding grid; a null
	/// operand throws NullReferenceException on .val.
	/// </summary>
	public static Double operator +(Double a, Double b) { return new Double(a.val + b.val); }
	public static Double operator -(Double a, Double b) { return new Double(a.val - b.val); }
	public static Double operator *(Double a, Double b) { return new Double(a.val * b.val); }
	public static Double operator /(Double a, Double b) { return new Double(a.val / b.val); }
	/// <summary>
	/// Two nulls are equal; a null against a value is not.
	/// </summary>
	public static bool operator ==(Double a, Double b) {
		// Casting to object avoids recursing into this operator; the same-instance check returns
		// before any .val access.
		if ((object)a == (object)b) return true;
		if ((object)a == null || (object)b == null) return false;
		return a.val == b.val;
	}
	public static bool operator !=(Double a, Double b) { return !(a == b); }
	/// <summary>
	/// Ordering operators read .val on both sides with no null check, unlike ==.
	/// </summary>
	public static bool operator >(Double a, Double b) { return a.val > b.val; }
	public static bool operator <(Double a, Double b) { return a.val < b.val; }
	public static bool operator >=(Double a, Double b) { return a.val >= b.val; }
	public static bool operator <=(Double a, Double b) { return a.val <= b.val; }

	public static Double operator +(Double a, double b) { return new Double(a.val + b); }
	public static Double operator -(Double a, double b) { return new Double(a.val - b); }
	public static Double operator *(Double a, double b) { return new Double(a.val * b); }
	public static Double operator /(Double a, double b) { return new Double(a.val / b); }
	/// <summary>
	/// The double operand is compared exactly, with no rounding, so a Double holding an off-grid
	/// arithmetic result can differ from a literal it prints as.
	/// </summary>
	public static bool operator ==(Double a, double b) {
		if ((object)a == null) return false;
		return a.val == b;
	}
	public static bool operator !=(Double a, double b) { return !(a.val == b); }
	public static bool operator >(Double a, double b) { return a.val > b; }
	public static bool operator <(Double a, double b) { return a.val < b; }
	public static bool operator >=(Double a, double b) { return a.val >= b; }
	public static bool operator <=(Double a, double b) { return a.val <= b; }

	/// <summary>
	/// Dispatches on the runtime type name. Integer types compare exactly, float and double
	/// arguments are first snapped to the grid while val is not, and another Double compares raw
	/// values. Null or any unlisted type reaches the ArgumentException instead of returning false.
	/// </summary>
	public override bool Equals(object obj) {
		if (obj != null) {
			switch (obj.GetType().ToString()) {
				case "System.Int16":
					return val == (short)obj;
				case "System.Int32":
					return val == (int)obj;
				case "System.Int64":
					return val == (long)obj;
				case "System.Single":
					float f = Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
					return val == f;
				case "System.Double":
					double d = System.Math.Round((double)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
					return val == d;
				case "Double":
					return val == ((Double)obj).val;
				case "QuaternionS":
					return true;
			}
		}
		throw new System.ArgumentException("別の型とは比較できません。", "obj");
	}

	public override int GetHashCode() {
		// Hashes the value scaled by RATE and rounded, so values that round to the same grid step
		// share a hash; with RATE written as R, any val whose val*R rounds to 7 hashes to 7.
		return (int)System.Math.Round(val * NTNewTypeDef.RATE);
	}

	/// <summary>
	/// Uses the same type dispatch as Equals and returns the sign from val.CompareTo. The integer
	/// cases widen to double without rounding, and null or unknown types throw rather than sorting
	/// first.
	/// </summary>
	public int CompareTo(object obj) {
		if (obj != null) {
			switch (obj.GetType().ToString()) {
				case "System.Int16":
					return val.CompareTo((double)(short)obj);
				case "System.Int32":
					return val.CompareTo((double)(int)obj);
				case "System.Int64":
					return val.CompareTo((double)(long)obj);
				case "System.Single":
					float f = Mathf.Round((float)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
					return val.CompareTo((double)f);
				case "System.Double":
					double d = System.Math.Round((double)obj * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
					return val.CompareTo(d);
				case "Double":
					return val.CompareTo(((Double)obj).val);
			}
		}
		throw new System.ArgumentException("別の型とは比較できません。", "obj");
	}

	/// <summary>
	/// Returns a new object and leaves the operand as it is, so other references to it keep their
	/// value and x++ yields the old one.
	/// </summary>
	public static Double operator ++(Double dat) {
		return new Double(dat.val + 1d);
	}
	public static Double operator --(Double dat) {
		return new Double(dat.val - 1d);
	}

	public override string ToString() {
		// Prints the snapped value, so the text can hide off-grid digits that == against a double
		// would still see.
		return (System.Math.Round(val * NTNewTypeDef.RATE) / NTNewTypeDef.RATE).ToString();
	}

	public static implicit operator Double(float dat) {
		// The product dat * RATE is formed in float before widening, then rounded in double.
		return new Double(System.Math.Round((double)(dat * NTNewTypeDef.RATE)) / NTNewTypeDef.RATE);
	}
	public static implicit operator Double(double dat) {
		// Math.Round with no mode sends midpoints to the nearest even integer, so a value exactly
		// halfway between grid steps goes to the even step.
		return new Double(System.Math.Round(dat * NTNewTypeDef.RATE) / NTNewTypeDef.RATE);
	}
	public static explicit operator double(Double dat) {
		// Reading the value back out also snaps it, which brings arithmetic results back onto the
		// grid.
		return System.Math.Round(dat.val * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
	}

	public double Pow(Double dat) {
		// Returns a plain double snapped to the grid, not a Double. Math.Pow gives NaN for a
		// negative base with a fractional exponent, and NaN passes through the rounding unchanged.
		return System.Math.Round(System.Math.Pow(val, dat.val) * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
	}
	public double Pow(double dat) {
		return System.Math.Round(System.Math.Pow(val, dat) * NTNewTypeDef.RATE) / NTNewTypeDef.RATE;
	}
}
