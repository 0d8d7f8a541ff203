using System.Collections.Generic;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;

namespace QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation {

	/// <summary>
	/// A <c>switch</c> statement.
	/// </summary>
	public class SwitchStatement : Statement {

		private readonly List<SwitchSection> sections = new List<SwitchSection>();

		/// <summary>Gets or sets the switched value.</summary>
		public Expression Expression { get; set; }

		/// <summary>Gets the sections.</summary>
		public IList<SwitchSection> Sections {
			get { return sections; }
		}
	}
}
