using System.Windows.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Automation.Peers {

	/// <summary>
	/// Exposes a <see cref="TreeListViewSplitter"/> to UI automation.
	/// </summary>
	public class TreeListViewSplitterAutomationPeer : ThumbAutomationPeer {

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeListViewSplitterAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="TreeListViewSplitter"/> exposed.</param>
		public TreeListViewSplitterAutomationPeer(TreeListViewSplitter owner) : base(owner) {}

		/// <summary>
		/// Returns the name of the class of the owner.
		/// </summary>
		/// <returns>The name of the class of the owner.</returns>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}

	}

}
