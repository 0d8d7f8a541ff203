using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// The runs that style a range of text for layout, ordered by offset.
	/// </summary>
	internal class LayoutOptions : List<SpacerAdornmentBase> {

		/// <summary>
		/// Returns the index of the first run that ends after an offset, or the bitwise complement of
		/// the index where a run starting at the offset would be inserted.
		/// </summary>
		public int FindIndex(int offset) {
			int low = 0;
			int high = this.Count - 1;
			while (low <= high) {
				int mid = (low + high) / 2;
				SpacerAdornmentBase run = this[mid];
				if (run.TextRange.EndOffset <= offset)
					low = mid + 1;
				else if (run.TextRange.StartOffset > offset)
					high = mid - 1;
				else {
					// Step back to the first run that covers the offset
					while ((mid > 0) && (this[mid - 1].TextRange.EndOffset > offset))
						mid--;
					return mid;
				}
			}
			return ~low;
		}

		/// <summary>
		/// Returns the index of the run that contains an offset, or the bitwise complement of the index
		/// where a run starting at the offset would be inserted.
		/// </summary>
		public int FindIndexAtOffset(int offset) {
			int index = this.FindIndex(offset);
			if ((index >= 0) && (this[index].TextRange.StartOffset > offset))
				return ~index;
			return index;
		}
	}
}
