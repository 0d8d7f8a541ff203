/*
 * Declares shared classification types for the editor's own display items, such as margins, line
 * numbers, change marks and visible whitespace. Each is built from a key and a display name, so a
 * highlighting style registry can give each item its own style.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting {

	/// <summary>
	/// The classification types of the editor's own display items (margins, plain text, marks).
	/// </summary>
	public static class DisplayItemClassificationTypes {
		/// <summary>
		/// A registry like AmbientHighlightingStyleRegistry files styles by Key, so these keys must
		/// differ from every other classification type's key, or their styles would share one
		/// entry.
		/// </summary>
		public static readonly IClassificationType CollapsibleRegion = new ClassificationType("CollapsibleRegion", "Collapsible Region");
		public static readonly IClassificationType IndicatorMargin = new ClassificationType("IndicatorMargin", "Indicator Margin");
		public static readonly IClassificationType LineNumbers = new ClassificationType("LineNumbers", "Line Numbers");
		public static readonly IClassificationType OutliningMarginSquare = new ClassificationType("OutliningMarginSquare", "Outlining Margin Square");
		public static readonly IClassificationType OutliningMarginVerticalRule = new ClassificationType("OutliningMarginVerticalRule", "Outlining Margin Vertical Rule");
		public static readonly IClassificationType PlainText = new ClassificationType("PlainText", "Plain Text");
		/// <summary>
		/// Saved and unsaved change marks are separate types, so each can be looked up and styled
		/// on its own.
		/// </summary>
		public static readonly IClassificationType SavedChangesMark = new ClassificationType("SavedChangesMark", "Saved Changes Mark");
		public static readonly IClassificationType UnsavedChangesMark = new ClassificationType("UnsavedChangesMark", "Unsaved Changes Mark");
		public static readonly IClassificationType VisibleWhitespace = new ClassificationType("VisibleWhitespace", "Visible Whitespace");
	}
}
