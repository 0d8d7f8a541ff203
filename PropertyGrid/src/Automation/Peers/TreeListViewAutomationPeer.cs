using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Automation.Peers {

	/// <summary>
	/// Exposes a <see cref="TreeListView"/> to UI automation.
	/// </summary>
	public class TreeListViewAutomationPeer : TreeViewAutomationPeer {

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeListViewAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="TreeListView"/> exposed.</param>
		public TreeListViewAutomationPeer(TreeListView owner) : base(owner) {}

		/// <summary>
		/// Returns the name of the class of the owner.
		/// </summary>
		/// <returns>The name of the class of the owner.</returns>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}

	}

}
