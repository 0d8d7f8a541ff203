using System;

namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Data for the event raised before a change is applied; setting <see cref="Cancel"/> refuses the change.
	/// </summary>
	public class TextSnapshotChangingEventArgs : EventArgs {

		private ITextChange change;

		/// <summary>Initializes a new instance of the <see cref="TextSnapshotChangingEventArgs"/> class.</summary>
		public TextSnapshotChangingEventArgs(ITextChange change) {
			if (change == null)
				throw new ArgumentNullException("change");
			this.change = change;
		}

		/// <summary>Gets or sets whether the change is refused.</summary>
		public bool Cancel { get; set; }

		/// <summary>Gets the snapshot the change is based on.</summary>
		public ITextSnapshot Snapshot {
			get { return change.Snapshot; }
		}

		/// <summary>Gets the change.</summary>
		public ITextChange TextChange {
			get { return change; }
		}

		/// <summary>Gets the kind of change.</summary>
		public ITextChangeType Type {
			get { return change.Type; }
		}
	}
}
