// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// The move of a parser state on a token: the next state and, optionally, the production that the token completes.
	/// </summary>
	public class ParserGoto {

		/// <summary>
		/// Initializes a new instance of the <see cref="ParserGoto"/> class.
		/// </summary>
		/// <param name="tag">The tag of the token.</param>
		/// <param name="targetState">The state after the token.</param>
		public ParserGoto(int tag, int targetState) : this(tag, targetState, null) {}

		/// <summary>
		/// Initializes a new instance of the <see cref="ParserGoto"/> class.
		/// </summary>
		/// <param name="tag">The tag of the token.</param>
		/// <param name="targetState">The state after the token.</param>
		/// <param name="production">The name of the production that the token completes: the nodes read since the last production become the successors of a node with this label.</param>
		public ParserGoto(int tag, int targetState, string production) {
			this.Tag = tag;
			this.TargetState = targetState;
			this.Production = production;
		}

		internal bool IsError { get; set; }

		internal string Production { get; private set; }

		internal int Tag { get; private set; }

		/// <summary>
		/// Gets the state after the token.
		/// </summary>
		public int TargetState { get; private set; }

	}

}
