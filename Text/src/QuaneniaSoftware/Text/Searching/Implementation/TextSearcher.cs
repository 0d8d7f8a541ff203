/*
 * Runs find-next and find-all over a snapshot with a regex built from the search options.
 * CreateRegex turns the find text into a pattern through the options' provider, or Normal when
 * there is none. It adds whole-word guards and maps case and direction onto RegexOptions. Both
 * searches clip the range to the snapshot and search that substring, and CreateResult shifts each
 * match offset back by the range start.
 */
using System;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Text.RegularExpressions;

namespace QuaneniaSoftware.Text.Searching.Implementation {

	/// <summary>
	/// Runs searches over the text of a snapshot.
	/// </summary>
	internal static class TextSearcher {

		private static Regex CreateRegex(ISearchOptions options) {
			if (options == null)
				throw new ArgumentNullException("options");
			ISearchPatternProvider provider = options.PatternProvider ?? SearchPatternProviders.Normal;
			string pattern = provider.GetFindPattern(options.FindText);
			if (options.MatchWholeWord)
				pattern = @"(?<!\w)(?:" + pattern + @")(?!\w)";
			RegexOptions regexOptions = RegexOptions.Multiline | RegexOptions.CultureInvariant;
			if (!options.MatchCase)
				regexOptions |= RegexOptions.IgnoreCase;
			if (options.SearchUp)
				regexOptions |= RegexOptions.RightToLeft;
			try {
				return new Regex(pattern, regexOptions);
			}
			catch (ArgumentException ex) {
				// A bad pattern surfaces as InvalidRegexPatternException, which is still an
				// ArgumentException.
				throw new InvalidRegexPatternException(ex.Message, ex);
			}
		}

		private static ISearchResult CreateResult(ISearchOptions options, Match match, int baseOffset) {
			string replaceText = null;
			if (options.ReplaceText != null) {
				ISearchPatternProvider provider = options.PatternProvider ?? SearchPatternProviders.Normal;
				// Match.Result expands references such as $1 in the provider's replace pattern
				// against this match.
				replaceText = match.Result(provider.GetReplacePattern(options.ReplaceText));
			}
			return new SearchResult(TextRange.FromSpan(baseOffset + match.Index, match.Length), match.Value, replaceText);
		}

		/// <summary>Finds the next match from an offset within a range, wrapping around if allowed.</summary>
		internal static ISearchResultSet FindNext(ITextSnapshot snapshot, ISearchOptions options, int startOffset, bool canWrap, TextRange searchRange) {
			SearchResultSet resultSet = new SearchResultSet(options, snapshot);
			if (String.IsNullOrEmpty(options.FindText))
				return resultSet;
			Regex regex = CreateRegex(options);
			// A deleted range means the whole snapshot. The clamp keeps the bounds within
			// 0..Length.
			TextRange bounds = (searchRange.IsDeleted ? new TextRange(0, snapshot.Length) : searchRange.NormalizedTextRange);
			bounds = new TextRange(Math.Max(0, bounds.StartOffset), Math.Min(snapshot.Length, bounds.EndOffset));
			string text = snapshot.GetSubstring(bounds);
			// Converts startOffset into an index within the substring, clamped to 0..text.Length.
			// For example, bounds 100-200 with startOffset 150 gives 50.
			int start = Math.Max(0, Math.Min(text.Length, startOffset - bounds.StartOffset));

			Match match;
			if (options.SearchUp) {
				// A right-to-left regex scans the text before 'start'
				match = regex.Match(text, 0, start);
				if (!match.Success && canWrap) {
					// The upward wrap scans from start to the end, right to left, so it takes the
					// match nearest the end.
					match = regex.Match(text, start, text.Length - start);
					resultSet.PastDocumentEnd = match.Success;
				}
			}
			else {
				match = regex.Match(text, start);
				if (!match.Success && canWrap) {
					match = regex.Match(text, 0);
					// A wrapped match at or after start is dropped, so a wrap only ever reports
					// text that lies before start.
					if (match.Success && match.Index >= start)
						match = Match.Empty;
					resultSet.PastDocumentEnd = match.Success;
				}
			}
			if (match.Success)
				resultSet.Results.Add(CreateResult(options, match, bounds.StartOffset));
			return resultSet;
		}

		/// <summary>Finds every match within a range.</summary>
		internal static ISearchResultSet FindAll(ITextSnapshot snapshot, ISearchOptions options, TextRange searchRange) {
			SearchResultSet resultSet = new SearchResultSet(options, snapshot);
			if (String.IsNullOrEmpty(options.FindText))
				return resultSet;
			Regex regex = CreateRegex(options);
			TextRange bounds = (searchRange.IsDeleted ? new TextRange(0, snapshot.Length) : searchRange.NormalizedTextRange);
			bounds = new TextRange(Math.Max(0, bounds.StartOffset), Math.Min(snapshot.Length, bounds.EndOffset));
			foreach (Match match in regex.Matches(snapshot.GetSubstring(bounds))) {
				// Zero-length matches, such as those a pattern like a* gives, are skipped here;
				// FindNext has no such filter.
				if (match.Length > 0)
					resultSet.Results.Add(CreateResult(options, match, bounds.StartOffset));
			}
			return resultSet;
		}
	}
}
