namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Indicates the type of an AST node property.
	/// </summary>
	public enum AstNodePropertyType {
		/// <summary>
		/// A simple (i.e. value or token) object.
		/// </summary>
		Simple,
		/// <summary>
		/// A list of simple (i.e. value or token) objects.
		/// </summary>
		SimpleList,
		/// <summary>
		/// Another AST node.
		/// </summary>
		AstNode,
		/// <summary>
		/// A list of other AST nodes.
		/// </summary>
		AstNodeList
	}

}
