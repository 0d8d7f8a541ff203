using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Extensions {

	/// <summary>
	/// Provides extension methods for the <see cref="Size"/> structure.
	/// </summary>
	public static class SizeExtensions {

		/// <summary>
		/// Returns whether two sizes are equal but for rounding errors of floating-point arithmetic.
		/// </summary>
		/// <param name="size">The first size.</param>
		/// <param name="other">The second size.</param>
		/// <returns><c>true</c> if the sizes are effectively equal; otherwise, <c>false</c>.</returns>
		public static bool IsEffectivelyEqual(this Size size, Size other) {
			if (size.IsEmpty || other.IsEmpty)
				return (size.IsEmpty && other.IsEmpty);
			return size.Width.IsEffectivelyEqual(other.Width) && size.Height.IsEffectivelyEqual(other.Height);
		}

	}

}
