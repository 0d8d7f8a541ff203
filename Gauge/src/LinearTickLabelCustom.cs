using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	/// <summary>Represents a custom label for a <see cref="LinearScale" />.</summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class LinearTickLabelCustom : LinearTickLabelBase
	{
		/// <summary>
		/// Identifies the <see cref="Text"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="Text"/> dependency property.</value>
		public static readonly DependencyProperty TextProperty
			= TextBlock.TextProperty.AddOwner(typeof(LinearTickLabelCustom), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="Value"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="Value"/> dependency property.</value>
		public static readonly DependencyProperty ValueProperty
			= PointerBase.ValueProperty.AddOwner(typeof(LinearTickLabelCustom), new FrameworkPropertyMetadata(0.0d, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Determines which values to draw ticks for.
		/// </summary>
		/// <returns>A <see cref="DoubleCollection" />.</returns>
		protected override DoubleCollection GetValues() {
			var values = new DoubleCollection();
			values.Add(Value);
			return values;
		}

		/// <summary>
		/// Gets the value text.
		/// </summary>
		/// <param name="value">The value.</param>
		/// <returns>A <see cref="System.String" />.</returns>
		protected override string GetValueText(double value) {
			// Check for a specific value
			if (value == Value) {
				string text = Text;
				if (text != null)
					return text;
			}

			return base.GetValueText(value);
		}

		/// <summary>
		/// Gets or sets the text to draw for the value.
		/// </summary>
		/// <value>The text to draw for the value.</value>
		[Localizability(LocalizationCategory.Title)]
		public string Text {
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		/// <summary>
		/// Gets or sets the value to draw the tick mark at.
		/// </summary>
		/// <value>The value to draw the tick mark at.</value>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods")]
		public double Value {
			get { return (double)GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}
	}
}
