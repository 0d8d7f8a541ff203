using System;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging {

	/// <summary>
	/// Provides the data of a stop of the parse at a breakpoint.
	/// </summary>
	public class DebuggerBreakEventArgs : EventArgs {

		/// <summary>Initializes a new instance of the <see cref="DebuggerBreakEventArgs"/> class.</summary>
		/// <param name="state">The debugger state.</param>
		/// <param name="symbol">The symbol whose breakpoint was reached.</param>
		public DebuggerBreakEventArgs(IDebuggerState state, IDebuggableSymbol symbol) {
			this.State = state;
			this.Symbol = symbol;
		}

		/// <summary>Gets the debugger state.</summary>
		public IDebuggerState State { get; private set; }

		/// <summary>Gets the symbol whose breakpoint was reached.</summary>
		public IDebuggableSymbol Symbol { get; private set; }
	}
}
