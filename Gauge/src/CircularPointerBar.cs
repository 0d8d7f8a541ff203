using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Gauge {

	/// <summary>
	/// Represents a <see cref="PointerBase"/> as a filled bar.
	/// </summary>
	[DesignTimeVisible(false)]
	public class CircularPointerBar : CircularPointerBase {

		#region Dependency Properties

		/// <summary>
		/// Identifies the <see cref="BarOrigin"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BarOriginProperty = DependencyProperty.Register(
			"BarOrigin",
			typeof(PointerBarOrigin),
			typeof(CircularPointerBar),
			new FrameworkPropertyMetadata(
				PointerBarOrigin.Minimum,
				FrameworkPropertyMetadataOptions.AffectsRender
			)
		);

		#endregion

		#region Constructors

		/// <summary>
		/// Performs static initializations for the <see cref="CircularPointerBar"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static CircularPointerBar() {
			PointerBase.PointerAscentProperty.OverrideMetadata(typeof(CircularPointerBar), new FrameworkPropertyMetadata(Unit.Pixel(5), FrameworkPropertyMetadataOptions.AffectsRender));
			PointerBase.PointerExtentProperty.OverrideMetadata(typeof(CircularPointerBar), new FrameworkPropertyMetadata(Unit.Pixel(10), FrameworkPropertyMetadataOptions.AffectsRender));
		}

		#endregion

		#region BarOrigin Property

		/// <summary>
		/// Gets or sets the <see cref="PointerBarOrigin"/>.
		/// </summary>
		/// <value>
		/// The <see cref="PointerBarOrigin"/>.  The default is <see cref="PointerBarOrigin.Minimum"/>.
		/// </value>
		public PointerBarOrigin BarOrigin {
			get {
				return (PointerBarOrigin)this.GetValue(CircularPointerBar.BarOriginProperty);
			}
			set {
				this.SetValue(CircularPointerBar.BarOriginProperty, value);
			}
		}

		#endregion
		#region OnRender

		/// <summary>
		/// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing.
		/// </summary>
		/// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
		protected override void OnRender(DrawingContext drawingContext) {
			// Verify
			if (drawingContext == null)
				throw new ArgumentNullException("drawingContext");

			double sweepAngle = this.ValueAngle;
			Point center = new Point(this.ActualWidth / 2d, this.ActualHeight / 2d);
			double scaleBarExtent = this.PointerExtent.GetPixels(this.Radius);
			double scaleOffset = this.ScaleOffset.GetPixels(this.Radius);

			ScalePlacement scalePlacement = this.ScalePlacement;

			// Calculate radius
			double scaleRadius;
			switch (scalePlacement) {
				case ScalePlacement.Inside:
					scaleRadius = this.Radius - this.ScaleBarExtent - scaleOffset;
					break;
				case ScalePlacement.Overlay:
					scaleRadius = this.Radius - this.ScaleBarExtent / 2d + scaleBarExtent / 2d + scaleOffset;
					break;
				default:
					scaleRadius = this.Radius + scaleBarExtent + scaleOffset;
					break;
			}

			if (scaleRadius <= 0)
				return;

			// Resolve a zero origin that lies outside of the range
			PointerBarOrigin barOrigin = this.BarOrigin;
			if (barOrigin == PointerBarOrigin.Zero) {
				if (this.Maximum <= 0 && this.Minimum < 0 && !this.IsReversed)
					barOrigin = PointerBarOrigin.Maximum;
				else if (this.Maximum > 0 && this.Minimum >= 0 && this.IsReversed)
					barOrigin = PointerBarOrigin.Minimum;
			}

			// Adjust the angles so an angle of zero is east and they increase clockwise
			double minStartAngle = AlgorithmHelper.NormalizeAngle(this.StartAngle);

			if ((this.IsReversed && barOrigin == PointerBarOrigin.Minimum) || (!this.IsReversed && barOrigin == PointerBarOrigin.Maximum)) {
				sweepAngle = this.SweepAngle - sweepAngle;
				minStartAngle = AlgorithmHelper.NormalizeAngle(minStartAngle + this.SweepAngle - sweepAngle);
			}
			else if (barOrigin == PointerBarOrigin.Zero) {
				double zeroAngle = this.CalculateAngle(0d);
				if (sweepAngle < zeroAngle) {
					minStartAngle = AlgorithmHelper.NormalizeAngle(minStartAngle + sweepAngle);
					sweepAngle = zeroAngle - sweepAngle;
				}
				else {
					minStartAngle = AlgorithmHelper.NormalizeAngle(minStartAngle + zeroAngle);
					sweepAngle -= zeroAngle;
				}
			}

			if (sweepAngle <= 0)
				return;

			// Draw the wedge
			var pen = default(Pen);
			if ((this.BorderBrush != null) && (this.BorderWidth != 0)) {
				pen = new Pen();
				pen.Brush = this.BorderBrush;
				pen.DashStyle = this.BorderDashStyle;
				pen.Thickness = this.BorderWidth;
			}

			var pathGeometry = GeometryHelper.ToGeometry(new WedgeGeometry(center, scaleRadius, scaleBarExtent, minStartAngle, sweepAngle));
			if (this.HasDropShadow) {
				ShadowHelper.DrawShadow(drawingContext, pathGeometry, 2.0, 2.0);
			}

			drawingContext.DrawGeometry(this.Background, pen, pathGeometry);

			base.OnRender(drawingContext);
		}

		#endregion
	}
}
