#define CODE_ANALYSIS
using System;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Data;
using QuaneniaSoftware.Windows.Extensions;

#if CODE_ANALYSIS
using System.Diagnostics.CodeAnalysis;
#endif

namespace QuaneniaSoftware.Windows.Controls.Views.Primitives
{
	/// <summary>Provides scroll information to a <see cref="ScrollViewer"/>.</summary>
	[SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses", Justification = "Class is instantiated using generic types.")]
	internal class ScrollData
	{
		
		///<summary>Amount to scroll using the mouse wheel.</summary>
		public const double MouseWheelScrollDelta = 16;

		/// <summary>The mouse wheel scroll lines.</summary>
		public static readonly int MouseWheelScrollLines = SystemParameters.WheelScrollLines;

		/// <summary>Whether the vertical scroller is visible.</summary>
		public bool CanVerticallyScroll;
		
		/// <summary>Whether the horizontal scroller is visible.</summary>
		public bool CanHorizontallyScroll;

		///<summary>The scroll owner.</summary>
		public ScrollViewer ScrollOwner;

		/// <summary>The content exents in device-independent pixels.</summary>
		public Size ContentExtent;

		/// <summary>The exent of the visible content in device-independent pixels.</summary>
		public Size ViewportSize = new Size(0, 0);

		/// <summary>The current physical offset.</summary>
		public Point Offset = new Point(0, 0);

		/// <summary>The offset last reported along with the extent and viewport.</summary>
		public Point ComputedOffset = new Point(0, 0);

		/// <summary>The mouse wheel scroll delta amount.</summary>
		public double MouseWheelDelta;


		/// <summary>Clears the scroll data.</summary>
		public void ClearScrollData()
		{
			Offset = new Point(0, 0);
			ContentExtent = ViewportSize = new Size(0, 0);
			MouseWheelDelta = 0;
		}

		/// <summary>Sets the physical offset.</summary>
		/// <param name="offset">The offset value to set.</param>
		public bool SetOffset(Point offset) {
			offset.X = MathHelper.Range(offset.X, 0, ContentExtent.Width - ViewportSize.Width);
			offset.Y = MathHelper.Range(offset.Y, 0, ContentExtent.Height - ViewportSize.Height);

			if (offset.IsEffectivelyEqual(Offset)) return false;

			Offset = offset;
			if (ScrollOwner != null) ScrollOwner.InvalidateScrollInfo();
			return true;
		}

		/// <summary>
		/// Sets the scroll data properties.
		/// </summary>
		/// <param name="viewport">The view size to set.</param>
		/// <param name="extent">The extent size to set.</param>
		/// <param name="offset">The offset to set.</param>
		public void SetScrollData(Size viewport, Size extent, Point offset) {
			Offset = offset;
			if (!viewport.IsEffectivelyEqual(ViewportSize) || !extent.IsEffectivelyEqual(ContentExtent) || !offset.IsEffectivelyEqual(ComputedOffset)) {
				ViewportSize = viewport;
				ContentExtent = extent;
				ComputedOffset = offset;
				if (ScrollOwner != null) ScrollOwner.InvalidateScrollInfo();
			}
		}

	}
}
