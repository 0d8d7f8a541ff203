namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {

	/// <summary>
	/// An item of a completion list.
	/// </summary>
	public class CompletionItem : ICompletionItem {

		private string text;
		private IImageSourceProvider imageSourceProvider;
		private IContentProvider descriptionProvider;
		private string autoCompletePreText;
		private string autoCompletePostText;

		/// <summary>Initializes an item that inserts its text.</summary>
		public CompletionItem(string text, IImageSourceProvider imageSourceProvider) : this(text, imageSourceProvider, null, null, null, null) {}

		/// <summary>Initializes an item with a description and the texts inserted before and after the caret.</summary>
		public CompletionItem(string text, IImageSourceProvider imageSourceProvider, IContentProvider descriptionProvider, string autoCompletePreText, string autoCompletePostText) : this(text, imageSourceProvider, descriptionProvider, autoCompletePreText, autoCompletePostText, null) {}

		/// <summary>Initializes an item with a description, the texts inserted before and after the caret and a tag.</summary>
		public CompletionItem(string text, IImageSourceProvider imageSourceProvider, IContentProvider descriptionProvider, string autoCompletePreText, string autoCompletePostText, object tag) {
			this.text = text;
			this.imageSourceProvider = imageSourceProvider;
			this.descriptionProvider = descriptionProvider;
			this.autoCompletePreText = autoCompletePreText;
			this.autoCompletePostText = autoCompletePostText;
			this.Tag = tag;
		}

		public string AutoCompletePreText {
			get { return autoCompletePreText; }
		}

		public string AutoCompletePostText {
			get { return autoCompletePostText; }
		}

		public IContentProvider DescriptionProvider {
			get { return descriptionProvider; }
		}

		public IImageSourceProvider ImageSourceProvider {
			get { return imageSourceProvider; }
		}

		public object Tag { get; set; }

		public string Text {
			get { return text; }
		}

		public override string ToString() {
			return text ?? string.Empty;
		}
	}
}
