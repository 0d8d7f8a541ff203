#define CODE_ANALYSIS
using QuaneniaSoftware.Windows.Media;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#nullable disable

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	/// <summary>
	/// Represents a splitter control for a docked splitter scroll bar.
	/// </summary>
	[DesignTimeVisible(false)]
	public class ScrollBarSplitter : Control
	{
		/// <summary>
		/// Identifies the <see cref="Orientation"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
			"Orientation",
			typeof(Orientation),
			typeof(ScrollBarSplitter),
			new FrameworkPropertyMetadata(Orientation.Horizontal)
		);

		/// <summary>
		/// Performs shared (static) constructor work.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ScrollBarSplitter()
		{
			// Override metadata
			ScrollBarSplitter.IsTabStopProperty.OverrideMetadata(typeof(ScrollBarSplitter), new FrameworkPropertyMetadata(false));
			ScrollBarSplitter.DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollBarSplitter), new FrameworkPropertyMetadata(typeof(ScrollBarSplitter)));
			ScrollBarSplitter.FocusableProperty.OverrideMetadata(typeof(ScrollBarSplitter), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Raises the <see cref="UIElement.MouseLeftButtonDown"/> event.
		/// </summary>
		/// <param name="e">A <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			base.OnMouseLeftButtonDown(e);

			if (e.Handled)
				return;

			EditorViewHost viewHost = VisualTreeHelperExtended.GetAncestor(this, typeof(EditorViewHost)) as EditorViewHost;
			if (viewHost == null)
				return;

			SyntaxEditor editor = (SyntaxEditor)VisualTreeHelperExtended.GetAncestor(viewHost, typeof(SyntaxEditor));
			if (editor == null)
				return;

			if (this.Orientation == Orientation.Horizontal)
				editor.HorizontalSplitPercentage = 0.0001;
			else
				editor.VerticalSplitPercentage = 0.0001;
			viewHost.StartSplitterDrag(e, this.Orientation);
		}

		/// <summary>
		/// Gets or sets the orientation of the splitter.
		/// </summary>
		/// <value>The orientation of the splitter.</value>
		public Orientation Orientation {
			get { return (Orientation)this.GetValue(OrientationProperty); }
			set { this.SetValue(OrientationProperty, value); }
		}
	}
}
