using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A type or namespace name: identifiers separated by dots, with array ranks and pointer marks.
	/// </summary>
	public class QualifiedName : Expression {

		private readonly List<SimpleName> identifiers = new List<SimpleName>();
		private readonly List<int> arrayRankSpecifiers = new List<int>();

		/// <summary>Gets the identifiers.</summary>
		public IList<SimpleName> Identifiers {
			get { return identifiers; }
		}

		/// <summary>Gets whether there are identifiers.</summary>
		public bool HasIdentifiers {
			get { return identifiers.Count > 0; }
		}

		/// <summary>Gets or sets whether the name starts at the global namespace.</summary>
		public bool IsGlobal { get; set; }

		/// <summary>Gets or sets whether the type is nullable.</summary>
		public bool IsNullable { get; set; }

		/// <summary>Gets the array rank specifiers.</summary>
		public IList<int> ArrayRankSpecifiers {
			get { return arrayRankSpecifiers; }
		}

		/// <summary>Gets whether there are array rank specifiers.</summary>
		public bool HasArrayRankSpecifiers {
			get { return arrayRankSpecifiers.Count > 0; }
		}

		/// <summary>Gets or sets the number of pointer marks.</summary>
		public int PointerLevel { get; set; }

		/// <summary>Returns a copy of the name, with copies of its identifier list and array ranks.</summary>
		/// <returns>The copy.</returns>
		public QualifiedName Clone() {
			QualifiedName name = new QualifiedName() {
				StartOffset = this.StartOffset,
				EndOffset = this.EndOffset,
				IsGlobal = this.IsGlobal,
				IsNullable = this.IsNullable,
				PointerLevel = this.PointerLevel,
				Value = this.Value
			};
			foreach (SimpleName identifier in this.Identifiers)
				name.Identifiers.Add(identifier);
			foreach (int rank in this.ArrayRankSpecifiers)
				name.ArrayRankSpecifiers.Add(rank);
			return name;
		}

		/// <summary>Returns whether the object is a qualified name with the same text.</summary>
		/// <param name="obj">The object to compare with.</param>
		/// <returns>Whether the names are equal.</returns>
		public override bool Equals(object obj) {
			QualifiedName other = obj as QualifiedName;
			return (other != null) && (other.ToString() == this.ToString());
		}

		/// <summary>Returns a hash code from the text.</summary>
		/// <returns>The hash code.</returns>
		public override int GetHashCode() {
			return this.ToString().GetHashCode();
		}

		/// <summary>Returns the name as written in C#: identifiers, nullable mark, pointer marks and array ranks.</summary>
		/// <returns>The name.</returns>
		public override string ToString() {
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			if (this.IsGlobal && (this.Identifiers.Count > 0) && (this.Identifiers[0].Text != "global"))
				text.Append("global::");
			for (int index = 0; index < this.Identifiers.Count; index++) {
				if (index > 0)
					text.Append('.');
				text.Append(this.Identifiers[index]);
			}
			if (this.IsNullable)
				text.Append('?');
			text.Append('*', this.PointerLevel);
			foreach (int rank in this.ArrayRankSpecifiers)
				text.Append('[').Append(',', System.Math.Max(0, rank - 1)).Append(']');
			return text.ToString();
		}
	}
}
