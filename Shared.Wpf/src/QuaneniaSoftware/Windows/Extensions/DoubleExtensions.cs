using System;

namespace QuaneniaSoftware.Windows.Extensions {

	/// <summary>
	/// Provides extension methods for the <see cref="Double"/> structure.
	/// </summary>
	public static class DoubleExtensions {

		/// <summary>
		/// Returns whether two values are equal but for rounding errors of floating-point arithmetic.
		/// </summary>
		/// <param name="value">The first value.</param>
		/// <param name="other">The second value.</param>
		/// <returns><c>true</c> if the values are effectively equal; otherwise, <c>false</c>.</returns>
		public static bool IsEffectivelyEqual(this double value, double other) {
			if (value == other)
				return true;
			// Relative tolerance of about ten units in the last place, with an absolute floor near zero
			double tolerance = (Math.Abs(value) + Math.Abs(other) + 10d) * 2.2204460492503131E-15;
			double difference = value - other;
			return (-tolerance < difference) && (tolerance > difference);
		}

	}

}
