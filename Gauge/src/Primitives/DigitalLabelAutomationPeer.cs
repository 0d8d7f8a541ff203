namespace QuaneniaSoftware.Windows.Controls.Gauge.Primitives
{
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Automation;
	using System.Windows.Automation.Peers;
	using System.Windows.Automation.Provider;
	using System.Windows.Controls;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Exposes <see cref="DigitalLabelBase"/> types to UI Automation.
	/// </summary>
	internal class DigitalLabelAutomationPeer : FrameworkElementAutomationPeer, IValueProvider
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="DigitalLabelAutomationPeer"/> class.
		/// </summary>
		public DigitalLabelAutomationPeer(DigitalLabelBase owner) : base(owner) { }
		#endregion

		#region Inheritance Members

		/// <summary>
		/// Raises the property changed event for the <see cref="IValueProvider.Value"/>.
		/// </summary>
		/// <param name="oldValue">The old <see cref="IValueProvider.Value"/>.</param>
		/// <param name="newValue">The new <see cref="IValueProvider.Value"/>.</param>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void OnValueChanged(string oldValue, string newValue)
		{
			if (oldValue != newValue) this.RaisePropertyChangedEvent(ValuePatternIdentifiers.ValueProperty, oldValue, newValue);
		}
		#endregion

		#region Overridden Members

		/// <summary>
		/// Gets the <see cref="AutomationControlType"/> for the element associated with this <see cref="AutomationPeer"/>. This method is called by <see cref="AutomationPeer.GetAutomationControlType"/>.
		/// </summary>
		/// <returns>
		/// Always returns <see cref="AutomationControlType.Custom"/>.
		/// </returns>
		protected override AutomationControlType GetAutomationControlTypeCore()
		{
			return AutomationControlType.Custom;
		}

		/// <summary>
		/// Gets the class name of the owner.
		/// </summary>
		/// <returns>The name of the owner's type.</returns>
		protected override string GetClassNameCore()
		{
			return this.Owner.GetType().Name;
		}

		/// <summary>
		/// Returns the pattern of the specified element.
		/// </summary>
		/// <param name="patternInterface">The pattern interface.</param>
		/// <returns>
		/// A pattern of the requested type, or null.
		/// </returns>
		public override object GetPattern(PatternInterface patternInterface)
		{
			if (PatternInterface.Value == patternInterface) return this;
			return null;
		}
		#endregion

		#region IValueProvider Members

		bool IValueProvider.IsReadOnly
		{
			get { return true; }
		}

		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		void IValueProvider.SetValue(string value)
		{
			// Since the IValueProvider.IsReadOnly is true, this shouldn't get called.
		}

		string IValueProvider.Value
		{
			get
			{
				DigitalLabelBase owner = (DigitalLabelBase)(this.Owner);
				return owner.Text;
			}
		}
		#endregion
	}
}
