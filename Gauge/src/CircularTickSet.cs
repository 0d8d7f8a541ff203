namespace QuaneniaSoftware.Windows.Controls.Gauge {
	#region Imports

	using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;

	#endregion

	/// <summary>
	/// Represents a series of gauge tick marks, pointers, and ranges on a circular gauge.
	/// </summary>
	[DesignTimeVisible(false)]
	public class CircularTickSet : TickSetBase {
		private CircularPointerCollection pointers = null;
		private CircularRangeCollection ranges = null;
		private CircularTickCollection ticks = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="CircularTickSet" /> class.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public CircularTickSet() : base() {
			pointers = new CircularPointerCollection(this);
			ranges = new CircularRangeCollection(this);
			ticks = new CircularTickCollection(this);
		}

		/// <summary>
		/// Positions the pointers, ranges, and ticks and determines a size for the <see cref="FrameworkElement" />-derived object.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
		/// <returns>The <see cref="Size" /> used that represents the updated render size.</returns>
		protected override Size ArrangeOverride(Size finalSize) {
			Rect arrangeRect = new Rect(new Point(0, 0), finalSize);

			foreach (CircularPointerBase pointer in Pointers)
				pointer.Arrange(arrangeRect);

			foreach (CircularRange range in Ranges)
				range.Arrange(arrangeRect);

			foreach (CircularTickBase tick in Ticks)
				tick.Arrange(arrangeRect);

			return base.ArrangeOverride(finalSize);
		}

		/// <summary>
		/// Gets an enumerator of the logical child elements.
		/// </summary>
		protected override System.Collections.IEnumerator LogicalChildren {
			get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, Pointers, Ranges, Ticks); }
		}

		/// <summary>
		/// Measures the size in layout required for child objects and determines a size for the <see cref="FrameworkElement" />-derived object.
		/// </summary>
		/// <param name="availableSize">The available size that parent can give to the child. Infinity can be specified as a value to indicate that the parent will size to whatever content is available.</param>
		/// <returns>The <see cref="Size" /> that represents the desired size of the element.</returns>
		protected override Size MeasureOverride(Size availableSize) {
			Size measureSize = new Size(double.PositiveInfinity, double.PositiveInfinity);
			foreach (CircularPointerBase pointer in Pointers)
				pointer.Measure(measureSize);
			foreach (CircularRange range in Ranges)
				range.Measure(measureSize);
			foreach (CircularTickBase tick in Ticks)
				tick.Measure(measureSize);

			return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// Gets the collection of pointers.
		/// </summary>
		/// <value>A collection of pointers.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CircularPointerCollection Pointers {
			get { return pointers; }
		}

		/// <summary>
		/// Gets the collection of ranges.
		/// </summary>
		/// <value>A collection of ranges.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CircularRangeCollection Ranges {
			get { return ranges; }
		}

		/// <summary>
		/// Gets the collection of ticks.
		/// </summary>
		/// <value>A collection of ticks.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CircularTickCollection Ticks {
			get { return ticks; }
		}
	}
}
