/*
 * Gives WPF text formatting a one-character embedded object with a fixed width, height and
 * baseline, so a line gets a gap of that size. The formatter may break the line before or after
 * it. Format and ComputeBoundingBox both report the stored size. The gap itself is left blank.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// A one-character run that reserves a fixed size in a line, for spacers and collapsed ranges.
	/// </summary>
	internal class InlineObjectRun : TextEmbeddedObject {

		private Size size;
		private double baseline;
		private TextRunProperties properties;

		/// <summary>Initializes the run.</summary>
		public InlineObjectRun(Size size, double baseline, TextRunProperties properties) {
			// Size and baseline are kept as given, with no range check; only the properties must
			// be non-null.
			if (properties == null)
				throw new ArgumentNullException("properties");
			this.size = size;
			this.baseline = baseline;
			this.properties = properties;
		}

		public override LineBreakCondition BreakBefore {
			get { return LineBreakCondition.BreakPossible; }
		}

		public override LineBreakCondition BreakAfter {
			get { return LineBreakCondition.BreakPossible; }
		}

		public override bool HasFixedSize {
			get { return true; }
		}

		/// <summary>
		/// The run stands for one space character, matching Length, so text offsets in the line
		/// after it move by one.
		/// </summary>
		public override CharacterBufferReference CharacterBufferReference {
			get { return new CharacterBufferReference(" ", 0); }
		}

		public override int Length {
			get { return 1; }
		}

		public override TextRunProperties Properties {
			get { return properties; }
		}

		public override TextEmbeddedObjectMetrics Format(double remainingParagraphWidth) {
			return new TextEmbeddedObjectMetrics(size.Width, size.Height, baseline);
		}

		/// <summary>
		/// The box starts one baseline above the origin: for a size of 40x16 with baseline 12, it
		/// spans y from -12 to 4.
		/// </summary>
		public override Rect ComputeBoundingBox(bool rightToLeft, bool sideways) {
			return new Rect(0, -baseline, size.Width, size.Height);
		}

		public override void Draw(DrawingContext drawingContext, Point origin, bool rightToLeft, bool sideways) {
			// The room is reserved only; adornments draw over it
		}
	}
}
