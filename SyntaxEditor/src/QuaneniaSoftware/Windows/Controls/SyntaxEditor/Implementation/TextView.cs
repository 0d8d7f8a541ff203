using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// The base of the editor's views: lays out the lines of a snapshot through the layout cache and draws them.
	/// </summary>
	public abstract class TextView : FrameworkElement, ITextView {

		private SyntaxEditor syntaxEditor;
		private ITextSnapshot currentSnapshot;
		private LayoutCache layoutCache = new LayoutCache();
		private ITagAggregator<IClassificationTag> classificationTagAggregator;
		private ITagAggregator<IIntraTextSpacerTag> spacerTagAggregator;
		private CollapsedRegionManager collapsedRegionManager;
		private TextPosition firstVisiblePosition = new TextPosition(0, 0);
		private double firstVisibleX;
		private EditorViewLineCollection visibleLines = new EditorViewLineCollection(new List<IEditorViewLine>(), 0);
		private VisualCollection visualChildren;
		private ContainerVisual textLayer = new ContainerVisual();
		private TextViewLayerStack layerStack = new TextViewLayerStack();
		private bool isSuspended;
		private Rect textAreaRect = Rect.Empty;
		private List<FrameworkElement>[] margins = new List<FrameworkElement>[] { new List<FrameworkElement>(), new List<FrameworkElement>(), new List<FrameworkElement>(), new List<FrameworkElement>() };
		private List<UIElement> collapsedRegionAdornments = new List<UIElement>();

		/// <summary>Initializes the view for an editor.</summary>
		protected TextView(SyntaxEditor syntaxEditor) {
			if (syntaxEditor == null)
				throw new ArgumentNullException("syntaxEditor");
			this.syntaxEditor = syntaxEditor;
			this.ClipToBounds = true;
			this.Focusable = false;
			visualChildren = new VisualCollection(this);
			visualChildren.Add(textLayer);
			visualChildren.Add(layerStack);
			foreach (AdornmentLayerDefinition definition in new AdornmentLayerDefinition[] { AdornmentLayerDefinitions.Highlight, AdornmentLayerDefinitions.Selection, AdornmentLayerDefinitions.Text, AdornmentLayerDefinitions.Caret })
				layerStack.AddLayer(new EditorHost(this, definition));
			this.AttachDocument();
		}

		/// <summary>Hooks the view to the editor's current document.</summary>
		internal void AttachDocument() {
			this.ReleaseDocumentResources();
			IEditorDocument document = syntaxEditor.Document;
			currentSnapshot = (document != null ? document.CurrentSnapshot : null);
			if (document != null) {
				classificationTagAggregator = this.CreateTagAggregator<IClassificationTag>();
				spacerTagAggregator = this.CreateTagAggregator<IIntraTextSpacerTag>();
				classificationTagAggregator.TagsChanged += this.OnTagsChanged;
			}
			// The collapsed regions come from the document's taggers, so a new document needs a new manager
			if (collapsedRegionManager != null)
				collapsedRegionManager.Detach();
			collapsedRegionManager = (document != null ? new CollapsedRegionManager(this) : null);
			if (collapsedRegionManager != null)
				collapsedRegionManager.RegionsChanged += this.OnCollapsedRegionsChanged;
			firstVisiblePosition = new TextPosition(0, 0);
			firstVisibleX = 0;
		}

		private void OnCollapsedRegionsChanged(object sender, TextSnapshotRangeEventArgs e) {
			// Collapsing joins lines, so every cached layout may change
			if (!isSuspended)
				this.InvalidateRendering();
		}

		private void OnTagsChanged(object sender, TagsChangedEventArgs e) {
			this.InvalidateRendering(e.SnapshotRange);
		}

		public ICollapsedRegionManager CollapsedRegionManager {
			get { return collapsedRegionManager; }
		}

		public ITagAggregator<T> CreateTagAggregator<T>() where T : ITag {
			ICodeDocument document = syntaxEditor.Document;
			if (document == null)
				throw new InvalidOperationException("The editor has no document.");
			return new EditorTagAggregator<T>(syntaxEditor.Document);
		}

		public ITextSnapshot CurrentSnapshot {
			get { return currentSnapshot; }
		}

		/// <summary>Gets or sets the position shown at the top of the view.</summary>
		public TextPosition FirstVisiblePosition {
			get { return firstVisiblePosition; }
			set {
				if (currentSnapshot == null)
					return;
				int line = Math.Max(0, Math.Min(currentSnapshot.Lines.Count - 1, value.Line));
				TextPosition position = currentSnapshot.OffsetToPosition(currentSnapshot.PositionToOffset(new TextPosition(line, Math.Max(0, value.Character))));
				if (position == firstVisiblePosition)
					return;
				firstVisiblePosition = position;
				this.Layout();
			}
		}

		/// <summary>Gets or sets the horizontal scroll amount, in pixels.</summary>
		public double FirstVisibleX {
			get { return firstVisibleX; }
			set {
				value = Math.Max(0, value);
				if (value == firstVisibleX)
					return;
				firstVisibleX = value;
				this.Layout();
			}
		}

		public TextPosition OffsetToPosition(int offset) {
			return currentSnapshot.OffsetToPosition(Math.Max(0, Math.Min(currentSnapshot.Length, offset)));
		}

		public int PositionToOffset(TextPosition position) {
			return currentSnapshot.PositionToOffset(position);
		}

		public SyntaxEditor SyntaxEditor {
			get { return syntaxEditor; }
		}

		/// <summary>Gets the text area's bounds in the view, inside the margins.</summary>
		public Rect TextAreaViewportBounds {
			get { return (textAreaRect.IsEmpty ? new Rect(0, 0, Math.Max(0, this.ActualWidth), Math.Max(0, this.ActualHeight)) : textAreaRect); }
		}

		public Rect TransformFromTextArea(Rect rect) {
			Rect area = this.TextAreaViewportBounds;
			rect.Offset(area.X - firstVisibleX, area.Y);
			return rect;
		}

		public Point TransformFromTextArea(Point point) {
			Rect area = this.TextAreaViewportBounds;
			return new Point(point.X + area.X - firstVisibleX, point.Y + area.Y);
		}

		public Rect TransformToTextArea(Rect rect) {
			Rect area = this.TextAreaViewportBounds;
			rect.Offset(firstVisibleX - area.X, -area.Y);
			return rect;
		}

		public Point TransformToTextArea(Point point) {
			Rect area = this.TextAreaViewportBounds;
			return new Point(point.X + firstVisibleX - area.X, point.Y - area.Y);
		}

		/// <summary>Places margin elements around the text area: index 0 left, 1 top, 2 right, 3 bottom, the first of each side outermost.</summary>
		protected void SetMargins(IList<FrameworkElement>[] placedMargins) {
			foreach (List<FrameworkElement> list in margins) {
				foreach (FrameworkElement margin in list)
					visualChildren.Remove(margin);
				list.Clear();
			}
			if (placedMargins != null) {
				for (int side = 0; side < margins.Length; side++) {
					if ((side >= placedMargins.Length) || (placedMargins[side] == null))
						continue;
					foreach (FrameworkElement margin in placedMargins[side]) {
						margins[side].Add(margin);
						visualChildren.Add(margin);
					}
				}
			}
			this.InvalidateMeasure();
		}

		/// <summary>Shows a collapsed region adornment at the spacer of each collapsed region of the visible lines.</summary>
		private void UpdateCollapsedRegionAdornments(List<IEditorViewLine> lines) {
			IAdornmentLayer layer = this.GetAdornmentLayer(AdornmentLayerDefinitions.Text);
			if (layer == null)
				return;
			foreach (UIElement adornment in collapsedRegionAdornments)
				layer.RemoveAdornment(adornment);
			collapsedRegionAdornments.Clear();
			foreach (IEditorViewLine line in lines) {
				foreach (TagSnapshotRange<RegionTag> tagRange in line.GetIntraTextSpacerTags<RegionTag>()) {
					TextBounds bounds = line.GetIntraTextSpacerBounds(tagRange.Tag.Key);
					QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.CollapsedRegionAdornment adornment = new QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.CollapsedRegionAdornment(tagRange);
					QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutlineNode node = tagRange.Tag.Key as QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.OutlineNode;
					adornment.Content = (((node != null) && (node.Definition != null) && (node.Definition.DefaultCollapsedContent != null)) ? node.Definition.DefaultCollapsedContent : "...");
					adornment.Width = Math.Max(0, bounds.Width);
					adornment.Height = Math.Max(0, bounds.Height);
					layer.AddAdornment(adornment, new Point(bounds.Left, bounds.Top), this, null);
					collapsedRegionAdornments.Add(adornment);
				}
			}
		}

		public TextViewLineFormattingOptions ViewLineFormattingOptions {
			get { return new TextViewLineFormattingOptions(syntaxEditor.IsWhitespaceVisible, (syntaxEditor.IsWordWrapEnabled ? WordWrapMode.Word : WordWrapMode.None)); }
		}

		ITextViewLineCollection ITextView.VisibleViewLines {
			get { return visibleLines; }
		}

		/// <summary>Gets the visible lines of the last layout.</summary>
		internal EditorViewLineCollection VisibleLines {
			get { return visibleLines; }
		}

		public FrameworkElement VisualElement {
			get { return this; }
		}

		public event EventHandler MarginsDestroyed;

		public event EventHandler<TextViewTextAreaLayoutEventArgs> TextAreaLayout;

		/// <summary>Returns the adornment layer of a definition.</summary>
		public IAdornmentLayer GetAdornmentLayer(AdornmentLayerDefinition definition) {
			if (definition == null)
				throw new ArgumentNullException("definition");
			return layerStack.FindLayerByKey(definition.Key) as IAdornmentLayer;
		}

		/// <summary>Returns the view line that holds an offset; lines outside the viewport are laid out hidden.</summary>
		internal IEditorViewLine GetViewLineAt(int offset) {
			offset = Math.Max(0, Math.Min(currentSnapshot.Length, offset));
			foreach (IEditorViewLine line in visibleLines) {
				if ((offset >= line.StartOffset) && ((offset < line.EndOffsetIncludingLineTerminator) || ((offset == line.EndOffset) && (line.IsLastLine || (line.EndOffset == line.EndOffsetIncludingLineTerminator)))))
					return line;
			}
			LineLayoutEntry entry = layoutCache.GetEntryAt(this, classificationTagAggregator, spacerTagAggregator, offset);
			if (entry == null)
				return null;
			int index = entry.Layouts.IndexOf(entry.GetLayoutAt(offset));
			// A caret at a wrap point belongs to the line that starts there
			return new EditorViewLine(this, entry, Math.Max(0, index), TextViewLineVisibility.Hidden);
		}

		/// <summary>Returns the view line before or after another one, or <see langword="null"/> at either end of the document.</summary>
		internal IEditorViewLine GetAdjacentViewLine(EditorViewLine line, int direction) {
			LineLayoutEntry entry = line.Entry;
			int index = line.LayoutIndex + direction;
			if ((index >= 0) && (index < entry.Layouts.Count))
				return this.FindVisibleOrCreate(entry, index);
			if (direction > 0) {
				int nextOffset = entry.TextRange.EndOffset;
				if (nextOffset > currentSnapshot.Length)
					return null;
				LineLayoutEntry next = layoutCache.GetEntryAt(this, classificationTagAggregator, spacerTagAggregator, nextOffset);
				return (next != null ? this.FindVisibleOrCreate(next, 0) : null);
			}
			int previousOffset = entry.TextRange.StartOffset - 1;
			if (previousOffset < 0)
				return null;
			LineLayoutEntry previous = layoutCache.GetEntryAt(this, classificationTagAggregator, spacerTagAggregator, previousOffset);
			return (previous != null ? this.FindVisibleOrCreate(previous, previous.Layouts.Count - 1) : null);
		}

		private IEditorViewLine FindVisibleOrCreate(LineLayoutEntry entry, int index) {
			foreach (IEditorViewLine visible in visibleLines) {
				EditorViewLine line = (EditorViewLine)visible;
				if ((line.Entry == entry) && (line.LayoutIndex == index))
					return line;
			}
			return new EditorViewLine(this, entry, index, TextViewLineVisibility.Hidden);
		}

		/// <summary>Lays out the lines that fill the viewport from <see cref="FirstVisiblePosition"/> and rebuilds the text visuals.</summary>
		public void Layout() {
			textLayer.Children.Clear();
			List<IEditorViewLine> lines = new List<IEditorViewLine>();
			int fullyVisibleCount = 0;
			// A detached view (its tag aggregators released) lays out nothing
			if ((currentSnapshot != null) && (spacerTagAggregator != null) && (syntaxEditor.RenderingCache != null) && !isSuspended) {
				double height = Math.Max(this.TextAreaViewportBounds.Height, 1);
				Rect viewport = this.TransformToTextArea(this.TextAreaViewportBounds);
				int offset = currentSnapshot.PositionToOffset(firstVisiblePosition);
				LineLayoutEntry entry = layoutCache.GetEntryAt(this, classificationTagAggregator, spacerTagAggregator, offset);
				int index = (entry != null ? Math.Max(0, entry.Layouts.IndexOf(entry.GetLayoutAt(offset))) : 0);
				double y = 0;
				while ((entry != null) && (y < height)) {
					for (; (index < entry.Layouts.Count) && (y < height); index++) {
						QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting.TextViewLineLayout layout = entry.Layouts[index];
						double lineHeight = layout.Size.Height;
						TextViewLineVisibility visibility = (y + lineHeight <= height ? TextViewLineVisibility.FullyVisible : TextViewLineVisibility.PartiallyVisible);
						if (visibility == TextViewLineVisibility.FullyVisible)
							fullyVisibleCount++;
						if (layout.VisualBackground != null)
							layout.VisualBackground.Y = y;
						layout.VisualForeground.Y = y;
						layout.RenderVisuals(this, viewport);
						if (layout.VisualBackground != null) {
							this.DetachVisual(layout.VisualBackground);
							textLayer.Children.Add(layout.VisualBackground);
						}
						this.DetachVisual(layout.VisualForeground);
						textLayer.Children.Add(layout.VisualForeground);
						lines.Add(new EditorViewLine(this, entry, index, visibility));
						y += Math.Max(1, lineHeight);
					}
					if (y >= height)
						break;
					int nextOffset = entry.TextRange.EndOffset;
					if (nextOffset > currentSnapshot.Length)
						break;
					entry = layoutCache.GetEntryAt(this, classificationTagAggregator, spacerTagAggregator, nextOffset);
					index = 0;
				}
				layoutCache.TrimIfLarge();
			}
			Rect area = this.TextAreaViewportBounds;
			textLayer.Transform = new TranslateTransform(area.X - firstVisibleX, area.Y);
			textLayer.Clip = new RectangleGeometry(new Rect(firstVisibleX, 0, area.Width, area.Height));
			layerStack.RenderTransform = new TranslateTransform(area.X - firstVisibleX, area.Y);
			layerStack.Clip = new RectangleGeometry(new Rect(firstVisibleX, 0, area.Width, area.Height));
			visibleLines = new EditorViewLineCollection(lines, fullyVisibleCount);
			this.UpdateCollapsedRegionAdornments(lines);
			this.OnLayoutCompleted();
			EventHandler<TextViewTextAreaLayoutEventArgs> handler = this.TextAreaLayout;
			if (handler != null)
				handler(this, new TextViewTextAreaLayoutEventArgs(this, new List<ITextViewLine>(lines), new List<ITextViewLine>()));
			this.InvalidateVisual();
		}

		private void DetachVisual(Visual visual) {
			ContainerVisual parent = VisualTreeHelper.GetParent(visual) as ContainerVisual;
			if (parent != null)
				parent.Children.Remove(visual);
		}

		/// <summary>Called after each layout, before the layout event.</summary>
		protected virtual void OnLayoutCompleted() {}

		/// <summary>Lays out and draws everything again.</summary>
		public void InvalidateRendering() {
			layoutCache.Clear();
			this.Layout();
		}

		/// <summary>Lays out and draws the lines of a range again.</summary>
		public void InvalidateRendering(TextSnapshotRange snapshotRange) {
			// Entries are kept per document line, so the cache is rebuilt from the range's lines on
			if (snapshotRange.IsDeleted || (currentSnapshot == null)) {
				this.InvalidateRendering();
				return;
			}
			layoutCache.ApplyEdit(snapshotRange.TranslateTo(currentSnapshot, TextRangeTrackingModes.ExpandBothEdges).TextRange, 0);
			this.Layout();
		}

		/// <summary>Moves the view to a new snapshot of its document.</summary>
		internal void ApplySnapshot(ITextSnapshot snapshot, ITextChange change) {
			// A change queued before a later one (or before a document switch) brings an older snapshot: keep the current one
			if ((snapshot == null) || (snapshot == currentSnapshot) || ((currentSnapshot != null) && ((snapshot.Document != currentSnapshot.Document) || (snapshot.Version < currentSnapshot.Version))))
				return;
			ITextSnapshot oldSnapshot = currentSnapshot;
			int firstOffset = (oldSnapshot != null ? oldSnapshot.PositionToOffset(firstVisiblePosition) : 0);
			currentSnapshot = snapshot;
			layoutCache.Clear();
			if (oldSnapshot != null) {
				TextSnapshotOffset translated = new TextSnapshotOffset(oldSnapshot, firstOffset).TranslateTo(snapshot, TextOffsetTrackingMode.Negative);
				firstVisiblePosition = new TextPosition(snapshot.OffsetToPosition(translated.Offset).Line, 0);
			}
			layerStack.ApplySnapshot(snapshot);
			// Lay out at once so that the lines the selection and the actions read belong to the new snapshot
			this.Layout();
			this.OnSnapshotApplied(oldSnapshot, change);
		}

		/// <summary>Called after the view moved to a new snapshot; the selection follows the change here.</summary>
		protected virtual void OnSnapshotApplied(ITextSnapshot oldSnapshot, ITextChange change) {}

		/// <summary>Moves the view to a new snapshot and lays it out again.</summary>
		public void OnSnapshotChanged(ITextSnapshot snapshot, ITextChange change) {
			this.ApplySnapshot(snapshot, change);
			this.Layout();
		}

		/// <summary>Stops layout until <see cref="Resume"/>.</summary>
		public void Suspend() {
			isSuspended = true;
		}

		/// <summary>Restarts layout and lays the view out.</summary>
		public void Resume() {
			isSuspended = false;
			this.Layout();
			this.OnResumed();
		}

		/// <summary>Gets whether layout is stopped.</summary>
		public bool IsSuspended {
			get { return isSuspended; }
		}

		/// <summary>Called after layout restarts.</summary>
		protected virtual void OnResumed() {}

		/// <summary>Lays the view out for its first showing.</summary>
		public void Prepare() {
			if (currentSnapshot == null)
				this.AttachDocument();
		}

		/// <summary>Disposes the tag aggregators and clears the layout cache.</summary>
		private void ReleaseDocumentResources() {
			if (classificationTagAggregator != null)
				classificationTagAggregator.Dispose();
			if (spacerTagAggregator != null)
				spacerTagAggregator.Dispose();
			classificationTagAggregator = null;
			spacerTagAggregator = null;
			layoutCache.Clear();
		}

		/// <summary>Releases the view's document resources before it is removed.</summary>
		public virtual void Detaching() {
			this.ReleaseDocumentResources();
			EventHandler handler = this.MarginsDestroyed;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		protected override int VisualChildrenCount {
			get { return visualChildren.Count; }
		}

		protected override Visual GetVisualChild(int index) {
			return visualChildren[index];
		}

		/// <summary>Adds a visual drawn above the text.</summary>
		internal void AddOverlayVisual(Visual visual) {
			visualChildren.Add(visual);
		}

		protected override Size MeasureOverride(Size availableSize) {
			Size infinite = new Size(double.PositiveInfinity, double.PositiveInfinity);
			foreach (List<FrameworkElement> list in margins) {
				foreach (FrameworkElement margin in list)
					margin.Measure(infinite);
			}
			layerStack.Measure(availableSize);
			return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width, double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
		}

		protected override Size ArrangeOverride(Size finalSize) {
			// Left and right margins run the full height inside the top and bottom ones; the first of a side is outermost
			double left = 0, top = 0, right = 0, bottom = 0;
			foreach (FrameworkElement margin in margins[1])
				top += margin.DesiredSize.Height;
			foreach (FrameworkElement margin in margins[3])
				bottom += margin.DesiredSize.Height;
			double middleHeight = Math.Max(0, finalSize.Height - top - bottom);
			foreach (FrameworkElement margin in margins[0]) {
				margin.Arrange(new Rect(left, top, margin.DesiredSize.Width, middleHeight));
				left += margin.DesiredSize.Width;
			}
			foreach (FrameworkElement margin in margins[2]) {
				right += margin.DesiredSize.Width;
				margin.Arrange(new Rect(Math.Max(0, finalSize.Width - right), top, margin.DesiredSize.Width, middleHeight));
			}
			double y = 0;
			foreach (FrameworkElement margin in margins[1]) {
				margin.Arrange(new Rect(0, y, finalSize.Width, margin.DesiredSize.Height));
				y += margin.DesiredSize.Height;
			}
			y = finalSize.Height;
			foreach (FrameworkElement margin in margins[3]) {
				y -= margin.DesiredSize.Height;
				margin.Arrange(new Rect(0, Math.Max(0, y), finalSize.Width, margin.DesiredSize.Height));
			}
			Rect oldTextArea = textAreaRect;
			textAreaRect = new Rect(left, top, Math.Max(0, finalSize.Width - left - right), middleHeight);
			layerStack.Arrange(new Rect(textAreaRect.Size));
			if (oldTextArea != textAreaRect)
				this.Dispatcher.BeginInvoke(new Action(this.InvalidateRendering), System.Windows.Threading.DispatcherPriority.Render);
			return finalSize;
		}
	}
}
