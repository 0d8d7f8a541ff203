// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// Represents a name used as the label of a graph node.
	/// </summary>
	public class Identifier {

		private string text;

		/// <summary>
		/// Initializes a new instance of the <see cref="Identifier"/> class.
		/// </summary>
		/// <param name="text">The name.</param>
		public Identifier(string text) {
			this.text = text;
		}

		/// <summary>
		/// Gets the name.
		/// </summary>
		public string Text {
			get { return this.text; }
		}

	}

}
