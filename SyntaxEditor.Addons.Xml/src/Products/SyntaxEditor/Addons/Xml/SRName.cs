namespace QuaneniaSoftware.Products.SyntaxEditor.Addons.Xml {
	
	/// <summary>
	/// Defines resource name keys.
	/// </summary>
	public enum SRName {

		/// <summary>
		/// 'Attribute'
		/// </summary>
		IntelliPromptPopupContentAttribute,

		/// <summary>
		/// 'Ancestor Element Hierarchy'
		/// </summary>
		IntelliPromptPopupContentAncestorElementHierarchy,

		/// <summary>
		/// 'CData Section'
		/// </summary>
		IntelliPromptPopupContentCDataSection,

		/// <summary>
		/// 'Comment'
		/// </summary>
		IntelliPromptPopupContentComment,

		/// <summary>
		/// 'Element'
		/// </summary>
		IntelliPromptPopupContentElement,

		/// <summary>
		/// 'Facet'
		/// </summary>
		IntelliPromptPopupContentFacet,

		/// <summary>
		/// 'Namespace'
		/// </summary>
		IntelliPromptPopupContentNamespace,

		/// <summary>
		/// 'Namespace Prefix'
		/// </summary>
		IntelliPromptPopupContentNamespacePrefix,

		/// <summary>
		/// 'Parent Element'
		/// </summary>
		IntelliPromptPopupContentParentElement,
	}
}
