using System;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides a <see cref="IDataFilter"/> that filters using a string property.
	/// <para>Inherited from <see cref="StringFilterBase"/>.</para>
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class PropertyStringFilter : StringFilterBase {

		/// <summary>
		/// Identifies the <see cref="Source"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(PropertyStringFilterSource), typeof(PropertyStringFilter),	new FrameworkPropertyMetadata(PropertyStringFilterSource.ValueName, SourceProperty_Changed));

		private static void SourceProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			PropertyStringFilter propertyStringFilter = (PropertyStringFilter)d;
			propertyStringFilter.OnFilterChanged();
		}

		/// <summary>
		/// Determines whether a data accessor value passes through the filter.
		/// </summary>
		/// <param name="dataAccessor">The <see cref="IDataAccessor"/> for which to filter.</param>
		/// <returns><see langword="true"/> if the accessor value is filtered out (not shown); otherwise, <see langword="false"/>.</returns>
		///	<overloads>
		/// This method filters that accessor value associated with the specified <see cref="IDataAccessor"/>.<br/>
		/// Pass an <see cref="Object"/> into the <paramref name="value"/> parameter to filter an arbitrary object.
		/// </overloads>
		public override Boolean Filter(IDataAccessor dataAccessor) {
			if (!this.IsEnabled) return false;

			IPropertyDataAccessor accessor = dataAccessor as IPropertyDataAccessor;
			if (accessor != null) {
				String value = null;
				switch (this.Source) {
					case PropertyStringFilterSource.Category:
						value = accessor.Category;
						break;
					case PropertyStringFilterSource.DisplayName:
						value = accessor.DisplayName;
						break;
					case PropertyStringFilterSource.Description:
						value = accessor.Description;
						break;
					case PropertyStringFilterSource.ValueName:
						value = accessor.ValueName;
						break;
					case PropertyStringFilterSource.ValueType:
						value = (accessor.ValueType != null ? accessor.ValueType.Name : null);
						break;
				}

				if (value == null) return false;
				return this.Filter(value);
			}

			return false;
		}

		/// <summary>
		/// Gets or sets the source with which to filter.
		/// </summary>
		/// <value>One of the <see cref="PropertyStringFilterSource"/> values.</value>
		public PropertyStringFilterSource Source {
			get { return (PropertyStringFilterSource)this.GetValue(SourceProperty); }
			set { this.SetValue(SourceProperty, value); }
		}
	}
}
