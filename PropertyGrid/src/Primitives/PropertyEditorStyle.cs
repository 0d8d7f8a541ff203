using System.Windows;

#pragma warning disable 1591

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	///////////////////////////////////////////////////////////////////////////////////////////////
	/// <summary>
	/// A style to apply to a <see cref="PropertyGridContentBase"/> prior to a value editor being shown.
	/// </summary>
	public class PropertyEditorStyle {

		private object key;
		private Style style;

		/// <summary>
		/// Gets or sets a value editor's type or key used as the criteria for applying a <see cref="PropertyEditorStyle"/>.
		/// </summary>
		/// <remarks>
		/// If this value is of type <see cref="System.Type"/>, this value determines when a value editor that is assignable to this type has its style applied.
		/// Otherwise, this value determines when it equals the static key assigned to a value editor via the PropertyGridContentBase.EditorStyleKey dependency property.
		/// </remarks>
		public object Key {
			get { return key; }
			set { key = value; }
		}

		/// <summary>
		/// Gets or sets the style to apply to a <see cref="PropertyGridContentBase"/> prior to a value editor being shown.
		/// </summary>
		/// <remarks>
		/// Be sure to not allow the style to overflow the provided space or else the value editor could be editable beyond the bounds of its layout area.
		/// </remarks>
		public Style Style {
			get { return style; }
			set { style = value; }
		}

	}

}
