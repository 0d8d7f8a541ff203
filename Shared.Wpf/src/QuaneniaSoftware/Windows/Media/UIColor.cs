using System;
using System.Globalization;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Media {

	/// <summary>
	/// Represents a colour with alpha, red, green and blue components, which can be read from a web colour string.
	/// </summary>
	public struct UIColor : IEquatable<UIColor> {

		private byte a;
		private byte b;
		private byte g;
		private byte r;

		/// <summary>
		/// Initializes a new instance of the <see cref="UIColor"/> structure.
		/// </summary>
		/// <param name="a">The alpha component.</param>
		/// <param name="r">The red component.</param>
		/// <param name="g">The green component.</param>
		/// <param name="b">The blue component.</param>
		public UIColor(byte a, byte r, byte g, byte b) {
			this.a = a;
			this.r = r;
			this.g = g;
			this.b = b;
		}

		/// <summary>
		/// Gets the alpha component.
		/// </summary>
		/// <value>The alpha component.</value>
		public byte A {
			get { return a; }
		}

		/// <summary>
		/// Gets the blue component.
		/// </summary>
		/// <value>The blue component.</value>
		public byte B {
			get { return b; }
		}

		/// <summary>
		/// Gets the green component.
		/// </summary>
		/// <value>The green component.</value>
		public byte G {
			get { return g; }
		}

		/// <summary>
		/// Gets the red component.
		/// </summary>
		/// <value>The red component.</value>
		public byte R {
			get { return r; }
		}

		/// <summary>
		/// Returns whether this colour equals another.
		/// </summary>
		/// <param name="other">The other colour.</param>
		/// <returns><c>true</c> if all components are equal; otherwise, <c>false</c>.</returns>
		public bool Equals(UIColor other) {
			return (a == other.a) && (r == other.r) && (g == other.g) && (b == other.b);
		}

		/// <summary>
		/// Returns whether this colour equals an object.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns><c>true</c> if the object is an equal <see cref="UIColor"/>; otherwise, <c>false</c>.</returns>
		public override bool Equals(object obj) {
			return (obj is UIColor) && this.Equals((UIColor)obj);
		}

		/// <summary>
		/// Returns a colour read from a web colour string: <c>#AARRGGBB</c>, <c>#RRGGBB</c>, <c>#ARGB</c> or <c>#RGB</c>
		/// (the <c>#</c> may be left out), or a named colour such as <c>Red</c>.
		/// </summary>
		/// <param name="webColor">The web colour string.</param>
		/// <returns>The colour.</returns>
		/// <exception cref="FormatException">The string is not a web colour.</exception>
		public static UIColor FromWebColor(string webColor) {
			if (webColor == null)
				throw new ArgumentNullException("webColor");

			string text = webColor.Trim();
			string digits = (text.StartsWith("#", StringComparison.Ordinal) ? text.Substring(1) : text);
			uint value;
			if (((digits.Length == 3) || (digits.Length == 4) || (digits.Length == 6) || (digits.Length == 8)) &&
				UInt32.TryParse(digits, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out value)) {
				switch (digits.Length) {
					case 3:
						return new UIColor(255, (byte)(((value >> 8) & 0xF) * 17), (byte)(((value >> 4) & 0xF) * 17), (byte)((value & 0xF) * 17));
					case 4:
						return new UIColor((byte)(((value >> 12) & 0xF) * 17), (byte)(((value >> 8) & 0xF) * 17), (byte)(((value >> 4) & 0xF) * 17), (byte)((value & 0xF) * 17));
					case 6:
						return new UIColor(255, (byte)(value >> 16), (byte)(value >> 8), (byte)value);
					default:
						return new UIColor((byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value);
				}
			}

			System.Reflection.PropertyInfo property = typeof(Colors).GetProperty(text, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.IgnoreCase);
			if (property != null) {
				Color color = (Color)property.GetValue(null, null);
				return new UIColor(color.A, color.R, color.G, color.B);
			}

			throw new FormatException("'" + webColor + "' is not a web colour.");
		}

		/// <summary>
		/// Returns a hash code for this colour.
		/// </summary>
		/// <returns>A hash code.</returns>
		public override int GetHashCode() {
			return (a << 24) | (r << 16) | (g << 8) | b;
		}

		/// <summary>
		/// Returns the <see cref="Color"/> that has the components of this colour.
		/// </summary>
		/// <returns>The <see cref="Color"/>.</returns>
		public Color ToColor() {
			return Color.FromArgb(a, r, g, b);
		}

		/// <summary>
		/// Returns the web colour string of this colour, <c>#AARRGGBB</c>.
		/// </summary>
		/// <returns>The web colour string.</returns>
		public override string ToString() {
			return String.Format(CultureInfo.InvariantCulture, "#{0:X2}{1:X2}{2:X2}{3:X2}", a, r, g, b);
		}

	}

}
