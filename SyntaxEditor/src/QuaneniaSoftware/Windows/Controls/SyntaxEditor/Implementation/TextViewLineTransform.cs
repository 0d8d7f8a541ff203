namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// The extra space laid around a view line: a number of pixels split between the top and the bottom.
	/// </summary>
	internal struct TextViewLineTransform {

		private double topMargin;
		private double bottomMargin;

		/// <summary>Initializes a transform that adds <paramref name="spacing"/> pixels, the given fraction of it above the text.</summary>
		public TextViewLineTransform(int spacing, double topFraction) {
			topMargin = System.Math.Round(spacing * topFraction);
			bottomMargin = spacing - topMargin;
		}

		/// <summary>Gets the space above the text.</summary>
		public double TopMargin {
			get { return topMargin; }
		}

		/// <summary>Gets the space below the text.</summary>
		public double BottomMargin {
			get { return bottomMargin; }
		}
	}
}
