using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace QuaneniaSoftware.Text.RegularExpressions {

	/// <summary>
	/// Checks and expands the regular expression patterns of lexers, where <c>{Name}</c> names a lexical macro.
	/// </summary>
	public static class RegexHelper {

		private static readonly Regex MacroReference = new Regex(@"(?<!\\)\{(?<name>[A-Za-z_][A-Za-z0-9_]*)\}", RegexOptions.CultureInvariant);

		/// <summary>
		/// Replaces each <c>{Name}</c> that names a macro with the macro's pattern in a group; other braces stay.
		/// </summary>
		public static string ExpandMacros(string pattern, IDictionary<string, string> macros) {
			if (pattern == null)
				throw new ArgumentNullException("pattern");
			if (macros == null || macros.Count == 0)
				return pattern;
			return ExpandMacros(pattern, macros, 0);
		}

		private static string ExpandMacros(string pattern, IDictionary<string, string> macros, int depth) {
			if (depth > 16)
				throw new InvalidRegexPatternException("Lexical macros refer to each other in a cycle.");
			return MacroReference.Replace(pattern, delegate(Match match) {
				string macroPattern;
				if (!macros.TryGetValue(match.Groups["name"].Value, out macroPattern))
					return match.Value;
				return "(?:" + ExpandMacros(macroPattern ?? String.Empty, macros, depth + 1) + ")";
			});
		}

		/// <summary>
		/// Throws an <see cref="InvalidRegexPatternException"/> if the pattern does not compile once every macro name
		/// in <paramref name="macroNames"/> stands for a valid sub-pattern.
		/// </summary>
		public static void Validate(string pattern, bool isCaseInsensitive, ICollection<string> macroNames) {
			if (pattern == null)
				throw new ArgumentNullException("pattern");
			Dictionary<string, string> macros = new Dictionary<string, string>();
			if (macroNames != null) {
				foreach (string name in macroNames) {
					if (name != null && !macros.ContainsKey(name))
						macros.Add(name, ".");
				}
			}
			string expanded = ExpandMacros(pattern, macros);
			try {
				new Regex(expanded, (isCaseInsensitive ? RegexOptions.IgnoreCase : RegexOptions.None) | RegexOptions.CultureInvariant);
			}
			catch (ArgumentException ex) {
				throw new InvalidRegexPatternException(ex.Message, ex);
			}
		}

		/// <summary>Returns the text with every regular expression metacharacter escaped.</summary>
		public static string Escape(string text) {
			return Regex.Escape(text ?? String.Empty);
		}
	}
}
