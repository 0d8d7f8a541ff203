namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt {

	/// <summary>
	/// An item of a completion list.
	/// </summary>
	public interface ICompletionItem {

		/// <summary>Gets the text inserted before the caret on commit; <see langword="null"/> inserts <see cref="Text"/>.</summary>
		string AutoCompletePreText { get; }

		/// <summary>Gets the text inserted after the caret on commit.</summary>
		string AutoCompletePostText { get; }

		/// <summary>Gets the provider of the item's description, or <see langword="null"/>.</summary>
		IContentProvider DescriptionProvider { get; }

		/// <summary>Gets the provider of the item's image, or <see langword="null"/>.</summary>
		IImageSourceProvider ImageSourceProvider { get; }

		/// <summary>Gets or sets an object attached to the item.</summary>
		object Tag { get; set; }

		/// <summary>Gets the text shown in the list.</summary>
		string Text { get; }
	}
}
