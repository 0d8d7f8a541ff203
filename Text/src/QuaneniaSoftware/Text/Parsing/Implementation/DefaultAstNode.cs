namespace QuaneniaSoftware.Text.Parsing.Implementation {

	/// <summary>
	/// An AST node with a settable value and no other data.
	/// </summary>
	public class DefaultAstNode : AstNodeBase {

		private string value;

		/// <summary>Initializes a new instance of the <see cref="DefaultAstNode"/> class.</summary>
		public DefaultAstNode() {}

		/// <summary>Initializes a node with a value.</summary>
		public DefaultAstNode(string value) {
			this.value = value;
		}

		/// <summary>Gets or sets the value.</summary>
		public override string Value {
			get { return value; }
			set { this.value = value; }
		}
	}
}
