using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {

	/// <summary>
	/// Represents a check box editor for boolean type properties with three states identified as unchecked, checked, or indeterminate.
	/// </summary>
	public class ThreeStateCheckBoxPropertyEditor : PropertyEditor {

		/// <summary>
		/// Gets or sets the explicit <see cref="DataTemplate"/> of the property value.
		/// </summary>
		/// <value>
		/// The explicit <see cref="DataTemplate"/> for the property value used to override "<see cref="ValueTemplateKey"/>" and "<see cref="ValueTemplateSelector"/>" or <see langword="null"/> for none.<br/>
		/// The default value is <see langword="null"/>.
		/// </value>
		/// <remarks>
		/// The value is ignored and always returns <see langword="null"/>.
		/// </remarks>
		/// <overloads>
		/// The "<see cref="ValueTemplate"/>", "<see cref="ValueTemplateKey"/>", and "<see cref="ValueTemplateSelector"/>" properties are
		/// inherently linked.  Setting any one of the three properties will override the others.  Normally, only one of these properties
		/// is set.  The order of precedence is "<see cref="ValueTemplate"/>", then "<see cref="ValueTemplateKey"/>", and then "<see cref="ValueTemplateSelector"/>".
		/// </overloads>
		public override DataTemplate ValueTemplate {
			get { return null; }
			set { }
		}

		/// <summary>
		/// Gets the resource key of the explicit <see cref="DataTemplate"/> of the property value.
		/// <para>Inherited from <see cref="PropertyEditor"/> class.</para>
		/// </summary>
		/// <value>The resource key of the explicit <see cref="DataTemplate"/> for the property value used to override "<see cref="ValueTemplateSelector"/>" or <see langword="null"/> for none.</value>
		public override object ValueTemplateKey {
			get { return BuiltinEditors.ThreeStateCheckBoxValueTemplateKey; }
		}

		/// <summary>
		/// Gets or sets the explicit <see cref="DataTemplateSelector"/> of the property value.
		/// </summary>
		/// <value>
		/// The explicit <see cref="DataTemplateSelector"/> for the property value used to override "<see cref="ValueTemplateKey"/>" or <see langword="null"/> for none.<br/>
		/// The default value is <see langword="null"/>.
		/// </value>
		/// <remarks>
		/// The value is ignored and always returns <see langword="null"/>.
		/// </remarks>
		/// <overloads>
		/// The "<see cref="ValueTemplate"/>", "<see cref="ValueTemplateKey"/>", and "<see cref="ValueTemplateSelector"/>" properties are
		/// inherently linked.  Setting any one of the three properties will override the others.  Normally, only one of these properties
		/// is set.  The order of precedence is "<see cref="ValueTemplate"/>", then "<see cref="ValueTemplateKey"/>", and then "<see cref="ValueTemplateSelector"/>".
		/// </overloads>
		public override DataTemplateSelector ValueTemplateSelector {
			get { return null; }
			set { }
		}
	}
}
