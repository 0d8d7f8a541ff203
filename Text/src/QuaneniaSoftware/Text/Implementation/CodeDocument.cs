using System;
using System.Threading;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Implementation {

	/// <summary>
	/// The default <see cref="ICodeDocument"/>: a text document with a syntax language, properties and parse data.
	/// </summary>
	public class CodeDocument : TextDocument, ICodeDocument {

		private ISyntaxLanguage language;
		private PropertyDictionary properties = new PropertyDictionary();
		private IParseData parseData;
		private string parseKey = Guid.NewGuid().ToString();

		/// <summary>Initializes an empty document with no language.</summary>
		public CodeDocument() {}

		public ISyntaxLanguage Language {
			get { return language; }
			set {
				if (language == value)
					return;
				language = value;
				// Taggers and parse data belong to the old language
				properties.Clear();
				this.ParseData = null;
				this.OnLanguageChanged(EventArgs.Empty);
				this.QueueParse();
			}
		}

		public PropertyDictionary Properties {
			get { return properties; }
		}

		public IParseData ParseData {
			get { return parseData; }
			set {
				if (parseData == value)
					return;
				parseData = value;
				this.OnParseDataChanged(EventArgs.Empty);
			}
		}

		public event EventHandler LanguageChanged;

		public event EventHandler ParseDataChanged;

		/// <summary>
		/// Runs the language's parser over the current snapshot, stores the result in <see cref="ParseData"/> and returns it;
		/// returns <see langword="null"/> when the language has no parser.
		/// </summary>
		public IParseData Parse() {
			IParser parser = language.GetParser();
			if (parser == null)
				return null;
			IParseData result = parser.Parse(new ParseRequest(this.FileName, this.CurrentSnapshot, parser));
			this.ParseData = result;
			return result;
		}

		/// <summary>
		/// Parses the current snapshot: the ambient dispatcher's worker runs the parser when a dispatcher is set (the result
		/// comes back on the caller's synchronization context, if any), else <see cref="Parse"/> runs in place.
		/// </summary>
		private void QueueParse() {
			IParser parser = language.GetParser();
			IParseRequestDispatcher dispatcher = AmbientParseRequestDispatcherProvider.Dispatcher;
			if (dispatcher == null)
				this.Parse();
			else if (parser != null) {
				SynchronizationContext context = SynchronizationContext.Current;
				dispatcher.QueueRequest(new ParseRequest(parseKey, this.CurrentSnapshot, parser), delegate(IParseRequest request, IParseData data) {
					if (context != null)
						context.Post(delegate { this.OnParseComplete(request, data); }, null);
					else
						this.OnParseComplete(request, data);
				});
			}
		}

		/// <summary>Takes a dispatched parse result as <see cref="ParseData"/>, unless the text changed since its snapshot.</summary>
		private void OnParseComplete(IParseRequest request, IParseData data) {
			if (request.Snapshot == this.CurrentSnapshot)
				this.ParseData = data;
		}

		/// <summary>Raises <see cref="LanguageChanged"/>.</summary>
		protected virtual void OnLanguageChanged(EventArgs e) {
			EventHandler handler = this.LanguageChanged;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="TextDocument.TextChanged"/>, then parses the new snapshot.</summary>
		protected override void OnTextChanged(TextSnapshotChangedEventArgs e) {
			base.OnTextChanged(e);
			this.QueueParse();
		}

		/// <summary>Raises <see cref="ParseDataChanged"/>.</summary>
		protected virtual void OnParseDataChanged(EventArgs e) {
			EventHandler handler = this.ParseDataChanged;
			if (handler != null)
				handler(this, e);
		}
	}
}
