using System.Windows;

namespace QuaneniaSoftware.Text.Tagging {

	/// <summary>
	/// A collapsed region that shows a spacer of a given size in place of its text.
	/// </summary>
	public class RegionTag : ICollapsedRegionTag, IIntraTextSpacerTag {

		private object key;
		private Size size;
		private double baseline;

		/// <summary>Initializes the tag.</summary>
		public RegionTag(object key, Size size, double baseline) {
			this.key = key;
			this.size = size;
			this.baseline = baseline;
		}

		public double Baseline {
			get { return baseline; }
		}

		public object Key {
			get { return key; }
		}

		public Size Size {
			get { return size; }
		}
	}
}
