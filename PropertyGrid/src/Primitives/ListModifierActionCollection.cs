/*
 * Runs list-editing actions against a fixed target list as soon as they are added instead of
 * keeping them: insertion and replacement call PerformAction on Parent, while clearing and removal
 * do nothing. The constructor rejects a null list.
 */
namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	public class ListModifierActionCollection<T> : QuaneniaSoftware.Windows.DeferrableObservableCollection<ListModifierActionBase<T>> {
		
		private System.Collections.Generic.IList<T> parent;
		
		public ListModifierActionCollection(System.Collections.Generic.IList<T> parent) {
			int stringIndex = 19;
			if (parent == null) throw new System.ArgumentNullException(global::Module.a("", stringIndex));
			Parent = parent;
		}
		
		protected override void ClearItems() {
		}
		
		/// <summary>
		/// The base is not called, so the item is never stored and the collection stays empty; a
		/// null item is ignored.
		/// </summary>
		protected override void InsertItem(int index, ListModifierActionBase<T> item) {
			if (item != null) item.PerformAction(Parent);
		}
		
		protected override void RemoveItem(int index) {
		}
		
		public System.Collections.Generic.IList<T> Parent {
			get => parent;
			private set => parent = value;
		}
		
		protected override void SetItem(int index, ListModifierActionBase<T> item) {
			if (item != null) item.PerformAction(Parent);
		}
	}
}
