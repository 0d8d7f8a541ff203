using System;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls {

	/// <summary>
	/// Provides the base of a panel that records, on each child, where it arranged the child.
	/// </summary>
	/// <remarks>
	/// A derived panel arranges its children through <see cref="ArrangeElement"/>, which stores the arrange rectangle in the
	/// attached <see cref="ArrangeStateProperty"/>, and the arranged width and height in the attached
	/// <see cref="ArrangeWidthAnimatedProperty"/> and <see cref="ArrangeHeightAnimatedProperty"/>, which animations may drive.
	/// </remarks>
	public abstract class PanelBase : Panel {

		private static readonly DependencyPropertyKey ArrangeStatePropertyKey = DependencyProperty.RegisterAttachedReadOnly("ArrangeState", typeof(ArrangeState), typeof(PanelBase), new PropertyMetadata(null));

		/// <summary>
		/// Identifies the read-only attached <c>ArrangeState</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty ArrangeStateProperty = ArrangeStatePropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the attached <c>ArrangeHeightAnimated</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty ArrangeHeightAnimatedProperty = DependencyProperty.RegisterAttached("ArrangeHeightAnimated", typeof(double), typeof(PanelBase), new PropertyMetadata(0d));

		/// <summary>
		/// Identifies the attached <c>ArrangeWidthAnimated</c> dependency property.
		/// </summary>
		public static readonly DependencyProperty ArrangeWidthAnimatedProperty = DependencyProperty.RegisterAttached("ArrangeWidthAnimated", typeof(double), typeof(PanelBase), new PropertyMetadata(0d));

		/// <summary>
		/// Initializes a new instance of the <see cref="PanelBase"/> class.
		/// </summary>
		protected PanelBase() {}

		/// <summary>
		/// Arranges a child element in a rectangle, and records the rectangle on the element.
		/// </summary>
		/// <param name="element">The child element.</param>
		/// <param name="arrangeRect">The rectangle in which to arrange the element.</param>
		protected void ArrangeElement(UIElement element, Rect arrangeRect) {
			if (element == null)
				throw new ArgumentNullException("element");

			element.Arrange(arrangeRect);
			element.SetValue(ArrangeStatePropertyKey, new ArrangeState(arrangeRect));
			SetArrangeWidthAnimated(element, arrangeRect.Width);
			SetArrangeHeightAnimated(element, arrangeRect.Height);
		}

		/// <summary>
		/// Gets the height, possibly animated, at which a panel arranged the element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>The height.</returns>
		public static double GetArrangeHeightAnimated(UIElement element) {
			if (element == null)
				throw new ArgumentNullException("element");
			return (double)element.GetValue(ArrangeHeightAnimatedProperty);
		}

		/// <summary>
		/// Gets how a panel last arranged the element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>The <see cref="ArrangeState"/>, or <c>null</c> if no <see cref="PanelBase"/> has arranged the element.</returns>
		public static ArrangeState GetArrangeState(UIElement element) {
			if (element == null)
				throw new ArgumentNullException("element");
			return (ArrangeState)element.GetValue(ArrangeStateProperty);
		}

		/// <summary>
		/// Gets the width, possibly animated, at which a panel arranged the element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <returns>The width.</returns>
		public static double GetArrangeWidthAnimated(UIElement element) {
			if (element == null)
				throw new ArgumentNullException("element");
			return (double)element.GetValue(ArrangeWidthAnimatedProperty);
		}

		/// <summary>
		/// Sets the height, possibly animated, at which a panel arranged the element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The height.</param>
		public static void SetArrangeHeightAnimated(UIElement element, double value) {
			if (element == null)
				throw new ArgumentNullException("element");
			element.SetValue(ArrangeHeightAnimatedProperty, value);
		}

		/// <summary>
		/// Sets the width, possibly animated, at which a panel arranged the element.
		/// </summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The width.</param>
		public static void SetArrangeWidthAnimated(UIElement element, double value) {
			if (element == null)
				throw new ArgumentNullException("element");
			element.SetValue(ArrangeWidthAnimatedProperty, value);
		}

	}

}
