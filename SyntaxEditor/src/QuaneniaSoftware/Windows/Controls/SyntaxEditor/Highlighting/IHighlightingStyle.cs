/*
 * Describes how text of one classification type is drawn: brushes, font, bold and italic, and
 * underline and strikethrough lines, with changes reported through INotifyPropertyChanged.
 */
using System.ComponentModel;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting {

	/// <summary>
	/// How text of a classification type is drawn.
	/// </summary>
	public interface IHighlightingStyle : INotifyPropertyChanged {
		Brush Background { get; set; }
		/// <summary>
		/// Bold and Italic are nullable and have no setter here, so code that holds only the
		/// interface can read them but not change them.
		/// </summary>
		bool? Bold { get; }
		string FontFamilyName { get; set; }
		double FontSize { get; set; }
		Brush Foreground { get; set; }
		bool HasDefaultFormatting { get; }
		bool HasFontChange { get; }
		/// <summary>
		/// The four Is...Editable flags are settable on their own, apart from the values they refer
		/// to.
		/// </summary>
		bool IsBackgroundEditable { get; set; }
		bool IsBoldEditable { get; set; }
		bool IsForegroundEditable { get; set; }
		bool IsItalicEditable { get; set; }
		bool? Italic { get; }
		Brush StrikethroughBrush { get; set; }
		HighlightingStyleLineStyle StrikethroughStyle { get; set; }
		HighlightingStyleLineWeight StrikethroughWeight { get; set; }
		object Tag { get; set; }
		Brush UnderlineBrush { get; set; }
		HighlightingStyleLineStyle UnderlineStyle { get; set; }
		HighlightingStyleLineWeight UnderlineWeight { get; set; }
	}
}
