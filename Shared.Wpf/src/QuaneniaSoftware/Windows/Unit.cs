using System;
using System.Globalization;

namespace QuaneniaSoftware.Windows {

	/// <summary>
	/// Represents a length that is either a number of pixels or a percentage of a base length.
	/// </summary>
	public struct Unit : IEquatable<Unit> {

		private bool	isPercentage;
		private double	value;

		/// <summary>
		/// Initializes a new instance of the <see cref="Unit"/> structure.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <param name="isPercentage">Whether the value is a percentage of a base length rather than a number of pixels.</param>
		public Unit(double value, bool isPercentage) {
			this.value = value;
			this.isPercentage = isPercentage;
		}

		/// <summary>
		/// Gets whether the value is a percentage of a base length.
		/// </summary>
		/// <value><c>true</c> for a percentage; <c>false</c> for pixels.</value>
		public bool IsPercentage {
			get { return isPercentage; }
		}

		/// <summary>
		/// Gets the value, in pixels or in percent.
		/// </summary>
		/// <value>The value.</value>
		public double Value {
			get { return value; }
		}

		/// <summary>
		/// Returns whether this unit equals another.
		/// </summary>
		/// <param name="other">The other unit.</param>
		/// <returns><c>true</c> if the kind and the value are equal; otherwise, <c>false</c>.</returns>
		public bool Equals(Unit other) {
			return (isPercentage == other.isPercentage) && value.Equals(other.value);
		}

		/// <summary>
		/// Returns whether this unit equals an object.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns><c>true</c> if the object is an equal <see cref="Unit"/>; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj) {
			return (obj is Unit) && this.Equals((Unit)obj);
		}

		/// <summary>
		/// Returns a hash code for this unit.
		/// </summary>
		/// <returns>A hash code.</returns>
		public override int GetHashCode() {
			return value.GetHashCode() ^ (isPercentage ? 1 : 0);
		}

		/// <summary>
		/// Returns the length in pixels.
		/// </summary>
		/// <param name="baseLength">The base length, in pixels, that a percentage refers to.</param>
		/// <returns>The value for pixels; the given percentage of <paramref name="baseLength"/> for a percentage.</returns>
		public double GetPixels(double baseLength) {
			return (isPercentage ? baseLength * value / 100d : value);
		}

		/// <summary>
		/// Creates a unit that is a percentage of a base length.
		/// </summary>
		/// <param name="value">The percentage, where 100 is the whole base length.</param>
		/// <returns>The unit.</returns>
		public static Unit Percentage(double value) {
			return new Unit(value, true);
		}

		/// <summary>
		/// Creates a unit that is a number of pixels.
		/// </summary>
		/// <param name="value">The number of pixels.</param>
		/// <returns>The unit.</returns>
		public static Unit Pixel(double value) {
			return new Unit(value, false);
		}

		/// <summary>
		/// Returns a string that represents this unit: the number, followed by <c>%</c> for a percentage.
		/// </summary>
		/// <returns>A string that represents this unit.</returns>
		public override string ToString() {
			return value.ToString(CultureInfo.InvariantCulture) + (isPercentage ? "%" : String.Empty);
		}

		/// <summary>
		/// Validates that an object is a <see cref="Unit"/> whose value is a finite number that is not negative.
		/// </summary>
		/// <param name="value">The object to validate.</param>
		/// <returns><c>true</c> if the object is valid; otherwise, <c>false</c>.</returns>
		public static bool ValidateIsPositive(object value) {
			if (!(value is Unit))
				return false;
			double number = ((Unit)value).value;
			return !Double.IsNaN(number) && !Double.IsInfinity(number) && (number >= 0d);
		}

		/// <summary>
		/// Returns whether two units are equal.
		/// </summary>
		/// <param name="left">The first unit.</param>
		/// <param name="right">The second unit.</param>
		/// <returns><c>true</c> if the units are equal; otherwise, <c>false</c>.</returns>
		public static bool operator ==(Unit left, Unit right) {
			return left.Equals(right);
		}

		/// <summary>
		/// Returns whether two units differ.
		/// </summary>
		/// <param name="left">The first unit.</param>
		/// <param name="right">The second unit.</param>
		/// <returns><c>true</c> if the units differ; otherwise, <c>false</c>.</returns>
		public static bool operator !=(Unit left, Unit right) {
			return !left.Equals(right);
		}

	}

}
