using System;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Flags that say how a range follows text changes.
	/// </summary>
	[Flags]
	public enum TextRangeTrackingModes {
		/// <summary>Text inserted at either edge stays outside the range.</summary>
		Default = 0x0,
		/// <summary>Text inserted at the first edge goes inside the range.</summary>
		ExpandFirstEdge = 0x1,
		/// <summary>Text inserted at the last edge goes inside the range.</summary>
		ExpandLastEdge = 0x2,
		/// <summary>Text inserted at either edge goes inside the range.</summary>
		ExpandBothEdges = ExpandFirstEdge | ExpandLastEdge,
		/// <summary>The range is deleted when a change leaves it empty.</summary>
		DeleteWhenZeroLength = 0x4,
		/// <summary>The range grows to cover whole lines.</summary>
		LineBased = 0x8,
	}
}
