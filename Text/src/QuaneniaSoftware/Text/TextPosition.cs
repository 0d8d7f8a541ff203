using System;
using System.Globalization;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Represents a zero-based line and character position within a text snapshot.
	/// </summary>
	public struct TextPosition : IComparable<TextPosition>, IEquatable<TextPosition> {

		private int line;
		private int character;

		/// <summary>An empty position (line and character both -1).</summary>
		public static readonly TextPosition Empty = new TextPosition(-1, -1);

		/// <summary>Initializes a new instance of the <see cref="TextPosition"/> structure.</summary>
		public TextPosition(int line, int character) {
			this.line = line;
			this.character = character;
		}

		/// <summary>Gets the zero-based line index.</summary>
		public int Line {
			get { return line; }
		}

		/// <summary>Gets the zero-based character index within the line.</summary>
		public int Character {
			get { return character; }
		}

		/// <summary>Gets whether this is the <see cref="Empty"/> position.</summary>
		public bool IsEmpty {
			get { return line < 0 && character < 0; }
		}

		/// <summary>Compares this position with another.</summary>
		public int CompareTo(TextPosition other) {
			if (line != other.line)
				return line.CompareTo(other.line);
			return character.CompareTo(other.character);
		}

		/// <summary>Returns whether this position equals another.</summary>
		public bool Equals(TextPosition other) {
			return line == other.line && character == other.character;
		}

		/// <summary>Returns whether this position equals an object.</summary>
		public override bool Equals(object obj) {
			return (obj is TextPosition) && this.Equals((TextPosition)obj);
		}

		/// <summary>Returns a hash code.</summary>
		public override int GetHashCode() {
			return (line << 16) ^ character;
		}

		/// <summary>Returns the position as "(line,character)".</summary>
		public override string ToString() {
			return String.Format(CultureInfo.InvariantCulture, "({0},{1})", line, character);
		}

		public static bool operator ==(TextPosition left, TextPosition right) { return left.Equals(right); }
		public static bool operator !=(TextPosition left, TextPosition right) { return !left.Equals(right); }
		public static bool operator <(TextPosition left, TextPosition right) { return left.CompareTo(right) < 0; }
		public static bool operator >(TextPosition left, TextPosition right) { return left.CompareTo(right) > 0; }
		public static bool operator <=(TextPosition left, TextPosition right) { return left.CompareTo(right) <= 0; }
		public static bool operator >=(TextPosition left, TextPosition right) { return left.CompareTo(right) >= 0; }
	}
}
