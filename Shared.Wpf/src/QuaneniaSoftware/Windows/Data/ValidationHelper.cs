using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Data {

	/// <summary>
	/// Provides value validation methods, for use as <see cref="ValidateValueCallback"/> delegates of dependency properties.
	/// </summary>
	public static class ValidationHelper {

		/// <summary>
		/// Returns whether a value is a <see cref="Double"/> within a range, bounds included.
		/// </summary>
		/// <param name="value">The value to validate.</param>
		/// <param name="minimum">The smallest allowed value.</param>
		/// <param name="maximum">The largest allowed value.</param>
		/// <returns><c>true</c> if the value is valid; otherwise, <c>false</c>.</returns>
		public static bool ValidateDoubleIsBetweenInclusive(object value, double minimum, double maximum) {
			if (!(value is double))
				return false;
			double number = (double)value;
			return (number >= minimum) && (number <= maximum);
		}

		/// <summary>
		/// Returns whether a value is a finite <see cref="Double"/> that is not negative.
		/// </summary>
		/// <param name="value">The value to validate.</param>
		/// <returns><c>true</c> if the value is valid; otherwise, <c>false</c>.</returns>
		public static bool ValidateDoubleIsPositive(object value) {
			if (!(value is double))
				return false;
			double number = (double)value;
			return !Double.IsNaN(number) && !Double.IsInfinity(number) && (number >= 0d);
		}

		/// <summary>
		/// Returns whether a value is a <see cref="Duration"/> that has a time span that is not negative.
		/// </summary>
		/// <param name="value">The value to validate.</param>
		/// <returns><c>true</c> if the value is valid; otherwise, <c>false</c>.</returns>
		public static bool ValidateDurationIsPositiveTimeSpan(object value) {
			if (!(value is Duration))
				return false;
			Duration duration = (Duration)value;
			return duration.HasTimeSpan && (duration.TimeSpan >= TimeSpan.Zero);
		}

		/// <summary>
		/// Returns whether a value is an <see cref="Int32"/> within a range, bounds included.
		/// </summary>
		/// <param name="value">The value to validate.</param>
		/// <param name="minimum">The smallest allowed value.</param>
		/// <param name="maximum">The largest allowed value.</param>
		/// <returns><c>true</c> if the value is valid; otherwise, <c>false</c>.</returns>
		public static bool ValidateInt32IsBetweenInclusive(object value, int minimum, int maximum) {
			if (!(value is int))
				return false;
			int number = (int)value;
			return (number >= minimum) && (number <= maximum);
		}

	}

}
