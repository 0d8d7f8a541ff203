using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.BarCode {
	/// <summary>
	/// Provides the base class for a two-dimensional bar code symbology that encodes its value as a grid of
	/// square cells.
	/// </summary>
	public abstract class Grid2DBarCodeSymbology : BarCodeSymbology {

		/// <summary>
		/// Identifies the <see cref="CellSize"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty CellSizeProperty = DependencyProperty.Register("CellSize", typeof(Double), typeof(Grid2DBarCodeSymbology), new PropertyMetadata(4.0), new ValidateValueCallback(Grid2DBarCodeSymbology.IsValidCellSize));

		/// <summary>
		/// Identifies the <see cref="GridData"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty GridDataProperty = DependencyProperty.Register("GridData", typeof(Boolean[,]), typeof(Grid2DBarCodeSymbology), new PropertyMetadata(null));

		/// <summary>
		/// Identifies the <see cref="QuietZoneThickness"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty QuietZoneThicknessProperty = DependencyProperty.Register("QuietZoneThickness", typeof(Thickness), typeof(Grid2DBarCodeSymbology), new PropertyMetadata(new Thickness(0)));

		/// <summary>
		/// Initializes a new instance of the <see cref="Grid2DBarCodeSymbology"/> class.
		/// </summary>
		protected Grid2DBarCodeSymbology() {
		}

		/// <summary>
		/// Gets or sets the width and height of one cell, in device-independent pixels.
		/// </summary>
		/// <value>The cell size, a positive number.</value>
		public Double CellSize {
			get { return (Double)this.GetValue(Grid2DBarCodeSymbology.CellSizeProperty); }
			set { this.SetValue(Grid2DBarCodeSymbology.CellSizeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the encoded cells, indexed by row and column; <c>true</c> is a dark cell.
		/// </summary>
		/// <value>The encoded cells, or <see langword="null"/> when nothing is encoded.</value>
		[SuppressMessage("Microsoft.Performance", "CA1814:PreferJaggedArraysOverMultidimensional", MessageId = "Return")]
		public Boolean[,] GridData {
			get { return (Boolean[,])this.GetValue(Grid2DBarCodeSymbology.GridDataProperty); }
			protected set { this.SetValue(Grid2DBarCodeSymbology.GridDataProperty, value); }
		}

		private static Boolean IsValidCellSize(Object value) {
			Double cellSize = (Double)value;
			return (cellSize > 0) && !Double.IsInfinity(cellSize);
		}

		/// <summary>
		/// Gets or sets the light margin around the cells.
		/// </summary>
		/// <value>The quiet zone thickness.</value>
		public Thickness QuietZoneThickness {
			get { return (Thickness)this.GetValue(Grid2DBarCodeSymbology.QuietZoneThicknessProperty); }
			set { this.SetValue(Grid2DBarCodeSymbology.QuietZoneThicknessProperty, value); }
		}
	}
}
