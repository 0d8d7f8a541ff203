namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	using System;
	using System.Windows;
	using System.Windows.Controls;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
    using QuaneniaSoftware.Windows.Controls;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
    using QuaneniaSoftware.Text.Utility;
    
	/// <summary>Represents an indicator margin within a <see cref="IEditorView"/>.</summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    public class EditorIndicatorMargin : Control, IEditorViewMargin {

		//@cmember
		/// <summary>Initializes the <see cref="EditorIndicatorMargin"/> class.</summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorIndicatorMargin() {
			// override tooltip properties
			IsTabStopProperty.OverrideMetadata(typeof(EditorIndicatorMargin), new FrameworkPropertyMetadata(false));
			
			// styles
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorIndicatorMargin), new FrameworkPropertyMetadata(typeof(EditorIndicatorMargin)));
			
			// prevent the margin from taking focus, which caused initialization exceptions in WPF due to getting focus before the owning panel was initialized
			FocusableProperty.OverrideMetadata(typeof(EditorIndicatorMargin), new FrameworkPropertyMetadata(false));
		}
		
		//@cmember
		/// <summary>Initializes a new instance of the <see cref="EditorIndicatorMargin"/> class.</summary>
		/// <param name="view">The <see cref="IEditorView"/> with which the indicator margin is associated.</param>
		public EditorIndicatorMargin(IEditorView view) {
            if (view == null)
                throw new ArgumentNullException("view");
            view.MarginsDestroyed += new EventHandler(OnViewMarginsDestroyed);
		}
		
		//@iproperty
        string IKeyedObject.Key {
            get { return "QuaneniaSoftware.EditorIndicatorMargin"; }
		}

		//@cmember
		/// <summary>Handles when the view's margins are destroyed.</summary>
        private void OnViewMarginsDestroyed(object sender, EventArgs e) {
            IEditorView view = (IEditorView)sender;
            view.MarginsDestroyed -= new EventHandler(OnViewMarginsDestroyed);
		}

        /// <summary>Gets the orderings of the margin.</summary>
        public virtual IEnumerable<Ordering> Orderings {
            get {
                return new Ordering[] { new Ordering("QuaneniaSoftware.EditorLineNumberMargin", OrderPlacement.Before), new Ordering("QuaneniaSoftware.EditorOutliningMargin", OrderPlacement.Before) };
            }
        }

        /// <summary>Gets the placement of the margin.</summary>
        public virtual EditorViewMarginPlacement Placement { get { return EditorViewMarginPlacement.ScrollableLeft; } }

        /// <summary>Gets the visual element of the margin.</summary>
        public FrameworkElement VisualElement { get { return this; } }
    }
}
