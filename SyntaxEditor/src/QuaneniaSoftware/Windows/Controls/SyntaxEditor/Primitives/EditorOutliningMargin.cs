using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	/// <summary>
	/// Represents the outlining margin.
	/// </summary>
	[DesignTimeVisible(false)]
	[TemplatePart(Name = "PART_Presenter", Type = typeof(CustomDrawElement))]
	public class EditorOutliningMargin : System.Windows.Controls.Control, IEditorViewMargin
	{
		// Fields
		private System.Windows.Shapes.Path highlightPath;
		private IEditorView editorView;
		private CustomDrawElement presenter;
		private Nullable<TextSnapshotRange> highlightedRange;
		private DateTime lastClickTime = DateTime.Now;

		/// <summary>
		/// Identifies the <see cref="CollapsibleRegionBackgroundBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CollapsibleRegionBackgroundBrushProperty = System.Windows.DependencyProperty.Register
		(
			"CollapsibleRegionBackgroundBrush",
			typeof(System.Windows.Media.Brush),
			typeof(EditorOutliningMargin),
			new FrameworkPropertyMetadata(BrushFactory.CreateSolidColorBrush(Color.FromArgb(128, 237, 239, 245)))
		);

		/// <summary>
		/// Identifies the <see cref="CollapsibleRegionForegroundBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CollapsibleRegionForegroundBrushProperty = System.Windows.DependencyProperty.Register
		(
			"CollapsibleRegionForegroundBrush",
			typeof(System.Windows.Media.Brush),
			typeof(EditorOutliningMargin),
			new FrameworkPropertyMetadata(BrushFactory.CreateSolidColorBrush(Color.FromArgb(128, 215, 221, 232)))
		);

		/// <summary>
		/// Identifies the <see cref="SquareBackgroundBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SquareBackgroundBrushProperty = System.Windows.DependencyProperty.Register
		(
			"SquareBackgroundBrush",
			typeof(System.Windows.Media.Brush),
			typeof(EditorOutliningMargin),
			new FrameworkPropertyMetadata(BrushFactory.CreateSolidColorBrush(Color.FromArgb(255, 226, 226, 226)))
		);

		/// <summary>
		/// Identifies the <see cref="SquareForegroundBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SquareForegroundBrushProperty = System.Windows.DependencyProperty.Register
		(
			"SquareForegroundBrush",
			typeof(System.Windows.Media.Brush),
			typeof(EditorOutliningMargin),
			new FrameworkPropertyMetadata(BrushFactory.CreateSolidColorBrush(Color.FromArgb(255, 85, 85, 85)))
		);

		/// <summary>
		/// Identifies the <see cref="VerticalRuleBrush"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty VerticalRuleBrushProperty = System.Windows.DependencyProperty.Register
		(
			"VerticalRuleBrush",
			typeof(System.Windows.Media.Brush),
			typeof(EditorOutliningMargin),
			new FrameworkPropertyMetadata(BrushFactory.CreateSolidColorBrush(Color.FromArgb(255, 165, 165, 165)))
		);
		
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorOutliningMargin()
		{
			// Override parent metadata
			Control.IsTabStopProperty.OverrideMetadata(typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(typeof(EditorOutliningMargin)));

			// Restrict editors from setting certain attributes
			UIElement.FocusableProperty.OverrideMetadata(typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorOutliningMargin" /> class.
		/// </summary>
		/// <param name="view">The view that owns the element presenter.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view"/> is a null reference (Nothing in Visual Basic).</exception>
		public EditorOutliningMargin(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			editorView = view;

			highlightPath = new Path();
			highlightPath.SnapsToDevicePixels = true;
			highlightPath.StrokeThickness = 1;
			IAdornmentLayer layer = editorView.GetAdornmentLayer(AdornmentLayerDefinitions.Highlight);
			if (layer != null)
				layer.AddAdornment(highlightPath, new Point(0, 0), this, null);

			view.MarginsDestroyed += OnViewMarginsDestroyed;
			view.TextAreaLayout += OnViewTextAreaLayout;
		}

		private Nullable<TextSnapshotRange> HighlightSnapshotRange
		{
			get { return highlightedRange; }
			set
			{
				if (highlightedRange != value)
				{
					highlightedRange = value;

					if (presenter != null)
						presenter.InvalidateVisual();
					UpdatePathData();
				}
			}
		}
		private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e)
		{
			DrawGraphics(e.DrawingContext);
		}

		private void OnViewMarginsDestroyed(object sender, EventArgs e)
		{
			// Unhook
			editorView.MarginsDestroyed -= OnViewMarginsDestroyed;
			editorView.TextAreaLayout -= OnViewTextAreaLayout;
		}

		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e)
		{
			if ((presenter != null) && 
				(this.Visibility == Visibility.Visible))
			{
				// Perform a new hit test
				if (this.IsMouseOver)
				{
					IHitTestResult hitTest = editorView.SyntaxEditor.HitTest(Mouse.GetPosition(editorView.SyntaxEditor));
					SetHighlightFromHitTest(hitTest);
				}

				// Update the highlight
				presenter.InvalidateVisual();
			}

			// Update the highlight path
			UpdatePathData();
		}

		// Gets the node for the specified view line
		private IOutliningNode GetNodeForViewLine(IEditorViewLine viewLine)
		{
			IOutliningManager outliningManager = editorView.SyntaxEditor.Document.OutliningManager;
			if (outliningManager == null)
				return null;

			IEnumerable<IOutliningNode> startingNodes = outliningManager.GetStartingNodes(new TextSnapshotRange(editorView.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
			if (startingNodes == null)
				return null;

			// Walk the nodes, using the last expanded one
			IOutliningNode node = null;
			foreach (IOutliningNode startingNode in startingNodes)
			{
				if ((startingNode != null) && !startingNode.IsCollapsed)
					node = startingNode;
			}

			if (node != null)
				return node;

			if (outliningManager.RootNode == null)
				return null;

			if (outliningManager.GetOutliningState(new TextSnapshotRange(editorView.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator)) == OutliningState.None)
				return null;

			// Walk up to the first expanded node that is not the root
			node = outliningManager.RootNode.FindNodeRecursive(viewLine.StartOffset);
			while ((node != null) && (node.IsCollapsed || node.IsRoot))
				node = node.ParentNode;

			return node;
		}

		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		private void DrawGraphics(DrawingContext drawingContext)
		{
			if (drawingContext == null)
				return;

			IOutliningManager outliningManager = editorView.SyntaxEditor.Document.OutliningManager;
			if (outliningManager == null)
				return;

			// Get information about style
			IHighlightingStyleRegistry highlightingStyleRegistry = editorView.SyntaxEditor.HighlightingStyleRegistryResolved;
			IHighlightingStyle collapsibleRegionStyle = highlightingStyleRegistry[DisplayItemClassificationTypes.CollapsibleRegion];
			IHighlightingStyle squareStyle = highlightingStyleRegistry[DisplayItemClassificationTypes.OutliningMarginSquare];
			IHighlightingStyle verticalRuleStyle = highlightingStyleRegistry[DisplayItemClassificationTypes.OutliningMarginVerticalRule];

			Brush collapsibleRegionBackground = ((collapsibleRegionStyle != null) ? collapsibleRegionStyle.Background : CollapsibleRegionBackgroundBrush);
			Brush collapsibleRegionForeground = ((collapsibleRegionStyle != null) ? collapsibleRegionStyle.Foreground : CollapsibleRegionForegroundBrush);
			Brush squareBackground = ((squareStyle != null) ? squareStyle.Background : SquareBackgroundBrush);
			Brush squareForeground = ((squareStyle != null) ? squareStyle.Foreground : SquareForegroundBrush);
			Pen squarePen = new Pen(squareForeground, 1d);
			Brush verticalRule = ((verticalRuleStyle != null) ? verticalRuleStyle.Foreground : VerticalRuleBrush);
			Pen verticalRulePen = new Pen(verticalRule, 1d);

			// Update the highlight path brushes
			highlightPath.Stroke = collapsibleRegionForeground;
			highlightPath.Fill = collapsibleRegionBackground;

			// Render the visible text lines
			IEditorViewLineCollection lineCollection = editorView.VisibleViewLines;
			using (System.Collections.Generic.IEnumerator<IEditorViewLine> enumerator = lineCollection.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					IEditorViewLine viewLine = enumerator.Current;

					// Get information about the node
					OutliningState state = outliningManager.GetOutliningState(new TextSnapshotRange(editorView.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
					if (state == OutliningState.None)
						continue;

					bool hasExpandedNodeStart = ((state & OutliningState.HasExpandedNodeStart) == OutliningState.HasExpandedNodeStart);
					bool hasCollapsedNode = ((state & OutliningState.HasCollapsedNode) == OutliningState.HasCollapsedNode);
					bool hasExpandedNodeEnd = ((state & OutliningState.HasExpandedNodeEnd) == OutliningState.HasExpandedNodeEnd);
					bool isTopLevel = ((state & OutliningState.IsTopLevel) == OutliningState.IsTopLevel);
					bool isOpen = ((state & OutliningState.IsOpen) == OutliningState.IsOpen);

					// Determine whether the line is within the highlighted range
					bool isHighlighted = false;
					Nullable<TextSnapshotRange> snapshotRange = this.HighlightSnapshotRange;
					if (snapshotRange.HasValue)
					{
						TextRange highlightRange = snapshotRange.Value.TextRange;
						if (highlightRange.OverlapsWith(viewLine.TextRange))
							isHighlighted = true;
					}

					// Get the line bounds relative to the presenter
					Rect lineRect = editorView.TransformFromTextArea(viewLine.Bounds);
					lineRect = BrushFactory.GetTransform(editorView.VisualElement, presenter).TransformBounds(lineRect);
					double presenterWidth = presenter.RenderSize.Width;
					int buttonSize = Math.Max(5, (int)Math.Min(presenterWidth - 2, lineRect.Height));
					if (buttonSize % 2 == 0)
						buttonSize--;
					Rect buttonRect = new Rect(1, lineRect.Y + Math.Floor((lineRect.Height - buttonSize) / 2d), buttonSize, buttonSize);
					if (buttonRect.Y < 0)
						buttonRect.Y = 0;

					if (hasExpandedNodeStart || hasCollapsedNode)
					{
						// Draw button
						drawingContext.DrawRectangle((hasCollapsedNode ? squareBackground : null), verticalRulePen, new Rect(buttonRect.X + .5, buttonRect.Y + .5, buttonRect.Width - 1, buttonRect.Height - 1));
						if (buttonSize > 5)
						{
							drawingContext.DrawLine(squarePen, new Point(buttonRect.X + 2, buttonRect.Y + buttonRect.Height / 2d), new Point(buttonRect.Right - 2, buttonRect.Y + buttonRect.Height / 2d));
							if (hasCollapsedNode)
								drawingContext.DrawLine(squarePen, new Point(buttonRect.X + buttonRect.Width / 2d, buttonRect.Y + 2), new Point(buttonRect.X + buttonRect.Width / 2d, buttonRect.Bottom - 2));
						}

						// Draw line above the button
						if (!isTopLevel && (buttonRect.Top - lineRect.Top >= 2))
							drawingContext.DrawLine(verticalRulePen, new Point(buttonRect.X + buttonRect.Width / 2d, lineRect.Y), new Point(buttonRect.X + buttonRect.Width / 2d, buttonRect.Y - 1));

						// Draw line below the button
						if ((hasExpandedNodeEnd || isOpen) && (lineRect.Bottom - buttonRect.Bottom >= 2))
							drawingContext.DrawLine(verticalRulePen, new Point(buttonRect.X + buttonRect.Width / 2d, buttonRect.Bottom + 1), new Point(buttonRect.X + buttonRect.Width / 2d, lineRect.Bottom));
					}
					else if (!isTopLevel)
					{
						// Draw a vertical line through the whole line
						drawingContext.DrawLine(verticalRulePen, new Point(buttonRect.X + buttonRect.Width / 2d, lineRect.Top), new Point(buttonRect.X + buttonRect.Width / 2d, lineRect.Bottom));
					}

					// Draw the node end line
					if (hasExpandedNodeEnd && (presenterWidth >= 3))
						drawingContext.DrawLine(verticalRulePen, new Point(buttonRect.X + buttonRect.Width / 2d - .5, lineRect.Bottom - .5), new Point(presenterWidth - 1, lineRect.Bottom - .5));

					// Draw the collapsible region highlight
					if (isHighlighted && (lineRect.Height > 0))
					{
						if (hasExpandedNodeStart || hasCollapsedNode)
						{
							if (buttonRect.Top - lineRect.Top >= 2)
								drawingContext.DrawRectangle(collapsibleRegionForeground, null, new Rect(0, lineRect.Y, presenterWidth, (buttonRect.Y - 1) - lineRect.Y));
							if (lineRect.Bottom - buttonRect.Bottom >= 2)
								drawingContext.DrawRectangle(collapsibleRegionForeground, null, new Rect(0, buttonRect.Bottom + 1, presenterWidth, (lineRect.Bottom) - (buttonRect.Bottom + 1)));
						}
						else
							drawingContext.DrawRectangle(collapsibleRegionForeground, null, new Rect(0, lineRect.Y, presenterWidth, lineRect.Height));
					}
				}
			}
		}

		private void UpdatePathData()
		{
			if (this.HighlightSnapshotRange != null)
				highlightPath.Data = SpanGeometryBuilder.CreateRangeGeometry(editorView, editorView.CurrentSnapshot.TextRangeToPositionRange(this.HighlightSnapshotRange.Value.TranslateTo(editorView.CurrentSnapshot, TextRangeTrackingModes.Default).TextRange));
			else
				highlightPath.Data = null;
		}

		private void SetHighlightFromHitTest(IHitTestResult hitTest)
		{
			if (hitTest == null)
				return;

			IEditorViewLine viewLine = hitTest.ViewLine;
			if (viewLine == null)
				return;

			if ((editorView != null) && (editorView.SyntaxEditor != null) && !editorView.SyntaxEditor.IsCollapsibleRegionHighlightingEnabled)
				return;

			IOutliningNode outliningNode = GetNodeForViewLine(viewLine);
			Nullable<TextSnapshotRange> snapshotRange = null;
			if (outliningNode != null)
				snapshotRange = outliningNode.SnapshotRange;

			this.HighlightSnapshotRange = snapshotRange;
		}

		// Implementation of: QuaneniaSoftware.Text.Utility.IKeyedObject.Key
		string IKeyedObject.Key
		{
			get { return "QuaneniaSoftware.EditorOutliningMargin"; }
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			if (presenter != null)
				presenter.CustomDraw -= OnCustomDraw;
			presenter = this.GetTemplateChild("PART_Presenter") as CustomDrawElement;
			if (presenter != null)
				presenter.CustomDraw += OnCustomDraw;
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="E:System.Windows.Input.Mouse.MouseLeave"/> attached event is raised on this element. Implement this method to add class handling for this event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeave(MouseEventArgs e)
		{
			base.OnMouseLeave(e);
			this.HighlightSnapshotRange = null;
		}

		/// <summary>
		/// Called when the left mouse button is pressed.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
		/// <exception cref="ArgumentNullException"><paramref name="e"/> is a null reference (Nothing in Visual Basic).</exception>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			base.OnMouseLeftButtonDown(e);
			if (e.Handled)
				return;

			bool isDoubleClick = ((DateTime.Now.Subtract(lastClickTime)).TotalMilliseconds < BrushFactory.GetDoubleClickTime());
			IOutliningManager outliningManager = editorView.SyntaxEditor.Document.OutliningManager;
			if (outliningManager == null)
				return;

			IHitTestResult hitTest = editorView.SyntaxEditor.HitTest(e.GetPosition(editorView.SyntaxEditor));
			if (hitTest == null)
				return;

			IEditorViewLine viewLine = hitTest.ViewLine;
			if (viewLine == null)
				return;

			// Determine the bounds of the expand/collapse button
			Rect lineRect = editorView.TransformFromTextArea(viewLine.Bounds);
			lineRect = BrushFactory.GetTransform(editorView.VisualElement, presenter).TransformBounds(lineRect);
			double presenterWidth = presenter.RenderSize.Width;
			int buttonSize = Math.Max(5, (int)Math.Min(presenterWidth - 2, lineRect.Height));
			if (buttonSize % 2 == 0)
				buttonSize--;
			Rect buttonRect = new Rect(0, lineRect.Y + Math.Floor((lineRect.Height - buttonSize) / 2d), buttonSize, buttonSize);
			if (buttonRect.Y < 0)
				buttonRect.Y = 0;

			// Store mouse position
			Point relPt = e.GetPosition(presenter);

			IEnumerable<IOutliningNode> nodes = outliningManager.GetStartingNodes(new QuaneniaSoftware.Text.TextSnapshotRange(editorView.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
			if (buttonRect.Contains(relPt) && (nodes != null))
			{
				bool toggled = false;
				bool expandedNone = true;
				TextRange expandedRange = TextRange.Deleted;

				// Expand collapsed nodes until one lies within a node already expanded
				foreach (IOutliningNode node in nodes)
				{
					if ((node != null) && node.IsCollapsed)
					{
						TextRange nodeRange = node.SnapshotRange.TextRange;
						if (!expandedRange.IsDeleted && expandedRange.Contains(nodeRange))
							break;

						expandedRange = nodeRange;
						node.IsCollapsed = false;
						expandedNone = false;
						toggled = true;
					}
				}

				// Collapse the expanded nodes if none were expanded
				if (expandedNone)
				{
					foreach (IOutliningNode node in nodes)
					{
						if ((node != null) && !node.IsCollapsed)
						{
							node.IsCollapsed = true;
							toggled = true;
						}
					}
				}

				if (toggled)
					return;
			}

			this.lastClickTime = DateTime.Now;

			// Collapse the node on a double-click
			if (isDoubleClick)
			{
				IOutliningNode outliningNode = GetNodeForViewLine(viewLine);
				if (outliningNode != null)
					outliningNode.IsCollapsed = true;
			}
		}

		/// <summary>
		/// Called when the left mouse button is released.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs"/> instance containing the event data.</param>
		/// <exception cref="ArgumentNullException"><paramref name="e"/> is a null reference (Nothing in Visual Basic).</exception>
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			base.OnMouseLeftButtonUp(e);
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="E:System.Windows.Input.Mouse.MouseMove"/> attached event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseEventArgs"/> that contains the event data.</param>
		/// <exception cref="ArgumentNullException"><paramref name="e"/> is a null reference (Nothing in Visual Basic).</exception>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			base.OnMouseMove(e);

			if (!this.IsMouseOver || e.Handled)
				return;

			// Hit test
			IHitTestResult hitTest = editorView.SyntaxEditor.HitTest(e.GetPosition(editorView.SyntaxEditor));
			SetHighlightFromHitTest(hitTest);
		}
		
		/// <summary>
		/// Gets the collapsible region background <see cref="System.Windows.Media.Brush"/>.
		/// </summary>
		/// <value>The collapsible region background <see cref="System.Windows.Media.Brush"/>.</value>
		public System.Windows.Media.Brush CollapsibleRegionBackgroundBrush
		{
			get { return (System.Windows.Media.Brush)this.GetValue(CollapsibleRegionBackgroundBrushProperty); }
			set { this.SetValue(CollapsibleRegionBackgroundBrushProperty, value); }
		}
		
		/// <summary>
		/// Gets the collapsible region foreground <see cref="System.Windows.Media.Brush"/>.
		/// </summary>
		/// <value>The collapsible region foreground <see cref="System.Windows.Media.Brush"/>.</value>
		public System.Windows.Media.Brush CollapsibleRegionForegroundBrush
		{
			get { return (System.Windows.Media.Brush)this.GetValue(CollapsibleRegionForegroundBrushProperty); }
			set { this.SetValue(CollapsibleRegionForegroundBrushProperty, value); }
		}
		
		/// <summary>
		/// Gets the orderings used to order a collection of <see cref="IEditorViewMargin"/> items relative to one another.
		/// </summary>
		public virtual System.Collections.Generic.IEnumerable<Ordering> Orderings
		{
			get { return null; }
		}
		
		/// <summary>
		/// Gets the placement of the margin.
		/// </summary>
		/// <value>The placement of the margin.</value>
		public virtual EditorViewMarginPlacement Placement
		{
			get { return EditorViewMarginPlacement.ScrollableLeft; }
		}

		/// <summary>
		/// Gets the outlining square background <see cref="System.Windows.Media.Brush"/>.
		/// </summary>
		/// <value>The outlining square background <see cref="System.Windows.Media.Brush"/>.</value>
		public System.Windows.Media.Brush SquareBackgroundBrush
		{
			get { return (System.Windows.Media.Brush)this.GetValue(SquareBackgroundBrushProperty); }
			set { this.SetValue(SquareBackgroundBrushProperty, value); }
		}
		
		/// <summary>
		/// Gets the outlining square foreground <see cref="System.Windows.Media.Brush"/>.
		/// </summary>
		/// <value>The outlining square foreground <see cref="System.Windows.Media.Brush"/>.</value>
		public System.Windows.Media.Brush SquareForegroundBrush
		{
			get { return (System.Windows.Media.Brush)this.GetValue(SquareForegroundBrushProperty); }
			set { this.SetValue(SquareForegroundBrushProperty, value); }
		}

		/// <summary>
		/// Gets the outlining square vertical rule <see cref="System.Windows.Media.Brush"/>.
		/// </summary>
		/// <value>The outlining square vertical rule <see cref="System.Windows.Media.Brush"/>.</value>
		public System.Windows.Media.Brush VerticalRuleBrush
		{
			get { return (System.Windows.Media.Brush)this.GetValue(VerticalRuleBrushProperty); }
			set { this.SetValue(VerticalRuleBrushProperty, value); }
		}

		/// <summary>
		/// Gets the <see cref="System.Windows.FrameworkElement"/> that contains the actual visuals.
		/// </summary>
		public FrameworkElement VisualElement
		{
			get { return this; }
		}
	}
}
