/*
 * Converts one Irony parser message into a ParseError by mapping the Irony level onto the matching
 * ParseErrorLevel and storing the description and range.
 */
using System;
using Irony.Parsing;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing.Implementation;

internal class IronyParseError : ParseError
{

	// Methods
	public IronyParseError(ParserErrorLevel level, string description, TextPositionRange positionRange)
	{
		int num = 7;
		// A null description is rejected before any state is set.
		if ((description == null))
		{
			throw new ArgumentNullException(Module.Decode("омѐСѿэ", num));
		}
		// A level outside these three cases leaves base.Level unchanged.
		switch (level)
		{
			case ParserErrorLevel.Error:
				base.Level = QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Error;
				break;
			case ParserErrorLevel.Warning:
				base.Level = QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Warning;
				break;
			case ParserErrorLevel.Info:
				base.Level = QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Info;
				break;
		}
		this.Description = description;
		this.PositionRange = positionRange;
	}
}
