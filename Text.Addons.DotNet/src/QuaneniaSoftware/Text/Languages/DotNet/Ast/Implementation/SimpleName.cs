using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// An identifier with optional type arguments.
	/// </summary>
	public class SimpleName : Expression {

		private readonly List<QualifiedName> typeArguments = new List<QualifiedName>();

		/// <summary>Gets or sets the identifier text.</summary>
		public string Text { get; set; }

		/// <summary>Gets the type arguments.</summary>
		public IList<QualifiedName> TypeArguments {
			get { return typeArguments; }
		}

		/// <summary>Gets whether there are type arguments.</summary>
		public bool HasTypeArguments {
			get { return typeArguments.Count > 0; }
		}

		/// <summary>Gets or sets the value: the identifier text.</summary>
		public override string Value {
			get { return this.Text; }
			set { this.Text = value; }
		}

		/// <summary>Returns whether the object is a simple name with the same text and type arguments.</summary>
		/// <param name="obj">The object to compare with.</param>
		/// <returns>Whether the names are equal.</returns>
		public override bool Equals(object obj) {
			SimpleName other = obj as SimpleName;
			if ((other == null) || (other.Text != this.Text) || (other.TypeArguments.Count != this.TypeArguments.Count))
				return false;
			for (int index = 0; index < this.TypeArguments.Count; index++) {
				if (!object.Equals(this.TypeArguments[index], other.TypeArguments[index]))
					return false;
			}
			return true;
		}

		/// <summary>Returns a hash code from the text.</summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode() {
			return (this.Text != null ? this.Text.GetHashCode() : 0);
		}

		/// <summary>Returns the name as written, with its type arguments.</summary>
		/// <returns>The name.</returns>
		public override string ToString() {
			if (!this.HasTypeArguments)
				return this.Text;
			return this.Text + "<" + string.Join(", ", this.TypeArguments) + ">";
		}
	}
}
