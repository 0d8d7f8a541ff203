namespace QuaneniaSoftware.Windows.Controls.Views.Primitives
{
	using System;

	/// <summary>
	/// Provides extension methods for the <see cref="Double"/> structure.
	/// </summary>
	internal static class DoubleExtensions {
		private const double DegToRadFactor = 0.017453292519943295;
		private const double RadToDegFactor = 57.29577951308232;

		/// <summary>
		/// Constrains the angle specified by the <see cref="Double"/> to a range of between 0 and 360 degrees.
		/// </summary>
		/// <param name="degrees">The angle, in degrees.</param>
		/// <returns>The constrained angle, in degrees.</returns>
		/// <remarks>This extension can be used on any <see cref="Double"/> and returns the constrained angle.</remarks>
		public static double ConstrainAngle(this double degrees) {
			while (true) {
				if (degrees < 0) degrees += 360;
				else if (degrees >= 360) degrees -= 360;
				else return degrees;
			}
		}

		/// <summary>
		/// Constrains the angle specified by the <see cref="Double"/> to a range of between -π and π.
		/// </summary>
		/// <param name="radians">The angle, in radians.</param>
		/// <returns>The constrained angle, in radians.</returns>
		/// <remarks>This extension can be used on any <see cref="Double"/> and returns the constrained angle.</remarks>
		public static double ConstrainAngleRad(this double radians) {
			while (true) {
				if (radians < -Math.PI) radians += 2 * Math.PI;
				else if (radians >= Math.PI) radians -= 2 * Math.PI;
				else return radians;
			}
		}

		/// <summary>
		/// Converts the radians value specified by a <see cref="Double"/> to its equivalent degrees value.
		/// </summary>
		/// <param name="radians">An angle, measured in radians.</param>
		/// <returns>
		/// The equivalent degrees of the radians specified by <paramref name="radians"/>.
		/// </returns>
		/// <remarks>This extension can be used on any <see cref="Double"/> and returns the equivalent degrees.</remarks>
		public static double RadiansToDegrees(this double radians) {
			return radians.RadiansToDegrees(false);
		}

		/// <summary>
		/// Converts the radians value specified by a <see cref="Double"/> to its equivalent degrees value.
		/// </summary>
		/// <param name="radians">An angle, measured in radians.</param>
		/// <param name="constrainResult">Whether the result should be constrained with <see cref="ConstrainAngle"/>.</param>
		/// <returns>
		/// The equivalent degrees of the radians specified by <paramref name="radians"/>.
		/// </returns>
		/// <remarks>This extension can be used on any <see cref="Double"/> and returns the equivalent degrees.</remarks>
		public static double RadiansToDegrees(this double radians, bool constrainResult) {
			double result = radians * RadToDegFactor;
			if (constrainResult) result = result.ConstrainAngle();
			return result;
		}

		/// <summary>
		/// Converts the degrees value specified by a <see cref="Double"/> to its equivalent radians value.
		/// </summary>
		/// <param name="degrees">An angle, measured in degrees.</param>
		/// <returns>
		/// The equivalent radians of the degrees specified by <paramref name="degrees"/>.
		/// </returns>
		public static double DegreesToRadians(this double degrees) {
			return degrees.DegreesToRadians(false);
		}

		/// <summary>
		/// Converts the degrees value specified by a <see cref="Double"/> to its equivalent radians value.
		/// </summary>
		/// <param name="degrees">An angle, measured in degrees.</param>
		/// <param name="constrainResult">Whether the result should be constrained with <see cref="ConstrainAngleRad"/>.</param>
		/// <returns>
		/// The equivalent radians of the degrees specified by <paramref name="degrees"/>.
		/// </returns>
		public static double DegreesToRadians(this double degrees, bool constrainResult) {
			double result = degrees * DegToRadFactor;
			if (constrainResult) result = result.ConstrainAngleRad();
			return result;
		}
	}
}
