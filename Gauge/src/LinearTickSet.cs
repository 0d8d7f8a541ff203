namespace QuaneniaSoftware.Windows.Controls.Gauge {
	using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;
	using System.ComponentModel;
	using System.Windows;

	/// <summary>
	/// Represents a series of tick marks, pointers and ranges on a linear scale.
	/// </summary>
	[DesignTimeVisible(false)]
	public class LinearTickSet : TickSetBase {
		private LinearPointerCollection pointers;
		private LinearRangeCollection ranges;
		private LinearTickCollection ticks;

		/// <summary>
		/// Initializes a new instance of the <see cref="LinearTickSet" /> class.
		/// </summary>
		public LinearTickSet() : base() {
			pointers = new LinearPointerCollection(this);
			ranges = new LinearRangeCollection(this);
			ticks = new LinearTickCollection(this);
		}

		/// <summary>Arranges the pointers, ranges and ticks over the whole tick set.</summary>
		protected override Size ArrangeOverride(Size finalSize) {
			Rect arrangeRect = new Rect(new Point(0, 0), finalSize);

			foreach (LinearPointerBase pointer in Pointers)
				pointer.Arrange(arrangeRect);

			foreach (LinearRange range in Ranges)
				range.Arrange(arrangeRect);

			foreach (LinearTickBase tick in Ticks)
				tick.Arrange(arrangeRect);

			return base.ArrangeOverride(finalSize);
		}

		/// <summary>Gets an enumerator of the logical children.</summary>
		protected override System.Collections.IEnumerator LogicalChildren {
			get { return LogicalTreeHelperExtended.Merge(base.LogicalChildren, Pointers, Ranges, Ticks); }
		}

		/// <summary>Measures the pointers, ranges and ticks.</summary>
		protected override Size MeasureOverride(Size availableSize) {
			Size measureSize = new Size(double.PositiveInfinity, double.PositiveInfinity);
			foreach (LinearPointerBase pointer in Pointers)
				pointer.Measure(measureSize);
			foreach (LinearRange range in Ranges)
				range.Measure(measureSize);
			foreach (LinearTickBase tick in Ticks)
				tick.Measure(measureSize);

			return base.MeasureOverride(availableSize);
		}

		/// <summary>Gets the collection of pointers.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LinearPointerCollection Pointers {
			get { return pointers; }
		}

		/// <summary>Gets the collection of ranges.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LinearRangeCollection Ranges {
			get { return ranges; }
		}

		/// <summary>Gets the collection of ticks.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LinearTickCollection Ticks {
			get { return ticks; }
		}
	}
}
