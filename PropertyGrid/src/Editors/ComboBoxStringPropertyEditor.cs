using System;
using System.Windows.Controls;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {
	/// <summary>Represents an editor for the value element of an <see cref="PropertyGridItem"/> that is bound to a <see cref="String"/> instance with an enum type <see cref="PropertyEditor"/>.</summary>
	public class ComboBoxStringPropertyEditor : PropertyEditor {

		/// <summary>Gets or sets the value <see cref="DataTemplate"/> to use.</summary>
		/// <value>The value <see cref="DataTemplate"/> to use.</value>
		public override DataTemplate ValueTemplate {
			get { return null; }
			set {}
		}

		/// <summary>Gets or sets a <see cref="ResourceKey"/> to a value <see cref="DataTemplate"/> to use.</summary>
		/// <value>A <see cref="ResourceKey"/> to a value <see cref="DataTemplate"/> to use.</value>
		public override object ValueTemplateKey {
			get { return BuiltinEditors.ComboBoxStringValueTemplateKey; }
		}

		/// <summary>Gets or sets the value <see cref="DataTemplateSelector"/> to use.</summary>
		/// <value>The value <see cref="DataTemplateSelector"/> to use.</value>
		public override DataTemplateSelector ValueTemplateSelector {
			get { return null; }
			set { }
		}

		/// <summary>Initializes a new instance of the <see cref="ComboBoxStringPropertyEditor"/> class.</summary>
		public ComboBoxStringPropertyEditor() { }

	}
}
