/*
 * Holds the settings of one find or replace in an editor view as plain settable values. The
 * pattern provider starts as SearchPatternProviders.Normal and can be replaced through
 * PatternProvider.
 */
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Searching.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {

	/// <summary>
	/// The default <see cref="IEditorSearchOptions"/>.
	/// </summary>
	public class EditorSearchOptions : IEditorSearchOptions {

		/// <summary>
		/// The default pattern provider. The setter stores any value it is given, including null.
		/// </summary>
		private ISearchPatternProvider patternProvider = SearchPatternProviders.Normal;

		public string FindText { get; set; }
		public string ReplaceText { get; set; }
		public bool MatchCase { get; set; }
		public bool MatchWholeWord { get; set; }
		public bool SearchUp { get; set; }
		public bool SearchInSelection { get; set; }

		public ISearchPatternProvider PatternProvider {
			get { return patternProvider; }
			set { patternProvider = value; }
		}
	}
}
