#define CODE_ANALYSIS
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Media3D;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.Views.Primitives;
using System.Windows.Media.Animation;

#if CODE_ANALYSIS
using System.Diagnostics.CodeAnalysis;
#endif

namespace QuaneniaSoftware.Windows.Controls.Views.Primitives
{
	/// <summary>
	/// Acts as a bridge between the resizing animations and an element's render transform to ensure proper rendering.
	/// </summary>
	public sealed class RenderTransformAnimationProxy : DependencyObject
	{

		#region Private Members
		
		private static readonly DependencyProperty OriginalRenderTransformProperty = DependencyProperty.RegisterAttached("OriginalRenderTransform", typeof(Settable<Transform>), typeof(RenderTransformAnimationProxy), new FrameworkPropertyMetadata(null));

		private static readonly DependencyProperty TemporaryRenderTransformProperty = DependencyProperty.RegisterAttached("TemporaryRenderTransform", typeof(TransformGroup), typeof(RenderTransformAnimationProxy), new FrameworkPropertyMetadata(null));
		
		#endregion


		#region Attached Properties

		/// <summary>
		/// Identifies the AngleProperty attached dependency property.
		/// </summary>
		public static readonly DependencyProperty AngleProperty = DependencyProperty.RegisterAttached("Angle", typeof(double), typeof(RenderTransformAnimationProxy), new FrameworkPropertyMetadata(double.NaN, new PropertyChangedCallback(TransformPropertyChanged)));
		
		/// <summary>
		/// Identifies the ScaleXProperty attached dependency property.
		/// </summary>
		public static readonly DependencyProperty ScaleXProperty = DependencyProperty.RegisterAttached("ScaleX", typeof(double), typeof(RenderTransformAnimationProxy), new FrameworkPropertyMetadata(double.NaN, new PropertyChangedCallback(TransformPropertyChanged)));

		/// <summary>
		/// Identifies the ScaleYProperty attached dependency property.
		/// </summary>
		public static readonly DependencyProperty ScaleYProperty = DependencyProperty.RegisterAttached("ScaleY", typeof(double), typeof(RenderTransformAnimationProxy), new FrameworkPropertyMetadata(double.NaN, new PropertyChangedCallback(TransformPropertyChanged)));

		/// <summary>
		/// Identifies the TranslateXProperty attached dependency property.
		/// </summary>
		public static readonly DependencyProperty TranslateXProperty = DependencyProperty.RegisterAttached("TranslateX", typeof(double), typeof(RenderTransformAnimationProxy), new FrameworkPropertyMetadata(double.NaN, new PropertyChangedCallback(TransformPropertyChanged)));

		/// <summary>
		/// Identifies the TranslateYProperty attached dependency property.
		/// </summary>
		public static readonly DependencyProperty TranslateYProperty = DependencyProperty.RegisterAttached("TranslateY", typeof(double), typeof(RenderTransformAnimationProxy), new FrameworkPropertyMetadata(double.NaN, new PropertyChangedCallback(TransformPropertyChanged)));

		/// <summary>
		/// Identifies the UniformScaleProperty attached dependency property.
		/// </summary>
		public static readonly DependencyProperty UniformScaleProperty = DependencyProperty.RegisterAttached("UniformScale", typeof(double), typeof(RenderTransformAnimationProxy), new FrameworkPropertyMetadata(double.NaN, new PropertyChangedCallback(TransformPropertyChanged)));

		#endregion


		#region Private Methods

		/// <summary>
		/// Handles any changes to scale, angle, or translate values.
		/// </summary>
		/// <param name="d">The <see cref="DependencyObject"/> object on which the event occurred.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> object that contains information about the event.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private static void TransformPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			UIElement element = d as UIElement;
			if (element != null) {
				// Load values
				double angle = RenderTransformAnimationProxy.GetAngle(element);
				double scaleX = RenderTransformAnimationProxy.GetScaleX(element);
				double scaleY = RenderTransformAnimationProxy.GetScaleY(element);
				double uniformScale = RenderTransformAnimationProxy.GetUniformScale(element);
				double translateX = RenderTransformAnimationProxy.GetTranslateX(element);
				double translateY = RenderTransformAnimationProxy.GetTranslateY(element);

				// Validate
				if ((!double.IsNaN(angle)) || (!double.IsNaN(scaleX)) || (!double.IsNaN(scaleY)) || (!double.IsNaN(uniformScale)) || (!double.IsNaN(translateX)) || (!double.IsNaN(translateY))) {
					FrameworkElement frameworkElement = element as FrameworkElement;

					Settable<Transform> originalTransform = RenderTransformAnimationProxy.GetOriginalRenderTransform(element);
					if (originalTransform == null) {
						RenderTransformAnimationProxy.SetOriginalRenderTransform(element, new Settable<Transform>(element.RenderTransform));
					}

					TransformGroup transformGroup = RenderTransformAnimationProxy.GetTemporaryRenderTransform(element);
					RotateTransform translatedRotateTransform = null;
					ScaleTransform translatedScaleTransform = null;
					TranslateTransform translatedTranslateTransform = null;
					if (transformGroup == null) {
						translatedRotateTransform = new RotateTransform();
						translatedScaleTransform = new ScaleTransform();
						translatedTranslateTransform = new TranslateTransform();

						transformGroup = new TransformGroup();
						if (element.RenderTransform != null) transformGroup.Children.Add(element.RenderTransform);
						transformGroup.Children.Add(translatedRotateTransform);
						transformGroup.Children.Add(translatedScaleTransform);
						transformGroup.Children.Add(translatedTranslateTransform);

						RenderTransformAnimationProxy.SetTemporaryRenderTransform(element, transformGroup);
					}
					else {
						if (transformGroup.Children.Count == 4) {
							translatedRotateTransform = transformGroup.Children[1] as RotateTransform;
							translatedScaleTransform = transformGroup.Children[2] as ScaleTransform;
							translatedTranslateTransform = transformGroup.Children[3] as TranslateTransform;
						}
						else if (transformGroup.Children.Count == 3) {
							translatedRotateTransform = transformGroup.Children[0] as RotateTransform;
							translatedScaleTransform = transformGroup.Children[1] as ScaleTransform;
							translatedTranslateTransform = transformGroup.Children[2] as TranslateTransform;
						}
					}



					if (translatedRotateTransform != null) {
						translatedRotateTransform.Angle = !double.IsNaN(angle) ? angle : 0; // 0 is the default
						if (frameworkElement != null) {
							double original_width = frameworkElement.ActualWidth;
							double original_height = frameworkElement.ActualHeight;
							if ((0 == original_width) || (0 == original_height)) {
								ArrangeState arrangeState = PanelBase.GetArrangeState(element);
								if (arrangeState != null) {
									if (0 == original_width) original_width = arrangeState.ArrangeRect.Width - (frameworkElement.Margin.Left + frameworkElement.Margin.Right);
									if (0 == original_height) original_height = arrangeState.ArrangeRect.Height - (frameworkElement.Margin.Top + frameworkElement.Margin.Bottom);
								}
								else {
									if (0 == original_width) original_width = PanelBase.GetArrangeWidthAnimated(element);
									if (0 == original_height) original_height = PanelBase.GetArrangeHeightAnimated(element);
								}
							}
							translatedRotateTransform.CenterX = original_width / 2d;
							translatedRotateTransform.CenterY = original_height / 2d;
						}
					}

					if (translatedScaleTransform != null) {
						if (!double.IsNaN(uniformScale)) {
							scaleX = uniformScale * (!double.IsNaN(scaleX) ? scaleX : 1);
							scaleY = uniformScale * (!double.IsNaN(scaleY) ? scaleY : 1);
						}
						else {
							if (double.IsNaN(scaleX)) scaleX = 1; // 1 is the default
							if (double.IsNaN(scaleY)) scaleY = 1; // 1 is the default
						}

						translatedScaleTransform.ScaleX = scaleX;
						translatedScaleTransform.ScaleY = scaleY;

						if (frameworkElement != null) {
							translatedScaleTransform.CenterX = frameworkElement.ActualWidth / 2d;
							translatedScaleTransform.CenterY = frameworkElement.ActualHeight / 2d;
						}
					}

					if (translatedTranslateTransform != null) {
						translatedTranslateTransform.X = !double.IsNaN(translateX) ? translateX : 0; // 0 is the default 
						translatedTranslateTransform.Y = !double.IsNaN(translateY) ? translateY : 0; // 0 is the default
					}

					element.RenderTransform = transformGroup;
				}
				else {
					Settable<Transform> originalTransform = RenderTransformAnimationProxy.GetOriginalRenderTransform(element);
					if (originalTransform != null) {
						element.ClearValue(UIElement.RenderTransformProperty);
						if (element.RenderTransform != originalTransform.Value) element.RenderTransform = originalTransform.Value;
						RenderTransformAnimationProxy.SetOriginalRenderTransform(element, null);
					}
				}
			}
		}

		private static Settable<Transform> GetOriginalRenderTransform(UIElement element) {
			if (element == null) throw new ArgumentNullException("element");
			return (Settable<Transform>) element.GetValue(RenderTransformAnimationProxy.OriginalRenderTransformProperty);
		}
		private static void SetOriginalRenderTransform(UIElement element, Settable<Transform> value) {
			if (element == null) throw new ArgumentNullException("element");
			element.SetValue(RenderTransformAnimationProxy.OriginalRenderTransformProperty, value);
		}
		
		private static TransformGroup GetTemporaryRenderTransform(UIElement element) {
			if (element == null) throw new ArgumentNullException("element");
			return (TransformGroup) element.GetValue(RenderTransformAnimationProxy.TemporaryRenderTransformProperty);
		}
		private static void SetTemporaryRenderTransform(UIElement element, TransformGroup value) {
			if (element == null) throw new ArgumentNullException("element");
			element.SetValue(RenderTransformAnimationProxy.TemporaryRenderTransformProperty, value);
		}

		#endregion


		#region Getters/Setters

		/// <summary>
		/// Returns the Angle attached dependency property.
		/// </summary>
		/// <param name="element">The object to be checked.</param>
		/// <returns>The value of the Angle attached dependency property.</returns>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static double GetAngle(UIElement element) {
			if (element == null) throw new ArgumentNullException("element");
			return (double) element.GetValue(RenderTransformAnimationProxy.AngleProperty);
		}

		/// <summary>
		/// Sets the Angle attached dependency property.
		/// </summary>
		/// <param name="element">The object to be modified.</param>
		/// <param name="value">The value to which the Angle attached dependency property is set.</param>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void SetAngle(UIElement element, double value) {
			if (element == null) throw new ArgumentNullException("element");
			element.SetValue(RenderTransformAnimationProxy.AngleProperty, value);
		}


		/// <summary>
		/// Returns the ScaleX attached dependency property.
		/// </summary>
		/// <param name="element">The object to be checked.</param>
		/// <returns>The value of the ScaleX attached dependency property.</returns>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static double GetScaleX(UIElement element) {
			if (element == null) throw new ArgumentNullException("element");
			return (double) element.GetValue(RenderTransformAnimationProxy.ScaleXProperty);
		}

		/// <summary>
		/// Sets the ScaleX attached dependency property.
		/// </summary>
		/// <param name="element">The object to be modified.</param>
		/// <param name="value">The value to which the ScaleX attached dependency property is set.</param>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void SetScaleX(UIElement element, double value) {
			if (element == null) throw new ArgumentNullException("element");
			element.SetValue(RenderTransformAnimationProxy.ScaleXProperty, value);
		}


		/// <summary>
		/// Returns the ScaleY attached dependency property.
		/// </summary>
		/// <param name="element">The object to be checked.</param>
		/// <returns>The value of the ScaleY attached dependency property.</returns>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static double GetScaleY(UIElement element) {
			if (element == null) throw new ArgumentNullException("element"); 
			return (double) element.GetValue(RenderTransformAnimationProxy.ScaleYProperty);
		}

		/// <summary>
		/// Sets the ScaleY attached dependency property.
		/// </summary>
		/// <param name="element">The object to be modified.</param>
		/// <param name="value">The value to which the ScaleY attached dependency property is set.</param>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void SetScaleY(UIElement element, double value) {
			if (element == null) throw new ArgumentNullException("element");
			element.SetValue(RenderTransformAnimationProxy.ScaleYProperty, value);
		}


		/// <summary>
		/// Returns the TranslateX attached dependency property.
		/// </summary>
		/// <param name="element">The object to be checked.</param>
		/// <returns>The value of the TranslateX attached dependency property.</returns>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static double GetTranslateX(UIElement element) {
			if (element == null) throw new ArgumentNullException("element");
			return (double) element.GetValue(RenderTransformAnimationProxy.TranslateXProperty);
		}

		/// <summary>
		/// Sets the TranslateX attached dependency property.
		/// </summary>
		/// <param name="element">The object to be modified.</param>
		/// <param name="value">The value to which the TranslateX attached dependency property is set.</param>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void SetTranslateX(UIElement element, double value) {
			if (element == null) throw new ArgumentNullException("element");
			element.SetValue(RenderTransformAnimationProxy.TranslateXProperty, value);
		}


		/// <summary>
		/// Returns the TranslateY attached dependency property.
		/// </summary>
		/// <param name="element">The object to be checked.</param>
		/// <returns>The value of the TranslateY attached dependency property.</returns>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static double GetTranslateY(UIElement element) {
			if (element == null) throw new ArgumentNullException("element"); 
			return (double) element.GetValue(RenderTransformAnimationProxy.TranslateYProperty);
		}

		/// <summary>
		/// Sets the TranslateY attached dependency property.
		/// </summary>
		/// <param name="element">The object to be modified.</param>
		/// <param name="value">The value to which the TranslateY attached dependency property is set.</param>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void SetTranslateY(UIElement element, double value) {
			if (element == null) throw new ArgumentNullException("element");
			element.SetValue(RenderTransformAnimationProxy.TranslateYProperty, value);
		}


		/// <summary>
		/// Returns the UniformScale attached dependency property.
		/// </summary>
		/// <param name="element">The object to be checked.</param>
		/// <returns>The value of the UniformScale attached dependency property.</returns>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static double GetUniformScale(UIElement element) {
			if (element == null) throw new ArgumentNullException("element");
			return (double) element.GetValue(RenderTransformAnimationProxy.UniformScaleProperty);
		}

		/// <summary>
		/// Sets the UniformScale attached dependency property.
		/// </summary>
		/// <param name="element">The object to be modified.</param>
		/// <param name="value">The value to which the UniformScale attached dependency property is set.</param>
		[SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
		public static void SetUniformScale(UIElement element, double value) {
			if (element == null) throw new ArgumentNullException("element");
			element.SetValue(RenderTransformAnimationProxy.UniformScaleProperty, value);
		}

		#endregion


	}
}
