namespace QuaneniaSoftware.Text {

	/// <summary>
	/// Options for a text change.
	/// </summary>
	public interface ITextChangeOptions {

		/// <summary>Gets or sets how operation offsets are adjusted.</summary>
		TextChangeOffsetDelta OffsetDelta { get; set; }

		/// <summary>Gets or sets whether a read-only document refuses the change.</summary>
		bool CheckReadOnly { get; set; }

		/// <summary>Gets or sets whether views keep their selection across the change.</summary>
		bool RetainSelection { get; set; }

		/// <summary>Gets or sets whether the change may merge with the previous one in the undo history.</summary>
		bool CanMergeIntoPreviousChange { get; set; }
	}
}
