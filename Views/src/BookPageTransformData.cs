namespace QuaneniaSoftware.Windows.Controls.Views.Primitives
{
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Media;
	using QuaneniaSoftware.Windows.Extensions;

	/// <summary>
	/// Contains information that specifies the reverse page clip, revealed page clip, obverse page
	/// clip, and reverse page render transform.
	/// </summary>
	internal class BookPageTransformData {

		// Fields
		private Point bisectorBottomPoint;
		private Point bisectorPoint;
		private Point bisectorTangentPoint;
		private Point constrainedMousePosition;
		private Point mousePosition;
		private Pentagon obversePageClip;
		private Quadrangle revealedPageClip;
		private Quadrangle reversePageClip;
		private Transform reversePageRenderTransform;

		#region Constructors, Finalizers

		/// <summary>
		/// Prevents a default instance of the <see cref="BookPageTransformData "/> class from being created.
		/// </summary>
		private BookPageTransformData() {
		}

		#endregion Constructors, Finalizers

		#region Properties

		/// <summary>
		/// Gets the <see cref="Point"/> that leads to the corner of the reverse page.
		/// </summary>
		/// <value>The bisector bottom point.</value>
		public Point BisectorBottomPoint {
			get { return this.bisectorBottomPoint; }
			private set { this.bisectorBottomPoint = value; }
		}

		/// <summary>
		/// Gets the <see cref="Point"/> with the same location as the intersection of the bisector
		/// and the page spine.
		/// </summary>
		/// <value>The bisector point.</value>
		public Point BisectorPoint {
			get { return this.bisectorPoint; }
			private set { this.bisectorPoint = value; }
		}

		/// <summary>
		/// Gets the <see cref="Point"/> with the same location as the intersection of the tangent and
		/// the page horizontal.
		/// </summary>
		/// <value>The bisector tangent point.</value>
		public Point BisectorTangentPoint {
			get { return this.bisectorTangentPoint; }
			private set { this.bisectorTangentPoint = value; }
		}

		/// <summary>
		/// Gets the <see cref="Point"/> of the mouse position that has been constrained.
		/// </summary>
		/// <value>The constrained mouse position.</value>
		public Point ConstrainedMousePosition {
			get { return this.constrainedMousePosition; }
			private set { this.constrainedMousePosition = value; }
		}

		/// <summary>
		/// Creates a new <see cref="BookPageTransformData"/> instance.
		/// </summary>
		/// <param name="flipData">The <see cref="BookPageFlipData"/> for the current page flip.</param>
		/// <param name="mousePosition">The <see cref="Point"/> of the mouse position.</param>
		/// <param name="isMouseBeyondNearestEdgePage">Whether a line drawn from the nearest spine point
		/// to the <paramref name="mousePosition"/> will intercept the nearest edge page.</param>
		/// <returns>The created <see cref="BookPageTransformData"/> instance.</returns>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		public static BookPageTransformData Create(BookPageFlipData flipData, Point mousePosition, bool isMouseBeyondNearestEdgePage) {
			if (flipData == null) throw new ArgumentNullException("flipData");

			var transformData = new BookPageTransformData();

			// Calculate the transform information
			transformData.ConstrainedMousePosition = transformData.MousePosition = mousePosition;
			Point constrainedPoint = flipData.GetSpineMenuPosition(transformData.ConstrainedMousePosition);
			double radius = flipData.NearestSpinePoint.Distance(constrainedPoint);
			double mouseRadius = flipData.NearestSpinePoint.Distance(transformData.ConstrainedMousePosition);
			if (mouseRadius > radius) transformData.ConstrainedMousePosition = constrainedPoint;
			constrainedPoint = flipData.GetSpinePointForMouse(transformData.ConstrainedMousePosition, isMouseBeyondNearestEdgePage);
			radius = flipData.FarthestSpinePoint.Distance(constrainedPoint);
			mouseRadius = flipData.FarthestSpinePoint.Distance(transformData.ConstrainedMousePosition);
			if (mouseRadius > radius) transformData.ConstrainedMousePosition = constrainedPoint;

			// Calculate bisector
			transformData.BisectorPoint = flipData.NearestEdgePoint.Midpoint(transformData.ConstrainedMousePosition);
			double reverseAngle = flipData.NearestEdgePoint.Angle(transformData.BisectorPoint);
			if (flipData.IsHorizontal) {
				double slope = Math.Tan(reverseAngle);
				double x = transformData.BisectorPoint.X - (slope * (flipData.NearestEdgePoint.Y - transformData.BisectorPoint.Y));
				switch (flipData.ActiveCorner) {
					case Corner.TopLeft:
					case Corner.BottomLeft:
						if (x > flipData.NearestSpinePoint.X) x = flipData.NearestSpinePoint.X;
						break;
					case Corner.TopRight:
					case Corner.BottomRight:
					default:
						if (x < flipData.NearestSpinePoint.X) x = flipData.NearestSpinePoint.X;
						break;
				}
				transformData.BisectorTangentPoint = new Point(x, flipData.NearestEdgePoint.Y);
				transformData.BisectorBottomPoint = new Point(transformData.BisectorPoint.X, flipData.NearestEdgePoint.Y);
			}
			else {
				double slope = Math.Tan(reverseAngle);
				if (slope != 0) slope = 1 / slope;
				double y = transformData.BisectorPoint.Y - (slope * (flipData.NearestEdgePoint.X - transformData.BisectorPoint.X));
				switch (flipData.ActiveCorner) {
					case Corner.TopLeft:
					case Corner.TopRight:
						if (y > flipData.NearestSpinePoint.Y) y = flipData.NearestSpinePoint.Y;
						break;
					case Corner.BottomLeft:
					case Corner.BottomRight:
					default:
						if (y < flipData.NearestSpinePoint.Y) y = flipData.NearestSpinePoint.Y;
						break;
				}
				transformData.BisectorTangentPoint = new Point(flipData.NearestEdgePoint.X, y);
				transformData.BisectorBottomPoint = new Point(flipData.NearestEdgePoint.X, transformData.BisectorPoint.Y);
			}

			// Calculate rotation
			double reversePageRotateAngle;
			if (transformData.BisectorTangentPoint.IsWithin(transformData.BisectorPoint, 0.0001))
				reversePageRotateAngle = 0;
			else {
				reversePageRotateAngle = DoubleExtensions.ConstrainAngleRad(-transformData.BisectorTangentPoint.Angle(transformData.BisectorPoint) + flipData.RotationAdjustmentMask.DegreesToRadians());
				reversePageRotateAngle = (90 * (Math.Sign(reversePageRotateAngle))) - reversePageRotateAngle.RadiansToDegrees();
			}

			// Calculate reverse transform
			RotateTransform reversePageRotateTransform = new RotateTransform();
			TranslateTransform reversePageTranslateTransform = new TranslateTransform();
			TransformGroup reversePageTransform = new TransformGroup {
				Children = {
					reversePageRotateTransform,
					reversePageTranslateTransform
				}
			};
			double reversePageAngle;
			if (transformData.BisectorTangentPoint.IsWithin(transformData.ConstrainedMousePosition, 0.0001))
				reversePageAngle = 0;
			else
				reversePageAngle = flipData.RotationAdjustmentPage + transformData.BisectorTangentPoint.Angle(transformData.ConstrainedMousePosition).RadiansToDegrees();
			reversePageRotateTransform.Angle = reversePageAngle;
			reversePageRotateTransform.CenterX = flipData.ReversePageOrigin.X;
			reversePageRotateTransform.CenterY = flipData.ReversePageOrigin.Y;
			reversePageTranslateTransform.X = transformData.ConstrainedMousePosition.X - flipData.NearestEdgePoint.X;
			reversePageTranslateTransform.Y = transformData.ConstrainedMousePosition.Y - flipData.NearestEdgePoint.Y;
			transformData.ReversePageRenderTransform = reversePageTransform;

			// Calculate clip
			TransformGroup clipTransform = new TransformGroup();
			clipTransform.Children.Add(new TranslateTransform {
				X = flipData.MaskOrigin.X,
				Y = flipData.MaskOrigin.Y
			});
			clipTransform.Children.Add(new RotateTransform {
				Angle = reversePageRotateAngle,
				CenterX = flipData.ReversePageOrigin.X,
				CenterY = flipData.ReversePageOrigin.Y
			});
			clipTransform.Children.Add(new TranslateTransform {
				X = flipData.IsHorizontal ? (transformData.BisectorTangentPoint.X - flipData.NearestEdgePoint.X) : 0,
				Y = flipData.IsHorizontal ? 0 : (transformData.BisectorTangentPoint.Y - flipData.NearestEdgePoint.Y)
			});
			transformData.ReversePageClip = new Quadrangle(flipData.MaskSize)
				.Transform(clipTransform).Transform(reversePageTransform.Inverse);

			// Calculate revealed page information
			clipTransform = new TransformGroup();
			clipTransform.Children.Add(new TranslateTransform {
				X = flipData.IsHorizontal ? 0 : flipData.MaskOrigin.X,
				Y = flipData.IsHorizontal ? flipData.MaskOrigin.Y : 0
			});
			clipTransform.Children.Add(new RotateTransform {
				Angle = reversePageRotateAngle,
				CenterX = flipData.ObversePageOrigin.X,
				CenterY = flipData.ObversePageOrigin.Y
			});
			clipTransform.Children.Add(new TranslateTransform {
				X = flipData.IsHorizontal ? transformData.BisectorTangentPoint.X - flipData.NearestEdgePoint.X : 0,
				Y = flipData.IsHorizontal ? 0 : transformData.BisectorTangentPoint.Y - flipData.NearestEdgePoint.Y
			});
			Point revealedPoint1 = new Point(0, 0);
			Point revealedPoint2 = new Point(flipData.MaskSize.Width, 0);
			Point revealedPoint3 = new Point(flipData.MaskSize.Width, flipData.MaskSize.Height);
			Point revealedPoint4 = new Point(0, flipData.MaskSize.Height);
			Point tmpRevealedPoint = revealedPoint1;
			if (flipData.IsHorizontal) {
				switch (flipData.ActiveCorner) {
					case Corner.TopLeft:
						revealedPoint1 = clipTransform.Transform(revealedPoint1);
						revealedPoint4 = clipTransform.Transform(revealedPoint4);
						transformData.RevealedPageClip = new Quadrangle(
							new Point(0, 0),
							revealedPoint1,
							revealedPoint4,
							new Point(0, flipData.PageHeight)
						);
						tmpRevealedPoint = revealedPoint4;
						revealedPoint4 = new Point(tmpRevealedPoint.X, revealedPoint3.Y);
						break;
					case Corner.BottomLeft:
						revealedPoint1 = clipTransform.Transform(revealedPoint1);
						revealedPoint4 = clipTransform.Transform(revealedPoint4);
						transformData.RevealedPageClip = new Quadrangle(
							new Point(0, 0),
							revealedPoint1,
							revealedPoint4,
							new Point(0, flipData.PageHeight)
						);
						tmpRevealedPoint = revealedPoint4;
						revealedPoint4 = revealedPoint3;
						revealedPoint3 = revealedPoint2;
						revealedPoint2 = new Point(revealedPoint1.X, revealedPoint2.Y);
						break;
					case Corner.TopRight:
						revealedPoint2 = clipTransform.Transform(revealedPoint2);
						revealedPoint3 = clipTransform.Transform(revealedPoint3);
						transformData.RevealedPageClip = new Quadrangle(
							revealedPoint2,
							new Point(flipData.PageWidth, 0),
							new Point(flipData.PageWidth, flipData.PageHeight),
							revealedPoint3
						);
						tmpRevealedPoint = revealedPoint4;
						revealedPoint4 = new Point(revealedPoint3.X, tmpRevealedPoint.Y);
						break;
					case Corner.BottomRight:
					default:
						revealedPoint2 = clipTransform.Transform(revealedPoint2);
						revealedPoint3 = clipTransform.Transform(revealedPoint3);
						transformData.RevealedPageClip = new Quadrangle(
							revealedPoint2,
							new Point(flipData.PageWidth, 0),
							new Point(flipData.PageWidth, flipData.PageHeight),
							revealedPoint3
						);
						tmpRevealedPoint = revealedPoint4;
						revealedPoint4 = revealedPoint3;
						revealedPoint3 = revealedPoint2;
						revealedPoint2 = new Point(revealedPoint2.X, revealedPoint1.Y);
						break;
				}
			}
			else {
				switch (flipData.ActiveCorner) {
					case Corner.TopLeft:
					case Corner.TopRight:
						revealedPoint1 = clipTransform.Transform(revealedPoint1);
						revealedPoint2 = clipTransform.Transform(revealedPoint2);
						transformData.RevealedPageClip = new Quadrangle(
							new Point(0, 0),
							revealedPoint1,
							revealedPoint2,
							new Point(flipData.PageWidth, 0)
						);
						break;
					case Corner.BottomLeft:
						revealedPoint3 = clipTransform.Transform(revealedPoint3);
						revealedPoint4 = clipTransform.Transform(revealedPoint4);
						transformData.RevealedPageClip = new Quadrangle(
							revealedPoint3,
							new Point(flipData.PageWidth, flipData.PageHeight),
							new Point(0, flipData.PageHeight),
							revealedPoint4
						);
						tmpRevealedPoint = new Point(revealedPoint1.X, revealedPoint4.Y);
						break;
					case Corner.BottomRight:
					default:
						revealedPoint3 = clipTransform.Transform(revealedPoint3);
						revealedPoint4 = clipTransform.Transform(revealedPoint4);
						transformData.RevealedPageClip = new Quadrangle(
							revealedPoint3,
							new Point(flipData.PageWidth, flipData.PageHeight),
							new Point(0, flipData.PageHeight),
							revealedPoint4
						);
						tmpRevealedPoint = new Point(revealedPoint1.X, revealedPoint4.Y);
						break;
				}
			}
			transformData.ObversePageClip = new Pentagon(revealedPoint1, revealedPoint2, revealedPoint3, revealedPoint4, tmpRevealedPoint);
			return transformData;
		}

		/// <summary>
		/// Gets the <see cref="Point"/> with the same location as the mouse position.
		/// </summary>
		/// <value>The mouse position.</value>
		public Point MousePosition {
			get { return this.mousePosition; }
			private set { this.mousePosition = value; }
		}

		/// <summary>
		/// Gets the <see cref="Pentagon"/> that defines the clip region for the obverse page.
		/// </summary>
		/// <value>The obverse page clip.</value>
		public Pentagon ObversePageClip {
			get { return this.obversePageClip; }
			private set { this.obversePageClip = value; }
		}

		/// <summary>
		/// Gets the <see cref="Quadrangle"/> that defines the region of the page revealed underneath
		/// the reverse page.
		/// </summary>
		/// <value>The revealed page clip.</value>
		public Quadrangle RevealedPageClip {
			get { return this.revealedPageClip; }
			private set { this.revealedPageClip = value; }
		}

		/// <summary>
		/// Gets the <see cref="Quadrangle"/> that defines the clip region for the reverse page.
		/// </summary>
		/// <value>The reverse page clip.</value>
		public Quadrangle ReversePageClip {
			get { return this.reversePageClip; }
			private set { this.reversePageClip = value; }
		}

		/// <summary>
		/// Gets the <see cref="Transform"/> to transform the reverse page.
		/// </summary>
		/// <value>The page transform.</value>
		public Transform ReversePageRenderTransform {
			get { return this.reversePageRenderTransform; }
			private set { this.reversePageRenderTransform = value; }
		}

		#endregion Properties
	}
}
