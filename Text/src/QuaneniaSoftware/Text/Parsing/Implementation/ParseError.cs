using System;
using System.Globalization;

namespace QuaneniaSoftware.Text.Parsing.Implementation {

	/// <summary>
	/// The default <see cref="IParseError"/>.
	/// </summary>
	public class ParseError : IParseError {

		private ParseErrorLevel level = ParseErrorLevel.Error;
		private string description;
		private TextPositionRange positionRange;
		private IClassificationType classificationType;

		/// <summary>Initializes an error with level <see cref="ParseErrorLevel.Error"/> and no text.</summary>
		public ParseError() {}

		/// <summary>Initializes an error.</summary>
		public ParseError(ParseErrorLevel level, string description, TextPositionRange positionRange) {
			this.level = level;
			this.description = description;
			this.positionRange = positionRange;
		}

		/// <summary>Gets or sets the level.</summary>
		public ParseErrorLevel Level {
			get { return level; }
			set { level = value; }
		}

		/// <summary>Gets or sets the description.</summary>
		public string Description {
			get { return description; }
			set { description = value; }
		}

		/// <summary>Gets or sets where the error is.</summary>
		public TextPositionRange PositionRange {
			get { return positionRange; }
			set { positionRange = value; }
		}

		/// <summary>Gets or sets the classification type used to mark the error.</summary>
		public IClassificationType ClassificationType {
			get { return classificationType; }
			set { classificationType = value; }
		}

		/// <summary>Returns the level, position and description.</summary>
		public override string ToString() {
			return String.Format(CultureInfo.InvariantCulture, "{0} {1}: {2}", level, positionRange.StartPosition, description);
		}
	}
}
