/*
 * Holds a style's formatting values in fields that the constructors assign directly, so building a
 * style raises no PropertyChanged, while each property setter raises it with the property's name.
 * The two-style constructor merges a top style over a bottom one, treating null, a font size of
 * zero or less, and the Default line style or weight as unset. HasDefaultFormatting and
 * HasFontChange read the same fields. The static GetTextDecorations turns a style's underline and
 * strikethrough settings into WPF text decorations, building each pen through CreateDecoration.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation {

	/// <summary>
	/// A highlighting style whose values are set directly.
	/// </summary>
	public class HighlightingStyle : IHighlightingStyle {

		private Brush background;
		private bool? bold;
		private string fontFamilyName;
		private double fontSize;
		private Brush foreground;
		private bool? italic;
		private Brush strikethroughBrush;
		private HighlightingStyleLineStyle strikethroughStyle;
		private HighlightingStyleLineWeight strikethroughWeight;
		private object tag;
		private Brush underlineBrush;
		private HighlightingStyleLineStyle underlineStyle;
		private HighlightingStyleLineWeight underlineWeight;

		/// <summary>Initializes a style with default formatting.</summary>
		public HighlightingStyle() {}

		/// <summary>Initializes a style with a foreground.</summary>
		public HighlightingStyle(Brush foreground) {
			this.foreground = foreground;
		}

		/// <summary>Initializes a style that lays <paramref name="top"/> over <paramref name="bottom"/>: each value unset on top comes from the bottom.</summary>
		public HighlightingStyle(IHighlightingStyle top, IHighlightingStyle bottom) {
			if (top == null)
				throw new ArgumentNullException("top");
			if (bottom == null)
				throw new ArgumentNullException("bottom");
			background = top.Background ?? bottom.Background;
			bold = top.Bold ?? bottom.Bold;
			fontFamilyName = top.FontFamilyName ?? bottom.FontFamilyName;
			// A size of zero or less counts as unset: top 0 with bottom 11 gives 11, and top -1
			// also gives 11.
			fontSize = (top.FontSize > 0 ? top.FontSize : bottom.FontSize);
			foreground = top.Foreground ?? bottom.Foreground;
			italic = top.Italic ?? bottom.Italic;
			strikethroughBrush = top.StrikethroughBrush ?? bottom.StrikethroughBrush;
			strikethroughStyle = (top.StrikethroughStyle != HighlightingStyleLineStyle.Default ? top.StrikethroughStyle : bottom.StrikethroughStyle);
			// Normal shares its value with Default, so an explicit Normal weight on top still
			// takes the bottom's weight, for example Thick.
			strikethroughWeight = (top.StrikethroughWeight != HighlightingStyleLineWeight.Default ? top.StrikethroughWeight : bottom.StrikethroughWeight);
			tag = top.Tag ?? bottom.Tag;
			underlineBrush = top.UnderlineBrush ?? bottom.UnderlineBrush;
			underlineStyle = (top.UnderlineStyle != HighlightingStyleLineStyle.Default ? top.UnderlineStyle : bottom.UnderlineStyle);
			underlineWeight = (top.UnderlineWeight != HighlightingStyleLineWeight.Default ? top.UnderlineWeight : bottom.UnderlineWeight);
		}

		/// <summary>
		/// Each setter raises PropertyChanged even when the new value equals the old one.
		/// </summary>
		public Brush Background { get { return background; } set { background = value; this.OnPropertyChanged("Background"); } }
		public bool? Bold { get { return bold; } set { bold = value; this.OnPropertyChanged("Bold"); } }
		public string FontFamilyName { get { return fontFamilyName; } set { fontFamilyName = value; this.OnPropertyChanged("FontFamilyName"); } }
		public double FontSize { get { return fontSize; } set { fontSize = value; this.OnPropertyChanged("FontSize"); } }
		public Brush Foreground { get { return foreground; } set { foreground = value; this.OnPropertyChanged("Foreground"); } }
		public bool? Italic { get { return italic; } set { italic = value; this.OnPropertyChanged("Italic"); } }
		public Brush StrikethroughBrush { get { return strikethroughBrush; } set { strikethroughBrush = value; this.OnPropertyChanged("StrikethroughBrush"); } }
		public HighlightingStyleLineStyle StrikethroughStyle { get { return strikethroughStyle; } set { strikethroughStyle = value; this.OnPropertyChanged("StrikethroughStyle"); } }
		public HighlightingStyleLineWeight StrikethroughWeight { get { return strikethroughWeight; } set { strikethroughWeight = value; this.OnPropertyChanged("StrikethroughWeight"); } }
		public object Tag { get { return tag; } set { tag = value; this.OnPropertyChanged("Tag"); } }
		public Brush UnderlineBrush { get { return underlineBrush; } set { underlineBrush = value; this.OnPropertyChanged("UnderlineBrush"); } }
		public HighlightingStyleLineStyle UnderlineStyle { get { return underlineStyle; } set { underlineStyle = value; this.OnPropertyChanged("UnderlineStyle"); } }
		public HighlightingStyleLineWeight UnderlineWeight { get { return underlineWeight; } set { underlineWeight = value; this.OnPropertyChanged("UnderlineWeight"); } }

		/// <summary>Gets whether the style changes nothing from plain text.</summary>
		public bool HasDefaultFormatting {
			get {
				// Default and None both mean no line. Bold, italic, family or size are checked
				// through HasFontChange, while Tag and the line brushes are not checked at all.
				return (background == null) && (foreground == null) && !this.HasFontChange
					&& ((underlineStyle == HighlightingStyleLineStyle.Default) || (underlineStyle == HighlightingStyleLineStyle.None))
					&& ((strikethroughStyle == HighlightingStyleLineStyle.Default) || (strikethroughStyle == HighlightingStyleLineStyle.None));
			}
		}

		/// <summary>Gets whether the style changes the font.</summary>
		public bool HasFontChange {
			// An explicit false for bold or italic still counts as a change, because the value is
			// set rather than null.
			get { return bold.HasValue || italic.HasValue || (fontFamilyName != null) || (fontSize > 0); }
		}

		/// <summary>
		/// These flags start true, and no code in this class reads them.
		/// </summary>
		public bool IsBackgroundEditable { get; set; } = true;
		public bool IsBoldEditable { get; set; } = true;
		public bool IsForegroundEditable { get; set; } = true;
		public bool IsItalicEditable { get; set; } = true;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>Raises <see cref="PropertyChanged"/>.</summary>
		protected virtual void OnPropertyChanged(string propertyName) {
			// The handler is copied first, so that a handler removed between the null check and
			// the call cannot leave a null delegate to invoke.
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>Returns the underline and strikethrough decorations of a style, or <see langword="null"/> when it has none.</summary>
		public static TextDecorationCollection GetTextDecorations(IHighlightingStyle style) {
			if (style == null)
				return null;
			// Stays null when neither line is drawn, so callers get null rather than an empty
			// collection.
			TextDecorationCollection decorations = null;
			// The pen's brush falls back from UnderlineBrush to Foreground, and CreateDecoration
			// falls back further to black.
			TextDecoration underline = CreateDecoration(TextDecorationLocation.Underline, style.UnderlineStyle, style.UnderlineWeight, style.UnderlineBrush ?? style.Foreground);
			if (underline != null) {
				decorations = new TextDecorationCollection();
				decorations.Add(underline);
			}
			TextDecoration strikethrough = CreateDecoration(TextDecorationLocation.Strikethrough, style.StrikethroughStyle, style.StrikethroughWeight, style.StrikethroughBrush ?? style.Foreground);
			if (strikethrough != null) {
				if (decorations == null)
					decorations = new TextDecorationCollection();
				decorations.Add(strikethrough);
			}
			return decorations;
		}

		private static TextDecoration CreateDecoration(TextDecorationLocation location, HighlightingStyleLineStyle lineStyle, HighlightingStyleLineWeight weight, Brush brush) {
			if ((lineStyle == HighlightingStyleLineStyle.Default) || (lineStyle == HighlightingStyleLineStyle.None))
				return null;
			// Thick gives width 2, while Thin, Normal and Default give width 1.
			Pen pen = new Pen(brush ?? Brushes.Black, (weight == HighlightingStyleLineWeight.Thick ? 2 : 1));
			// Solid matches no case and keeps the pen's default solid dash style.
			switch (lineStyle) {
				case HighlightingStyleLineStyle.Dot:
					pen.DashStyle = DashStyles.Dot;
					break;
				case HighlightingStyleLineStyle.Dash:
					pen.DashStyle = DashStyles.Dash;
					break;
				case HighlightingStyleLineStyle.DashDot:
					pen.DashStyle = DashStyles.DashDot;
					break;
				// Wave gets the same dotted pen as Dot.
				case HighlightingStyleLineStyle.Wave:
					pen.DashStyle = DashStyles.Dot;
					break;
			}
			// With FontRecommended units, the pen widths of 1 or 2 are measured relative to the
			// font's recommended line thickness, and the offset of 0 leaves the line at its
			// location's usual place.
			return new TextDecoration(location, pen, 0, TextDecorationUnit.FontRecommended, TextDecorationUnit.FontRecommended);
		}
	}
}
