#define CODE_ANALYSIS
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using QuaneniaSoftware.Windows.Data;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Represents a column within a <see cref="TreeListView"/>.
	/// </summary>
	[ContentProperty("Header")]
	[StyleTypedProperty(Property = "CellContainerStyle", StyleTargetType = typeof(TreeListViewCell))]
	[StyleTypedProperty(Property = "HeaderContainerStyle", StyleTargetType = typeof(TreeListViewColumnHeader))]
	[DesignTimeVisible(false)]
	public class TreeListViewColumn : DependencyObject, INotifyPropertyChanged {
		
		private double					arrangeWidth;
		private BindingBase				displayMemberBinding;
		private int						index;
		private bool					isArrangeWidthSet;
		private bool					isMeasureAvailableWidthSet;
		private double					measureAvailableWidth;
		public static readonly DependencyProperty CellContainerStyleProperty;
		public static readonly DependencyProperty CellContentTypeProperty;
		public static readonly DependencyProperty CellTemplateProperty;
		public static readonly DependencyProperty CellTemplateSelectorProperty;
		public static readonly DependencyProperty HeaderContainerStyleProperty;
		public static readonly DependencyProperty HeaderProperty;
		public static readonly DependencyProperty HeaderTemplateProperty;
		public static readonly DependencyProperty HeaderTemplateSelectorProperty;
		public static readonly DependencyProperty IsResizableProperty;
		public static readonly DependencyProperty MaxWidthProperty;
		public static readonly DependencyProperty MinWidthProperty;
		public static readonly DependencyProperty WidthProperty;

		/// <summary>
		/// An implementation of a notify property changed event.
		/// </summary>
		[Description("Occurs when a property value changes")]
		public event PropertyChangedEventHandler PropertyChanged;

		private double arrangeMinWidth;
		private double arrangeOffset;

		/// <summary>
		/// Gets or sets the minimum width to consider when arranging the column.
		/// </summary>
		/// <value>The minimum width to consider when arranging the column.</value>
		internal double ArrangeMinWidth {
			get { return arrangeMinWidth; }
			set { arrangeMinWidth = value; }
		}

		/// <summary>
		/// Gets or sets the left position offset in which the column is arranged.
		/// </summary>
		/// <value>The left position offset in which the column is arranged.</value>
		internal double ArrangeOffset {
			get { return arrangeOffset; }
			set { arrangeOffset = value; }
		}

		/// <summary>
		/// Gets or sets the width used during the arrange pass.
		/// </summary>
		/// <value>The width used during the arrange pass.</value>
		internal double ArrangeWidth {
			get { return arrangeWidth; }
			set {
				if (arrangeWidth != value) {
					arrangeWidth = value;
					this.OnPropertyChanged(new PropertyChangedEventArgs("ArrangeWidth"));
				}
			}
		}

		/// <summary>
		/// Gets or sets if the arrange width was used during the arrange pass.
		/// </summary>
		/// <value>If <see langword="true"/>, the arrange width was used during the arrange pass; otherwise, <see langword="false"/>.</value>
		internal bool IsArrangeWidthSet {
			get { return isArrangeWidthSet; }
			set { isArrangeWidthSet = value; }
		}

		/// <summary>
		/// Gets or sets if the measure available width was used during the measure pass.
		/// </summary>
		/// <value>If <see langword="true"/>, the measure available width was used during the measure pass; otherwise, <see langword="false"/>.</value>
		internal bool IsMeasureAvailableWidthSet {
			get { return isMeasureAvailableWidthSet; }
			set { isMeasureAvailableWidthSet = value; }
		}

		/// <summary>
		/// Gets if the column has its <see cref="Width"/> effectively set to Auto.
		/// </summary>
		/// <value>
		/// If <see langword="true"/>, the column has its <see cref="Width"/> effectively set to Auto; otherwise, <see langword="false"/>.
		/// </value>
		/// <remarks>
		/// If any Auto-sized columns are unbound, the TreeListView gives the * columns infinity available width.  Therefore,
		/// check for this (i.e. when another column is bound to something).
		/// </remarks>
		private bool IsWidthEffectivelyAuto {
			get {
				if (this.Width.IsAuto) return true;
				if ((this.Width.IsStar) && (this.IsMeasureAvailableWidthSet) && (Double.IsInfinity(this.MeasureAvailableWidth))) return true;
				return false;
			}
		}

		/// <summary>
		/// Gets or sets the available width during the measure pass.
		/// </summary>
		/// <value>The available width during the measure pass.</value>
		/// <remarks>
		/// If any Auto-sized columns are unbound, the TreeListView gives the * columns infinity available width.  Therefore,
		/// I check for this (i.e. when another column is bound to something).
		/// </remarks>
		internal double MeasureAvailableWidth {
			get { return measureAvailableWidth; }
			set { measureAvailableWidth = value; }
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="propertyName">The name of the property.</param>
		private void OnPropertyChanged(string propertyName) {
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Resets the column to an initialized state.
		/// </summary>
		internal void Reset() {
			index = -1;
			this.ArrangeMinWidth = 0;
			this.ArrangeOffset = 0;
			this.ArrangeWidth = 0;
			this.MeasureAvailableWidth = 0;
		}

		/// <summary>
		/// Returns whether a change of the specified property changes the header of the column.
		/// </summary>
		/// <param name="propertyName">The name of the property.</param>
		/// <returns><c>true</c> if the property is one of the header properties; otherwise, <c>false</c>.</returns>
		internal static bool IsHeaderProperty(string propertyName) {
			return (propertyName == "Header") || (propertyName == "HeaderContainerStyle") || (propertyName == "HeaderTemplate") || (propertyName == "HeaderTemplateSelector");
		}

		/// <summary>
		/// Returns whether a change of the specified property requires the columns to be measured again.
		/// </summary>
		/// <param name="propertyName">The name of the property.</param>
		/// <returns><c>true</c> if the property is one of the width properties; otherwise, <c>false</c>.</returns>
		internal bool IsWidthUpdateProperty(string propertyName) {
			return (propertyName == "Width") || (propertyName == "MinWidth") || (propertyName == "MaxWidth");
		}

		/// <summary>
		/// Initializes static members of the <see cref="TreeListViewColumn"/> class.
		/// </summary>
		static TreeListViewColumn() {

			// Register the dependency properties
			CellContainerStyleProperty = DependencyProperty.Register(@"CellContainerStyle", typeof(Style), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(null));
			CellContentTypeProperty = DependencyProperty.Register(@"CellContentType", typeof(CellContentType), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(CellContentType.Auto));
			CellTemplateProperty = DependencyProperty.Register(@"CellTemplate", typeof(DataTemplate), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(null));
			CellTemplateSelectorProperty = DependencyProperty.Register(@"CellTemplateSelector", typeof(DataTemplateSelector), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(null));
			HeaderContainerStyleProperty = DependencyProperty.Register(@"HeaderContainerStyle", typeof(Style), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(null));
			HeaderProperty = DependencyProperty.Register(@"Header", typeof(object), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(null));
			HeaderTemplateProperty = DependencyProperty.Register(@"HeaderTemplate", typeof(DataTemplate), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(null));
			HeaderTemplateSelectorProperty = DependencyProperty.Register(@"HeaderTemplateSelector", typeof(DataTemplateSelector), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(null));
			IsResizableProperty = DependencyProperty.Register(@"IsResizable", typeof(bool), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(true));
			MaxWidthProperty = DependencyProperty.Register(@"MaxWidth", typeof(double), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(Double.PositiveInfinity), delegate(object o) { double d = (double)o; return d >= 0 || Double.IsPositiveInfinity(d); });
			MinWidthProperty = DependencyProperty.Register(@"MinWidth", typeof(double), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(0d), QuaneniaSoftware.Windows.Data.ValidationHelper.ValidateDoubleIsPositive);
			WidthProperty = DependencyProperty.Register(@"Width", typeof(GridLength), typeof(TreeListViewColumn), new FrameworkPropertyMetadata(new GridLength(1, GridUnitType.Star)), delegate(object o) { return ((GridLength)o).Value >= 0; });
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TreeListViewColumn"/> class.
		/// </summary>
		[SuppressMessage(@"Microsoft.Usage", @"CA2214:DoNotCallOverridableMethodsInConstructors")]		// Ignore for now since we need to initialize values that can change via binding.
		public TreeListViewColumn() {
			this.Reset();
		}

		/// <summary>
		/// Gets or sets the style for the data cells of the column.
		/// </summary>
		/// <value>The style for the data cells of the column.</value>
		/// <remarks>
		/// Use the <see cref="CellContainerStyle"/> to apply a style to the cell containers created for this column.
		/// This allows you to modify a property such as cell alignment.
		/// </remarks>
		/// <seealso cref="CellContainerStyleProperty"/>
		public Style CellContainerStyle {
			get { return (Style)this.GetValue(CellContainerStyleProperty); }
			set { this.SetValue(CellContainerStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the type of the cell content which is used for determining auto-generated cell content.
		/// </summary>
		/// <value>The type of the cell content which is used for determining auto-generated cell content.</value>
		/// <remarks>
		/// <alert class="note"><b>Note:</b>  The <see cref="CellTemplate"/> and <see cref="CellTemplateSelector"/> take
		/// precedence over <see cref="CellContentType"/> since they are explicitly defined.</alert>
		/// </remarks>
		/// <seealso cref="CellContentTypeProperty"/>
		public CellContentType CellContentType {
			get { return (CellContentType)this.GetValue(CellContentTypeProperty); }
			set { this.SetValue(CellContentTypeProperty, value); }
		}

		/// <summary>
		/// Gets or sets the cell content data template.
		/// </summary>
		/// <value>The cell content data template.</value>
		/// <seealso cref="CellTemplateProperty"/>
		public DataTemplate CellTemplate {
			get { return (DataTemplate)this.GetValue(CellTemplateProperty); }
			set { this.SetValue(CellTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the selector which chooses a cell content data template based on arbitrary logic and/or its respective data object.
		/// </summary>
		/// <value>The selector which chooses a cell content data template based on arbitrary logic and/or its respective data object.</value>
		/// <seealso cref="CellTemplateSelectorProperty"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataTemplateSelector CellTemplateSelector {
			get { return (DataTemplateSelector)this.GetValue(CellTemplateSelectorProperty); }
			set { this.SetValue(CellTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or sets the display member binding which is used when automatically generating cell content.
		/// </summary>
		/// <value>The display member binding which is used when automatically generating cell content.</value>
		/// <remarks>
		/// <alert class="note"><b>Note:</b>  If <see cref="CellContentType"/> is <see cref="CellContentType.Auto"/> and this
		/// property is non-<see langword="null"/>, <see cref="TextBlock"/> cells will be created; otherwise, <see cref="TextBox"/> cells
		/// will be created.</alert>
		/// </remarks>
		public BindingBase DisplayMemberBinding {
			get { return displayMemberBinding; }
			set {
				if (displayMemberBinding != value) {
					displayMemberBinding = value;
					this.OnPropertyChanged(new PropertyChangedEventArgs("DisplayMemberBinding"));
				}
			}
		}

		/// <summary>
		/// Gets or sets the style for the header containers of the column.
		/// </summary>
		/// <value>The style for the header containers of the column.</value>
		/// <remarks>
		/// Use the <see cref="HeaderContainerStyle"/> to apply a style to the header containers created for this column.
		/// </remarks>
		/// <seealso cref="HeaderContainerStyleProperty"/>
		public Style HeaderContainerStyle {
			get { return (Style)this.GetValue(HeaderContainerStyleProperty); }
			set { this.SetValue(HeaderContainerStyleProperty, value); }
		}

		/// <summary>
		/// Gets or sets the content for the column header.
		/// </summary>
		/// <value>The content for the column header.</value>
		/// <seealso cref="HeaderProperty"/>
		public object Header {
			get { return this.GetValue(HeaderProperty); }
			set { this.SetValue(HeaderProperty, value); }
		}

		/// <summary>
		/// Gets or sets the header content data template.
		/// </summary>
		/// <value>The header content data template.</value>
		/// <seealso cref="HeaderTemplateProperty"/>
		public DataTemplate HeaderTemplate {
			get { return (DataTemplate)this.GetValue(HeaderTemplateProperty); }
			set { this.SetValue(HeaderTemplateProperty, value); }
		}

		/// <summary>
		/// Gets or sets the selector which chooses a header content data template based on arbitrary logic and/or its respective data object.
		/// </summary>
		/// <value>The selector which chooses a data content data template based on arbitrary logic and/or its respective data object.</value>
		/// <seealso cref="HeaderTemplateSelectorProperty"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DataTemplateSelector HeaderTemplateSelector {
			get { return (DataTemplateSelector)this.GetValue(HeaderTemplateSelectorProperty); }
			set { this.SetValue(HeaderTemplateSelectorProperty, value); }
		}

		/// <summary>
		/// Gets or set the index of the column.
		/// </summary>
		/// <value>The index of the column.</value>
		public int Index {
			get { return index; }
			internal set {
				if (index != value) {
					index = value;
					this.OnPropertyChanged(new PropertyChangedEventArgs("Index"));
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the column is resizable.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the column is resizable; otherwise, <see langword="false"/>.
		/// The default value is <see langword="true"/>.
		/// </value>
		/// <seealso cref="IsResizableProperty"/>
		public bool IsResizable {
			get { return (bool)this.GetValue(IsResizableProperty); }
			set { this.SetValue(IsResizableProperty, value); }
		}

		/// <summary>
		/// Gets or sets the maximum width of the column.
		/// </summary>
		/// <value>
		/// The maximum width of the column.  The default value is <see cref="Double.PositiveInfinity"/>.
		/// Values must be positive values or <see cref="Double.PositiveInfinity"/>.
		/// </value>
		/// <seealso cref="MaxWidthProperty"/>
		[TypeConverter(typeof(LengthConverter))]
		public double MaxWidth {
			get { return (double)this.GetValue(MaxWidthProperty); }
			set { this.SetValue(MaxWidthProperty, value); }
		}

		/// <summary>
		/// Gets or sets the minimum width of the column.
		/// </summary>
		/// <value>
		/// The minimum width of the column.  The default value is 0.
		/// Values must be positive values.
		/// </value>
		/// <seealso cref="MinWidthProperty"/>
		[TypeConverter(typeof(LengthConverter))]
		public double MinWidth {
			get { return (double)this.GetValue(MinWidthProperty); }
			set { this.SetValue(MinWidthProperty, value); }
		}

		/// <summary>
		/// Raises the <see cref="DependencyObject.PropertyChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> containing event data.</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
			base.OnPropertyChanged(e);
			this.OnPropertyChanged(e.Property.Name);
		}

		/// <summary>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="e">A <see cref="PropertyChangedEventArgs"/> containing event data.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null) handler(this, e);
		}

		/// <summary>
		/// Gets or sets the width of the column.
		/// </summary>
		/// <value>
		/// The width of the column.  The default is a <see cref="GridLength"/> composed with a value of 1 and a <see cref="GridUnitType"/> of <see cref="GridUnitType.Star"/>.
		/// </value>
		/// <seealso cref="WidthProperty"/>
		public GridLength Width {
			get { return (GridLength)this.GetValue(WidthProperty); }
			set { this.SetValue(WidthProperty, value); }
		}

	}
}
