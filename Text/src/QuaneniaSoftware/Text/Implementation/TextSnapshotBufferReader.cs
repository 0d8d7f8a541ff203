/*
 * Moves a cursor over a snapshot's text, read once into a field at construction. Offsets are
 * clamped to the text, and Peek and Read return '\0' past either end instead of throwing. Push and
 * Pop save and restore offsets in last-in, first-out order for backtracking.
 */
using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// An <see cref="ITextBufferReader"/> over the text of a snapshot.
	/// </summary>
	public class TextSnapshotBufferReader : ITextBufferReader {

		private ITextSnapshot snapshot;
		private string text;
		private int offset;
		private Stack<int> stack = new Stack<int>();

		/// <summary>Initializes a reader at an offset of a snapshot.</summary>
		public TextSnapshotBufferReader(ITextSnapshot snapshot, int offset) {
			if (snapshot == null)
				throw new ArgumentNullException("snapshot");
			this.snapshot = snapshot;
			this.text = snapshot.Text;
			this.Offset = offset;
		}

		/// <summary>Gets the snapshot being read.</summary>
		public ITextSnapshot Snapshot {
			get { return snapshot; }
		}

		public int Length {
			get { return text.Length; }
		}

		public int Offset {
			get { return offset; }
			// Clamps, so setting -5 gives 0 and a value past the end gives Length.
			set { offset = Math.Max(0, Math.Min(value, text.Length)); }
		}

		public TextPosition Position {
			get { return snapshot.OffsetToPosition(offset); }
		}

		public bool IsAtStart {
			get { return offset == 0; }
		}

		public bool IsAtEnd {
			get { return offset >= text.Length; }
		}

		public bool HasStackEntries {
			get { return stack.Count > 0; }
		}

		public char Peek() {
			return (offset < text.Length ? text[offset] : '\0');
		}

		public char Peek(int delta) {
			int index = offset + delta;
			return (index >= 0 && index < text.Length ? text[index] : '\0');
		}

		public char PeekReverse() {
			return (offset > 0 ? text[offset - 1] : '\0');
		}

		public char Read() {
			return (offset < text.Length ? text[offset++] : '\0');
		}

		public char ReadReverse() {
			return (offset > 0 ? text[--offset] : '\0');
		}

		/// <summary>
		/// Stops just after the matched character: in "a;b" from offset 0, ReadThrough(';', 10)
		/// returns true at offset 2. Without a match the offset ends at the smaller of maxOffset
		/// and Length.
		/// </summary>
		public bool ReadThrough(char character, int maxOffset) {
			int limit = Math.Min(maxOffset, text.Length);
			while (offset < limit) {
				if (text[offset++] == character)
					return true;
			}
			return false;
		}

		public string GetSubstring(int startOffset, int length) {
			return text.Substring(startOffset, length);
		}

		public void Push() {
			stack.Push(offset);
		}

		public void Pop() {
			// Pop without a pending Push throws rather than moving the offset.
			if (stack.Count == 0)
				throw new InvalidOperationException("Pop was called without a matching Push.");
			offset = stack.Pop();
		}
	}
}
