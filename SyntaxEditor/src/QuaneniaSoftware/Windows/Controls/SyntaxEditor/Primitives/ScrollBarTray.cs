using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	/// <summary>
	/// Represents a SyntaxEditor content control that might contain a vertical or horizontal scroll bar.
	/// </summary>
	[DesignTimeVisible(false)]
	public class ScrollBarTray : ContentControl {
		/// <summary>
		/// Identifies the <see cref="Orientation"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ScrollBarTray), new FrameworkPropertyMetadata(Orientation.Horizontal));

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ScrollBarTray() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollBarTray), new FrameworkPropertyMetadata(typeof(ScrollBarTray)));
            IsTabStopProperty.OverrideMetadata(typeof(ScrollBarTray), new FrameworkPropertyMetadata(false));
            FocusableProperty.OverrideMetadata(typeof(ScrollBarTray), new FrameworkPropertyMetadata(false));
        }

		/// <summary>
		/// Gets or sets a value indicating the orientation of the scroll bar.
		/// </summary>
		/// <value>One of the <see cref="Orientation"/> enumeration values.</value>
		public Orientation Orientation {
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}
	}
}
