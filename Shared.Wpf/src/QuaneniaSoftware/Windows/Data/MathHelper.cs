using System;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Provides helper methods for numbers.
	/// </summary>
	public static class MathHelper {

		/// <summary>
		/// Returns the largest of the specified values.
		/// </summary>
		/// <param name="values">The values.</param>
		/// <returns>The largest value.</returns>
		public static double Max(params double[] values) {
			if (values == null)
				throw new ArgumentNullException("values");
			if (values.Length == 0)
				throw new ArgumentException("At least one value is required.", "values");

			double result = values[0];
			for (int index = 1; index < values.Length; index++)
				result = Math.Max(result, values[index]);
			return result;
		}

		/// <summary>
		/// Returns the smallest of the specified values.
		/// </summary>
		/// <param name="values">The values.</param>
		/// <returns>The smallest value.</returns>
		public static double Min(params double[] values) {
			if (values == null)
				throw new ArgumentNullException("values");
			if (values.Length == 0)
				throw new ArgumentException("At least one value is required.", "values");

			double result = values[0];
			for (int index = 1; index < values.Length; index++)
				result = Math.Min(result, values[index]);
			return result;
		}

		/// <summary>
		/// Constrains a value to a range.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="minimum">The smallest allowed value.</param>
		/// <param name="maximum">The largest allowed value; if it is smaller than <paramref name="minimum"/>, <paramref name="minimum"/> wins.</param>
		/// <returns>The value, brought within the range.</returns>
		public static double Range(double value, double minimum, double maximum) {
			return Math.Max(minimum, Math.Min(maximum, value));
		}

		/// <summary>
		/// Constrains a value to a range.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="minimum">The smallest allowed value.</param>
		/// <param name="maximum">The largest allowed value; if it is smaller than <paramref name="minimum"/>, <paramref name="minimum"/> wins.</param>
		/// <returns>The value, brought within the range.</returns>
		public static int Range(int value, int minimum, int maximum) {
			return Math.Max(minimum, Math.Min(maximum, value));
		}

	}

}
