using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
  /// <summary>Represents the small block of real-estate that appears between a horizontal and vertical scroll bar.</summary>
  [System.ComponentModel.DesignTimeVisible(false)] public class ScrollBarBlock : ContentControl {
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
    static ScrollBarBlock() {
      Control.IsTabStopProperty.OverrideMetadata(typeof(ScrollBarBlock), new FrameworkPropertyMetadata(false));
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollBarBlock), new FrameworkPropertyMetadata(typeof(ScrollBarBlock)));
      // Setup metadata to override default keyboard focus behavior
      UIElement.FocusableProperty.OverrideMetadata(typeof(ScrollBarBlock), new FrameworkPropertyMetadata(false));
    }
  }
}
