using System;
using System.Reflection;
using Microsoft.Windows.Design.Metadata;
using QuaneniaSoftware.Products.Shared.Design;
using QuaneniaSoftware.Products.Windows.Design;
using Microsoft.Windows.Design;
using QuaneniaSoftware.Products.SyntaxEditor.Design.Models;

namespace QuaneniaSoftware.Products.SyntaxEditor.Design {
	/// <summary>
	/// Implements the product-specific metadata store for the designer.
	/// </summary>
	public sealed class ProductMetadataStore : IProvideAttributeTable {

		private static bool arePlatformTypesRegistered;

        /// <summary>
        /// Gets the attribute table (registers metadata if necessary).
        /// </summary>
        public AttributeTable AttributeTable {
            get {
                // Platform types must be assigned before the models are handed to the builder,
                // since the metadata registered below refers to the models.
                RegisterPlatformTypes();
                Type[] models = new Type[] { typeof(SyntaxEditorModel), typeof(EditorSearchViewModel), typeof(NavigableSymbolSelectorModel) };

				AttributeTableBuilder builder = new AttributeTableBuilder();
				// Shared adapter registrations go into the same builder, so the table also carries
				// the shared metadata.
				SharedPlatformAdapter.Register(builder);

				// Register the assembly metadata
				builder.RegisterAssemblyMetadata(Assembly.GetAssembly(typeof(AssemblyInfo)), models);

				// Create the table
				return builder.CreateTable();
			}
		}

		/// <summary>
		/// Registers the platform types.
		/// </summary>
		public static void RegisterPlatformTypes() {
			// The flag makes registration run at most once per process, so repeated AttributeTable
			// reads don't reassign the platform types. It is set before the work runs, so a
			// failure partway through is not retried.
			if (arePlatformTypesRegistered) return;
			arePlatformTypesRegistered = true;

            // Register the shared types
            QuaneniaSoftware.Products.Shared.Design.ProductMetadataStore.RegisterPlatformTypes();

            // Register the types
            EditorDocumentModel.PlatformType = typeof(QuaneniaSoftware.Text.Implementation.EditorDocument);
            // Each model is bound to the control type that it describes in the designer.
            SyntaxEditorModel.PlatformType = typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.SyntaxEditor);
            EditorSearchViewModel.PlatformType = typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorSearchView);
            NavigableSymbolSelectorModel.PlatformType = typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.NavigableSymbolSelector);

        }

	}

}
