using System;

namespace QuaneniaSoftware.Text.Undo {

	/// <summary>
	/// The undo and redo stacks of a document.
	/// </summary>
	public interface IUndoHistory {

		/// <summary>Gets whether there is a change to undo.</summary>
		bool CanUndo { get; }

		/// <summary>Gets whether there is a change to redo.</summary>
		bool CanRedo { get; }

		/// <summary>Gets the number of changes that can be undone.</summary>
		int UndoCount { get; }

		/// <summary>Gets whether an undo or redo is running.</summary>
		bool IsUndoingOrRedoing { get; }

		/// <summary>Gets whether the document is at its save point.</summary>
		bool IsAtSavePoint { get; }

		/// <summary>Undoes the last change; returns whether a change was undone.</summary>
		bool Undo();

		/// <summary>Redoes the last undone change; returns whether a change was redone.</summary>
		bool Redo();

		/// <summary>Forgets every change.</summary>
		void Clear();

		/// <summary>Marks the current state as saved.</summary>
		void SetSavePoint();

		/// <summary>Returns whether any of the lines changed since loading, and whether that change was saved.</summary>
		SavePointChangeType GetChangeTypeForLineRange(int startLineIndex, int endLineIndex);

		/// <summary>Occurs after the stacks change.</summary>
		event EventHandler Changed;
	}
}
