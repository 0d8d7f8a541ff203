namespace QuaneniaSoftware.Text {

	/// <summary>
	/// The default <see cref="ITextChangeOptions"/>.
	/// </summary>
	public class TextChangeOptions : ITextChangeOptions {

		private TextChangeOffsetDelta offsetDelta = TextChangeOffsetDelta.SequentialOnly;
		private bool checkReadOnly = true;
		private bool retainSelection;
		private bool canMergeIntoPreviousChange = true;

		/// <summary>Gets or sets how operation offsets are adjusted (default <see cref="TextChangeOffsetDelta.SequentialOnly"/>).</summary>
		public TextChangeOffsetDelta OffsetDelta {
			get { return offsetDelta; }
			set { offsetDelta = value; }
		}

		/// <summary>Gets or sets whether a read-only document refuses the change (default true).</summary>
		public bool CheckReadOnly {
			get { return checkReadOnly; }
			set { checkReadOnly = value; }
		}

		/// <summary>Gets or sets whether views keep their selection.</summary>
		public bool RetainSelection {
			get { return retainSelection; }
			set { retainSelection = value; }
		}

		/// <summary>Gets or sets whether the change may merge into the previous one (default true).</summary>
		public bool CanMergeIntoPreviousChange {
			get { return canMergeIntoPreviousChange; }
			set { canMergeIntoPreviousChange = value; }
		}
	}
}
