using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents an <see cref="IPropertyDataAccessor"/> for one property shared by several objects; it reads a common value and writes to every object.
	/// </summary>
	public class MergedPropertyDataAccessor : CachedPropertyDataAccessorBase, ITypeDescriptorContext {

		private IList<IPropertyDataAccessor> accessors;
		private IPropertyDataAccessor parent;

		/// <summary>
		/// Initializes a new instance of the <see cref="MergedPropertyDataAccessor"/> class.
		/// </summary>
		/// <param name="parent">The parent accessor, or <c>null</c>.</param>
		/// <param name="accessors">The accessors of the same property, one per object.</param>
		public MergedPropertyDataAccessor(IPropertyDataAccessor parent, IList<IPropertyDataAccessor> accessors) {
			if (accessors == null)
				throw new ArgumentNullException("accessors");
			if (accessors.Count == 0)
				throw new ArgumentException("At least one accessor is required.", "accessors");

			this.parent = parent;
			this.accessors = accessors;
		}

		/// <summary>
		/// Gets the merged accessors.
		/// </summary>
		/// <value>The merged accessors, one per object.</value>
		public IList<IPropertyDataAccessor> Accessors {
			get { return accessors; }
		}

		private IPropertyDataAccessor First {
			get { return accessors[0]; }
		}

		/// <inheritdoc/>
		protected override void Dispose(bool disposing) {
			if (!this.IsDisposed) {
				foreach (IPropertyDataAccessor accessor in accessors) {
					IDisposable disposable = accessor as IDisposable;
					if ((disposing) && (disposable != null))
						disposable.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets a value indicating whether the value of every object can be reset.
		/// </summary>
		public override bool CanReset {
			get {
				foreach (IPropertyDataAccessor accessor in accessors) {
					if (!accessor.CanReset)
						return false;
				}
				return true;
			}
		}

		/// <inheritdoc/>
		protected override string CategoryInternal {
			get { return this.First.Category; }
		}

		/// <inheritdoc/>
		protected override TypeConverter ConverterInternal {
			get { return this.First.Converter; }
		}

		/// <inheritdoc/>
		protected override string DescriptionInternal {
			get { return this.First.Description; }
		}

		/// <inheritdoc/>
		protected override string DisplayNameInternal {
			get { return this.First.DisplayName; }
		}

		/// <inheritdoc/>
		protected override bool IsLimitedToStandardValuesInternal {
			get { return this.First.IsLimitedToStandardValues; }
		}

		/// <inheritdoc/>
		protected override bool IsMergableInternal {
			get { return true; }
		}

		/// <summary>
		/// Gets a value indicating whether the value of any object is modified.
		/// </summary>
		protected override bool IsModifiedInternal {
			get {
				foreach (IPropertyDataAccessor accessor in accessors) {
					if (accessor.IsModified)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the value of any object is read-only.
		/// </summary>
		protected override bool IsReadOnlyInternal {
			get {
				foreach (IPropertyDataAccessor accessor in accessors) {
					if (accessor.IsReadOnly)
						return true;
				}
				return false;
			}
		}

		/// <inheritdoc/>
		protected override DataTemplate NameTemplateInternal {
			get { return this.First.NameTemplate; }
		}

		/// <inheritdoc/>
		protected override object NameTemplateKeyInternal {
			get { return this.First.NameTemplateKey; }
		}

		/// <inheritdoc/>
		protected override System.Windows.Controls.DataTemplateSelector NameTemplateSelectorInternal {
			get { return this.First.NameTemplateSelector; }
		}

		/// <inheritdoc/>
		public override IPropertyDataAccessor Parent {
			get { return parent; }
		}

		/// <summary>
		/// Reads the values of every object again.
		/// </summary>
		public override void Refresh() {
			foreach (IPropertyDataAccessor accessor in accessors)
				accessor.Refresh();
			base.Refresh();
		}

		/// <summary>
		/// Resets the value of every object.
		/// </summary>
		public override void Reset() {
			foreach (IPropertyDataAccessor accessor in accessors)
				accessor.Reset();
			this.OnCanResetChanged();
			this.OnIsModifiedChanged();
			this.OnValueChanged();
		}

		/// <inheritdoc/>
		protected override bool ShouldNotifyParent {
			get { return (parent != null); }
		}

		/// <inheritdoc/>
		protected override IEnumerable StandardValuesInternal {
			get { return this.First.StandardValues; }
		}

		/// <summary>
		/// Gets the objects that own the property, as an array.
		/// </summary>
		public override object Target {
			get {
				object[] targets = new object[accessors.Count];
				for (int index = 0; index < accessors.Count; index++)
					targets[index] = accessors[index].Target;
				return targets;
			}
		}

		/// <summary>
		/// Gets the value shared by every object, or <c>null</c> when the values differ; sets the value of every object.
		/// </summary>
		protected override object ValueInternal {
			get {
				object value = this.First.Value;
				for (int index = 1; index < accessors.Count; index++) {
					if (!object.Equals(value, accessors[index].Value))
						return null;
				}
				return value;
			}
			set {
				foreach (IPropertyDataAccessor accessor in accessors)
					accessor.Value = value;
			}
		}

		/// <inheritdoc/>
		protected override string ValueNameInternal {
			get { return this.First.ValueName; }
		}

		/// <summary>
		/// Gets the value of each object.
		/// </summary>
		protected override object[] ValuesInternal {
			get {
				object[] values = new object[accessors.Count];
				for (int index = 0; index < accessors.Count; index++)
					values[index] = accessors[index].Value;
				return values;
			}
		}

		/// <inheritdoc/>
		protected override DataTemplate ValueTemplateInternal {
			get { return this.First.ValueTemplate; }
		}

		/// <inheritdoc/>
		protected override object ValueTemplateKeyInternal {
			get { return this.First.ValueTemplateKey; }
		}

		/// <inheritdoc/>
		protected override System.Windows.Controls.DataTemplateSelector ValueTemplateSelectorInternal {
			get { return this.First.ValueTemplateSelector; }
		}

		/// <inheritdoc/>
		protected override Type ValueTypeInternal {
			get { return this.First.ValueType; }
		}

		#region ITypeDescriptorContext

		IContainer ITypeDescriptorContext.Container {
			get {
				ITypeDescriptorContext context = this.First as ITypeDescriptorContext;
				return (context != null ? context.Container : null);
			}
		}

		object ITypeDescriptorContext.Instance {
			get { return this.Target; }
		}

		void ITypeDescriptorContext.OnComponentChanged() {
			ITypeDescriptorContext context = this.First as ITypeDescriptorContext;
			if (context != null)
				context.OnComponentChanged();
		}

		bool ITypeDescriptorContext.OnComponentChanging() {
			ITypeDescriptorContext context = this.First as ITypeDescriptorContext;
			return (context != null ? context.OnComponentChanging() : true);
		}

		PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor {
			get {
				ITypeDescriptorContext context = this.First as ITypeDescriptorContext;
				return (context != null ? context.PropertyDescriptor : null);
			}
		}

		object IServiceProvider.GetService(Type serviceType) {
			ITypeDescriptorContext context = this.First as ITypeDescriptorContext;
			return (context != null ? context.GetService(serviceType) : null);
		}

		#endregion

	}

}
