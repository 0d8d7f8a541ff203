using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Represents a helper class for working with code type references in a code compile unit.
/// </summary>
internal class TypeReferenceBuilder {

	// Fields
	private bool useTypesDirectly;
	private List<string> namespaceImports = new List<string>();

	/// <summary>
	/// Initializes a new instance of the TypeReferenceBuilder class.
	/// </summary>
	/// <param name="useTypesDirectly">If <see langword="true"/>, generates types directly instead of adding namespaces and working with <see cref="CodeTypeReference"/> classes.</param>
	public TypeReferenceBuilder(bool useTypesDirectly) {
		this.useTypesDirectly = useTypesDirectly;
	}

	/// <summary>
	/// Creates a code type reference for a type.
	/// </summary>
	/// <param name="type">A <see cref="Type"/> to create a code type reference for.</param>
	/// <returns>A <see cref="CodeTypeReference"/> for the specified <see cref="Type"/>.</returns>
	public CodeTypeReference CreateTypeReference(Type type) {
		// Check if using the type directly instead of with namespaces
		if (this.useTypesDirectly)
			return new CodeTypeReference(type);

		// Check if the namespace is not already an import
		if (!string.IsNullOrEmpty(type.Namespace) && !this.namespaceImports.Contains(type.Namespace)) {

			// Add the namespace import
			this.namespaceImports.Add(type.Namespace);
			this.namespaceImports.Sort();

		}

		CodeTypeReference result = new CodeTypeReference(type.Name);

		// Check for generic types
		if (type.IsGenericType) {

			// Create a type reference for each generic argument
			var genericArgumentTypes = type.GetGenericArguments();
			if (genericArgumentTypes != null) {
				foreach (var genericArgumentType in genericArgumentTypes)
					result.TypeArguments.Add(this.CreateTypeReference(genericArgumentType));
			}

		}

		return result;
	}

	/// <summary>
	/// Creates a code type reference for a fully qualified type name.
	/// </summary>
	/// <param name="baseTypeName">The fully qualified name of the base type.</param>
	/// <param name="genericArgumentTypeNames">The fully qualified names of types that define generic arguments for the base type.</param>
	/// <returns>A <see cref="CodeTypeReference"/> for the specified fully qualified type name.</returns>
	public CodeTypeReference CreateNamedTypeReference(string baseTypeName, params string[] genericArgumentTypeNames) {
		if (string.IsNullOrEmpty(baseTypeName))
			throw new ArgumentNullException("baseTypeName");

		int dotIndex = baseTypeName.LastIndexOf('.');
		string namespaceName = null;

		// Check if the base type name has a namespace
		if (dotIndex != -1) {
			namespaceName = baseTypeName.Substring(0, dotIndex);
			baseTypeName = baseTypeName.Substring(dotIndex + 1);
		}

		// Check if the namespace is not already an import
		if (!string.IsNullOrEmpty(namespaceName) && !this.namespaceImports.Contains(namespaceName)) {

			// Add the namespace import
			this.namespaceImports.Add(namespaceName);
			this.namespaceImports.Sort(); // Just sort them to be nice

		}

		var result = new CodeTypeReference(baseTypeName);

		// Handle generics
		if (genericArgumentTypeNames != null) {
			foreach (var genericArgumentTypeName in genericArgumentTypeNames) {
				if (!string.IsNullOrEmpty(genericArgumentTypeName))
					result.TypeArguments.Add(this.CreateNamedTypeReference(genericArgumentTypeName));
			}
		}

		return result;
	}

	/// <summary>
	/// Returns the namespaces that have been imported.
	/// </summary>
	public IEnumerable<string> ImportedNamespaces {
		get {
			return this.namespaceImports;
		}
	}

}
