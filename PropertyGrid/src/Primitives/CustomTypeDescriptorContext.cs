using System;
using System.ComponentModel;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
	internal sealed class CustomTypeDescriptorContext : ITypeDescriptorContext
	{
		/// <summary>
		/// Gets the container representing this System.ComponentModel.TypeDescriptor request.
		/// </summary>
		/// <value>An <see cref="IContainer"/> that represents this System.ComponentModel.TypeDescriptor request.</value>
		public IContainer Container { get; set; }

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <exception cref="T:System.NotSupportedException">Always thrown.</exception>
		void ITypeDescriptorContext.OnComponentChanged()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <exception cref="T:System.NotSupportedException">Always thrown.</exception>
		bool ITypeDescriptorContext.OnComponentChanging()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Gets the PropertyDescriptor that is associated with this type converter.
		/// </summary>
		/// <value>A <see cref="PropertyDescriptor"/> that is associated with this type converter.</value>
		public PropertyDescriptor PropertyDescriptor { get; set; }

		/// <summary>
		/// Gets an object representing an individual property to be edited.
		/// </summary>
		/// <value>An <see cref="Object"/> representing an individual property to be edited.</value>
		public object Instance { get; set; }

		object IServiceProvider.GetService(Type serviceType)
		{
			return null;
		}
	}
}
