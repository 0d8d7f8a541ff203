using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Collections.Generic;
using QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;
using System.Windows.Markup;

namespace QuaneniaSoftware.Windows.Controls.Gauge {
	/// <summary>
	/// Represents a circular gauge.
	/// </summary>
	[ContentProperty("Scales")]
	public class CircularGauge : CircularGaugeBase {

		#region Private Members

		private CircularScaleCollection scales;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CircularGauge"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public CircularGauge() {
			this.scales = new CircularScaleCollection(this);
		}

		#endregion

		#region ArrangeOverride

		/// <summary>
		/// Provides the behavior for the Arrange pass of layout. Classes can override this method to define their own Arrange pass behavior.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
		/// <returns>The actual size that is used after the element is arranged in layout.</returns>
		protected override Size ArrangeOverride(System.Windows.Size finalSize) {
			foreach (CircularScale scale in this.Scales) {
				if (scale == null)
					continue;

				scale.Arrange(new Rect(this.GetLocation(scale, finalSize), finalSize));
			}

			return base.ArrangeOverride(finalSize);
		}

		#endregion

		#region LogicalChildren

		/// <summary>
		/// Gets an enumerator that can be used to iterate the logical child elements of the element.
		/// </summary>
		protected override IEnumerator LogicalChildren {
			get {
				return QuaneniaSoftware.Windows.LogicalTreeHelperExtended.Merge(base.LogicalChildren, this.Scales);
			}
		}

		#endregion

		#region MeasureOverride

		/// <summary>
		/// Provides the behavior for the Measure pass of layout. Classes can override
		/// this method to define their own Measure pass behavior.
		/// </summary>
		/// <param name="availableSize">The available size that was given by the parent.</param>
		/// <returns>The desired size that is based on a comparison of the available size and the 
		/// child elements' desired size.</returns>
		protected override Size MeasureOverride(Size availableSize) {
			foreach (CircularScale scale in this.Scales) {
				scale.Measure(availableSize);
			}

			return base.MeasureOverride(availableSize);
		}

		#endregion

		#region Scales Property

		/// <summary>
		/// Gets a collection of scales in the gauge.
		/// </summary>
		/// <value>A collection of scales.</value>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CircularScaleCollection Scales {
			get {
				return this.scales;
			}
		}

		#endregion

	}
}
