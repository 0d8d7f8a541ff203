using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Represents a tool for parsing the <see cref="PropertyDescriptor.Category"/> value into constituent categories.
	/// </summary>
	internal static class CategoryParser {

		private static Regex regexCategory;

		/// <summary>
		/// Initializes the <see cref="CategoryParser"/> class.
		/// </summary>
		static CategoryParser() {
			CategoryParser.regexCategory = new Regex(@"(?:(?:\p{Pe}|\G)(.+?)(?:(?=[-/\(])|$))");
		}

		/// <summary>
		/// Returns whether the specified categories match the parent category.
		/// </summary>
		/// <param name="parentCategory">The parent category.</param>
		/// <param name="categories">A list of categories.</param>
		/// <returns>
		/// <b>true</b> if the categories are contained in the parent category; otherwise, <b>false</b>.
		/// </returns>
		public static bool IsCategoryIn(string parentCategory, IList<string> categories) {
			if (categories != null) {
				if (parentCategory != null) {
					int index = 0;
					foreach (string category in CategoryParser.ParseCategory(parentCategory)) {
						if (index < categories.Count) {
							if (string.Compare(category, categories[index++], StringComparison.CurrentCulture) != 0)
								return false;
						}
						else return false;
					}
					return true;
				}
				return false;
			}
			else if (parentCategory == null) {
				return true;
			}
			return false;
		}

		/// <summary>
		/// Parses a <see cref="PropertyDescriptor.Category"/> value into one or more categories.
		/// </summary>
		/// <param name="category">The category text to parse.</param>
		/// <returns>The list of parsed categories.</returns>
		public static IEnumerable<string> ParseCategory(string category) {

			MatchCollection matches = CategoryParser.regexCategory.Matches(category);
			if (matches.Count == 0)
				yield return category;

			foreach (Match match in matches) {
				if (match.Success)
					if (match.Groups.Count == 2) {
						string parsedCategory = match.Groups[1].Value.Trim(' ', '-', '/', '(', ')');
						if (!string.IsNullOrEmpty(parsedCategory))
							yield return parsedCategory;
					}
			}

		}
	}
}
