using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Automation.Peers {

	/// <summary>
	/// Exposes a <see cref="TreeListViewItem"/> to UI automation.
	/// </summary>
	public class TreeListViewItemAutomationPeer : TreeViewItemAutomationPeer {

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeListViewItemAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="TreeListViewItem"/> exposed.</param>
		public TreeListViewItemAutomationPeer(TreeListViewItem owner) : base(owner) {}

		/// <summary>
		/// Returns the name of the class of the owner.
		/// </summary>
		/// <returns>The name of the class of the owner.</returns>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}

	}

}
