using System;
using System.Collections.Generic;
using System.Windows.Markup;
using QuaneniaSoftware.Windows.Controls.PropertyGrid;

#pragma warning disable 1591

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a modifier that performs actions on a list.
	/// </summary>
	[ContentProperty("Actions")]
	public class ListModifier<T> {

		private ListModifierActionCollection<T> actions;

		/// <summary>
		/// Initializes a new instance of the <see cref="ListModifier{T}"/> class.
		/// </summary>
		public ListModifier(IList<T> parent) {
			if (parent == null)
				throw new ArgumentNullException("parent");
			this.Actions = new ListModifierActionCollection<T>(parent);
		}

		/// <summary>
		/// Gets the collection of actions to perform on the list.
		/// </summary>
		/// <value>The collection of actions to perform on the list.</value>
		public ListModifierActionCollection<T> Actions {
			get { return this.actions; }
			private set { this.actions = value; }
		}

	}

	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a list modifier action.
	/// </summary>
	public abstract class ListModifierActionBase<T> {

		/// <summary>
		/// When implemented by a derived class, performs the specified action to the parent.
		/// </summary>
		/// <param name="parent">The parent to perform the action on.</param>
		protected internal abstract void PerformAction(IList<T> parent);

	}

	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a list modifier action that adds an item to the parent.
	/// </summary>
	[ContentProperty("Item")]
	public class ListModifierActionAdd<T> : ListModifierActionBase<T> {

		private T item;

		/// <summary>
		/// Initializes a new instance of the <see cref="ListModifierActionAdd&lt;T&gt;"/> class.
		/// </summary>
		public ListModifierActionAdd() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ListModifierActionAdd&lt;T&gt;"/> class.
		/// </summary>
		public ListModifierActionAdd(T item) {
			this.Item = item;
		}

		/// <summary>
		/// Gets or sets the item to add.
		/// </summary>
		public T Item {
			get { return this.item; }
			set { this.item = value; }
		}

		/// <summary>
		/// Performs the action of adding an item to the parent.
		/// </summary>
		/// <param name="parent">The parent to perform the action on.</param>
		protected internal override void PerformAction(IList<T> parent) {
			if (parent == null)
				throw new ArgumentNullException("parent");
			parent.Add(this.Item);
		}

	}

	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a list modifier action that clears the items from the parent.
	/// </summary>
	public class ListModifierActionClear<T> : ListModifierActionBase<T> {

		/// <summary>
		/// Performs the action of clearing the items from the parent.
		/// </summary>
		/// <param name="parent">The parent to perform the action on.</param>
		protected internal override void PerformAction(IList<T> parent) {
			if (parent == null) throw new ArgumentNullException("parent");
			parent.Clear();
		}

	}

	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a list modifier action that removes an item from the parent.
	/// </summary>
	[ContentProperty("Item")]
	public class ListModifierActionRemove<T> : ListModifierActionBase<T> {

		private T item;

		/// <summary>
		/// Initializes a new instance of the <see cref="ListModifierActionRemove&lt;T&gt;"/> class.
		/// </summary>
		public ListModifierActionRemove() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ListModifierActionRemove&lt;T&gt;"/> class.
		/// </summary>
		public ListModifierActionRemove(T item) {
			this.Item = item;
		}

		/// <summary>
		/// Gets or sets the item to remove.
		/// </summary>
		public T Item {
			get { return this.item; }
			set { this.item = value; }
		}

		/// <summary>
		/// Performs the action of removing an item from the parent.
		/// </summary>
		/// <param name="parent">The parent to perform the action on.</param>
		protected internal override void PerformAction(IList<T> parent) {
			if (parent == null) throw new ArgumentNullException("parent");
			parent.Remove(this.Item);
		}

	}

	/////////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// Represents a list modifier action that sets an item in the parent.
	/// </summary>
	[ContentProperty("Item")]
	public class ListModifierActionSet<T> : ListModifierActionBase<T> {

		private int index;
		private T item;

		/// <summary>
		/// Initializes a new instance of the <see cref="ListModifierActionSet&lt;T&gt;"/> class.
		/// </summary>
		public ListModifierActionSet() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ListModifierActionSet&lt;T&gt;"/> class.
		/// </summary>
		public ListModifierActionSet(int index, T item) {
			this.Index = index;
			this.Item = item;
		}

		/// <summary>
		/// Gets or sets the index of the item to set.
		/// </summary>
		public int Index {
			get { return this.index; }
			set { this.index = value; }
		}

		/// <summary>
		/// Gets or sets the item to set.
		/// </summary>
		public T Item {
			get { return this.item; }
			set { this.item = value; }
		}

		/// <summary>
		/// Performs the action of setting an item in the parent.
		/// </summary>
		/// <param name="parent">The parent to perform the action on.</param>
		protected internal override void PerformAction(IList<T> parent) {
			if (parent == null) throw new ArgumentNullException("parent");
			parent[this.Index] = this.Item;
		}

	}

}
