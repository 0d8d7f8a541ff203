using System;
using QuaneniaSoftware.Text.Lexing;

namespace QuaneniaSoftware.Text.Tagging.Implementation {

	/// <summary>
	/// A tag that carries a token and its classification type.
	/// </summary>
	public class TokenClassificationTag : ITokenTag, IClassificationTag {

		private IToken token;
		private IClassificationType classificationType;

		/// <summary>Initializes a new instance of the <see cref="TokenClassificationTag"/> class.</summary>
		public TokenClassificationTag(IToken token, IClassificationType classificationType) {
			if (token == null)
				throw new ArgumentNullException("token");
			this.token = token;
			this.classificationType = classificationType;
		}

		public IToken Token {
			get { return token; }
		}

		public IClassificationType ClassificationType {
			get { return classificationType; }
		}

		public override string ToString() {
			return token.Key + (classificationType != null ? " (" + classificationType.Key + ")" : String.Empty);
		}
	}
}
