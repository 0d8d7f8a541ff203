// Stand-in for the old "M"/Dataflow runtime (System.Dataflow), which no package registry serves:
// only the members the Dataflow add-on calls, done plainly.

namespace System.Dataflow {

	/// <summary>
	/// Represents a stream of characters that a parser reads.
	/// </summary>
	public interface ITextStream {

		/// <summary>
		/// Gets the name of the file the text comes from.
		/// </summary>
		string FileName { get; }

		/// <summary>
		/// Gets the number of characters in the stream.
		/// </summary>
		long Length { get; }

		/// <summary>
		/// Gets or sets the position of the next character to read.
		/// </summary>
		long Position { get; set; }

		/// <summary>
		/// Returns the next character without moving, or <c>-1</c> at the end.
		/// </summary>
		int Peek();

		/// <summary>
		/// Returns the next character and moves past it, or <c>-1</c> at the end.
		/// </summary>
		int Read();

		/// <summary>
		/// Returns the text between two positions.
		/// </summary>
		string ReadFromTo(long startPosition, long endPosition);

	}

}
