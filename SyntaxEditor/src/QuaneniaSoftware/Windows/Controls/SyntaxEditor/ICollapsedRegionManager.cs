using System;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {

	/// <summary>
	/// Knows the ranges of a view that collapsed regions hide.
	/// </summary>
	public interface ICollapsedRegionManager {

		/// <summary>Returns the collapsed range that holds an offset, or a deleted range.</summary>
		TextSnapshotRange GetCollapsedRange(TextSnapshotOffset snapshotOffset);

		/// <summary>Returns the collapsed ranges that overlap a range.</summary>
		NormalizedTextSnapshotRangeCollection GetCollapsedRanges(TextSnapshotRange snapshotRange);

		/// <summary>Occurs after collapsed ranges change.</summary>
		event EventHandler<TextSnapshotRangeEventArgs> RegionsChanged;
	}
}
