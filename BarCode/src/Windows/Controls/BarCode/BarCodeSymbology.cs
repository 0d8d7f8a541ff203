using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.BarCode {
	/// <summary>
	/// Provides the base class for a bar code symbology, the encoding of a value shown by a <see cref="BarCode"/>.
	/// </summary>
	/// <remarks>
	/// A symbology is a <see cref="Freezable"/>, so that a change of any of its properties invalidates the
	/// <see cref="BarCode"/> showing it.
	/// </remarks>
	public abstract class BarCodeSymbology : Freezable {

		/// <summary>
		/// Identifies the <see cref="Value"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(String), typeof(BarCodeSymbology), new PropertyMetadata(null, new PropertyChangedCallback(BarCodeSymbology.OnValuePropertyChanged)));

		/// <summary>
		/// Initializes a new instance of the <see cref="BarCodeSymbology"/> class.
		/// </summary>
		protected BarCodeSymbology() {
		}

		/// <summary>
		/// Called when the <see cref="Value"/> property has been changed.
		/// </summary>
		/// <param name="oldValue">The original value.</param>
		/// <param name="newValue">The new value.</param>
		protected virtual void OnValueChanged(String oldValue, String newValue) {
		}

		private static void OnValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((BarCodeSymbology)d).OnValueChanged((String)e.OldValue, (String)e.NewValue);
		}

		/// <summary>
		/// Gets or sets the value to encode.
		/// </summary>
		/// <value>The value to encode.</value>
		public String Value {
			get { return (String)this.GetValue(BarCodeSymbology.ValueProperty); }
			set { this.SetValue(BarCodeSymbology.ValueProperty, value); }
		}
	}
}
