namespace QuaneniaSoftware.Products.Windows.Design {
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using Microsoft.Windows.Design;
	using Microsoft.Windows.Design.Metadata;

	/// <summary>
	/// Registers a product assembly's designer metadata in an <see cref="AttributeTableBuilder"/>.
	/// </summary>
	public static class AttributeTableBuilderExtensions {

		/// <summary>
		/// Registers the metadata of an assembly: the platform types of the design models are shown in the toolbox,
		/// every other public element of the assembly is kept out of it.
		/// </summary>
		/// <param name="builder">The builder that receives the attributes.</param>
		/// <param name="assembly">The runtime assembly.</param>
		/// <param name="models">The design models, each with a static <c>PlatformType</c> property that is already assigned.</param>
		public static void RegisterAssemblyMetadata(this AttributeTableBuilder builder, Assembly assembly, Type[] models) {
			HashSet<Type> toolboxTypes = new HashSet<Type>();
			foreach (Type model in models) {
				Type platformType = (Type)model.GetProperty("PlatformType", BindingFlags.Public | BindingFlags.Static).GetValue(null, null);
				toolboxTypes.Add(platformType);
				builder.AddCustomAttributes(platformType, new ToolboxBrowsableAttribute(true));
			}

			foreach (Type type in assembly.GetExportedTypes()) {
				if (typeof(System.Windows.FrameworkElement).IsAssignableFrom(type) && !toolboxTypes.Contains(type))
					builder.AddCustomAttributes(type, new ToolboxBrowsableAttribute(false));
			}
		}

	}

}
