/*
 * Converts a Dataflow ErrorInformation into a ParseError: it maps the severity, formats the
 * message with any arguments, and converts the source span to zero-based positions.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using System.Dataflow;

/// <summary>
/// Represents a parse error emitted by Dataflow.
/// </summary>
internal class DataflowParseError : ParseError {

	public DataflowParseError(System.Dataflow.ErrorInformation errorInformation) : base() {
		if (errorInformation == null) throw new ArgumentNullException("errorInformation");
		object[] arguments;
		// Critical becomes Fatal and Advice is folded into Warning; an unlisted level leaves Level
		// as the base constructor set it.
		switch(errorInformation.Level) {
			case ErrorLevel.Error:
				this.Level = ParseErrorLevel.Error;
				break;
			case ErrorLevel.Critical:
				this.Level = ParseErrorLevel.Fatal;
				break;
			case ErrorLevel.Warning:
			case ErrorLevel.Advice:
				this.Level = ParseErrorLevel.Warning;
				break;
			default:
				break;
		}

		if (errorInformation.Arguments != null) {
			if (errorInformation.Arguments.Count > 0) {
				arguments = new object[errorInformation.Arguments.Count];
				for (int i = 0; i < arguments.Length; i++)
					arguments[i] = errorInformation.Arguments[i];
			}
			else
				arguments = null;
		}
		else
			arguments = null;
		// Null or empty arguments skip string.Format, so braces in the message stay literal.
		if (arguments == null)
			this.Description = errorInformation.Message;
		else
			this.Description = string.Format(System.Globalization.CultureInfo.CurrentCulture, errorInformation.Message, arguments);
		
		ISourceLocation location = errorInformation.Location;
		if (location == null) return;

		this.PositionRange = new TextPositionRange(location.Span.Start.Line - 1, location.Span.Start.Column - 1, location.Span.End.Line - 1, location.Span.End.Column - 1);
	}
}
