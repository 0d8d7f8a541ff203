using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
using System;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {
	/// <summary>Represents a collection of <see cref="PropertyEditor"/> instances.</summary>
	/// <seealso cref="PropertyEditorsModifier"/>
	public class PropertyEditorCollection : DeferrableObservableCollection<PropertyEditor> {

		/// <summary>Initializes a new instance of the <see cref="PropertyEditorCollection"/> class.</summary>
		public PropertyEditorCollection() { }

		private void RemoveMatching(Type objectType, string propertyName, Type propertyType) {
			for (Int32 i = this.Count - 1; i >= 0; i--) {
				PropertyEditor pe = this[i];
				if (pe == null) continue;
				if ((objectType != null) && (pe.ObjectType != objectType)) continue;
				if ((propertyName != null) && (pe.PropertyName != propertyName)) continue;
				if ((propertyType != null) && (pe.PropertyType != propertyType)) continue;
				this.RemoveAt(i);
			}
		}

		/// <summary>Returns the nearest matching <see cref="PropertyEditor"/> for the specified object and property values.</summary>
		/// <param name="objectType">The <see cref="PropertyEditor.ObjectType"/> to match.</param>
		/// <param name="propertyName">The <see cref="PropertyEditor.PropertyName"/> to match.</param>
		/// <param name="propertyType">The <see cref="PropertyEditor.PropertyType"/> to match.</param>
		/// <returns>A <see cref="PropertyEditor"/> instance if a match is found; otherwise, a <see langword="null"/> reference (<b>Nothing</b> in Visual Basic).</returns>
		public PropertyEditor GetNameEditor(Type objectType, string propertyName, Type propertyType) {
			PropertyEditor result = null;
			Int32 bestMatchOrder = Int32.MaxValue;

			// Loop through editors in order of precedence to find the first one that has a name template
			foreach (PropertyEditor pe in this) {
				if (pe != null) {
					if ((pe.NameTemplate != null) || (pe.NameTemplateSelector != null) || (pe.NameTemplateKey != null)) {
						Int32 matchOrder = pe.GetMatchOrder(objectType, propertyName, propertyType, bestMatchOrder);
						if ((matchOrder <= bestMatchOrder) && (matchOrder < Int32.MaxValue)) {
							bestMatchOrder = matchOrder;
							result = pe;
						}
					}
				}
			}

			// Return result
			return result;
		}

		/// <summary>Returns the nearest matching <see cref="PropertyEditor"/> for the specified object and property values.</summary>
		/// <param name="objectType">The <see cref="PropertyEditor.ObjectType"/> to match.</param>
		/// <param name="propertyName">The <see cref="PropertyEditor.PropertyName"/> to match.</param>
		/// <param name="propertyType">The <see cref="PropertyEditor.PropertyType"/> to match.</param>
		/// <returns>A <see cref="PropertyEditor"/> instance if a match is found; otherwise, a <see langword="null"/> reference (<b>Nothing</b> in Visual Basic).</returns>
		public PropertyEditor GetValueEditor(Type objectType, string propertyName, Type propertyType) {
			PropertyEditor result = null;
			Int32 bestMatchOrder = Int32.MaxValue;

			// Loop through editors in order of precedence to find the first one that has a value template
			foreach (PropertyEditor pe in this) {
				if (pe != null) {
					if ((pe.ValueTemplate != null) || (pe.ValueTemplateSelector != null) || (pe.ValueTemplateKey != null)) {
						Int32 matchOrder = pe.GetMatchOrder(objectType, propertyName, propertyType, bestMatchOrder);
						if ((matchOrder <= bestMatchOrder) && (matchOrder < Int32.MaxValue)) {
							bestMatchOrder = matchOrder;
							result = pe;
						}
					}
				}
			}

			// Return result
			return result;
		}

		/// <summary>Removes all <see cref="PropertyEditor"/> instances that have the specified <see cref="PropertyEditor.PropertyName"/>.</summary>
		/// <param name="propertyName">The <see cref="PropertyEditor.PropertyName"/> to remove.</param>
		/// <exception cref="ArgumentNullException"><paramref name="propertyName"/> is a <see langword="null"/> reference (<b>Nothing</b> in Visual Basic).</exception>
		public void Remove(string propertyName) {
			if (propertyName == null) throw new ArgumentNullException("propertyName");
			RemoveMatching(null, propertyName, null);
		}

		/// <summary>Removes all <see cref="PropertyEditor"/> instances that have the specified <see cref="PropertyEditor.PropertyType"/>.</summary>
		/// <param name="propertyType">The <see cref="PropertyEditor.PropertyType"/> to remove.</param>
		/// <exception cref="ArgumentNullException"><paramref name="propertyType"/> is a <see langword="null"/> reference (<b>Nothing</b> in Visual Basic).</exception>
		public void Remove(Type propertyType) {
			if (propertyType == null) throw new ArgumentNullException("propertyType");
			RemoveMatching(null, null, propertyType);
		}

		/// <summary>Removes all <see cref="PropertyEditor"/> instances that have the specified <see cref="PropertyEditor.PropertyName"/> and <see cref="PropertyEditor.PropertyType"/>.</summary>
		/// <param name="propertyName">The <see cref="PropertyEditor.PropertyName"/> to remove.</param>
		/// <param name="propertyType">The <see cref="PropertyEditor.PropertyType"/> to remove.</param>
		/// <exception cref="ArgumentNullException"><paramref name="propertyName"/> is a <see langword="null"/> reference (<b>Nothing</b> in Visual Basic). -or- <paramref name="propertyType"/> is a <see langword="null"/> reference (<b>Nothing</b> in Visual Basic).</exception>
		public void Remove(string propertyName, Type propertyType) {
			if (propertyName == null) throw new ArgumentNullException("propertyName");
			if (propertyType == null) throw new ArgumentNullException("propertyType");
			RemoveMatching(null, propertyName, propertyType);
		}

		/// <summary>Removes all <see cref="PropertyEditor"/> instances that have the specified objectType, <see cref="PropertyEditor.PropertyName"/> and <see cref="PropertyEditor.PropertyType"/>.</summary>
		/// <param name="objectType">The <see cref="PropertyEditor.ObjectType"/> to remove.</param>
		/// <param name="propertyName">The <see cref="PropertyEditor.PropertyName"/> to remove.</param>
		/// <param name="propertyType">The <see cref="PropertyEditor.PropertyType"/> to remove.</param>
		/// <exception cref="ArgumentNullException"><paramref name="objectType"/> is a <see langword="null"/> reference (<b>Nothing</b> in Visual Basic). -or- <paramref name="propertyName"/> is a <see langword="null"/> reference (<b>Nothing</b> in Visual Basic). -or- <paramref name="propertyType"/> is a <see langword="null"/> reference (<b>Nothing</b> in Visual Basic).</exception>
		public void Remove(Type objectType, string propertyName, Type propertyType) {
			if (objectType == null) throw new ArgumentNullException("objectType");
			if (propertyName == null) throw new ArgumentNullException("propertyName");
			if (propertyType == null) throw new ArgumentNullException("propertyType");
			RemoveMatching(objectType, propertyName, propertyType);
		}

	}
}
