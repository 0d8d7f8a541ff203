namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

    using System;
	using System.Windows;
    using System.Windows.Input;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
    using QuaneniaSoftware.Windows.Controls;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
    using QuaneniaSoftware.Text.Utility;
    
	/// <summary>Represents a line number margin within a <see cref="IEditorView"/>.</summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class EditorLineNumberMargin : TextLineNumberMarginBase, IEditorViewMargin {

		//@cmember
		/// <summary>Initializes the <see cref="EditorLineNumberMargin"/> class.</summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorLineNumberMargin() {
            // override tooltip properties
            IsTabStopProperty.OverrideMetadata(typeof(EditorLineNumberMargin), new FrameworkPropertyMetadata(false));
            
			// styles
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorLineNumberMargin), new FrameworkPropertyMetadata(typeof(EditorLineNumberMargin)));
			
            // prevent the margin from taking focus, which caused initialization exceptions in WPF due to getting focus before the owning panel was initialized
            FocusableProperty.OverrideMetadata(typeof(EditorLineNumberMargin), new FrameworkPropertyMetadata(false));
		}
		
		//@cmember
		/// <summary>Initializes a new instance of the <see cref="EditorLineNumberMargin"/> class.</summary>
		/// <param name="view">The <see cref="IEditorView"/> with which the margin is associated.</param>
		public EditorLineNumberMargin(IEditorView view)
            : base(view) {

			// set default cursor
            Cursor = SyntaxEditor.GetSelectionReverseCursor();
		}
		
		//@iproperty
        string IKeyedObject.Key {
            get { return "QuaneniaSoftware.EditorLineNumberMargin"; }
		}

        /// <summary>Called before the MouseLeftButtonDown event occurs.</summary>
        /// <param name="e">Event data for the event.</param>
        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e) {
            if (e == null) {
                throw new ArgumentNullException("e");
            }
            base.OnMouseLeftButtonDown(e);

            if (e.Handled) {
                return;
            }

            IEditorView view = this.View as IEditorView;
            if (view == null) {
                return;
            }

            view.StartMouseSelection(e);
        }

        /// <summary>Gets the orderings of the margin.</summary>
        public virtual IEnumerable<Ordering> Orderings {
            get {
                return new Ordering[] { new Ordering("QuaneniaSoftware.EditorOutliningMargin", OrderPlacement.Before), new Ordering("QuaneniaSoftware.EditorIndicatorMargin", OrderPlacement.After) };
            }
        }

        /// <summary>Gets the placement of the margin.</summary>
        public virtual EditorViewMarginPlacement Placement { get { return EditorViewMarginPlacement.ScrollableLeft; } }
    }
}
