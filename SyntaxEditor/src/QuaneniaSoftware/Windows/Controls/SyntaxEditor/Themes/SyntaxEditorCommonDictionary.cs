/*
 * Supplies the shared resource keys that the editor's theme dictionaries use, plus one concrete
 * dictionary that names its XAML file and its theme. The abstract class holds one static field per
 * key. Each public getter creates its ComponentResourceKey on first read, pairing
 * typeof(SyntaxEditor) with an id string equal to the property name, and returns that same cached
 * object afterwards. The sealed subclass adds a lazily created shared instance and overrides
 * LocationUri and Theme. It builds a component URI into this assembly's XAML file and returns the
 * theme name as a string. Nothing here loads or reads resources; it only produces keys, a URI and
 * a name.
 */
using System;
using QuaneniaSoftware.Windows.Themes;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using System.Windows;
using System.Windows.Controls;
using System.Reflection;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Themes {
	/// <summary>
	/// Contains common functionality for resource dictionaries used with the <see cref="SyntaxEditor"/> control.
	/// </summary>
	public abstract class SyntaxEditorCommonDictionary : SyntaxEditorBaseDictionary {

		// Fields
		private static ComponentResourceKey editorViewBackgroundBrushKey;
		/// <summary>
		/// Like the field above it, each field in this list stays null until its matching property
		/// is first read. From then on it holds the single key that property hands out, and no code
		/// shown here assigns it anywhere else.
		/// </summary>
		private static ComponentResourceKey editorViewBorderBrushKey;
		private static ComponentResourceKey editorViewCaretBrushKey;
		private static ComponentResourceKey editorViewSelectionBackgroundActiveBrushKey;
		private static ComponentResourceKey editorViewSelectionBackgroundInactiveBrushKey;
		private static ComponentResourceKey editorViewSelectionBorderActiveBrushKey;
		private static ComponentResourceKey editorViewSelectionBorderInactiveBrushKey;
		private static ComponentResourceKey editorViewSplitterHorizontalBackgroundBrushKey;
		private static ComponentResourceKey editorViewSplitterVerticalBackgroundBrushKey;
		private static ComponentResourceKey indicatorMarginBackgroundBrushKey;
		private static ComponentResourceKey lineNumberMarginBackgroundBrushKey;
		private static ComponentResourceKey lineNumberMarginForegroundBrushKey;
		private static ComponentResourceKey outliningMarginBackgroundBrushKey;
		private static ComponentResourceKey rulerMarginBackgroundBrushKey;
		private static ComponentResourceKey rulerMarginBorderBrushKey;
		private static ComponentResourceKey rulerMarginForegroundBrushKey;
		private static ComponentResourceKey scrollBarTrayButtonBackgroundCheckedBrushKey;
		private static ComponentResourceKey scrollBarTrayButtonBackgroundHoverBrushKey;
		private static ComponentResourceKey scrollBarTrayButtonBackgroundNormalBrushKey;
		private static ComponentResourceKey scrollBarTrayButtonBackgroundPressedBrushKey;
		private static ComponentResourceKey scrollBarTrayButtonBorderCheckedBrushKey;
		private static ComponentResourceKey scrollBarTrayButtonBorderHoverBrushKey;
		private static ComponentResourceKey scrollBarTrayButtonBorderNormalBrushKey;
		private static ComponentResourceKey scrollBarTrayButtonBorderPressedBrushKey;
		private static ComponentResourceKey scrollBarBlockBackgroundBrushKey;
		private static ComponentResourceKey scrollBarSplitterHorizontalBackgroundBrushKey;
		private static ComponentResourceKey scrollBarSplitterVerticalBackgroundBrushKey;
		private static ComponentResourceKey selectionMarginBackgroundBrushKey;
		private static ComponentResourceKey syntaxEditorBackgroundBrushKey;
		private static ComponentResourceKey syntaxEditorBackgroundReadOnlyBrushKey;
		private static ComponentResourceKey visibleWhitespaceForegroundBrushKey;
		private static ComponentResourceKey wordWrapGlyphMarginBackgroundBrushKey;
		private static ComponentResourceKey wordWrapGlyphMarginForegroundBrushKey;
		/// <summary>
		/// The last three fields back keys whose ids end in StyleKey rather than BrushKey. Their
		/// getters build and cache them the same way as the brush keys.
		/// </summary>
		private static ComponentResourceKey scrollBarTrayButtonStyleKey;
		private static ComponentResourceKey scrollBarTrayPopupButtonStyleKey;
		private static ComponentResourceKey scrollBarTrayToggleButtonStyleKey;

		/// <summary>
		/// The field is returned typed as the base ResourceKey, so callers only see a key. On the
		/// first read the field is null, so a ComponentResourceKey is made from
		/// typeof(SyntaxEditor) and the id "EditorViewBackgroundBrushKey"; every later read returns
		/// that same object. Because ComponentResourceKey compares by its type and id, a key
		/// written in XAML with the same two values matches this one even though it is a different
		/// object.
		/// </summary>
		public static ResourceKey EditorViewBackgroundBrushKey {
			get{
				// The null test is what makes the key lazy. Nothing resets the field, so after the
				// first read this branch is skipped and no second key is created on later reads.
				if (editorViewBackgroundBrushKey == null)
					editorViewBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "EditorViewBackgroundBrushKey");
				return editorViewBackgroundBrushKey;
			}
		}

		/// <summary>
		/// Changing this id string would make any XAML that names the old id stop matching the key
		/// this property returns, even though the property name stays the same.
		/// </summary>
		public static ResourceKey EditorViewBorderBrushKey {
			get{
				if (editorViewBorderBrushKey == null)
					editorViewBorderBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "EditorViewBorderBrushKey");
				return editorViewBorderBrushKey;
			}
		}

		public static ResourceKey EditorViewCaretBrushKey {
			get{
				if (editorViewCaretBrushKey == null)
					editorViewCaretBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "EditorViewCaretBrushKey");
				return editorViewCaretBrushKey;
			}
		}

		/// <summary>
		/// The active and inactive selection keys use different ids, so a resource stored under one
		/// is never found through the other. To be found through each key, a brush must be stored
		/// under each id.
		/// </summary>
		public static ResourceKey EditorViewSelectionBackgroundActiveBrushKey {
			get{
				if (editorViewSelectionBackgroundActiveBrushKey == null)
					editorViewSelectionBackgroundActiveBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "EditorViewSelectionBackgroundActiveBrushKey");
				return editorViewSelectionBackgroundActiveBrushKey;
			}
		}

		public static ResourceKey EditorViewSelectionBackgroundInactiveBrushKey {
			get{
				if (editorViewSelectionBackgroundInactiveBrushKey == null)
					editorViewSelectionBackgroundInactiveBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "EditorViewSelectionBackgroundInactiveBrushKey");
				return editorViewSelectionBackgroundInactiveBrushKey;
			}
		}

		public static ResourceKey EditorViewSelectionBorderActiveBrushKey {
			get{
				if (editorViewSelectionBorderActiveBrushKey == null)
					editorViewSelectionBorderActiveBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "EditorViewSelectionBorderActiveBrushKey");
				return editorViewSelectionBorderActiveBrushKey;
			}
		}

		public static ResourceKey EditorViewSelectionBorderInactiveBrushKey {
			get{
				if (editorViewSelectionBorderInactiveBrushKey == null)
					editorViewSelectionBorderInactiveBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "EditorViewSelectionBorderInactiveBrushKey");
				return editorViewSelectionBorderInactiveBrushKey;
			}
		}

		/// <summary>
		/// The horizontal and vertical splitter keys are separate ids, so each orientation can map
		/// to its own brush even when a theme gives both the same value.
		/// </summary>
		public static ResourceKey EditorViewSplitterHorizontalBackgroundBrushKey {
			get{
				if (editorViewSplitterHorizontalBackgroundBrushKey == null)
					editorViewSplitterHorizontalBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "EditorViewSplitterHorizontalBackgroundBrushKey");
				return editorViewSplitterHorizontalBackgroundBrushKey;
			}
		}

		public static ResourceKey EditorViewSplitterVerticalBackgroundBrushKey {
			get{
				if (editorViewSplitterVerticalBackgroundBrushKey == null)
					editorViewSplitterVerticalBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "EditorViewSplitterVerticalBackgroundBrushKey");
				return editorViewSplitterVerticalBackgroundBrushKey;
			}
		}

		public static ResourceKey IndicatorMarginBackgroundBrushKey {
			get{
				if (indicatorMarginBackgroundBrushKey == null)
					indicatorMarginBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "IndicatorMarginBackgroundBrushKey");
				return indicatorMarginBackgroundBrushKey;
			}
		}

		/// <summary>
		/// The line number margin gets two keys, one for background and one for foreground. They
		/// differ only in that word of the id, so each must be matched separately.
		/// </summary>
		public static ResourceKey LineNumberMarginBackgroundBrushKey {
			get{
				if (lineNumberMarginBackgroundBrushKey == null)
					lineNumberMarginBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "LineNumberMarginBackgroundBrushKey");
				return lineNumberMarginBackgroundBrushKey;
			}
		}

		public static ResourceKey LineNumberMarginForegroundBrushKey {
			get{
				if (lineNumberMarginForegroundBrushKey == null)
					lineNumberMarginForegroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "LineNumberMarginForegroundBrushKey");
				return lineNumberMarginForegroundBrushKey;
			}
		}

		public static ResourceKey OutliningMarginBackgroundBrushKey {
			get{
				if (outliningMarginBackgroundBrushKey == null)
					outliningMarginBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "OutliningMarginBackgroundBrushKey");
				return outliningMarginBackgroundBrushKey;
			}
		}

		/// <summary>
		/// The ruler margin has three keys in a row here: background, border and foreground. Each
		/// has its own field and its own id.
		/// </summary>
		public static ResourceKey RulerMarginBackgroundBrushKey {
			get{
				if (rulerMarginBackgroundBrushKey == null)
					rulerMarginBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "RulerMarginBackgroundBrushKey");
				return rulerMarginBackgroundBrushKey;
			}
		}

		public static ResourceKey RulerMarginBorderBrushKey {
			get{
				if (rulerMarginBorderBrushKey == null)
					rulerMarginBorderBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "RulerMarginBorderBrushKey");
				return rulerMarginBorderBrushKey;
			}
		}

		public static ResourceKey RulerMarginForegroundBrushKey {
			get{
				if (rulerMarginForegroundBrushKey == null)
					rulerMarginForegroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "RulerMarginForegroundBrushKey");
				return rulerMarginForegroundBrushKey;
			}
		}

		/// <summary>
		/// The tray button brushes come as four background keys (Checked, Hover, Normal, Pressed)
		/// followed by four matching border keys, eight ids in all. Each is cached in its own field
		/// in the same way as the rest.
		/// </summary>
		public static ResourceKey ScrollBarTrayButtonBackgroundCheckedBrushKey {
			get{
				if (scrollBarTrayButtonBackgroundCheckedBrushKey == null)
					scrollBarTrayButtonBackgroundCheckedBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarTrayButtonBackgroundCheckedBrushKey");
				return scrollBarTrayButtonBackgroundCheckedBrushKey;
			}
		}

		public static ResourceKey ScrollBarTrayButtonBackgroundHoverBrushKey {
			get{
				if (scrollBarTrayButtonBackgroundHoverBrushKey == null)
					scrollBarTrayButtonBackgroundHoverBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarTrayButtonBackgroundHoverBrushKey");
				return scrollBarTrayButtonBackgroundHoverBrushKey;
			}
		}

		public static ResourceKey ScrollBarTrayButtonBackgroundNormalBrushKey {
			get{
				if (scrollBarTrayButtonBackgroundNormalBrushKey == null)
					scrollBarTrayButtonBackgroundNormalBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarTrayButtonBackgroundNormalBrushKey");
				return scrollBarTrayButtonBackgroundNormalBrushKey;
			}
		}

		public static ResourceKey ScrollBarTrayButtonBackgroundPressedBrushKey {
			get{
				if (scrollBarTrayButtonBackgroundPressedBrushKey == null)
					scrollBarTrayButtonBackgroundPressedBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarTrayButtonBackgroundPressedBrushKey");
				return scrollBarTrayButtonBackgroundPressedBrushKey;
			}
		}

		public static ResourceKey ScrollBarTrayButtonBorderCheckedBrushKey {
			get{
				if (scrollBarTrayButtonBorderCheckedBrushKey == null)
					scrollBarTrayButtonBorderCheckedBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarTrayButtonBorderCheckedBrushKey");
				return scrollBarTrayButtonBorderCheckedBrushKey;
			}
		}

		public static ResourceKey ScrollBarTrayButtonBorderHoverBrushKey {
			get{
				if (scrollBarTrayButtonBorderHoverBrushKey == null)
					scrollBarTrayButtonBorderHoverBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarTrayButtonBorderHoverBrushKey");
				return scrollBarTrayButtonBorderHoverBrushKey;
			}
		}

		public static ResourceKey ScrollBarTrayButtonBorderNormalBrushKey {
			get{
				if (scrollBarTrayButtonBorderNormalBrushKey == null)
					scrollBarTrayButtonBorderNormalBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarTrayButtonBorderNormalBrushKey");
				return scrollBarTrayButtonBorderNormalBrushKey;
			}
		}

		public static ResourceKey ScrollBarTrayButtonBorderPressedBrushKey {
			get{
				if (scrollBarTrayButtonBorderPressedBrushKey == null)
					scrollBarTrayButtonBorderPressedBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarTrayButtonBorderPressedBrushKey");
				return scrollBarTrayButtonBorderPressedBrushKey;
			}
		}

		public static ResourceKey ScrollBarBlockBackgroundBrushKey {
			get{
				if (scrollBarBlockBackgroundBrushKey == null)
					scrollBarBlockBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarBlockBackgroundBrushKey");
				return scrollBarBlockBackgroundBrushKey;
			}
		}

		/// <summary>
		/// These ids start with ScrollBarSplitter rather than EditorViewSplitter, so the two kinds
		/// of splitter never share a key, even if a theme gives them the same brush.
		/// </summary>
		public static ResourceKey ScrollBarSplitterHorizontalBackgroundBrushKey {
			get{
				if (scrollBarSplitterHorizontalBackgroundBrushKey == null)
					scrollBarSplitterHorizontalBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarSplitterHorizontalBackgroundBrushKey");
				return scrollBarSplitterHorizontalBackgroundBrushKey;
			}
		}

		public static ResourceKey ScrollBarSplitterVerticalBackgroundBrushKey {
			get{
				if (scrollBarSplitterVerticalBackgroundBrushKey == null)
					scrollBarSplitterVerticalBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarSplitterVerticalBackgroundBrushKey");
				return scrollBarSplitterVerticalBackgroundBrushKey;
			}
		}

		public static ResourceKey SelectionMarginBackgroundBrushKey {
			get{
				if (selectionMarginBackgroundBrushKey == null)
					selectionMarginBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "SelectionMarginBackgroundBrushKey");
				return selectionMarginBackgroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a key that references the background brush for the <see cref="SyntaxEditor"/>.
		/// </summary>
		public static ResourceKey SyntaxEditorBackgroundBrushKey {
			// Both this key and the read-only key below are made with typeof(SyntaxEditor). The id
			// string is the only thing that tells them apart when resources are matched.
			get {
				if (syntaxEditorBackgroundBrushKey == null)
					syntaxEditorBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "SyntaxEditorBackgroundBrushKey");
				return syntaxEditorBackgroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a key that references the background brush for a read-only <see cref="SyntaxEditor"/>.
		/// </summary>
		public static ResourceKey SyntaxEditorBackgroundReadOnlyBrushKey {
			get {
				if (syntaxEditorBackgroundReadOnlyBrushKey == null)
					syntaxEditorBackgroundReadOnlyBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "SyntaxEditorBackgroundReadOnlyBrushKey");
				return syntaxEditorBackgroundReadOnlyBrushKey;
			}
		}

		/// <summary>
		/// The attribute only tells code analysis to skip one naming rule for the word given in
		/// MessageId. It has no effect on the key that is built or returned.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "Whitespace")]
		public static ResourceKey VisibleWhitespaceForegroundBrushKey {
			get{
				if (visibleWhitespaceForegroundBrushKey == null)
					visibleWhitespaceForegroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "VisibleWhitespaceForegroundBrushKey");
				return visibleWhitespaceForegroundBrushKey;
			}
		}

		/// <summary>
		/// The word wrap glyph margin gets a background key here and a foreground key next. Both
		/// follow the same build-once pattern.
		/// </summary>
		public static ResourceKey WordWrapGlyphMarginBackgroundBrushKey {
			get{
				if (wordWrapGlyphMarginBackgroundBrushKey == null)
					wordWrapGlyphMarginBackgroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "WordWrapGlyphMarginBackgroundBrushKey");
				return wordWrapGlyphMarginBackgroundBrushKey;
			}
		}

		public static ResourceKey WordWrapGlyphMarginForegroundBrushKey {
			get{
				if (wordWrapGlyphMarginForegroundBrushKey == null)
					wordWrapGlyphMarginForegroundBrushKey = new ComponentResourceKey(typeof(SyntaxEditor), "WordWrapGlyphMarginForegroundBrushKey");
				return wordWrapGlyphMarginForegroundBrushKey;
			}
		}
		
		
		/// <summary>
		/// This key is created and cached exactly like the brush keys. The key carries no resource
		/// type of its own, so what is stored under it depends only on the dictionary that uses the
		/// id.
		/// </summary>
		public static ResourceKey ScrollBarTrayButtonStyleKey {
			get{
				if (scrollBarTrayButtonStyleKey == null)
					scrollBarTrayButtonStyleKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarTrayButtonStyleKey");
				return scrollBarTrayButtonStyleKey;
			}
		}

		public static ResourceKey ScrollBarTrayPopupButtonStyleKey {
			get{
				if (scrollBarTrayPopupButtonStyleKey == null)
					scrollBarTrayPopupButtonStyleKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarTrayPopupButtonStyleKey");
				return scrollBarTrayPopupButtonStyleKey;
			}
		}

		public static ResourceKey ScrollBarTrayToggleButtonStyleKey {
			get{
				if (scrollBarTrayToggleButtonStyleKey == null)
					scrollBarTrayToggleButtonStyleKey = new ComponentResourceKey(typeof(SyntaxEditor), "ScrollBarTrayToggleButtonStyleKey");
				return scrollBarTrayToggleButtonStyleKey;
			}
		}
	}

	/// <summary>
	/// Contains the XAML resources for styling the <see cref="SyntaxEditor"/> control.
	/// </summary>
	public sealed class SyntaxEditorOffice2010BlackDictionary : SyntaxEditorCommonDictionary {

		/// <summary>
		/// Starts null and is set by the Instance getter on its first read. It is the only shared
		/// copy this class keeps.
		/// </summary>
		private static SyntaxEditorOffice2010BlackDictionary instance = null;

		/// <summary>
		/// Gets an instance of the resource dictionary.
		/// </summary>
		public static SyntaxEditorOffice2010BlackDictionary Instance {
			// The first read creates the dictionary with its parameterless constructor, and later
			// reads return that same object. The class declares no constructor, so code can still
			// create separate copies with new; only reads through Instance share the cached one.
			get {
				if (SyntaxEditorOffice2010BlackDictionary.instance == null)
					SyntaxEditorOffice2010BlackDictionary.instance = new SyntaxEditorOffice2010BlackDictionary();
				return SyntaxEditorOffice2010BlackDictionary.instance;
			}
		}

		/// <summary>
		/// Gets a URI object representing the location of the resource dictionary relative to this assembly.
		/// </summary>
		/// <returns>A URI object representing the location of the resource dictionary relative to this assembly.</returns>
		public override Uri LocationUri {
			// A new relative Uri is built on every read. The assembly name comes from the assembly
			// running this code, which is the one holding this class. InvariantCulture keeps the
			// formatting the same on every machine. For an assembly named Editor, the string
			// starts "/Editor;component/Themes/" followed by the fixed folder and file name. That
			// is the component form WPF resolves to a XAML file compiled into that assembly.
			get {
				return new Uri(string.Format(System.Globalization.CultureInfo.InvariantCulture, "/{0};component/Themes/Office2010Black/SyntaxEditor.Office2010Black.xaml", Assembly.GetExecutingAssembly().GetName().Name), UriKind.Relative);
			}
		}

		/// <summary>
		/// Gets the theme for which the dictionary can style controls.
		/// </summary>
		public override string Theme {
			// ToString on the enum value returns the member's name as text. The string therefore
			// always matches the CommonThemeName member written here, and renaming that member
			// changes the value this property returns.
			get { return CommonThemeName.Office2010Black.ToString(); }
		}
	}
}
