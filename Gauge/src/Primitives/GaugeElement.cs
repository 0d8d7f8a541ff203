using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives {
	/// <summary>
	/// Represents a primitive element of a gauge.
	/// </summary>
	[DesignTimeVisible(false)]
	public abstract class GaugeElement : FrameworkElement, ILogicalParent, IVisualParent {
		
		/// <summary>
		/// Identifies the ZIndexProperty dependency property.
		/// </summary>
		public static readonly DependencyProperty ZIndexProperty = DependencyProperty.RegisterAttached(
			"ZIndex",
			typeof(int),
			typeof(GaugeElement),
			new FrameworkPropertyMetadata(0, ZIndexProperty_Changed));
		private VisualCollection visualChildren;
		
		/// <summary>
		/// Initializes a new instance of the GaugeElement class.
		/// </summary>
		protected GaugeElement() : base() {
			this.visualChildren = new VisualCollection(this);
		}

		/// <summary>
		/// Occurs when the ZIndexProperty property has changed.
		/// </summary>
		/// <param name="obj">A <see cref="DependencyObject"/> instance.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> containing information about this event.</param>
		private static void ZIndexProperty_Changed(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			if ((int)e.OldValue == (int)e.NewValue) return;

			UIElement element = obj as UIElement;
			if (element == null) return;

			GaugeElement parent = VisualTreeHelper.GetParent(element) as GaugeElement;
			if (parent == null) return;

			parent.OnChildZIndexChanged(element);
		}
		
		/// <summary>
		/// Invalidates the arrangement, measurement and visual, then updates the layout.
		/// </summary>
		private void RefreshLayout() {
			// Force updates to be done now with InvalidateXXX as opposed to using Dispatcher.Invoke on a background thread
			this.InvalidateArrange();
			this.InvalidateMeasure();
			this.InvalidateVisual();
			this.UpdateLayout();
		}

		/// <summary>
		/// Called when the z-index of a child element has changed.
		/// </summary>
		/// <param name="child">A child <see cref="Visual"/>.</param>
		private void OnChildZIndexChanged(Visual child) {
			if (child == null) return;
			
			// Remove/restore the child to force a re-ordering of the child elements
			((IVisualParent)this).RemoveVisualChild(child);
			((IVisualParent)this).AddVisualChild(child);
		}

		#region ILogicParent Interface Implementations

		/// <summary>
		/// Adds the specified child to the logical tree.
		/// </summary>
		/// <param name="child">The child to add.</param>
		void ILogicalParent.AddLogicalChild(object child) {
			this.AddLogicalChild(child);
		}

		/// <summary>
		/// Removes the specified child from the logical tree.
		/// </summary>
		/// <param name="child">The child to remove.</param>
		void ILogicalParent.RemoveLogicalChild(object child) {
			this.RemoveLogicalChild(child);
		}

		#endregion

		#region IVisualParent Interface Implementations

		/// <summary>
		/// Adds the specified child to the visual tree.
		/// </summary>
		/// <param name="child">The child to add.</param>
		void IVisualParent.AddVisualChild(Visual child) {
			int childZIndex = 0;
			UIElement childElement = child as UIElement;

			// Determine the z-order
			if (childElement != null)
				childZIndex = GaugeElement.GetZIndex(childElement);

			// Find the first child with a greater z-index
			int insertIndex = -1;
			for (int index = 0; index < this.VisualChildren.Count; index++) {
				int graphicalZIndex = 0;
				UIElement visualElement = this.VisualChildren[index] as UIElement;
				if (visualElement != null)
					graphicalZIndex = GaugeElement.GetZIndex(visualElement);

				if (childZIndex < graphicalZIndex) {
					insertIndex = index;
					break;
				}
			}

			if ((insertIndex < 0) || (insertIndex >= this.VisualChildren.Count)) {
				// Add at the very end
				this.VisualChildren.Add(child);
			}
			else {
				// Insert at this location
				this.VisualChildren.Insert(insertIndex, child);
			}
			this.RefreshLayout();
		}

		/// <summary>
		/// Removes the child from the visual tree.
		/// </summary>
		/// <param name="child">The child to remove.</param>
		void IVisualParent.RemoveVisualChild(Visual child) {
			this.VisualChildren.Remove(child);
			this.RefreshLayout();
		}

		#endregion

		/// <summary>
		/// Returns the child at the specified index.
		/// </summary>
		/// <param name="index">The index of the child to return.</param>
		/// <returns>The child <see cref="Visual"/> element.</returns>
		protected override Visual GetVisualChild(int index) {
			if (index < 0)
                throw new ArgumentOutOfRangeException("index");
			if (index >= this.VisualChildren.Count)
                throw new ArgumentOutOfRangeException("index");
			return this.VisualChildren[index];
		}
		
		/// <summary>
		/// Gets the z-index of the specified element.
		/// </summary>
		/// <param name="element">The element to get the z-index for.</param>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static int GetZIndex(UIElement element) {
			if (element == null)
                throw new ArgumentNullException("element");
			return (int)element.GetValue(ZIndexProperty);
		}

		/// <summary>
		/// Sets the z-index of the specified element to the given value.
		/// </summary>
		/// <param name="element">The element to set the z-index for.</param>
		/// <param name="value">The new z-index value.</param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void SetZIndex(UIElement element, int value) {
			if (element == null)
                throw new ArgumentNullException("element");
			element.SetValue(ZIndexProperty, value);
		}

		/// <summary>
		/// Gets the visual children collection.
		/// </summary>
		/// <value>The visual children.</value>
		protected virtual VisualCollection VisualChildren {
			get { return this.visualChildren; }
		}

		/// <summary>
		/// Gets the number of visual child elements within this element.
		/// </summary>
		/// <value>Returns the number of visual child elements for this element.</value>
		protected override int VisualChildrenCount {
			get { return this.VisualChildren.Count; }
		}

		/// <summary>
		/// Gets or sets the z-index of this element.
		/// </summary>
		/// <value>The z-index.</value>
		public int ZIndex {
			get { return (int)this.GetValue(ZIndexProperty); }
			set { this.SetValue(ZIndexProperty, value); }
		}
	}	
}
