using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace QuaneniaSoftware.Windows.Media {

	/// <summary>
	/// Provides helper methods for the visual tree.
	/// </summary>
	public static class VisualTreeHelperExtended {

		/// <summary>
		/// Returns the parent of an object: its visual parent, or its logical parent when it has no visual parent
		/// (as for the root of a popup, or a content element).
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <returns>The parent, or <c>null</c>.</returns>
		private static DependencyObject GetParent(DependencyObject obj) {
			DependencyObject parent = null;
			if ((obj is Visual) || (obj is Visual3D))
				parent = VisualTreeHelper.GetParent(obj);
			if (parent == null)
				parent = LogicalTreeHelper.GetParent(obj);
			return parent;
		}

		/// <summary>
		/// Returns the nearest ancestor of an object that is of the specified type.
		/// </summary>
		/// <param name="obj">The object whose ancestors are searched.</param>
		/// <param name="type">The type (class or interface) of the ancestor.</param>
		/// <returns>The ancestor, or <c>null</c> if there is none.</returns>
		public static DependencyObject GetAncestor(DependencyObject obj, Type type) {
			if (obj == null)
				return null;
			return GetCurrentOrAncestor(GetParent(obj), type);
		}

		/// <summary>
		/// Returns the <see cref="Popup"/> that hosts an element, or <c>null</c> if the element is not in a popup.
		/// </summary>
		/// <param name="obj">The element.</param>
		/// <returns>The <see cref="Popup"/> that hosts the element, or <c>null</c>.</returns>
		public static Popup GetAncestorPopup(DependencyObject obj) {
			return GetAncestor(obj, typeof(Popup)) as Popup;
		}

		/// <summary>
		/// Returns an object itself if it is of the specified type, otherwise its nearest ancestor of that type.
		/// </summary>
		/// <param name="obj">The object.</param>
		/// <param name="type">The type (class or interface) to look for.</param>
		/// <returns>The object or ancestor, or <c>null</c> if there is none.</returns>
		public static DependencyObject GetCurrentOrAncestor(DependencyObject obj, Type type) {
			if (type == null)
				throw new ArgumentNullException("type");

			while (obj != null) {
				if (type.IsInstanceOfType(obj))
					return obj;
				obj = GetParent(obj);
			}
			return null;
		}

		/// <summary>
		/// Returns a visual descendant of the specified type, searching breadth-first.
		/// </summary>
		/// <param name="obj">The object whose descendants are searched.</param>
		/// <param name="type">The type (class or interface) of the descendant.</param>
		/// <param name="index">The zero-based index of the match to return, in breadth-first order.</param>
		/// <returns>The descendant, or <c>null</c> if there are not enough matches.</returns>
		public static DependencyObject GetDescendant(DependencyObject obj, Type type, int index) {
			if (type == null)
				throw new ArgumentNullException("type");
			if (obj == null)
				return null;

			System.Collections.Generic.Queue<DependencyObject> queue = new System.Collections.Generic.Queue<DependencyObject>();
			queue.Enqueue(obj);
			while (queue.Count > 0) {
				DependencyObject current = queue.Dequeue();
				if (!((current is Visual) || (current is Visual3D)))
					continue;

				int count = VisualTreeHelper.GetChildrenCount(current);
				for (int childIndex = 0; childIndex < count; childIndex++) {
					DependencyObject child = VisualTreeHelper.GetChild(current, childIndex);
					if (type.IsInstanceOfType(child)) {
						if (index == 0)
							return child;
						index--;
					}
					queue.Enqueue(child);
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first visual descendant, in depth-first order, that is a visible, enabled <see cref="UIElement"/> that can take the focus.
		/// </summary>
		/// <param name="obj">The object whose descendants are searched.</param>
		/// <returns>The descendant, or <c>null</c> if there is none.</returns>
		public static UIElement GetFirstFocusableDescendant(DependencyObject obj) {
			if (!((obj is Visual) || (obj is Visual3D)))
				return null;

			int count = VisualTreeHelper.GetChildrenCount(obj);
			for (int childIndex = 0; childIndex < count; childIndex++) {
				DependencyObject child = VisualTreeHelper.GetChild(obj, childIndex);
				UIElement element = child as UIElement;
				if ((element != null) && element.Focusable && element.IsEnabled && element.IsVisible)
					return element;

				UIElement descendant = GetFirstFocusableDescendant(child);
				if (descendant != null)
					return descendant;
			}
			return null;
		}

	}

}
