using System;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Provides a <see cref="IDataFilter"/> that filters using a boolean property.
	/// <para>Inherited from <see cref="BooleanFilterBase"/>.</para>
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class PropertyBooleanFilter : BooleanFilterBase {

		/// <summary>
		/// Identifies the <see cref="Source"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(PropertyBooleanFilterSource), typeof(PropertyBooleanFilter),	new FrameworkPropertyMetadata(PropertyBooleanFilterSource.IsReadOnly, SourceProperty_Changed));

		private static void SourceProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			PropertyBooleanFilter propertyBooleanFilter = (PropertyBooleanFilter)d;
			propertyBooleanFilter.OnFilterChanged();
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
				Boolean value = true;
				switch (this.Source) {
					case PropertyBooleanFilterSource.CanReset:
						value = accessor.CanReset;
						break;

					case PropertyBooleanFilterSource.IsLimitedToStandardValues:
						value = accessor.IsLimitedToStandardValues;
						break;

					case PropertyBooleanFilterSource.IsMergable:
						value = accessor.IsMergable;
						break;

					case PropertyBooleanFilterSource.IsModified:
						value = accessor.IsModified;
						break;

					case PropertyBooleanFilterSource.IsReadOnly:
						value = accessor.IsReadOnly;
						break;
				}

				return this.Filter(value);
			}

			return false;
		}

		/// <summary>
		/// Gets or sets the source with which to filter.
		/// </summary>
		/// <value>One of the <see cref="PropertyBooleanFilterSource"/> values.</value>
		public PropertyBooleanFilterSource Source {
			get { return (PropertyBooleanFilterSource)this.GetValue(SourceProperty); }
			set { this.SetValue(SourceProperty, value); }
		}
	}
}
