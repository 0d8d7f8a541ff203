using System;
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {

	/// <summary>
	/// The text run properties of a style of an editor's text, with the measured size of its characters.
	/// </summary>
	public class TextFormattingRunProperties : TextRunProperties {

		private Typeface typeface;
		private double fontRenderingEmSize;
		private Brush foregroundBrush;
		private Brush backgroundBrush;
		private TextDecorationCollection textDecorations;
		private Size spaceSize = Size.Empty;
		private Size characterSize = Size.Empty;

		/// <summary>Initializes the properties for text shown by an element.</summary>
		public TextFormattingRunProperties(Visual owner, Typeface typeface, double fontRenderingEmSize, Brush foregroundBrush, Brush backgroundBrush, TextDecorationCollection textDecorations) {
			if (typeface == null)
				throw new ArgumentNullException("typeface");
			this.typeface = typeface;
			this.fontRenderingEmSize = (fontRenderingEmSize > 0 ? fontRenderingEmSize : 13.0);
			this.foregroundBrush = foregroundBrush;
			this.backgroundBrush = backgroundBrush;
			this.textDecorations = textDecorations;
			if (owner != null)
				this.PixelsPerDip = VisualTreeHelper.GetDpi(owner).PixelsPerDip;
		}

		public override Typeface Typeface { get { return typeface; } }
		public override double FontRenderingEmSize { get { return fontRenderingEmSize; } }
		public override double FontHintingEmSize { get { return fontRenderingEmSize; } }
		public override TextDecorationCollection TextDecorations { get { return textDecorations; } }
		public override Brush ForegroundBrush { get { return foregroundBrush; } }
		public override Brush BackgroundBrush { get { return backgroundBrush; } }
		public override CultureInfo CultureInfo { get { return CultureInfo.CurrentUICulture; } }
		public override TextEffectCollection TextEffects { get { return null; } }

		/// <summary>Gets the size of a space in this style.</summary>
		public Size SpaceSize {
			get {
				if (spaceSize.IsEmpty)
					spaceSize = this.Measure(" ");
				return spaceSize;
			}
		}

		/// <summary>Gets the size of a wide character in this style, used as the column width.</summary>
		public Size CharacterSize {
			get {
				if (characterSize.IsEmpty)
					characterSize = this.Measure("W");
				return characterSize;
			}
		}

		private Size Measure(string text) {
			FormattedText formattedText = new FormattedText(text, CultureInfo.CurrentUICulture, FlowDirection.LeftToRight, typeface, fontRenderingEmSize, foregroundBrush ?? Brushes.Black, this.PixelsPerDip);
			return new Size(formattedText.WidthIncludingTrailingWhitespace, formattedText.Height);
		}
	}
}
