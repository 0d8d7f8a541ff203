/*
 * Adapts an Irony Parser to ParserBase. Parse runs the wrapped parser over the snapshot's full
 * text, then packages the snapshot, tree and converted messages into IronyParseData.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Products.Text.Addons.Irony;
using QuaneniaSoftware.Text;
using Irony.Parsing;

namespace QuaneniaSoftware.Text.Parsing.Implementation
{
	public class IronyParser : ParserBase
	{

		// Fields
		private Parser parser;

		public IronyParser(Parser parser)
		{
			this.parser = parser;
		}

		// Methods
		private IEnumerable<IParseError> CreateParseErrors(ParserMessageList messages)
		{
			// This is an iterator, so the null check and the conversion run only when the result
			// is enumerated, and they run again on each enumeration.
			if (messages == null)
			{
				throw new ArgumentNullException(Module.Decode("сЬЯطцђҘўڰѵҰѧخҦѧѻѿѧѽԯ", 1));
			}
			foreach (ParserMessage message in messages)
			{
				yield return new IronyParseError(message.Level, message.Message, new TextPositionRange(new TextPosition(message.Location.Line, message.Location.Column), new TextPosition(message.Location.Line, (message.Location.Column + 1))));
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public override IParseData Parse(IParseRequest request)
		{
			int num = 0x11;
			if ((request == null))
			{
				throw new ArgumentNullException(Module.Decode("оенѠчЬся", num));
			}
			// A null reader yields no data, although the text itself comes from Snapshot.
			if (request.TextBufferReader == null)
			{
				return null;
			}
			IronyParseData data = new IronyParseData();
			data.SetSnapshot(request.Snapshot);
			ParseTree parseTree = this.parser.Parse(request.Snapshot.Text);
			data.SetParseTree(parseTree);
			// With no tree, Errors stays null.
			if (parseTree != null)
			{
				data.SetErrors(this.CreateParseErrors(parseTree.ParserMessages));
			}
			return data;
		}

		// Properties
		public Parser Parser
		{
			get
			{
				return this.parser;
			}
		}
	}
}
