using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// The bounds of a span of laid-out text, in view line coordinates.
	/// </summary>
	public struct TextBounds : IEquatable<TextBounds> {

		/// <summary>Empty bounds.</summary>
		public static readonly TextBounds Empty = new TextBounds(0, 0, 0, 0, FlowDirection.LeftToRight);

		private double x;
		private double y;
		private double width;
		private double height;
		private FlowDirection flowDirection;
		private bool isYInvalid;

		/// <summary>Initializes the bounds.</summary>
		public TextBounds(double x, double y, double width, double height, FlowDirection flowDirection) {
			this.x = x;
			this.y = y;
			this.width = Math.Max(0, width);
			this.height = Math.Max(0, height);
			this.flowDirection = flowDirection;
			this.isYInvalid = false;
		}

		/// <summary>Initializes the bounds from a rectangle.</summary>
		public TextBounds(Rect rect, FlowDirection flowDirection) : this(rect.X, rect.Y, rect.Width, rect.Height, flowDirection) {}

		public double Left { get { return x; } }
		public double Top { get { return y; } }
		public double Right { get { return x + width; } }
		public double Bottom { get { return y + height; } }
		public double Width { get { return width; } }
		public double Height { get { return height; } }
		public double X { get { return x; } }
		public double Y { get { return y; } }

		/// <summary>Gets the bounds as a rectangle.</summary>
		public Rect Rect {
			get { return new Rect(x, y, width, height); }
		}

		/// <summary>Gets the flow direction of the text.</summary>
		public FlowDirection FlowDirection {
			get { return flowDirection; }
		}

		/// <summary>Gets whether the text flows left to right.</summary>
		public bool IsLeftToRight {
			get { return flowDirection == FlowDirection.LeftToRight; }
		}

		/// <summary>Gets or sets whether <see cref="Y"/> is meaningful; it is not for a hidden line.</summary>
		public bool IsYValid {
			get { return !isYInvalid; }
			set { isYInvalid = !value; }
		}

		/// <summary>Widens these bounds to cover other bounds that touch them on the same row with the same direction; returns whether it did.</summary>
		public bool MergeWith(TextBounds other) {
			if ((other.flowDirection != flowDirection) || (other.y != y) || (other.height != height))
				return false;
			if ((other.x > this.Right + 0.5) || (other.Right < x - 0.5))
				return false;
			double left = Math.Min(x, other.x);
			double right = Math.Max(this.Right, other.Right);
			x = left;
			width = right - left;
			return true;
		}

		public bool Equals(TextBounds other) {
			return (x == other.x) && (y == other.y) && (width == other.width) && (height == other.height) && (flowDirection == other.flowDirection) && (isYInvalid == other.isYInvalid);
		}

		public override bool Equals(object obj) {
			return (obj is TextBounds) && this.Equals((TextBounds)obj);
		}

		public override int GetHashCode() {
			return x.GetHashCode() ^ (y.GetHashCode() << 3) ^ (width.GetHashCode() << 7) ^ height.GetHashCode();
		}

		public override string ToString() {
			return this.Rect.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
