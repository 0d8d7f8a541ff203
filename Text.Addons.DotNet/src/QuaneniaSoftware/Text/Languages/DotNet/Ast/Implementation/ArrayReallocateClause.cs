using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A clause of a VB <c>ReDim</c> statement.
	/// </summary>
	public class ArrayReallocateClause : DotNetAstNodeBase {

		private readonly List<int> arrayRankSpecifiers = new List<int>();
		private readonly List<Expression> arguments = new List<Expression>();

		/// <summary>Gets or sets the array variable.</summary>
		public Expression VariableName { get; set; }

		/// <summary>Gets the array rank specifiers.</summary>
		public IList<int> ArrayRankSpecifiers {
			get { return arrayRankSpecifiers; }
		}

		/// <summary>Gets the arguments.</summary>
		public IList<Expression> Arguments {
			get { return arguments; }
		}
	}
}
