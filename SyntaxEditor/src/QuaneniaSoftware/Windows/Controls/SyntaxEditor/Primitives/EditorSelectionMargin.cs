#define CODE_ANALYSIS
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	
	using QuaneniaSoftware.Text.Utility;
	using QuaneniaSoftware.Text.Undo;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;

	/// <summary>
	/// Represents a selection margin within an editor view.
	/// </summary>
	[DesignTimeVisible(false), TemplatePart(Name = "PART_Presenter", Type = typeof(CustomDrawElement))]
	public class EditorSelectionMargin : Control, IEditorViewMargin {

		/// <summary>Identifies the <see cref="SavedChangesMarkBrush"/> dependency property.</summary>
		public static readonly DependencyProperty SavedChangesMarkBrushProperty;

		/// <summary>Identifies the <see cref="UnsavedChangesMarkBrush"/> dependency property.</summary>
		public static readonly DependencyProperty UnsavedChangesMarkBrushProperty;

		// Members
		private IEditorView                view;
		private CustomDrawElement          visual;

		/// <summary>
		/// Initializes the <see cref="EditorSelectionMargin"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorSelectionMargin() {

			const int uniqueStringId = 3;

			#region Register Dependency Properties

			SavedChangesMarkBrushProperty = DependencyProperty.Register(Module.a("", uniqueStringId), typeof(Brush), typeof(EditorSelectionMargin),
				new FrameworkPropertyMetadata(BrushFactory.CreateSolidColorBrush(Color.FromArgb(255, 108, 226, 108)))
			);

			UnsavedChangesMarkBrushProperty = DependencyProperty.Register(Module.a("", uniqueStringId), typeof(Brush), typeof(EditorSelectionMargin),
				new FrameworkPropertyMetadata(BrushFactory.CreateSolidColorBrush(Color.FromArgb(255, 255, 238, 98)))
			);

			#endregion

			Control.IsTabStopProperty.OverrideMetadata(typeof(EditorSelectionMargin), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorSelectionMargin), new FrameworkPropertyMetadata(typeof(EditorSelectionMargin)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(EditorSelectionMargin), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Called when the template is applied.
		/// </summary>
		public override void OnApplyTemplate() {
			
			const int uniqueStringId = 1;

			// Ensure the visual's events are unsubscribed
			if (visual != null) 
				visual.CustomDraw -= new EventHandler<CustomDrawElementCustomDrawEventArgs>(this.OnCustomDraw);

			// Apply template
			base.OnApplyTemplate();

			visual = this.GetTemplateChild(Module.a("", uniqueStringId)) as CustomDrawElement;

			// Wire up events
			if (visual != null) 
				visual.CustomDraw += new EventHandler<CustomDrawElementCustomDrawEventArgs>(this.OnCustomDraw);
		}

		/// <summary>
		/// Occurs when the visual needs to be custom drawn.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">An <see cref="CustomDrawElementCustomDrawEventArgs"/> that contains the event data.</param>
		private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e) {
			// Perform custom draw for the change marks
			this.PerformCustomDraw(e.DrawingContext);
		}

		/// <summary>
		/// Raises the <see cref="UIElement.MouseLeftButtonDown"/> routed event. 
		/// </summary>
		/// <param name="e">The event data for the <see cref="UIElement.MouseLeftButtonDown"/> event.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			
			const int uniqueStringId = 10;

			// Validate
			if (e == null) 
				throw new ArgumentNullException(Module.a("", uniqueStringId));

			// Raise the event
			base.OnMouseLeftButtonDown(e);
			if (e.Handled) 
				return;

			view.StartMouseSelection(e);
		}

		/// <summary>
		/// Occurs when the <see cref="IEditorView.MarginsDestroyed"/> event is raised.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender")]
		private void OnViewMarginsDestroyed(object sender, EventArgs e) {
			// Unsubscribe to events
			view.MarginsDestroyed -= new EventHandler(this.OnViewMarginsDestroyed);
			view.TextAreaLayout -= new EventHandler<TextViewTextAreaLayoutEventArgs>(this.OnViewTextAreaLayout);
		}

		/// <summary>
		/// Occurs when the text area layout is updated.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">The event data.</param>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender")]
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			// Redraw visual
			if ((visual != null) && (this.Visibility == Visibility.Visible)) 
				visual.InvalidateVisual();
		}

		/// <summary>
		/// Performs the custom draw.
		/// </summary>
		/// <param name="drawingContext">The drawing context to use for drawing.</param>
		private void PerformCustomDraw(DrawingContext drawingContext) {
			// Validate
			if (drawingContext == null)
				return;

			// Get references
			Point? offset = null;
			IEditorViewLineCollection viewLines = view.VisibleViewLines;
			IHighlightingStyleRegistry registry = view.SyntaxEditor.HighlightingStyleRegistryResolved;
			IHighlightingStyle savedChangesMarkStyle = null;
			IHighlightingStyle unsavedChangesMarkStyle = null;
			Brush savedChangesBrush = null;
			Brush unsavedChangesBrush = null;

			// Draw each text line
			foreach (IEditorViewLine viewLine in viewLines) {
				Brush brush = null;
				switch (viewLine.SavePointChangeType) {
					case SavePointChangeType.Unsaved:
						if (unsavedChangesBrush == null) {
							if (unsavedChangesMarkStyle == null) 
								unsavedChangesMarkStyle = registry[DisplayItemClassificationTypes.UnsavedChangesMark];
							unsavedChangesBrush =
								(unsavedChangesMarkStyle != null) ? unsavedChangesMarkStyle.Background :
								this.UnsavedChangesMarkBrush
							;
						}
						brush = unsavedChangesBrush;
						break;
					case SavePointChangeType.Saved:
						if (savedChangesBrush == null) {
							if (savedChangesMarkStyle == null) 
								savedChangesMarkStyle = registry[DisplayItemClassificationTypes.SavedChangesMark];
							savedChangesBrush =
								(savedChangesMarkStyle != null) ? savedChangesMarkStyle.Background :
								this.SavedChangesMarkBrush
							;
						}
						brush = savedChangesBrush;
						break;
				}

				if (brush != null) {
					// Calculate offset
					if (!offset.HasValue)
						offset = BrushFactory.GetTransform(view.VisualElement, visual).Transform(view.TransformFromTextArea(new Point()));

					Rect viewRect = viewLine.Bounds;
					drawingContext.DrawRectangle(brush, null, new Rect(1, offset.Value.Y + viewRect.Top, Math.Max(1, visual.RenderSize.Width - 2), viewRect.Height));
				}
			}
		}

		/// <summary>
		/// Gets the keyed collection key.
		/// </summary>
		string IKeyedObject.Key {
			get {
				const int uniqueStringId = 14;
				return Module.a("", uniqueStringId);
			}
		}

		/// <summary>
		/// Gets the collection of <see cref="Ordering"/> instances that determine where this service is ordered in relation to other registered services.
		/// </summary>
		public virtual IEnumerable<Ordering> Orderings {
			get { 
				const int uniqueStringId = 10;
				return new Ordering[] { new Ordering(Module.a("", uniqueStringId), OrderPlacement.After) }; 
			}
		}

		/// <summary>
		/// Gets the visual placement of the margin.
		/// </summary>
		public virtual EditorViewMarginPlacement Placement {
			get { return EditorViewMarginPlacement.ScrollableLeft; }
		}

		/// <summary>
		/// Gets or sets the brush to use for the saved changes mark.
		/// </summary>
		/// <returns>
		/// The brush to use for the saved changes mark.
		/// </returns>
		public Brush SavedChangesMarkBrush {
			get { return (Brush)this.GetValue(SavedChangesMarkBrushProperty); }
			set { this.SetValue(SavedChangesMarkBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the brush to use for the unsaved changes mark.
		/// </summary>
		/// <returns>
		/// The brush to use for the unsaved changes mark.
		/// </returns>
		public Brush UnsavedChangesMarkBrush {
			get { return (Brush)this.GetValue(UnsavedChangesMarkBrushProperty); }
			set { this.SetValue(UnsavedChangesMarkBrushProperty, value); }
		}

		/// <summary>
		/// Gets the margin's visual <see cref="FrameworkElement"/>.
		/// </summary>
		/// <value>
		/// The margin's visual <see cref="FrameworkElement"/>.
		/// </value>
		public FrameworkElement VisualElement {
			get { return this; }
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorSelectionMargin"/> class.
		/// </summary>
		/// <param name="view">The parent <see cref="IEditorView"/>.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="view"/> is a null reference (Nothing in Visual Basic).
		/// </exception>
		public EditorSelectionMargin(IEditorView view) {
			
			const int uniqueStringId = 10;

			// Validate
			if (view == null) 
				throw new ArgumentNullException(Module.a("", uniqueStringId));

			// Set members
			this.view = view;

			// Set properties
			this.Cursor = SyntaxEditor.GetSelectionReverseCursor();

			// Wire events
			view.MarginsDestroyed += new EventHandler(this.OnViewMarginsDestroyed);
			view.TextAreaLayout += new EventHandler<TextViewTextAreaLayoutEventArgs>(this.OnViewTextAreaLayout);
		}
	}
}
