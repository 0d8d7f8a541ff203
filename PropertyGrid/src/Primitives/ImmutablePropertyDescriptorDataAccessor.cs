using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
	/// <summary>
	/// Represents an <see cref="IDataAccessor"/> that simplifies access to a <see cref="PropertyDescriptor"/> element.
	/// </summary>
	public class ImmutablePropertyDescriptorDataAccessor : PropertyDescriptorDataAccessorBase
	{
	    private IPropertyDataAccessor parent;
	    private PropertyDescriptor propertyDescriptor;

		/// <summary>
		/// Initializes a new instance of the <see cref="ImmutablePropertyDescriptorDataAccessor"/> class.
		/// </summary>
        public ImmutablePropertyDescriptorDataAccessor(IPropertyDataAccessor parent, PropertyDescriptor propertyDescriptor)
		    : base()
        {
            if (parent == null)
                throw new ArgumentNullException("parent");

            if (propertyDescriptor == null)
                throw new ArgumentNullException("propertyDescriptor");

            this.parent = parent;
            this.propertyDescriptor = propertyDescriptor;

            var notifier = parent as INotifyPropertyChanged;
            if (notifier != null)
                notifier.PropertyChanged += this.OnParentPropertyChanged;
		}

        private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if ("Value" == e.PropertyName)
            {
                OnIsModifiedChanged();
                OnValueChanged();
            }
        }

        /// <summary>
        /// Releases resources being used by this object.
        /// </summary>
        /// <param name="disposing">True if called from an explicit user call to Dispose or false if called from a deterministic finalizer.</param>
        protected override void Dispose(bool disposing)
        {
            if (!IsDisposed)
            {
                if (parent is INotifyPropertyChanged)
                {
                    ((INotifyPropertyChanged)parent).PropertyChanged -= OnParentPropertyChanged;
                }
            }

            base.Dispose(disposing);
        }

		/// <summary>
		/// Gets the <see cref="PropertyDescriptor"/> for the element.
		/// </summary>
		/// <value>A <see cref="PropertyDescriptor"/> for the element.</value>
		public override PropertyDescriptor PropertyDescriptor
		{
            get { return propertyDescriptor; }
		}

		/// <summary>
        /// Gets the parent <see cref="IPropertyDataAccessor"/>.
		/// </summary>
        /// <value>The parent <see cref="IPropertyDataAccessor"/>.</value>
		public override IPropertyDataAccessor Parent
		{
            get { return parent; }
		}

		/// <summary>
		/// Gets the target object containing the element.
		/// </summary>
		/// <value>An <see cref="Object"/> that contains the element.</value>
		public override object Target
		{
			get { return Parent.Value; }
		}

		/// <summary>
        /// Gets or sets the value of the property.
		/// </summary>
		protected override object ValueInternal
		{
			get { return PropertyDescriptor.GetValue(Target); }
			set
			{
				object result = value;
				if (result != null)
				{
					var converter = Converter;
					if ((converter != null) && (converter.CanConvertFrom(this, result.GetType())))
					{
						result = converter.ConvertFrom(this, null, result);
					}
				}

				var typeConverter = Parent.Converter;
                if ((typeConverter != null))
				{
					var context = Parent as ITypeDescriptorContext;
					var properties = typeConverter.GetProperties(context, Target);

					var values = new Hashtable(properties.Count);
					for (int i = 0; i < properties.Count; i++)
					{
                    if (ValueName == null || !ValueName.Equals(properties[i].Name))
							values[properties[i].Name] = properties[i].GetValue(Target);
						else
							values[properties[i].Name] = result;
					}

					result = typeConverter.CreateInstance(context, values);
                Parent.Value = result;
				}
			}
		}

	}
}
