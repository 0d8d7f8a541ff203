namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	using System.Windows;
	using System.Windows.Controls;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
    using QuaneniaSoftware.Windows.Controls;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
    using QuaneniaSoftware.Text.Utility;
    
	/// <summary>Represents a word wrap glyph margin within an editor view.</summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class EditorWordWrapGlyphMargin : TextWordWrapGlyphMarginBase, IEditorViewMargin {

		//@cmember
        /// <summary>Initializes the <see cref="EditorWordWrapGlyphMargin"/> class.</summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorWordWrapGlyphMargin() {
            // override tooltip properties
            IsTabStopProperty.OverrideMetadata(typeof(EditorWordWrapGlyphMargin), new FrameworkPropertyMetadata(false));

			// styles
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorWordWrapGlyphMargin), new FrameworkPropertyMetadata(typeof(EditorWordWrapGlyphMargin)));
			
            // prevent the margin from taking focus, which caused initialization exceptions in WPF due to getting focus before the owning panel was initialized
            FocusableProperty.OverrideMetadata(typeof(EditorWordWrapGlyphMargin), new FrameworkPropertyMetadata(false));
        }

		//@cmember
        /// <summary>Initializes a new instance of the <see cref="EditorWordWrapGlyphMargin"/> class.</summary>
        /// <param name="view">The <see cref="IEditorView"/> with which the word wrap glyph margin is associated.</param>
        public EditorWordWrapGlyphMargin(IEditorView view)
            : base(view) {
		}
		
		//@iproperty
		string IKeyedObject.Key {
			get { return "QuaneniaSoftware.EditorWordWrapGlyphMargin"; }
		}

        /// <summary>Gets the orderings of the margin.</summary>
        public virtual IEnumerable<Ordering> Orderings { get { return null; } }

        /// <summary>Gets the placement of the margin.</summary>
        public virtual EditorViewMarginPlacement Placement { get { return EditorViewMarginPlacement.ScrollableRight; } }
    }
}
