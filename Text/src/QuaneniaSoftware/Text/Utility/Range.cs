using System;
using System.Globalization;

namespace QuaneniaSoftware.Text.Utility {

	/// <summary>
	/// A range of integers between a minimum and a maximum (callers may set them reversed and then normalize).
	/// </summary>
	public struct Range : IEquatable<Range> {

		private int min;
		private int max;

		/// <summary>Initializes a new instance of the <see cref="Range"/> structure.</summary>
		public Range(int min, int max) {
			this.min = min;
			this.max = max;
		}

		/// <summary>Gets or sets the minimum.</summary>
		public int Min {
			get { return min; }
			set { min = value; }
		}

		/// <summary>Gets or sets the maximum.</summary>
		public int Max {
			get { return max; }
			set { max = value; }
		}

		/// <summary>Gets the maximum minus the minimum.</summary>
		public int Length {
			get { return max - min; }
		}

		/// <summary>Returns whether the value lies between the minimum and the maximum, both included.</summary>
		public bool Contains(int value) {
			return value >= Math.Min(min, max) && value <= Math.Max(min, max);
		}

		/// <summary>Swaps minimum and maximum if they are reversed.</summary>
		public void Normalize() {
			if (min > max) {
				int temp = min;
				min = max;
				max = temp;
			}
		}

		public bool Equals(Range other) {
			return min == other.min && max == other.max;
		}

		public override bool Equals(object obj) {
			return (obj is Range) && this.Equals((Range)obj);
		}

		public override int GetHashCode() {
			return min ^ (max << 11);
		}

		public override string ToString() {
			return String.Format(CultureInfo.InvariantCulture, "[{0},{1}]", min, max);
		}
	}
}
