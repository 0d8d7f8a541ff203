using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.BarCode.Automation.Peers
{
	/// <summary>
	/// Represents a bar code's automation peer.
	/// </summary>
	public class BarCodeAutomationPeer : FrameworkElementAutomationPeer
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BarCodeAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="FrameworkElement"/> that is associated with this peer.</param>
		/// <exception cref="ArgumentNullException"><paramref name="owner"/> is a null reference.</exception>
		public BarCodeAutomationPeer(FrameworkElement owner)
			: base(owner)
		{
		}

		/// <summary>
		/// Gets the control type for the element that is associated with the automation peer.
		/// </summary>
		/// <returns>
		/// The control type for the element that is associated with the automation peer.
		/// </returns>
		protected override AutomationControlType GetAutomationControlTypeCore()
		{
			return AutomationControlType.Custom;
		}
		
		/// <summary>
		/// Gets the name of the class.
		/// </summary>
		protected override string GetClassNameCore()
		{
			return this.Owner.GetType().Name;
		}

		/// <summary>
		/// Gets the text label of the element that is associated with the automation peer.
		/// </summary>
		/// <returns>
		/// The text label of the element that is associated with the automation peer.
		/// </returns>
		protected override string GetNameCore()
		{
			BarCode barCode = this.Owner as BarCode;
			if (barCode != null)
			{
				if (barCode.Symbology != null)
					return barCode.Symbology.Value;
			}

			return base.GetNameCore();
		}
	}
}
