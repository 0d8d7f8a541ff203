using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers {
	/// <summary>
	/// Exposes a <see cref="Led"/> to UI Automation; its value is the LED state, read only.
	/// </summary>
	public class LedAutomationPeer : GaugeBaseAutomationPeer, IValueProvider {
		/// <summary>
		/// Initializes a new instance of the <see cref="LedAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The LED.</param>
		public LedAutomationPeer(Led owner) : base(owner) {
		}

		/// <summary>Raises the value changed event for a change of the LED state.</summary>
		/// <param name="oldValue">The previous state.</param>
		/// <param name="newValue">The new state.</param>
		internal void RaiseLedStatePropertyChangedEvent(LedState oldValue, LedState newValue) {
			if (oldValue != newValue)
				this.RaisePropertyChangedEvent(ValuePatternIdentifiers.ValueProperty, oldValue.ToString(), newValue.ToString());
		}

		/// <summary>Returns this peer for the value pattern.</summary>
		public override object GetPattern(PatternInterface patternInterface) {
			if (PatternInterface.Value == patternInterface)
				return this;
			return base.GetPattern(patternInterface);
		}

		bool IValueProvider.IsReadOnly {
			get { return true; }
		}

		string IValueProvider.Value {
			get { return ((Led)this.Owner).LedState.ToString(); }
		}

		void IValueProvider.SetValue(string value) {
			// The value is read only
		}
	}
}
