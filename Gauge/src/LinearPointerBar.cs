/*
 * Draws a linear gauge pointer as a bar whose length comes from the pointer's ValueExtent.
 * OnRender first works out one rectangle: its length and its start along the scale come from
 * orientation, IsReversed and BarOrigin, and its position across the scale comes from
 * ScalePlacement and ScaleOffset. It then builds an optional border pen and draws one of the
 * BarType shapes: plain, rounded, bulb-capped or segmented. A shadow is drawn before each fill
 * when HasDropShadow is set, and base rendering runs last. The CODE_ANALYSIS symbol is defined
 * because the SuppressMessage attributes in this class only take effect when it is defined.
 */
#define CODE_ANALYSIS

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Gauge.Primitives;

namespace QuaneniaSoftware.Windows.Controls.Gauge
{
	/// <summary>
	/// Represents a pointer bar component of a linear pointer within a <see cref="LinearGauge"/>.
	/// </summary>
	[DesignTimeVisible(false)]
	public class LinearPointerBar : LinearPointerBase
	{
		/// <summary>
		/// Identifies the <see cref="BarOrigin"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BarOriginProperty
			= CircularPointerBar.BarOriginProperty.AddOwner(typeof(LinearPointerBar), new FrameworkPropertyMetadata(PointerBarOrigin.Minimum, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Identifies the <see cref="BarType"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty BarTypeProperty
			= DependencyProperty.Register("BarType", typeof(PointerBarType), typeof(LinearPointerBar), new FrameworkPropertyMetadata(PointerBarType.Rectangle, FrameworkPropertyMetadataOptions.AffectsRender));

		/// <summary>
		/// Initializes the <see cref="LinearPointerBar"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static LinearPointerBar() {
			// Both sizes default to 10 pixels for this type, and AffectsRender means a change to
			// either one re-runs OnRender. Along the scale PointerExtent is not the bar's length:
			// it sets the bulb radius and the length of each segment, while PointerAscent sets the
			// bar's thickness.
			PointerBase.PointerAscentProperty.OverrideMetadata(typeof(LinearPointerBar), new FrameworkPropertyMetadata(Unit.Pixel(10), FrameworkPropertyMetadataOptions.AffectsRender));
			PointerBase.PointerExtentProperty.OverrideMetadata(typeof(LinearPointerBar), new FrameworkPropertyMetadata(Unit.Pixel(10), FrameworkPropertyMetadataOptions.AffectsRender));
		}

		/// <summary>
		/// Gets or sets a <see cref="PointerBarOrigin"/> value that represents where the bar points should originate.
		/// </summary>
		/// <value>A <see cref="PointerBarOrigin"/> value that represents where the bar points should originate.</value>
		public PointerBarOrigin BarOrigin {
			// This reads the CircularPointerBar identifier directly. AddOwner returns that same
			// identifier, so this is the same property as BarOriginProperty, and the Minimum
			// default registered for this type still applies.
			get { return (PointerBarOrigin)GetValue(CircularPointerBar.BarOriginProperty); }
			set { SetValue(CircularPointerBar.BarOriginProperty, value); }
		}

		/// <summary>
		/// Gets or sets a <see cref="PointerBarType"/> value that represents how to display the bar.
		/// </summary>
		/// <value>A <see cref="PointerBarType"/> value that represents how to display the bar.</value>
		public PointerBarType BarType {
			get { return (PointerBarType)GetValue(BarTypeProperty); }
			set { SetValue(BarTypeProperty, value); }
		}

		/// <summary>
		/// When overridden in a derived class, participates in rendering operations that are directed by the layout system.
		/// </summary>
		/// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1505:AvoidUnmaintainableCode")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override void OnRender(DrawingContext drawingContext) {
			// The null check comes before any geometry is built, so no partial drawing happens
			// with a missing context.
			if (drawingContext == null)
				throw new ArgumentNullException("drawingContext");

			#region Initial Calculations

			// The bar's length along the scale starts as ValueExtent. The zero-origin and inverted
			// branches below rework it into the distance between the bar's origin and the value.
			double value = ValueExtent;
			Point center = new Point(ActualWidth / 2, ActualHeight / 2);
			bool isInverted = false;

			// isInverted means the bar is anchored at the far end of the scale rather than its
			// start. It is true for a reversed scale with origin Minimum, or an unreversed scale
			// with origin Maximum. The zero-origin code below can also set it.
			if (this.IsReversed) {
				if (this.BarOrigin == PointerBarOrigin.Minimum)
					isInverted = true;
			} else if (this.BarOrigin == PointerBarOrigin.Maximum) {
				isInverted = true;
			}

			double barExtent;
			Rect barRect = new Rect();

			if (this.Orientation == Orientation.Horizontal) {
				double scaleBarExtent = ScaleBarExtent;
				double scaleBarAscent = ScaleBarAscent;
				// barExtent is measured against the width, like the bar's length, but it is used
				// only as the bulb radius and the segment length.
				barExtent = PointerExtent.GetPixels(this.ActualWidth);
				double barAscent = PointerAscent.GetPixels(this.ActualHeight);
				// By default the bar starts at the scale bar's left edge, because the scale bar is
				// centred in the control.
				barRect.X = center.X - (scaleBarExtent / 2);

				#region Zero origin handlers
				// With a zero origin, a scale that is all negative and not reversed, or all
				// non-negative and reversed, has zero at its far end, so the plain inversion
				// handles it. Only a scale that spans zero needs the bar to run between the zero
				// point and the value.
				if (this.BarOrigin == PointerBarOrigin.Zero) {
					double range = Maximum - Minimum;
					if (Maximum <= 0 && Minimum < 0 && !this.IsReversed)
						isInverted = true;
					else if (Maximum > 0 && Minimum >= 0 && this.IsReversed)
						isInverted = true;
					else if (Minimum < 0 && Maximum > 0) {
						if (Value == 0) {
							value = 0;
							// The zero point sits (Maximum + Minimum) / range half-extents left of
							// centre, and the sign flips when reversed. For Minimum -20, Maximum
							// 80 and a 200 px scale, it lies 60 px left of centre, which is 40 px
							// from the left edge. The length is 0.
							barRect.X = center.X - (scaleBarExtent / 2) * ((Maximum + Minimum) / range) * (this.IsReversed ? -1 : 1);
						}
						else if (Value < 0) {
							if (this.IsReversed) {
								value = -(scaleBarExtent * (Maximum / range) - value);
								barRect.X = center.X + (scaleBarExtent / 2) * ((Maximum + Minimum) / range);
							} else {
								// For Minimum -50, Maximum 50, a 200 px scale and ValueExtent 60:
								// value = 100 - 60 = 40. X is then the zero point minus 40, so the
								// bar runs leftward from zero.
								value = scaleBarExtent * -Minimum / range - value;
								barRect.X = center.X - (scaleBarExtent / 2) * ((Maximum + Minimum) / range) - value;
							}
						} else if (Value > 0) {
							if (this.IsReversed) {
								value = scaleBarExtent * (Maximum / range) - value;
								barRect.X = center.X + (scaleBarExtent / 2) * ((Maximum + Minimum) / range) - value;
							} else {
								// With the same scale and ValueExtent 140: value = -100 + 140 =
								// 40. X stays at the zero point, so the bar runs rightward from
								// zero.
								value = scaleBarExtent * Minimum / range + value;
								barRect.X = center.X - (scaleBarExtent / 2) * ((Maximum + Minimum) / range);
							}
						}
					}
				}
				#endregion

				// The length becomes the remainder of the scale and the bar's right edge is pinned
				// to the scale's right end. With a 200 px scale and value 60, the width is 140 and
				// X = center.X + 100 - 140.
				if (isInverted) {
					value = scaleBarExtent - value;
					barRect.X = center.X + (scaleBarExtent / 2) - value;
				}

				// A Rect rejects a negative width, so any negative result from the steps above is
				// clamped to an empty bar.
				if (value < 0)
					value = 0;

				barRect.Width = value;
				barRect.Height = barAscent;

				#region Scale placement offset adjustment
				double scaleOffset = ScaleOffset.GetPixels(this.ActualHeight);
				// Inside puts the bar below the scale bar, Outside puts it above, and Overlay
				// centres it on the scale line. In each case the offset pushes it further along
				// that direction. A placement not listed leaves Y at 0.
				switch (this.ScalePlacement) {
					case ScalePlacement.Inside:
						barRect.Y = center.Y + (scaleBarAscent / 2) + scaleOffset;
						break;

					case ScalePlacement.Outside:
						barRect.Y = center.Y - (scaleBarAscent / 2) - barAscent - scaleOffset;
						break;

					case ScalePlacement.Overlay:
						barRect.Y = center.Y - (barAscent / 2) - scaleOffset;
						break;
				}
				#endregion
			} else {
				double scaleBarExtent = ScaleBarExtent;
				double scaleBarAscent = ScaleBarAscent;
				barExtent = PointerExtent.GetPixels(this.ActualHeight);
				double barAscent = PointerAscent.GetPixels(this.ActualWidth);
				// Vertical bars grow upward from the scale's bottom end, so Y is the bottom edge
				// minus the length.
				barRect.Y = center.Y + (scaleBarExtent / 2) - value;

				#region Zero origin handlers
				if (this.BarOrigin == PointerBarOrigin.Zero) {
					double range = Maximum - Minimum;
					if (Maximum <= 0 && Minimum < 0 && !this.IsReversed)
						isInverted = true;
					else if (Maximum > 0 && Minimum >= 0 && this.IsReversed)
						isInverted = true;
					else if (Minimum < 0 && Maximum > 0) {
						// Here only the length is zeroed. Y keeps the bottom-anchored value set
						// above, unlike the horizontal branch, which moves X to the zero point.
						if (Value == 0)
							value = 0;
						else if (Value < 0) {
							if (this.IsReversed) {
								value = -(scaleBarExtent * (Maximum / range) - value);
								barRect.Y = center.Y - (scaleBarExtent / 2) * ((Maximum + Minimum) / range) - value;
							} else {
								value = scaleBarExtent * -Minimum / range - value;
								barRect.Y = center.Y + (scaleBarExtent / 2) * ((Maximum + Minimum) / range);
							}
						} else if (Value > 0) {
							if (this.IsReversed) {
								value = scaleBarExtent * (Maximum / range) - value;
								barRect.Y = center.Y - (scaleBarExtent / 2) * ((Maximum + Minimum) / range);
							} else {
								value = scaleBarExtent * Minimum / range + value;
								barRect.Y = center.Y + (scaleBarExtent / 2) * ((Maximum + Minimum) / range) - value;
							}
						}
					}
				}
				#endregion

				// The top edge is pinned to the scale's top end and the height becomes the rest of
				// the scale, mirroring the horizontal case.
				if (isInverted) {
					value = scaleBarExtent - value;
					barRect.Y = center.Y - (scaleBarExtent / 2);
				}

				// The same clamp as the horizontal branch, needed because a Rect cannot take a
				// negative height.
				if (value < 0)
					value = 0;

				// Width and height swap roles in this branch: the thickness runs horizontally and
				// the length vertically.
				barRect.Width = barAscent;
				barRect.Height = value;

				#region Scale placement offset adjustment
				double scaleOffset = ScaleOffset.GetPixels(this.ActualWidth);
				switch (this.ScalePlacement) {
					case ScalePlacement.Inside:
						// Vertically, Inside places the bar to the left of the scale bar and
						// Outside to the right. Overlay centres it and adds the offset rather than
						// subtracting it.
						barRect.X = center.X - (scaleBarAscent / 2) - barAscent - scaleOffset;
						break;

					case ScalePlacement.Outside:
						barRect.X = center.X + (scaleBarAscent / 2) + scaleOffset;
						break;

					case ScalePlacement.Overlay:
						barRect.X = center.X - (barAscent / 2) + scaleOffset;
						break;
				}
				#endregion
			}

			#endregion

			#region Draw

			#region Draw Border
			// The pen stays null unless there is both a brush and a non-zero width. A null pen
			// draws the fill with no outline.
			Pen borderPen = null;

			if (null != BorderBrush && 0 != BorderWidth) {
				borderPen = new Pen();
				borderPen.Brush = BorderBrush;
				borderPen.DashStyle = BorderDashStyle;
				borderPen.Thickness = BorderWidth;
			}
			#endregion

			#region Draw Bar
			double cornerRadius = 0;
			PointerBarType barType = BarType;

			switch (barType) {
				case PointerBarType.Rectangle:
					// Each shape is drawn as a shadow offset by 2,2 first, so the fill drawn
					// afterwards covers it.
					Geometry rectangleGeometry = new RectangleGeometry(barRect);
					if (this.HasDropShadow)
						ShadowHelper.DrawShadow(drawingContext, rectangleGeometry, 2, 2);

					drawingContext.DrawGeometry(Background, borderPen, rectangleGeometry);
					break;

				case PointerBarType.RoundedRectangle:
					// Rounded bars use a fixed 3 px corner radius whatever their size.
					Geometry roundedGeometry = new RectangleGeometry(barRect, 3, 3);
					if (this.HasDropShadow)
						ShadowHelper.DrawShadow(drawingContext, roundedGeometry, 2, 2);

					drawingContext.DrawGeometry(Background, borderPen, roundedGeometry);
					break;

				case PointerBarType.CircleBulbRectangle:
					#region Circle bulb handlers
					// The bar rectangle is unioned with a cap at the origin end. The cap is a line
					// along that end followed by a large arc of radius barExtent back to its
					// start. It sits on the left for horizontal bars, the right when inverted, the
					// bottom for vertical bars and the top when inverted.
					CombinedGeometry combinedGeometry = new CombinedGeometry();
					combinedGeometry.GeometryCombineMode = GeometryCombineMode.Union;
					combinedGeometry.Geometry1 = new RectangleGeometry(barRect);

					PathFigure bulbFigure = new PathFigure();
					if (this.Orientation == Orientation.Horizontal) {
						if (isInverted) {
							bulbFigure.StartPoint = barRect.BottomRight;
							bulbFigure.Segments.Add(new LineSegment(barRect.TopRight, true));
							bulbFigure.Segments.Add(new ArcSegment(barRect.BottomRight, new Size(barExtent, barExtent), 0, true, SweepDirection.Clockwise, true));
						} else {
							bulbFigure.StartPoint = barRect.TopLeft;
							bulbFigure.Segments.Add(new LineSegment(barRect.BottomLeft, true));
							bulbFigure.Segments.Add(new ArcSegment(barRect.TopLeft, new Size(barExtent, barExtent), 0, true, SweepDirection.Clockwise, true));
						}
					} else {
						if (isInverted) {
							bulbFigure.StartPoint = barRect.TopRight;
							bulbFigure.Segments.Add(new LineSegment(barRect.TopLeft, true));
							bulbFigure.Segments.Add(new ArcSegment(barRect.TopRight, new Size(barExtent, barExtent), 0, true, SweepDirection.Clockwise, true));
						} else {
							bulbFigure.StartPoint = barRect.BottomLeft;
							bulbFigure.Segments.Add(new LineSegment(barRect.BottomRight, true));
							bulbFigure.Segments.Add(new ArcSegment(barRect.BottomLeft, new Size(barExtent, barExtent), 0, true, SweepDirection.Clockwise, true));
						}
					}
					bulbFigure.IsClosed = true;

					PathGeometry bulbGeometry = new PathGeometry();
					bulbGeometry.Figures.Add(bulbFigure);
					combinedGeometry.Geometry2 = bulbGeometry;

					if (this.HasDropShadow)
						ShadowHelper.DrawShadow(drawingContext, combinedGeometry, 2, 2);

					drawingContext.DrawGeometry(Background, borderPen, combinedGeometry);
					break;
					#endregion

				case PointerBarType.CircleBulbRoundedRectangle:
					#region Rounded circle bulb handlers
					// The corner radius is cut down to the bar's length so that rounded corners
					// never exceed a very short bar.
					double bulbCornerRadius = 3;
					if (this.Orientation == Orientation.Horizontal) {
						if (barRect.Width < bulbCornerRadius)
							bulbCornerRadius = barRect.Width;
					} else {
						if (barRect.Height < bulbCornerRadius)
							bulbCornerRadius = barRect.Height;
					}
					Size cornerSize = new Size(bulbCornerRadius, bulbCornerRadius);

					// This shape is a single path rather than a union. It starts at one origin-end
					// corner and runs along the far end with rounded corners. It returns to the
					// other origin-end corner, and the bulb arc closes it.
					PathFigure roundedBulbFigure = new PathFigure();
					if (this.Orientation == Orientation.Horizontal) {
						if (isInverted) {
							roundedBulbFigure.StartPoint = barRect.BottomRight;
							// For a zero-length bar the far-end corners are skipped, leaving only
							// the edge line and the bulb.
							if (0 != barRect.Width) {
								roundedBulbFigure.Segments.Add(new LineSegment(new Point(barRect.Left + bulbCornerRadius, barRect.Bottom), true));
								roundedBulbFigure.Segments.Add(new ArcSegment(new Point(barRect.Left, barRect.Bottom - bulbCornerRadius), cornerSize, 0, false, SweepDirection.Clockwise, true));
								roundedBulbFigure.Segments.Add(new LineSegment(new Point(barRect.Left, barRect.Top + bulbCornerRadius), true));
								roundedBulbFigure.Segments.Add(new ArcSegment(new Point(barRect.Left + bulbCornerRadius, barRect.Top), cornerSize, 0, false, SweepDirection.Clockwise, true));
							}
							roundedBulbFigure.Segments.Add(new LineSegment(barRect.TopRight, true));
							roundedBulbFigure.Segments.Add(new ArcSegment(barRect.BottomRight, new Size(barExtent, barExtent), 0, true, SweepDirection.Clockwise, true));
						} else {
							roundedBulbFigure.StartPoint = barRect.TopLeft;
							if (0 != barRect.Width) {
								roundedBulbFigure.Segments.Add(new LineSegment(new Point(barRect.Right - bulbCornerRadius, barRect.Top), true));
								roundedBulbFigure.Segments.Add(new ArcSegment(new Point(barRect.Right, barRect.Top + bulbCornerRadius), cornerSize, 0, false, SweepDirection.Clockwise, true));
								roundedBulbFigure.Segments.Add(new LineSegment(new Point(barRect.Right, barRect.Bottom - bulbCornerRadius), true));
								roundedBulbFigure.Segments.Add(new ArcSegment(new Point(barRect.Right - bulbCornerRadius, barRect.Bottom), cornerSize, 0, false, SweepDirection.Clockwise, true));
							}
							roundedBulbFigure.Segments.Add(new LineSegment(barRect.BottomLeft, true));
							roundedBulbFigure.Segments.Add(new ArcSegment(barRect.TopLeft, new Size(barExtent, barExtent), 0, true, SweepDirection.Clockwise, true));
						}
					} else {
						if (isInverted) {
							roundedBulbFigure.StartPoint = barRect.TopRight;
							if (0 != barRect.Height) {
								roundedBulbFigure.Segments.Add(new LineSegment(new Point(barRect.Right, barRect.Bottom - bulbCornerRadius), true));
								roundedBulbFigure.Segments.Add(new ArcSegment(new Point(barRect.Right - bulbCornerRadius, barRect.Bottom), cornerSize, 0, false, SweepDirection.Clockwise, true));
								roundedBulbFigure.Segments.Add(new LineSegment(new Point(barRect.Left + bulbCornerRadius, barRect.Bottom), true));
								roundedBulbFigure.Segments.Add(new ArcSegment(new Point(barRect.Left, barRect.Bottom - bulbCornerRadius), cornerSize, 0, false, SweepDirection.Clockwise, true));
							}
							roundedBulbFigure.Segments.Add(new LineSegment(barRect.TopLeft, true));
							roundedBulbFigure.Segments.Add(new ArcSegment(barRect.TopRight, new Size(barExtent, barExtent), 0, true, SweepDirection.Clockwise, true));
						} else {
							roundedBulbFigure.StartPoint = barRect.BottomLeft;
							if (0 != barRect.Height) {
								roundedBulbFigure.Segments.Add(new LineSegment(new Point(barRect.Left, barRect.Top + bulbCornerRadius), true));
								roundedBulbFigure.Segments.Add(new ArcSegment(new Point(barRect.Left + bulbCornerRadius, barRect.Top), cornerSize, 0, false, SweepDirection.Clockwise, true));
								roundedBulbFigure.Segments.Add(new LineSegment(new Point(barRect.Right - bulbCornerRadius, barRect.Top), true));
								roundedBulbFigure.Segments.Add(new ArcSegment(new Point(barRect.Right, barRect.Top + bulbCornerRadius), cornerSize, 0, false, SweepDirection.Clockwise, true));
							}
							roundedBulbFigure.Segments.Add(new LineSegment(barRect.BottomRight, true));
							roundedBulbFigure.Segments.Add(new ArcSegment(barRect.BottomLeft, new Size(barExtent, barExtent), 0, true, SweepDirection.Clockwise, true));
						}
					}
					roundedBulbFigure.IsClosed = true;

					PathGeometry roundedBulbGeometry = new PathGeometry();
					roundedBulbGeometry.Figures.Add(roundedBulbFigure);

					if (this.HasDropShadow)
						ShadowHelper.DrawShadow(drawingContext, roundedBulbGeometry, 2, 2);

					drawingContext.DrawGeometry(Background, borderPen, roundedBulbGeometry);
					break;
					#endregion

				case PointerBarType.SegmentedRectangle:
				case PointerBarType.SegmentedRoundedRectangle:
					#region Draw Segmented Bar
					// Segmented bars cut the bar into pieces barExtent long with 2 px gaps,
					// starting at the origin end. barRect is reused as each piece, so its original
					// bounds are copied out before its size is changed.
					if (barType == PointerBarType.SegmentedRoundedRectangle)
						cornerRadius = 2;

					if (this.Orientation == Orientation.Horizontal) {
						if (isInverted) {
							double segmentX = barRect.Right - barExtent;
							double segmentLimit = barRect.Left;
							// The limit is read before the width is overwritten, since Left and
							// Right depend on it.
							barRect.Width = barExtent;

							while (true) {
								barRect.X = segmentX;
								// A piece that crosses the bar's start keeps its right edge and
								// loses the overlap from its left side.
								if (barRect.Left < segmentLimit) {
									double overlap = segmentLimit - barRect.Left;
									barRect.X += overlap;
									barRect.Width = Math.Max(barRect.Width - overlap, 0);
								}

								Geometry segmentGeometry = new RectangleGeometry(barRect, cornerRadius, cornerRadius);
								if (this.HasDropShadow)
									ShadowHelper.DrawShadow(drawingContext, segmentGeometry, 2, 2);

								drawingContext.DrawGeometry(Background, borderPen, segmentGeometry);

								if (segmentX <= segmentLimit)
									break;
								segmentX -= barExtent + 2;
							}
						} else {
							// For a bar at Left 0 and 25 px long with barExtent 10, pieces start
							// at 0, 12 and 24, and the third is clipped to 1 px. The loop ends
							// once a start reaches or passes the limit.
							double segmentX = barRect.Left;
							double segmentLimit = barRect.Right;
							barRect.Width = barExtent;

							while (true) {
								barRect.X = segmentX;
								// A clipped width carries over to later pieces, because
								// barRect.Width is not reset inside the loop.
								if (barRect.Right > segmentLimit)
									barRect.Width = Math.Max(barRect.Width - (barRect.Right - segmentLimit), 0);

								Geometry segmentGeometry = new RectangleGeometry(barRect, cornerRadius, cornerRadius);
								if (this.HasDropShadow)
									ShadowHelper.DrawShadow(drawingContext, segmentGeometry, 2, 2);

								drawingContext.DrawGeometry(Background, borderPen, segmentGeometry);

								if (segmentX >= segmentLimit)
									break;
								segmentX += barExtent + 2;
							}
						}
					} else {
						if (isInverted) {
							// An inverted vertical bar is anchored at the top, so pieces step
							// downward and are clipped at the bar's bottom edge.
							double segmentY = barRect.Top;
							double segmentLimit = barRect.Bottom;
							barRect.Height = barExtent;

							while (true) {
								barRect.Y = segmentY;
								if (barRect.Bottom > segmentLimit)
									barRect.Height = Math.Max(barRect.Height - (barRect.Bottom - segmentLimit), 0);

								Geometry segmentGeometry = new RectangleGeometry(barRect, cornerRadius, cornerRadius);
								if (this.HasDropShadow)
									ShadowHelper.DrawShadow(drawingContext, segmentGeometry, 2, 2);

								drawingContext.DrawGeometry(Background, borderPen, segmentGeometry);

								if (segmentY >= segmentLimit)
									break;
								segmentY += barExtent + 2;
							}
						} else {
							// A normal vertical bar grows upward, so the first piece ends at the
							// bar's bottom edge and later pieces step upward.
							double segmentY = barRect.Bottom - barExtent;
							double segmentLimit = barRect.Top;
							barRect.Height = barExtent;

							while (true) {
								barRect.Y = segmentY;
								// A piece that passes above the bar's top keeps its bottom edge
								// and loses the overlap from its top.
								if (barRect.Top < segmentLimit) {
									double overlap = segmentLimit - barRect.Top;
									barRect.Y += overlap;
									barRect.Height = Math.Max(barRect.Height - overlap, 0);
								}

								Geometry segmentGeometry = new RectangleGeometry(barRect, cornerRadius, cornerRadius);
								if (this.HasDropShadow)
									ShadowHelper.DrawShadow(drawingContext, segmentGeometry, 2, 2);

								drawingContext.DrawGeometry(Background, borderPen, segmentGeometry);

								if (segmentY <= segmentLimit)
									break;
								segmentY -= barExtent + 2;
							}
						}
					}
					break;
					#endregion
			}
			#endregion

			#endregion

			// Base rendering runs after the bar, so anything it draws appears on top of the bar.
			base.OnRender(drawingContext);
		}
	}
}
