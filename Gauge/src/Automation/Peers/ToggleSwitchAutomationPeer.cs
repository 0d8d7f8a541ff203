using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers {
	/// <summary>
	/// Exposes <see cref="ToggleSwitch"/> types to UI automation.
	/// </summary>
	public class ToggleSwitchAutomationPeer : GaugeBaseAutomationPeer, System.Windows.Automation.Provider.IToggleProvider {
		/// <summary>
		/// Translates a value returned from the <see cref="ToggleSwitch.IsChecked"/> property to a <see cref="ToggleState"/> value.
		/// </summary>
		private static ToggleState GetToggleState(bool? isChecked) {
			if (isChecked == false)
				return ToggleState.Off;
			if (isChecked == true)
				return ToggleState.On;
			return ToggleState.Indeterminate;
		}

		/// <summary>
		/// Called when the ToggleState property value changes.
		/// </summary>
		/// <param name="oldValue">The old value of the <see cref="ToggleSwitch.IsChecked"/> property.</param>
		/// <param name="newValue">The new value of the <see cref="ToggleSwitch.IsChecked"/> property.</param>
		internal virtual void RaiseToggleStatePropertyChangedEvent(bool? oldValue, bool? newValue) {
			if (oldValue != newValue)
				this.RaisePropertyChangedEvent(TogglePatternIdentifiers.ToggleStateProperty, GetToggleState(oldValue), GetToggleState(newValue));
		}

		/// <summary>
		/// Initializes a new instance of the ToggleSwitchAutomationPeer class.
		/// </summary>
		/// <param name="owner">The <see cref="ToggleSwitch"/> associated with this automation peer.</param>
		public ToggleSwitchAutomationPeer(ToggleSwitch owner) : base(owner) {
		}

		/// <summary>
		/// Returns the object that supports the specified pattern.
		/// </summary>
		/// <param name="patternInterface">An enumerated value that specifies the pattern to return.</param>
		/// <returns>If patternInterface is PatternInterface.Toggle, the return value is this automation peer.</returns>
		public override object GetPattern(PatternInterface patternInterface) {
			// Return this toggle if it was requested
			if (patternInterface == PatternInterface.Toggle)
				return this;
			return null;
		}

		#region IToggleProvider Members

		/// <summary>
		/// Toggles the associated ToggleSwitch.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void System.Windows.Automation.Provider.IToggleProvider.Toggle() {
			// Delegate to the ToggleSwitch
			ToggleSwitch owner = (ToggleSwitch)this.Owner;
			owner.OnToggle();
		}

		/// <summary>
		/// Gets the toggle state of the ToggleSwitch.
		/// </summary>
		/// <returns>A <see cref="ToggleState"/> enumeration value.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		ToggleState System.Windows.Automation.Provider.IToggleProvider.ToggleState {
			get {
				// Delegate to the ToggleSwitch
				ToggleSwitch owner = (ToggleSwitch)this.Owner;
				return GetToggleState(owner.IsChecked);
			}
		}

		#endregion
	}
}
