using System;

namespace QuaneniaSoftware.Text.Parsing.LLParser.Debugging.Implementation {

	/// <summary>
	/// A base class for the debugger objects a host reads while the parse is stopped.
	/// </summary>
	/// <remarks>
	/// The objects were once read across application domains; on .NET they are plain objects in one process.
	/// </remarks>
	public abstract class InfiniteLifetimeObjectBase : MarshalByRefObject {

		/// <summary>Initializes a new instance of the <see cref="InfiniteLifetimeObjectBase"/> class.</summary>
		protected InfiniteLifetimeObjectBase() {
		}
	}
}
