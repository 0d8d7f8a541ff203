/*
 * Draws a column ruler above the editor's text area. The constructor subscribes to the view's
 * layout event. Each layout caches the character width, the view's first visible X and the text
 * viewport bounds in this margin's coordinates, then asks the templated PART_Presenter element to
 * redraw. The draw handler, hooked in OnApplyTemplate, steps one character width per column from
 * the scrolled origin, drawing a long tick and a column number every ten columns and a medium tick
 * every five. When the view's margins are destroyed, both view subscriptions are removed.
 */
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	using System;
    using System.Globalization;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Media;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
    using QuaneniaSoftware.Windows.Controls;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
    using QuaneniaSoftware.Text.Utility;
	
	/// <summary>Represents a ruler margin within a <see cref="IEditorView"/>.</summary>
    [System.ComponentModel.DesignTimeVisible(false)]
    [TemplatePart(Name = "PART_Presenter", Type = typeof(CustomDrawElement))]
    public class EditorRulerMargin : Control, IEditorViewMargin {

        /// <summary>
        /// Pixel spacing between ticks; it stays 12 until the first layout supplies the editor's
        /// CharacterWidth.
        /// </summary>
        private double charWidth;
        /// <summary>
        /// The view's FirstVisibleX at the last layout; its negation is the x of column 0, so
        /// scrolled-off columns get negative positions.
        /// </summary>
        private double firstVisibleX;
        /// <summary>
        /// Text viewport bounds mapped into this margin; its Left is the x where text begins.
        /// </summary>
        private Rect lastSelection;
        private CustomDrawElement ticksRenderer;

		//@cmember
		/// <summary>Initializes the <see cref="EditorRulerMargin"/> class.</summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorRulerMargin() {
			// override tooltip properties
			IsTabStopProperty.OverrideMetadata(typeof(EditorRulerMargin), new FrameworkPropertyMetadata(false));
            
			// styles
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorRulerMargin), new FrameworkPropertyMetadata(typeof(EditorRulerMargin)));
			
			// prevent the margin from taking focus, which caused initialization exceptions in WPF due to getting focus before the owning panel was initialized
			FocusableProperty.OverrideMetadata(typeof(EditorRulerMargin), new FrameworkPropertyMetadata(false));
		}
		
		//@cmember
		/// <summary>Initializes a new instance of the <see cref="EditorRulerMargin"/> class.</summary>
		/// <param name="view">The <see cref="IEditorView"/> with which the ruler margin is associated.</param>
        public EditorRulerMargin(IEditorView view) {
            this.charWidth = 12;
            // Staying Empty until the first layout makes OnCustomDraw draw nothing before then.
            this.lastSelection = Rect.Empty;
            if (view == null)
                throw new ArgumentNullException("view");
            view.MarginsDestroyed += new EventHandler(OnViewMarginsDestroyed);
            view.TextAreaLayout += new EventHandler<TextViewTextAreaLayoutEventArgs>(OnViewTextAreaLayout);
        }

		//@iproperty
		string IKeyedObject.Key {
			get { return "QuaneniaSoftware.EditorRulerMargin"; }
		}

        /// <summary>
        /// For right-to-left flow the text is drawn through a horizontal mirror, and right-to-left
        /// FormattedText has its origin X negated so it lands at the mirrored spot; PushTransform
        /// and Pop must stay paired.
        /// </summary>
        private static void DrawText(DrawingContext dc, FlowDirection flowDirection, FormattedText text, Point origin) {
            // Flip if rendered in RTL text area
            ScaleTransform scaleTransform = (flowDirection == FlowDirection.RightToLeft) ? new ScaleTransform(-1, 1) : null;

            if (text.FlowDirection == FlowDirection.RightToLeft)
                origin.X = -origin.X;

            if (scaleTransform != null)
                dc.PushTransform(scaleTransform);
            dc.DrawText(text, origin);
            if (scaleTransform != null)
                dc.Pop();
        }
    
		//@cmember
		/// <summary>Handles when the view's margins are destroyed.</summary>
        private void OnViewMarginsDestroyed(object sender, EventArgs e) {
            // Removing both handlers stops the view from raising events into this margin after its
            // margins are torn down.
            IEditorView view = (IEditorView)sender;
            view.MarginsDestroyed -= new EventHandler(OnViewMarginsDestroyed);
            view.TextAreaLayout -= new EventHandler<TextViewTextAreaLayoutEventArgs>(OnViewTextAreaLayout);
		}
		
		//@cmember
		/// <summary>Handles when the text area layout occurs.</summary>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			IEditorView view = (IEditorView)sender;
			this.charWidth = view.SyntaxEditor.CharacterWidth;
			this.firstVisibleX = view.FirstVisibleX;

			// Mapping the bounds into this margin gives the horizontal offset added to every tick
			// and label.
			this.lastSelection = view.VisualElement.TransformToDescendant(this).TransformBounds(view.TextAreaViewportBounds);

			// The values above are cached even when nothing is redrawn, so a later draw still uses
			// current layout data.
			if (this.ticksRenderer == null)
				return;

			if (Visibility != Visibility.Visible)
				return;

			this.ticksRenderer.InvalidateVisual();
		}

        private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e) {
            if (this.lastSelection.IsEmpty)
                return;

            double viewOffsetX = this.lastSelection.Left;

            int j = 0;
            double endPos = -this.firstVisibleX;

            // Example with charWidth 8 and firstVisibleX 20: column 0 sits at -20, column 3 at 4
            // is the first one drawn, and column 10 at 60 gets the label "10". The loop stops once
            // a tick would pass the margin's right edge.
            for (double markerPos = endPos; markerPos < this.RenderSize.Width - viewOffsetX; markerPos += this.charWidth) {
                // lineTop is where the tick starts; a smaller value makes a longer tick (3, 8 or
                // 12), and every tick runs to the bottom edge.
                int lineTop = 12;
                if (j % 10 == 0)
                    lineTop = 3;
                else if (j % 5 == 0)
                    lineTop = 8;

                // Ticks left of the viewport are skipped, but j still advances so labels match
                // real column numbers.
                if (markerPos >= 0) {
                    if (j % 10 == 0) {
                        FormattedText formattedText = FormattedTextHelper.CreateFormattedText(this, j.ToString(CultureInfo.CurrentCulture), CultureInfo.CurrentCulture, this.FlowDirection, new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch), this.FontSize, this.Foreground);
                        DrawText(e.DrawingContext, this.FlowDirection, formattedText, new Point(markerPos + 2 + viewOffsetX, 1));
                    }

                    // The half-pixel offset centres the one-pixel pen on a pixel column.
                    e.DrawingContext.DrawLine(new Pen(this.BorderBrush, 1), new Point(markerPos + .5 + viewOffsetX, lineTop), new Point(markerPos + .5 + viewOffsetX, this.RenderSize.Height));
                }

                ++j;
            }
        }
        
		//@cmember
		/// <summary>Builds the visuals contained within this element.</summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			// Unhooking the old presenter keeps a replaced template part from still calling
			// OnCustomDraw.
			if (this.ticksRenderer != null)
				this.ticksRenderer.CustomDraw -= new EventHandler<CustomDrawElementCustomDrawEventArgs>(OnCustomDraw);
			this.ticksRenderer = (GetTemplateChild("PART_Presenter") as CustomDrawElement);
			if (this.ticksRenderer != null)
				this.ticksRenderer.CustomDraw += new EventHandler<CustomDrawElementCustomDrawEventArgs>(OnCustomDraw);
		}

        /// <summary>Gets the orderings of the margin.</summary>
        public virtual IEnumerable<Ordering> Orderings { get { return null; } }

        /// <summary>Gets the placement of the margin.</summary>
        public virtual EditorViewMarginPlacement Placement { get { return EditorViewMarginPlacement.ScrollableTop; } }

        /// <summary>Gets the visual element of the margin.</summary>
        public FrameworkElement VisualElement { get { return this; } }
    }
}
