using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {
	/// <summary>Represents a class that can modify the available <see cref="PropertyEditor"/> instances.</summary>
	/// <remarks>
	/// This class is primarily used for styling purposes via attached properties in a designer.
	/// </remarks>
	public class PropertyEditorsModifier : ListModifier<PropertyEditor> {

		/// <summary>Initializes a new instance of the <see cref="PropertyEditorsModifier"/> class.</summary>
		public PropertyEditorsModifier() : base(BuiltinEditors.PropertyEditors) { }
	}

	/// <summary>Represents a <see cref="ListModifierAction{T}"/> that adds elements to the target <see cref="PropertyEditorCollection"/> when activated.</summary>
	/// <remarks>
	/// This class is primarily used for styling purposes via attached properties in a designer.
	/// </remarks>
	public class PropertyEditorsModifierActionAdd : ListModifierActionAdd<PropertyEditor> {

		/// <summary>Initializes a new instance of the <see cref="PropertyEditorsModifierActionAdd"/> class.</summary>
		public PropertyEditorsModifierActionAdd() : base() { }
	}

	/// <summary>Represents a <see cref="ListModifierAction{T}"/> that clears the target <see cref="PropertyEditorCollection"/> when activated.</summary>
	/// <remarks>
	/// This class is primarily used for styling purposes via attached properties in a designer.
	/// </remarks>
	public class PropertyEditorsModifierActionClear : ListModifierActionClear<PropertyEditor> {

		/// <summary>Initializes a new instance of the <see cref="PropertyEditorsModifierActionClear"/> class.</summary>
		public PropertyEditorsModifierActionClear() : base() { }
	}

	/// <summary>Represents a <see cref="ListModifierAction{T}"/> that removes elements from the target <see cref="PropertyEditorCollection"/> when activated.</summary>
	/// <remarks>
	/// This class is primarily used for styling purposes via attached properties in a designer.
	/// </remarks>
	public class PropertyEditorsModifierActionRemove : ListModifierActionRemove<PropertyEditor> {

		/// <summary>Initializes a new instance of the <see cref="PropertyEditorsModifierActionRemove"/> class.</summary>
		public PropertyEditorsModifierActionRemove() : base() { }
	}

	/// <summary>Represents a <see cref="ListModifierAction{T}"/> that sets elements to the target <see cref="PropertyEditorCollection"/> when activated.</summary>
	/// <remarks>
	/// This class is primarily used for styling purposes via attached properties in a designer.
	/// </remarks>
	public class PropertyEditorsModifierActionSet : ListModifierActionSet<PropertyEditor> {

		/// <summary>Initializes a new instance of the <see cref="PropertyEditorsModifierActionSet"/> class.</summary>
		public PropertyEditorsModifierActionSet() : base() { }
	}
}
