using System;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows {

	/// <summary>
	/// Represents a collection whose items are made logical children (and optionally visual children) of the element that owns it.
	/// </summary>
	/// <typeparam name="T">The type of the items.</typeparam>
	public class LogicalChildrenCollection<T> : DeferrableObservableCollection<T> {

		private bool			areVisualChildren;
		private ILogicalParent	parent;

		/// <summary>
		/// Initializes a new instance of the <see cref="LogicalChildrenCollection{T}"/> class.
		/// </summary>
		/// <param name="parent">The <see cref="ILogicalParent"/> that owns the collection.</param>
		public LogicalChildrenCollection(ILogicalParent parent) : this(parent, false) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="LogicalChildrenCollection{T}"/> class.
		/// </summary>
		/// <param name="parent">The <see cref="ILogicalParent"/> that owns the collection.</param>
		/// <param name="areVisualChildren">
		/// Whether items that are <see cref="Visual"/> objects are also made visual children of the parent, which must then be an <see cref="IVisualParent"/>.
		/// </param>
		public LogicalChildrenCollection(ILogicalParent parent, bool areVisualChildren) {
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (areVisualChildren && !(parent is IVisualParent))
				throw new ArgumentException("The parent must implement IVisualParent to take visual children.", "parent");

			this.parent = parent;
			this.areVisualChildren = areVisualChildren;
		}

		/// <summary>
		/// Gets the <see cref="ILogicalParent"/> that owns the collection.
		/// </summary>
		/// <value>The <see cref="ILogicalParent"/> that owns the collection.</value>
		public ILogicalParent Parent {
			get { return parent; }
		}

		/// <summary>
		/// Makes the item a child of the parent.
		/// </summary>
		/// <param name="item">The item.</param>
		private void Attach(T item) {
			if (item == null)
				return;

			parent.AddLogicalChild(item);
			if (areVisualChildren) {
				Visual visual = item as Visual;
				if (visual != null)
					((IVisualParent)parent).AddVisualChild(visual);
			}
		}

		/// <summary>
		/// Removes the item from the children of the parent.
		/// </summary>
		/// <param name="item">The item.</param>
		private void Detach(T item) {
			if (item == null)
				return;

			if (areVisualChildren) {
				Visual visual = item as Visual;
				if (visual != null)
					((IVisualParent)parent).RemoveVisualChild(visual);
			}
			parent.RemoveLogicalChild(item);
		}

		/// <summary>
		/// Removes all items from the collection and from the children of the parent.
		/// </summary>
		protected override void ClearItems() {
			T[] items = this.ToArray();
			base.ClearItems();
			foreach (T item in items)
				this.Detach(item);
		}

		/// <summary>
		/// Inserts an item into the collection and makes it a child of the parent.
		/// </summary>
		/// <param name="index">The index at which to insert.</param>
		/// <param name="item">The item.</param>
		protected override void InsertItem(int index, T item) {
			base.InsertItem(index, item);
			this.Attach(item);
		}

		/// <summary>
		/// Removes the item at the specified index from the collection and from the children of the parent.
		/// </summary>
		/// <param name="index">The index of the item.</param>
		protected override void RemoveItem(int index) {
			T item = this[index];
			base.RemoveItem(index);
			this.Detach(item);
		}

		/// <summary>
		/// Replaces the item at the specified index, and moves the parent's child relation from the old item to the new one.
		/// </summary>
		/// <param name="index">The index of the item.</param>
		/// <param name="item">The new item.</param>
		protected override void SetItem(int index, T item) {
			T oldItem = this[index];
			base.SetItem(index, item);
			this.Detach(oldItem);
			this.Attach(item);
		}

	}

}
