// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

using System.Text.RegularExpressions;

namespace System.Dataflow {

	/// <summary>
	/// An entry of a lexer's token table: a name, a pattern and the token's information graphs.
	/// </summary>
	public class TokenDefinition {

		/// <summary>
		/// Initializes a new instance of the <see cref="TokenDefinition"/> class.
		/// </summary>
		/// <param name="name">The name of the token, the label of its nodes in a parse graph.</param>
		/// <param name="pattern">The regular expression that matches the token.</param>
		/// <param name="isTrivia">Whether the token (white space, comments) may stand anywhere and is left out of parsing.</param>
		/// <param name="info">The information graphs of the token, for example its classification.</param>
		public TokenDefinition(string name, string pattern, bool isTrivia, params object[] info) {
			this.Name = name;
			this.Regex = new Regex(@"\G(?:" + pattern + ")", RegexOptions.CultureInvariant);
			this.IsTrivia = isTrivia;
			this.Info = (info ?? new object[0]);
		}

		internal object[] Info { get; private set; }

		internal bool IsTrivia { get; private set; }

		internal string Name { get; private set; }

		internal Regex Regex { get; private set; }

	}

}
