namespace QuaneniaSoftware.Windows.Controls.Gauge {
	using System.Windows.Media;

	/// <summary>
	/// Contains methods to aid in working with <see cref="Color"/> objects.
	/// </summary>
	static class ColorHelper {

		/// <summary>Colorizes.</summary>
		/// <param name="color">The color.</param>
		/// <param name="percentage">The percentage.</param>
		/// <param name="alpha">The alpha value of the result.</param>
		/// <returns>A computed <see cref="Color"/>.</returns>
		public static Color Colorize(Color color, float percentage, byte alpha) {
			if (percentage <= 10.0f && percentage >= 0.0f) {
				var result = Color.Multiply(color, percentage / 10.0f);
				result.A = alpha;
				return result;
			}
			else {
				return color;
			}
		}

		/// <summary>Colorizes.</summary>
		/// <param name="color">The color.</param>
		/// <param name="percentage">The percentage.</param>
		/// <returns>A computed <see cref="Color"/>.</returns>
		public static Color Colorize(Color color, float percentage) {
			return Colorize(color, percentage, color.A);
		}

		/// <summary>Desaturates.</summary>
		/// <param name="color">The color.</param>
		/// <param name="percentage">The percentage.</param>
		/// <param name="alpha">The alpha value of the result.</param>
		/// <returns>A computed <see cref="Color"/>.</returns>
		public static Color Desaturate(Color color, float percentage, byte alpha) {
			var result = new Color();
			if (color == Colors.Black) {
				result = Color.FromArgb(color.A, 30, 30, 30);
			}
			else {
				result = color;
			}

			if (percentage >= 1.0f) {
				result = Color.Multiply(result, percentage);
				result.A = alpha;
				return result;
			}
			else {
				return color;
			}
		}

		/// <summary>Desaturates.</summary>
		/// <param name="color">The color.</param>
		/// <param name="percentage">The percentage.</param>
		/// <returns>A computed <see cref="Color"/>.</returns>
		public static Color Desaturate(Color color, float percentage) {
			return Desaturate(color, percentage, color.A);
		}

	}
}
