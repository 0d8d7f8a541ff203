using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers {

	/// <summary>
	/// Exposes <see cref="PointerBase"/> types to UI automation.
	/// </summary>
	public class PointerBaseAutomationPeer : FrameworkElementAutomationPeer, System.Windows.Automation.Provider.IRangeValueProvider {

		/// <summary>
		/// Initializes a new instance of the PointerBaseAutomationPeer class.
		/// </summary>
		/// <param name="owner">The owner <see cref="PointerBase"/>.</param>
		public PointerBaseAutomationPeer(PointerBase owner) : base(owner) {
		}

		/// <summary>
		/// Called when the <see cref="PointerBase.Maximum"/> property changes.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		internal void RaiseMaximumPropertyChangedEvent(double oldValue, double newValue) {
			// Verify
			if (oldValue == newValue)
				return;

			// Raise event
			this.RaisePropertyChangedEvent(RangeValuePatternIdentifiers.MaximumProperty, oldValue, newValue);
		}

		/// <summary>
		/// Called when the <see cref="PointerBase.Minimum"/> property changes.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		internal void RaiseMinimumPropertyChangedEvent(double oldValue, double newValue) {
			// Verify
			if (oldValue == newValue)
				return;

			// Raise event
			this.RaisePropertyChangedEvent(RangeValuePatternIdentifiers.MinimumProperty, oldValue, newValue);
		}

		/// <summary>
		/// Called when the <see cref="PointerBase.Value"/> property changes.
		/// </summary>
		/// <param name="oldValue">The old value.</param>
		/// <param name="newValue">The new value.</param>
		internal void RaiseValuePropertyChangedEvent(double oldValue, double newValue) {
			// Verify
			if (oldValue == newValue)
				return;

			// Raise event
			this.RaisePropertyChangedEvent(RangeValuePatternIdentifiers.ValueProperty, oldValue, newValue);

		}

		/// <summary>
		/// Gets the control type for the <see cref="PointerBase"/> that is associated with this peer.
		/// </summary>
		/// <returns>Returns <see cref="AutomationControlType.Custom"/>.</returns>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			return AutomationControlType.Custom;
		}

		/// <summary>
		/// Gets the name of the <see cref="PointerBase"/> that is associated with this peer.
		/// </summary>
		/// <returns>A string that contains the type name of the owner.</returns>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}

		/// <summary>
		/// Gets the pattern for the <see cref="PointerBase"/> object that is associated with this peer.
		/// </summary>
		/// <param name="patternInterface">The pattern to return.</param>
		/// <returns>Returns this peer for the range value pattern; otherwise, null.</returns>
		public override object GetPattern(PatternInterface patternInterface) {
			if (PatternInterface.RangeValue == patternInterface)
				return this;
			return null;
		}

		#region IRangeValueProvider Interface

		/// <summary>
		/// Gets a value that indicates whether the value of a control can be changed.
		/// </summary>
		/// <returns>true if the value is read-only; false if it can be modified.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		bool System.Windows.Automation.Provider.IRangeValueProvider.IsReadOnly {
			get {
				// The PointerBase is always read only
				return true;
			}
		}

		/// <summary>
		/// Gets the value that is added or subtracted when the UI automation client calls the LargeIncrement or LargeDecrement method.
		/// </summary>
		/// <returns>Returns <see cref="Double.NaN"/>.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		double System.Windows.Automation.Provider.IRangeValueProvider.LargeChange {
			get {
				return Double.NaN;
			}
		}

		/// <summary>
		/// Gets the maximum range value that is supported by the control.
		/// </summary>
		/// <returns>The maximum value.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		double System.Windows.Automation.Provider.IRangeValueProvider.Maximum {
			get {
				// Delegate to the PointerBase
				PointerBase owner = (PointerBase)this.Owner;
				return owner.Maximum;
			}
		}

		/// <summary>
		/// Gets the minimum range value that is supported by the control.
		/// </summary>
		/// <returns>The minimum value.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		double System.Windows.Automation.Provider.IRangeValueProvider.Minimum {
			get {
				// Delegate to the PointerBase
				PointerBase owner = (PointerBase)this.Owner;
				return owner.Minimum;
			}
		}

		/// <summary>
		/// Sets the value of a control.
		/// </summary>
		/// <param name="value">The value to set.</param>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void System.Windows.Automation.Provider.IRangeValueProvider.SetValue(double value) {
			// No action needed since control is always read only
		}

		/// <summary>
		/// Gets the value that is added or subtracted when the UI automation client calls the SmallIncrement or SmallDecrement method.
		/// </summary>
		/// <returns>Returns <see cref="Double.NaN"/>.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		double System.Windows.Automation.Provider.IRangeValueProvider.SmallChange {
			get {
				return Double.NaN;
			}
		}

		/// <summary>
		/// Gets the value of the control.
		/// </summary>
		/// <returns>The numeric value of the control.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		double System.Windows.Automation.Provider.IRangeValueProvider.Value {
			get {
				// Delegate to the PointerBase
				PointerBase owner = (PointerBase)this.Owner;
				return owner.Value;
			}
		}

		#endregion

	}
}
