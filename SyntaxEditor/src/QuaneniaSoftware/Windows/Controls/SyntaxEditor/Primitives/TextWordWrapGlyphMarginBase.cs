using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Media;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	/// <summary>
	/// Provides the base control for glyph elements that visually mark text lines that are word-wrapped.
	/// The main responsiblity of this control is to indicate whether a <see cref="ITextViewLine"/> is a non-starting sequence on a wrapped line.
	/// </summary>
	[TemplatePart(Name = "PART_Presenter", Type = typeof(CustomDrawElement))]
	public abstract class TextWordWrapGlyphMarginBase : Control {

		private const string PART_Presenter = "PART_Presenter";

		// Template parts
		private CustomDrawElement customDrawElement;

		// Private internal state
		private ITextView view;


		/// <summary>
		/// Initializes a new instance of the <see cref="TextWordWrapGlyphMarginBase"/> class.
		/// </summary>
		/// <param name="view">The parent <see cref="ITextView"/>.</param>
		protected TextWordWrapGlyphMarginBase(ITextView view) {
			if (view == null) throw new ArgumentNullException("view");

			this.view = view;

			// Wireup events
			view.MarginsDestroyed += new EventHandler(this.OnViewMarginsDestroyed);
			view.TextAreaLayout += new EventHandler<TextViewTextAreaLayoutEventArgs>(this.OnViewTextAreaLayout);
		}

		/// <summary>
		/// Handles the CustomDraw event of the gutter area.
		/// </summary>
		private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e) {
			// Prepare the left arrow geometry
			Geometry lineGeometry = Geometry.Parse("F0M 1,-0.5L 9,-0.5 9,0.5");
			Geometry arrowGeometry = Geometry.Parse("F0M 1,-0.5L 5,-0.5 5,-2 2,0 5,2 5,0.5 1,0.5");

			// Get the view line collection
			ITextViewLineCollection viewLines = this.view.VisibleViewLines;
			foreach (ITextViewLine viewLine in viewLines) {
				// Only draw the glyph for word-wrapped view lines
				if (!viewLine.HasHardLineBreak) {
					// Get the bounds in this element for the view line's bounds
					Rect r = this.view.TransformFromTextArea(viewLine.Bounds);
					r = this.view.VisualElement.TransformToDescendant(this.customDrawElement).TransformBounds(r);

					// Calculate the drawing destination rectangle
					Size arrowSize = new Size(10, 7);
					double x = 0;
					double y = r.Top + (int)((r.Height - arrowSize.Height) / 2);

					// Draw the line and arrow geometries at the calculated location
					e.DrawingContext.PushTransform(new TranslateTransform(x, y));
					e.DrawingContext.DrawGeometry(null, new Pen(this.Foreground, 1), lineGeometry);
					e.DrawingContext.DrawGeometry(this.Foreground, null, arrowGeometry);
					e.DrawingContext.Pop();
				}
			}
		}

		/// <summary>
		/// Called when the margins for the associated view have been destroyed.
		/// </summary>
		/// <param name="sender">The source of the event, as a <see cref="ITextView"/>.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
		private void OnViewMarginsDestroyed(object sender, EventArgs e) {
			this.view.MarginsDestroyed -= new EventHandler(this.OnViewMarginsDestroyed);
			this.view.TextAreaLayout -= new EventHandler<TextViewTextAreaLayoutEventArgs>(this.OnViewTextAreaLayout);
		}

		/// <summary>
		/// Called when the associated view's text area has been laid out.
		/// </summary>
		/// <param name="sender">The source of the event, as a <see cref="ITextView"/>.</param>
		/// <param name="e">A <see cref="TextViewTextAreaLayoutEventArgs"/> that contains the event data.</param>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			if (this.customDrawElement != null) {
				if (this.Visibility == Visibility.Visible)
					this.customDrawElement.InvalidateVisual();
			}
		}

		/// <summary>
		/// Called when internal processing needs to know when the template for this element has been applied.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			if (this.customDrawElement != null)
				this.customDrawElement.CustomDraw -= new EventHandler<CustomDrawElementCustomDrawEventArgs>(this.OnCustomDraw);

			this.customDrawElement = this.GetTemplateChild(PART_Presenter) as CustomDrawElement;

			if (this.customDrawElement != null) {
				this.customDrawElement.MinWidth = 10;
				this.customDrawElement.CustomDraw += new EventHandler<CustomDrawElementCustomDrawEventArgs>(this.OnCustomDraw);
			}
		}

		/// <summary>
		/// Gets the parent <see cref="ITextView"/>.
		/// </summary>
		protected ITextView View {
			get { return this.view; }
		}

		/// <summary>
		/// Gets the associated visual element.
		/// </summary>
		public FrameworkElement VisualElement {
			get { return this; }
		}

	}
}
