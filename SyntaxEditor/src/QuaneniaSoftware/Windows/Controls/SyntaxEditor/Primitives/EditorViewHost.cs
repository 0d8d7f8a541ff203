using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
  /// <summary>Represents the host for IEditorView instances.</summary>
  [System.ComponentModel.DesignTimeVisible(false)] public class EditorViewHost : FrameworkElement {
    private EditorViewSplitter horizontalSplitter; // The splitter between upper and lower views
    private EditorViewSplitter verticalSplitter; // The splitter between left and right views

    private VisualCollection visualChildren;
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
    static EditorViewHost() {
      // Setup metadata to override default keyboard focus behavior
      UIElement.FocusableProperty.OverrideMetadata(typeof(EditorViewHost), new FrameworkPropertyMetadata(false));
    }

    /// <summary>
    /// Initializes a new instance of the type.
    /// </summary>
    public EditorViewHost() {
      visualChildren = new VisualCollection(this);

      // Initialize the horizontal splitter
      horizontalSplitter = new EditorViewSplitter();
      horizontalSplitter.Visibility = System.Windows.Visibility.Collapsed;
      horizontalSplitter.DragCompleted += this.OnHorizontalSplitterDragCompleted;
      horizontalSplitter.DragDelta += this.OnHorizontalSplitterDragDelta;
      this.AddLogicalChild(horizontalSplitter);
      visualChildren.Add(horizontalSplitter);

      // Initialize the vertical splitter
      verticalSplitter = new EditorViewSplitter();
      verticalSplitter.Orientation = Orientation.Vertical;
      verticalSplitter.Visibility = System.Windows.Visibility.Collapsed;
      verticalSplitter.DragCompleted += this.OnVerticalSplitterDragCompleted;
      verticalSplitter.DragDelta += this.OnVerticalSplitterDragDelta;
      this.AddLogicalChild(verticalSplitter);
      visualChildren.Add(verticalSplitter);
    }

    /// <summary>
    /// Constrains a size to be within specified min and max bounds.
    /// </summary>
    private static double ConstrainPercentSizeToRelativeWindow(double percent, double windowSize) {
      // Returns the percent of the size, but constrained between 3 and the window size less 55 pixels
      //   The reason for the 55 pixels is so that the splitter still is displayed even when the mouse is dragged through the ultimate divider position
      return Math.Ceiling(Math.Max((double)3, Math.Min(windowSize - 55, windowSize * percent)));
    }

    private void OnHorizontalSplitterDragCompleted(object sender, DragCompletedEventArgs e) {
      double scratch;
      SyntaxEditor parent = this.TemplatedParent as SyntaxEditor;
      if (parent == null) return;

      // Constrain the size between 3 and the ActualHeight less 55
      scratch = EditorViewHost.ConstrainPercentSizeToRelativeWindow(
        parent.HorizontalSplitPercentage, 
        this.ActualHeight 
      );

      if (scratch <= 10)
        parent.HasHorizontalSplit = false;
    }

    private void OnHorizontalSplitterDragDelta(object sender, DragDeltaEventArgs e) {
      SyntaxEditor parent = this.TemplatedParent as SyntaxEditor;
      if (parent == null)
        return;

      // Constrain the size between 3 and the ActualHeight less 55
      double scratch = EditorViewHost.ConstrainPercentSizeToRelativeWindow(parent.HorizontalSplitPercentage, this.ActualHeight);

      // Rebuild the percent using the ActualHeight and the desired height of the drag thumb
      parent.HorizontalSplitPercentage = Math.Max(0.0001, Math.Min(1, (scratch + e.VerticalChange) / (this.ActualHeight - horizontalSplitter.DesiredSize.Height)));

      this.InvalidateArrange();
    }

    private void OnVerticalSplitterDragCompleted(object sender, DragCompletedEventArgs e) {
      double scratch;
      SyntaxEditor parent = this.TemplatedParent as SyntaxEditor;
      if (parent == null) return;

      // Constrain the size between 3 and the ActualWidth less 55
      scratch = EditorViewHost.ConstrainPercentSizeToRelativeWindow(
        parent.VerticalSplitPercentage,
        this.ActualWidth
      );

      if (scratch <= 10)
        parent.HasVerticalSplit = false;
    }

    private void OnVerticalSplitterDragDelta(object sender, DragDeltaEventArgs e) {
      SyntaxEditor parent = this.TemplatedParent as SyntaxEditor;
      if (parent == null)
        return;

      // Constrain the size between 3 and the ActualWidth less 55
      double scratch = EditorViewHost.ConstrainPercentSizeToRelativeWindow(parent.VerticalSplitPercentage, this.ActualWidth);

      // Rebuild the percent using the ActualWidth and the desired width of the drag thumb
      parent.VerticalSplitPercentage = Math.Max(0.0001, Math.Min(1, (scratch + e.HorizontalChange) / (this.ActualWidth - verticalSplitter.DesiredSize.Width)));

      this.InvalidateArrange();
    }

    /// <summary>
    /// Called when a splitter should be dragged.
    /// </summary>
    /// <param name="sourceMouseEvent">The source mouse event.</param>
    /// <param name="splitterOrientation">The splitter to begin dragging.</param>
    internal void StartSplitterDrag(MouseButtonEventArgs sourceMouseEvent, Orientation splitterOrientation) {

      // Must update layout before kicking off the mouse down event
      UpdateLayout();

      if (splitterOrientation == Orientation.Horizontal)
        horizontalSplitter.InvokeMouseLeftButtonDown(sourceMouseEvent);
      else
        verticalSplitter.InvokeMouseLeftButtonDown(sourceMouseEvent);
    }

    /// <summary>Updates the visual children of the control.</summary>
    /// <param name="removeOnly">Whether the views are only removed and not added again.</param>
    internal void UpdateChildVisuals(bool removeOnly) {
      SyntaxEditor parent;
      EditorView view;
      for (int i = visualChildren.Count - 1; i >= 0; i--) {
        if (visualChildren[i] is IEditorView)
          visualChildren.RemoveAt(i);
      }

      if (removeOnly)
        return;

      parent = this.TemplatedParent as SyntaxEditor;
      if (parent != null) {

        // Upper left
        view = parent.GetView(EditorViewPlacement.UpperLeft) as EditorView;
        if (view != null)
          visualChildren.Add(view);

        // Upper
        view = parent.GetView(EditorViewPlacement.Upper) as EditorView;
        if (view != null)
          visualChildren.Add(view);

        // Left
        view = parent.GetView(EditorViewPlacement.Left) as EditorView;
        if (view != null)
          visualChildren.Add(view);

        // Default
        view = parent.GetView(EditorViewPlacement.Default) as EditorView;
        if (view != null)
          visualChildren.Add(view);

      }
    }

    /// <summary>
    /// Measures the splitters and views and determines the size that the element requires.
    /// </summary>
    /// <param name="availableSize">The available size that was given by the parent element.</param>
    protected override Size MeasureOverride(Size availableSize) {
      SyntaxEditor parent;
      bool hasHorizontalSplit, hasVerticalSplit;
      FrameworkElement upperLeftElement, upperElement, leftElement, defaultElement;
      Size requiredSize = new Size(0, 0);

      // Fix-up the available size if it's infinite
      if (double.IsPositiveInfinity(availableSize.Width))
        availableSize.Width = 240;
      if (double.IsPositiveInfinity(availableSize.Height))
        availableSize.Height = 120;

      parent = this.TemplatedParent as SyntaxEditor;
      if (parent != null) {

        // Get the current split values
        hasHorizontalSplit = parent.HasHorizontalSplit;
        hasVerticalSplit = parent.HasVerticalSplit;

        // Measure the splitters
        horizontalSplitter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
        verticalSplitter.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));

        // Measure all the children
        upperLeftElement = parent.GetView(EditorViewPlacement.UpperLeft) as FrameworkElement;
        upperElement = parent.GetView(EditorViewPlacement.Upper) as FrameworkElement;
        leftElement = parent.GetView(EditorViewPlacement.Left) as FrameworkElement;
        defaultElement = parent.GetView(EditorViewPlacement.Default) as FrameworkElement;

        // Reserve room for the splitters
        if (hasHorizontalSplit) {
          availableSize.Height = Math.Max(0, availableSize.Height - horizontalSplitter.DesiredSize.Height);
          requiredSize.Height += horizontalSplitter.DesiredSize.Height;
        }

        if (hasVerticalSplit) {
          availableSize.Width = Math.Max(0, availableSize.Width - verticalSplitter.DesiredSize.Width);
          requiredSize.Width += verticalSplitter.DesiredSize.Width;
        }

        // Each view gets an equal share of the remaining space
        if (hasHorizontalSplit)
          availableSize.Height /= 2;

        if (hasVerticalSplit)
          availableSize.Width /= 2;

        if (upperLeftElement != null)
          upperLeftElement.Measure(availableSize);

        if (upperElement != null)
          upperElement.Measure(availableSize);

        if (leftElement != null)
          leftElement.Measure(availableSize);

        if (defaultElement != null)
          defaultElement.Measure(availableSize);

        requiredSize.Width += Math.Max((upperLeftElement != null) ? upperLeftElement.DesiredSize.Width : 0, (leftElement != null) ? leftElement.DesiredSize.Width : 0);
        requiredSize.Width += Math.Max((upperElement != null) ? upperElement.DesiredSize.Width : 0, (defaultElement != null) ? defaultElement.DesiredSize.Width : 0);

        requiredSize.Height += Math.Max((upperLeftElement != null) ? upperLeftElement.DesiredSize.Height : 0, (upperElement != null) ? upperElement.DesiredSize.Height : 0);
        requiredSize.Height += Math.Max((leftElement != null) ? leftElement.DesiredSize.Height : 0, (defaultElement != null) ? defaultElement.DesiredSize.Height : 0);

      }

      return requiredSize;
    }

    /// <summary>
    /// Returns the child at the specified index.
    /// </summary>
    /// <param name="index">The zero-based index of the child in the collection.</param>
    /// <returns>
    /// The child Visual at the specified index.
    /// </returns>
    protected override Visual GetVisualChild(int index) {
      if ((index < 0) || (index >= this.visualChildren.Count)) {
        throw new ArgumentOutOfRangeException("index");
      } else {
        return visualChildren[index];
      }
    }

    /// <summary>
    /// When overridden in a derived class, returns the number of visual child elements for this element.
    /// </summary>
    /// <returns>
    /// The number of visual child elements for this element.
    /// </returns>
    protected override int VisualChildrenCount {
      get {
        return visualChildren.Count;
      }
    }

    /// <summary>
    /// When overridden in a derived class, positions child elements and determines a size for a <see cref="T:System.Windows.FrameworkElement"/> derived class.
    /// </summary>
    /// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
    /// <returns>
    /// The actual size that is used after the element is arranged in layout.
    /// </returns>
    protected override Size ArrangeOverride(Size finalSize) {
      SyntaxEditor parent;
      bool hasHorizontalSplit, hasVerticalSplit;
      FrameworkElement upperLeftElement, upperElement, leftElement, defaultElement;
      double horizSplitPercent, vertSplitPercent;
      double horizSplitPosition, vertSplitPosition;
      Point splitterOrigin;

      parent = this.TemplatedParent as SyntaxEditor;
      if (parent != null) {

        // Splitter visibility
        upperLeftElement = parent.GetView(EditorViewPlacement.UpperLeft) as FrameworkElement;
        upperElement = parent.GetView(EditorViewPlacement.Upper) as FrameworkElement;
        leftElement = parent.GetView(EditorViewPlacement.Left) as FrameworkElement;
        defaultElement = parent.GetView(EditorViewPlacement.Default) as FrameworkElement;
        hasHorizontalSplit = (upperElement != null);
        hasVerticalSplit = (leftElement != null);
        if (horizontalSplitter.IsVisible != hasHorizontalSplit) {

          horizontalSplitter.Visibility = hasHorizontalSplit ? Visibility.Visible : Visibility.Collapsed;

        }
        if (verticalSplitter.IsVisible != hasVerticalSplit) {

          verticalSplitter.Visibility = hasVerticalSplit ? Visibility.Visible : Visibility.Collapsed;

        }

        if (parent != null) {
          horizSplitPercent = parent.HorizontalSplitPercentage;
        } else {
          horizSplitPercent = 0.5;
        }
        if (parent != null) {
          vertSplitPercent = parent.VerticalSplitPercentage;
        } else {
          vertSplitPercent = 0.5;
        }

        //
        // This assumes the splitters are operating with orientations such that
        //   horizontal splitters pass the height and vertical splitters passing the width
        //

        horizSplitPosition = ConstrainPercentSizeToRelativeWindow(
          horizSplitPercent,
          finalSize.Height) - Math.Round(horizontalSplitter.DesiredSize.Height / 2);
        vertSplitPosition = ConstrainPercentSizeToRelativeWindow(
          vertSplitPercent,
          finalSize.Width) - Math.Round(verticalSplitter.DesiredSize.Width / 2);
        splitterOrigin = new Point(vertSplitPosition + verticalSplitter.DesiredSize.Width, horizSplitPosition + horizontalSplitter.DesiredSize.Height);

        // Split is being indicated by the presence of some elements
        if (hasHorizontalSplit && hasVerticalSplit) {

          if (upperLeftElement != null)
            upperLeftElement.Arrange(new Rect(0, 0, vertSplitPosition, horizSplitPosition));

          if (upperElement != null)
            upperElement.Arrange(new Rect(splitterOrigin.X, 0, Math.Max(0, finalSize.Width - splitterOrigin.X), horizSplitPosition));

          // Position both splitters
          horizontalSplitter.Arrange(new Rect(0, horizSplitPosition, finalSize.Width, horizontalSplitter.DesiredSize.Height));
          verticalSplitter.Arrange(new Rect(vertSplitPosition, 0, verticalSplitter.DesiredSize.Width, finalSize.Height));

          if (leftElement != null)
            leftElement.Arrange(new Rect(0, splitterOrigin.Y, vertSplitPosition, Math.Max(0, finalSize.Height - splitterOrigin.Y)));

          if (defaultElement != null)
            defaultElement.Arrange(new Rect(splitterOrigin.X, splitterOrigin.Y, Math.Max(0, finalSize.Width - splitterOrigin.X), Math.Max(0, finalSize.Height - splitterOrigin.Y)));

        } else if (hasHorizontalSplit) {

          if (upperElement != null)
            upperElement.Arrange(new Rect(0, 0, finalSize.Width, horizSplitPosition));

          horizontalSplitter.Arrange(new Rect(0, horizSplitPosition, finalSize.Width, horizontalSplitter.DesiredSize.Height));

          if (defaultElement != null)
            defaultElement.Arrange(new Rect(0, splitterOrigin.Y, finalSize.Width, Math.Max(0, finalSize.Height - splitterOrigin.Y)));

        } else if (hasVerticalSplit) {

          if (leftElement != null)
            leftElement.Arrange(new Rect(0, 0, vertSplitPosition, finalSize.Height));

          verticalSplitter.Arrange(new Rect(vertSplitPosition, 0, verticalSplitter.DesiredSize.Width, finalSize.Height));

          if (defaultElement != null)
            defaultElement.Arrange(new Rect(splitterOrigin.X, 0, Math.Max(0, finalSize.Width - splitterOrigin.X), finalSize.Height));

        } else {

          if (defaultElement != null)
            defaultElement.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));

        }

      }

      return finalSize;
    }
  }
}
