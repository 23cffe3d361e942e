using System;

public static class L4_Easing
{
	public static float Linear(float rate) {
		return rate;
	}

	public static float QuadraticIn(float rate) {
		return rate * rate;
	}

	/// <summary>
	/// 0 at both ends and 1 in the middle, so a jump comes back to where it started.
	/// </summary>
	public static float QuinticJump(float rate) {
		return 1 - (float)Math.Pow(Math.Abs(2 * rate - 1), 5);
	}
}
