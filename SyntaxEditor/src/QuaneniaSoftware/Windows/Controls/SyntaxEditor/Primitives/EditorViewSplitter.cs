using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
  /// <summary>Represents a splitter for the IEditorView instances of an EditorViewHost.</summary>
  /// <remarks>
  /// The Orientation must be properly set for the right splitter to be used.  This splitter
  /// is only designed to handle Orthagonal orientations and does not handle diagonal splits!
  /// </remarks>
  [System.ComponentModel.DesignTimeVisible(false)] public class EditorViewSplitter : Thumb {
    private DateTime LastClickTime = DateTime.Now;
    public static readonly DependencyProperty OrientationProperty;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
    static EditorViewSplitter() {
      EditorViewSplitter.OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(EditorViewSplitter), new FrameworkPropertyMetadata(Orientation.Horizontal));
      Control.IsTabStopProperty.OverrideMetadata(typeof(EditorViewSplitter), new FrameworkPropertyMetadata(false));
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorViewSplitter), new FrameworkPropertyMetadata(typeof(EditorViewSplitter)));
      // Setup metadata to override default keyboard focus behavior
      UIElement.FocusableProperty.OverrideMetadata(typeof(EditorViewSplitter), new FrameworkPropertyMetadata(false));
    }

    /// <summary>Invokes the <c>OnMouseLeftButtonDown</c> method.</summary>
    internal void InvokeMouseLeftButtonDown(MouseButtonEventArgs e) =>
        OnMouseLeftButtonDown(e);

    /// <summary>Called when the left mouse button is pressed over the splitter.</summary>
    /// <param name="e">A MouseButtonEventArgs that contains the event data.</param>
    protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
      bool doubleClicked;
      EditorViewHost host;
      SyntaxEditor editor;

      if (e == null)
        throw new ArgumentNullException("e");

      if (!e.Handled) {
        doubleClicked = ((DateTime.Now - LastClickTime).TotalMilliseconds < BrushFactory.GetDoubleClickTime());
        LastClickTime = DateTime.Now;

        if (doubleClicked) {
          host = this.Parent as EditorViewHost;
          if (host != null) {

            // Get the SyntaxEditor control
            editor = (SyntaxEditor)QuaneniaSoftware.Windows.Media.VisualTreeHelperExtended.GetAncestor(host, typeof(SyntaxEditor));
            if (editor != null) {

              // Double-clicked...close the splitter
              if (this.Orientation == Orientation.Horizontal) {

                // Restore an even horizontal split if the percentage is <= 10%
                if (editor.HorizontalSplitPercentage <= 0.1)
                  editor.HorizontalSplitPercentage = 0.5;
                else
                  editor.HasHorizontalSplit = false;

              } else {

                // Restore an even vertical split if the percentage is <= 10%
                if (editor.VerticalSplitPercentage <= 0.1)
                  editor.VerticalSplitPercentage = 0.5;
                else
                  editor.HasVerticalSplit = false;

              }

              e.Handled = true;
            }

          }
        }
      }

      base.OnMouseLeftButtonDown(e);
    }

    /// <summary>Gets or sets the orientation of the splitter.</summary>
    /// <value>One of the <see cref="Orientation" /> enumeration values, which specifies the orientation in which to display the splitter.
    /// The default is <see cref="Orientation.Horizontal"/>.</value>
    public Orientation Orientation {
      get { return (Orientation)this.GetValue(OrientationProperty); }
      set { this.SetValue(OrientationProperty, value); }
    }
  }
}
