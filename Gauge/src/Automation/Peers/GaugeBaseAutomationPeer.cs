using System.Windows;
using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers {
	/// <summary>
	/// Exposes a gauge to UI Automation.
	/// </summary>
	public class GaugeBaseAutomationPeer : FrameworkElementAutomationPeer {
		/// <summary>
		/// Initializes a new instance of the <see cref="GaugeBaseAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The gauge.</param>
		public GaugeBaseAutomationPeer(FrameworkElement owner) : base(owner) {
		}

		/// <summary>Returns the control type of the gauge.</summary>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			return AutomationControlType.Custom;
		}

		/// <summary>Returns the class name of the gauge.</summary>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}
	}
}
