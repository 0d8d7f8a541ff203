using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Represents a type converter that expands a collection into one property per item; each item can be removed.
	/// </summary>
	public class ExpandableCollectionConverter : CollectionConverter {

		/// <summary>
		/// Returns one property per item of the collection.
		/// </summary>
		/// <param name="context">The type descriptor context.</param>
		/// <param name="value">The collection.</param>
		/// <param name="attributes">The attributes used as a filter; not used.</param>
		/// <returns>The collection of the item properties.</returns>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes) {
			IList list = value as IList;
			if (list == null)
				return PropertyDescriptorCollection.Empty;

			Type itemType = (CollectionHelper.GetItemType(list) ?? typeof(object));
			PropertyDescriptor[] properties = new PropertyDescriptor[list.Count];
			for (int index = 0; index < list.Count; index++)
				properties[index] = new CollectionEntryPropertyDescriptor(list, index, itemType);
			return new PropertyDescriptorCollection(properties);
		}

		/// <summary>
		/// Returns whether the converter supports <see cref="GetProperties"/>.
		/// </summary>
		/// <param name="context">The type descriptor context.</param>
		/// <returns>Always <c>true</c>.</returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context) {
			return true;
		}

		/// <summary>
		/// Represents the property of one item of a list.
		/// </summary>
		private class CollectionEntryPropertyDescriptor : PropertyDescriptor, ICollectionEntryPropertyDescriptor {

			private int index;
			private Type itemType;
			private IList list;

			public CollectionEntryPropertyDescriptor(IList list, int index, Type itemType)
				: base(string.Format(CultureInfo.InvariantCulture, "[{0}]", index), null) {
				this.list = list;
				this.index = index;
				this.itemType = itemType;
			}

			public bool CanRemove {
				get { return (!list.IsReadOnly) && (!list.IsFixedSize) && (index < list.Count); }
			}

			public override bool CanResetValue(object component) {
				return false;
			}

			public override Type ComponentType {
				get { return list.GetType(); }
			}

			public override object GetValue(object component) {
				return (index < list.Count ? list[index] : null);
			}

			public override bool IsReadOnly {
				get { return list.IsReadOnly; }
			}

			public override Type PropertyType {
				get {
					object item = this.GetValue(list);
					return (item != null ? item.GetType() : itemType);
				}
			}

			public void Remove() {
				if (this.CanRemove)
					list.RemoveAt(index);
			}

			public override void ResetValue(object component) {
				// An item has no default value (CanResetValue is false), so there is nothing to reset
			}

			public override void SetValue(object component, object value) {
				list[index] = value;
				this.OnValueChanged(component, EventArgs.Empty);
			}

			public override bool ShouldSerializeValue(object component) {
				return false;
			}

		}

	}

}
