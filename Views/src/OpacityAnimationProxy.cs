using QuaneniaSoftware.Windows.Data;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
namespace QuaneniaSoftware.Windows.Controls.Views.Primitives
{
    /// <summary>
    /// Acts as a proxy to animate the <see cref="UIElement.Opacity"/> property in real-time
    /// without triggering <see cref="Freezable"/> accessors to fail.
    /// </summary>
    public sealed class OpacityAnimationProxy : DependencyObject
    {
        /// <summary>
        /// Identifies the Opacity dependency property.
        /// </summary>
        public static readonly DependencyProperty OpacityProperty = DependencyProperty.RegisterAttached("Opacity", typeof(double), typeof(OpacityAnimationProxy), new FrameworkPropertyMetadata(double.NaN, new PropertyChangedCallback(OPAProxy_Opacity_PropertyChanged)));

        /// <summary>
        /// Identifies the backed opacity value dependency property.
        /// </summary>
        private static readonly DependencyProperty BackedOpacityValueProperty = DependencyProperty.RegisterAttached("BackedOpacityValue", typeof(double?), typeof(OpacityAnimationProxy), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Occurs when the Opacity attached dependency property has changed.
        /// </summary>
        /// <param name="d">The dependency object the property has changed on.</param>
        /// <param name="e">The <see cref="DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void OPAProxy_Opacity_PropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = d as UIElement;
            if (element != null)
            {
                double newOpacity = OpacityAnimationProxy.GetOpacity(element);
                double? backedValue = OpacityAnimationProxy.GetBackedOpacityValue(element);

                if (double.IsNaN(newOpacity))
                {
                    if (backedValue != null)
                    {
                        // This clears the built-in animation value
                        element.ClearValue(UIElement.OpacityProperty);
                        if (element.Opacity != backedValue.Value)
                            element.Opacity = backedValue.Value;
                        SetBackedOpacityValue(element, null);
                    }
                }
                else
                {
                    if (backedValue == null)
                        SetBackedOpacityValue(element, element.Opacity);

                    element.Opacity = MathHelper.Range(newOpacity, 0, 1);
                }
            }
        }

        /// <summary>
        /// Gets the backed opacity value from the specified <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The opacity double value, if found; otherwise, null.</returns>
        private static double? GetBackedOpacityValue(UIElement element)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            return (double?)element.GetValue(OpacityAnimationProxy.BackedOpacityValueProperty);
        }

        /// <summary>
        /// Sets the backed opacity value on the specified <see cref="UIElement"/>.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="backedValue">The backed opacity value.</param>
        private static void SetBackedOpacityValue(UIElement element, double? backedValue)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            element.SetValue(OpacityAnimationProxy.BackedOpacityValueProperty, backedValue);
        }

        /// <summary>
        /// Gets the value of the <see cref="OpacityAnimationProxy.OpacityProperty"/> dependency property for the specified element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The value of the <see cref="OpacityAnimationProxy.OpacityProperty"/> dependency property.</returns>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Intentionally using a base type")]
        public static double GetOpacity(UIElement element)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            return (double)element.GetValue(OpacityAnimationProxy.OpacityProperty);
        }

        /// <summary>
        /// Sets the value of the <see cref="OpacityAnimationProxy.OpacityProperty"/> dependency property for the specified element.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <param name="value">The value to set.</param>
        [SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters", Justification = "Intentionally using a base type")]
        public static void SetOpacity(UIElement element, double value)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            element.SetValue(OpacityAnimationProxy.OpacityProperty, value);
        }
    }
}
