using System.Windows.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers {

	/// <summary>
	/// Exposes <see cref="ScaleBase"/> types to UI automation.
	/// </summary>
	public class ScaleBaseAutomationPeer : FrameworkElementAutomationPeer {

		/// <summary>
		/// Initializes a new instance of the ScaleBaseAutomationPeer class.
		/// </summary>
		/// <param name="owner">The owner <see cref="ScaleBase"/>.</param>
		public ScaleBaseAutomationPeer(ScaleBase owner) : base(owner) {
		}

		/// <summary>
		/// Gets the control type for the <see cref="ScaleBase"/> that is associated with this peer.
		/// </summary>
		/// <returns>Returns <see cref="AutomationControlType.Custom"/>.</returns>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			return AutomationControlType.Custom;
		}

		/// <summary>
		/// Gets the name of the <see cref="ScaleBase"/> that is associated with this peer.
		/// </summary>
		/// <returns>A string that contains the type name of the owner.</returns>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}

	}
}
