using QuaneniaSoftware.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
namespace QuaneniaSoftware.Windows.Controls.Views.Primitives
{
    internal static class QuadrangleExtensions
    {
        public static Quadrangle GetNormalized(this Quadrangle quadrangle)
        {
            Rect bounds = quadrangle.Bounds;
            Point point1 = new Point((quadrangle.Point1.X - bounds.Left) / bounds.Width, (quadrangle.Point1.Y - bounds.Top) / bounds.Height);
            Point point2 = new Point((quadrangle.Point2.X - bounds.Left) / bounds.Width, (quadrangle.Point2.Y - bounds.Top) / bounds.Height);
            Point point3 = new Point((quadrangle.Point3.X - bounds.Left) / bounds.Width, (quadrangle.Point3.Y - bounds.Top) / bounds.Height);
            Point point4 = new Point((quadrangle.Point4.X - bounds.Left) / bounds.Width, (quadrangle.Point4.Y - bounds.Top) / bounds.Height);
            return new Quadrangle(point1, point2, point3, point4);
        }
        public static PathGeometry ToGeometry(this Quadrangle quadrangle)
        {
            PathFigure pathFigure = new PathFigure();
            pathFigure.StartPoint = quadrangle.Point1;
            pathFigure.IsClosed = true;
            pathFigure.IsFilled = true;
            pathFigure.Segments.Add(new LineSegment
            {
                Point = quadrangle.Point2
            });
            pathFigure.Segments.Add(new LineSegment
            {
                Point = quadrangle.Point3
            });
            pathFigure.Segments.Add(new LineSegment
            {
                Point = quadrangle.Point4
            });
            return new PathGeometry
            {
                Figures = 
                {
                    pathFigure
                }
            };
        }
        public static Quadrangle Transform(this Quadrangle quadrangle, GeneralTransform transform)
        {
            return new Quadrangle(transform.Transform(quadrangle.Point1), transform.Transform(quadrangle.Point2), transform.Transform(quadrangle.Point3), transform.Transform(quadrangle.Point4));
        }
    }
    /// <summary>
    /// Defines a 5-sided polygon geometry.
    /// </summary>
    internal struct Pentagon
    {
        private Point point1;
        private Point point2;
        private Point point3;
        private Point point4;
        private Point point5;
        /// <summary>
        /// Initializes a new instance of the <see cref="Pentagon"/> struct.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <param name="point3">The third point.</param>
        /// <param name="point4">The fourth point.</param>
        /// <param name="point5">The fifth point.</param>
        public Pentagon(Point point1, Point point2, Point point3, Point point4, Point point5)
        {
            this.point1 = point1;
            this.point2 = point2;
            this.point3 = point3;
            this.point4 = point4;
            this.point5 = point5;
        }
        /// <summary>
        /// Returns the bounds of the geometry.
        /// </summary>
        /// <value>A <see cref="Rect"/>.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public Rect Bounds
        {
            get
            {
                double right = MathHelper.Max(new double[] { point1.X, point2.X, point3.X, point4.X, point5.X });
                double left = MathHelper.Min(new double[] { point1.X, point2.X, point3.X, point4.X, point5.X });
                double bottom = MathHelper.Max(new double[] { point1.Y, point2.Y, point3.Y, point4.Y, point5.Y });
                double top = MathHelper.Min(new double[] { point1.Y, point2.Y, point3.Y, point4.Y, point5.Y });
                return new Rect(left, top, right - left, bottom - top);
            }
        }
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="parameter">The object to compare with the current object.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public bool Equals(Pentagon parameter)
        {
            return this == parameter;
        }
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="parameter">The object to compare with the current object.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        public override bool Equals(object parameter)
        {
            if (parameter is Pentagon)
            {
                return this == (Pentagon)parameter;
            }
            return false;
        }
        /// <summary>
        /// Returns a hash code for the current instance.
        /// </summary>
        /// <returns>A hash code for the current instance.</returns>
        public override int GetHashCode()
        {
            return Point1.GetHashCode() ^
                Point2.GetHashCode() ^
                Point3.GetHashCode() ^
                Point4.GetHashCode() ^
                Point5.GetHashCode();
        }
        /// <summary>
        /// Determines whether two specified points have the same value.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <returns><c>true</c> if point1 and point2 have the same value; otherwise, <c>false</c>.</returns>
        public static bool operator ==(Pentagon point1, Pentagon point2)
        {
            return
                point1.Point1 == point2.Point1 &&
                point1.Point2 == point2.Point2 &&
                point1.Point3 == point2.Point3 &&
                point1.Point4 == point2.Point4 &&
                point1.Point5 == point2.Point5;
        }
        /// <summary>
        /// Determines whether two specified points are of different values.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <returns>true if point1 or point2 have differing values; otherwise, <c>false</c>.</returns>
        public static bool operator !=(Pentagon point1, Pentagon point2)
        {
            return !(point1 == point2);
        }
        /// <summary>
        /// Gets or sets the first point.
        /// </summary>
        /// <value>The first point.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public Point Point1
        {
            get
            {
                return this.point1;
            }
            set
            {
                this.point1 = value;
            }
        }
        /// <summary>
        /// Gets or sets the second point.
        /// </summary>
        /// <value>The second point.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public Point Point2
        {
            get
            {
                return this.point2;
            }
            set
            {
                this.point2 = value;
            }
        }
        /// <summary>
        /// Gets or sets the third point.
        /// </summary>
        /// <value>The third point.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public Point Point3
        {
            get
            {
                return this.point3;
            }
            set
            {
                this.point3 = value;
            }
        }
        /// <summary>
        /// Gets or sets the fourth point.
        /// </summary>
        /// <value>The fourth point.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public Point Point4
        {
            get
            {
                return this.point4;
            }
            set
            {
                this.point4 = value;
            }
        }
        /// <summary>
        /// Gets or sets the fifth point.
        /// </summary>
        /// <value>The fifth point.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public Point Point5
        {
            get
            {
                return this.point5;
            }
            set
            {
                this.point5 = value;
            }
        }
        /// <summary>
        /// Returns a string representing the parameter.
        /// </summary>
        /// <returns>A string containing the parameter information.</returns>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}, {4}", new object[] { this.point1, this.point2, this.point3, this.point4, this.point5 });
        }
    }
    /// <summary>
    /// Defines a 4-sided polygon geometry.
    /// </summary>
    internal struct Quadrangle
    {
        private Point point1;
        private Point point2;
        private Point point3;
        private Point point4;
        /// <summary>
        /// Initializes a new instance of the <see cref="Quadrangle"/> struct.
        /// </summary>
        /// <param name="size">The bounding <see cref="Size"/>.</param>
        public Quadrangle(Size size)
            : this(new Point(0, 0), new Point(size.Width, size.Height))
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Quadrangle"/> struct.
        /// </summary>
        /// <param name="topLeftPoint">The top-left point.</param>
        /// <param name="bottomRightPoint">The bottom-right point.</param>
        public Quadrangle(Point topLeftPoint, Point bottomRightPoint)
        {
            this.point1 = topLeftPoint;
            this.point2 = new Point(bottomRightPoint.X, topLeftPoint.Y);
            this.point3 = bottomRightPoint;
            this.point4 = new Point(topLeftPoint.X, bottomRightPoint.Y);
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Quadrangle"/> struct.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <param name="point3">The third point.</param>
        /// <param name="point4">The fourth point.</param>
        public Quadrangle(Point point1, Point point2, Point point3, Point point4)
        {
            this.point1 = point1;
            this.point2 = point2;
            this.point3 = point3;
            this.point4 = point4;
        }
        /// <summary>
        /// Returns the bounds of the geometry.
        /// </summary>
        /// <value>A <see cref="Rect"/>.</value>
        public Rect Bounds
        {
            get
            {
                double right = MathHelper.Max(new double[] { point1.X, point2.X, point3.X, point4.X });
                double left = MathHelper.Min(new double[] { point1.X, point2.X, point3.X, point4.X });
                double bottom = MathHelper.Max(new double[] { point1.Y, point2.Y, point3.Y, point4.Y });
                double top = MathHelper.Min(new double[] { point1.Y, point2.Y, point3.Y, point4.Y });
                return new Rect(left, top, right - left, bottom - top);
            }
        }
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="parameter">The object to compare with the current object.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public bool Equals(Quadrangle parameter)
        {
            return this == parameter;
        }
        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <param name="parameter">The object to compare with the current object.</param>
        /// <returns><c>true</c> if the specified object is equal to the current object; otherwise, <c>false</c>.</returns>
        public override bool Equals(object parameter)
        {
            if (parameter is Quadrangle)
            {
                return this == (Quadrangle)parameter;
            }
            return false;
        }
        /// <summary>
        /// Returns a hash code for the current instance.
        /// </summary>
        /// <returns>A hash code for the current instance.</returns>
        public override int GetHashCode()
        {
            return Point1.GetHashCode() ^
                Point2.GetHashCode() ^
                Point3.GetHashCode() ^
                Point4.GetHashCode();
        }
        /// <summary>
        /// Determines whether two specified points have the same value.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <returns><c>true</c> if point1 and point2 have the same value; otherwise, <c>false</c>.</returns>
        public static bool operator ==(Quadrangle point1, Quadrangle point2)
        {
            return
                point1.Point1 == point2.Point1 &&
                point1.Point2 == point2.Point2 &&
                point1.Point3 == point2.Point3 &&
                point1.Point4 == point2.Point4;
        }
        /// <summary>
        /// Determines whether two specified points are of different values.
        /// </summary>
        /// <param name="point1">The first point.</param>
        /// <param name="point2">The second point.</param>
        /// <returns>true if point1 or point2 have differing values; otherwise, <c>false</c>.</returns>
        public static bool operator !=(Quadrangle point1, Quadrangle point2)
        {
            return !(point1 == point2);
        }
        /// <summary>
        /// Gets or sets the first point.
        /// </summary>
        /// <value>The first point.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public Point Point1
        {
            get
            {
                return this.point1;
            }
            set
            {
                this.point1 = value;
            }
        }
        /// <summary>
        /// Gets or sets the second point.
        /// </summary>
        /// <value>The second point.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public Point Point2
        {
            get
            {
                return this.point2;
            }
            set
            {
                this.point2 = value;
            }
        }
        /// <summary>
        /// Gets or sets the third point.
        /// </summary>
        /// <value>The third point.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public Point Point3
        {
            get
            {
                return this.point3;
            }
            set
            {
                this.point3 = value;
            }
        }
        /// <summary>
        /// Gets or sets the fourth point.
        /// </summary>
        /// <value>The fourth point.</value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Implementation may be needed in the future")]
        public Point Point4
        {
            get
            {
                return this.point4;
            }
            set
            {
                this.point4 = value;
            }
        }
        /// <summary>
        /// Returns a string representing the parameter.
        /// </summary>
        /// <returns>A string containing the parameter information.</returns>
        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0}, {1}, {2}, {3}", new object[] { this.point1, this.point2, this.point3, this.point4 });
        }
    }
}
