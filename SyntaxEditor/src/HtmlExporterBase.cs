using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Exporters;
using QuaneniaSoftware.Text.Tagging;

/// <summary>
/// Base class for highlighting style-based Html exporters.
/// </summary>
internal abstract class HtmlExporterBase : TextExporterBase, IHtmlTextExporter {

	// Fields
	private string title;

	/// <summary>
	/// Gets whether the surrounding HTML document markup is left out of the export.
	/// </summary>
	protected abstract bool IsFragment { get; }

	/// <summary>
	/// Gets whether class names are used for styles and a style block is written to the document header.
	/// </summary>
	protected abstract bool HasHeaderBlock { get; }

	/// <summary>
	/// Appends the highlighting style font information.
	/// </summary>
	/// <param name="builder">A <see cref="StringBuilder"/>.</param>
	/// <param name="style">An <see cref="IHighlightingStyle"/> to use.</param>
	private static void AppendStyle(StringBuilder builder, IHighlightingStyle style) {
		// Background
		var solBackBrush = style.Background as System.Windows.Media.SolidColorBrush;
		if ((solBackBrush != null) && (solBackBrush.Color.A > 0))
			builder.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "background-color: #{0:x2}{1:x2}{2:x2}; ", solBackBrush.Color.R, solBackBrush.Color.G, solBackBrush.Color.B));

		// Foreground
		var solForeBrush = style.Foreground as System.Windows.Media.SolidColorBrush;
		if ((solForeBrush != null) && (solForeBrush.Color.A > 0))
			builder.Append(string.Format(System.Globalization.CultureInfo.InvariantCulture, "color: #{0:x2}{1:x2}{2:x2}; ", solForeBrush.Color.R, solForeBrush.Color.G, solForeBrush.Color.B));

		// Options
		if (style.Bold == true)
			builder.Append("font-weight: bold; ");
		if (style.Italic == true)
			builder.Append("font-style: italic; ");

		// Text Decoration
		if ((style.UnderlineStyle != HighlightingStyleLineStyle.Default) && (style.UnderlineStyle != HighlightingStyleLineStyle.None))
			builder.Append("text-decoration: underline; ");
		else if ((style.StrikethroughStyle != HighlightingStyleLineStyle.Default) && (style.StrikethroughStyle != HighlightingStyleLineStyle.None))
			builder.Append("text-decoration: line-through; ");
	}

	/// <summary>
	/// Appends the (encoded) string to the specified string builder.
	/// </summary>
	/// <param name="builder">A <see cref="StringBuilder"/>.</param>
	/// <param name="text">The value to append.</param>
	private static void AppendString(StringBuilder builder, string text) {
		builder.Append(HtmlContentProvider.EncodeString(text, false));
	}

	/// <summary>
	/// Exports the markup that switches from the current style to the style of the specified tag.
	/// </summary>
	/// <param name="buffer">A <see cref="StringBuilder"/> to append exported text.</param>
	/// <param name="highlightingStyleRegistry">An <see cref="IHighlightingStyleRegistry"/> which registers highlighting styles.</param>
	/// <param name="currentRangeStyle">The <see cref="IHighlightingStyle"/> of the current <see cref="TextRange"/>.</param>
	/// <param name="tag">The <see cref="IClassificationTag"/>.</param>
	/// <param name="classNameCache">A <see cref="Dictionary{TKey,TValue}"/> used to cache class names.</param>
	/// <returns>The <see cref="IHighlightingStyle"/> that is current afterwards.</returns>
	private static IHighlightingStyle ExportChars(StringBuilder buffer, IHighlightingStyleRegistry highlightingStyleRegistry, IHighlightingStyle currentRangeStyle, IClassificationTag tag, Dictionary<IHighlightingStyle, string[]> classNameCache) {
		IClassificationType classificationType = (tag != null ? tag.ClassificationType : null);
		IHighlightingStyle tagStyle = (classificationType != null ? HighlightingStyleExtensions.GetHighlightingStyle(highlightingStyleRegistry, tag, classificationType) : null);

		// Nothing changes when the style stays the same
		if (currentRangeStyle == tagStyle)
			return tagStyle;

		// Apply "span" end tag if the current range style applies formatting to the text
		if ((currentRangeStyle != null) && !currentRangeStyle.HasDefaultFormatting)
			buffer.Append("</span>");

		if ((tagStyle == null) || tagStyle.HasDefaultFormatting)
			return tagStyle;

		if (classNameCache != null) {
			string className = GetClassName(classNameCache, classificationType.Key, tagStyle);
			if (className == null)
				return null;
			buffer.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, @"<span class=""{0}"">", className);
		} else {
			buffer.Append(@"<span style=""");
			AppendStyle(buffer, tagStyle);
			buffer.Append(@""">");
		}

		return tagStyle;
	}

	/// <summary>
	/// Returns a class name for the specified highlighting style.
	/// </summary>
	/// <param name="styleDictionary">A <see cref="Dictionary{TKey,TValue}"/>.</param>
	/// <param name="parentName">The key of the classification type.</param>
	/// <param name="style">The <see cref="IHighlightingStyle"/> to use.</param>
	private static string GetClassName(Dictionary<IHighlightingStyle, string[]> styleDictionary, string parentName, IHighlightingStyle style) {
		if (string.IsNullOrEmpty(parentName))
			return null;

		var selectorBuilder = new StringBuilder();
		var classNameBuilder = new StringBuilder();

		for (int i = 0; i < parentName.Length; i++) {
			char c = parentName[i];
			if (((c >= 'a') && (c <= 'z')) || ((c >= 'A') && (c <= 'Z')) || ((c >= '0') && (c <= '9')) || (c == '-')) {
				selectorBuilder.Append(c);
				classNameBuilder.Append(c);
			}
			else {
				int code = c;
				selectorBuilder.Append(@"_" + code.ToString(@"x2", System.Globalization.CultureInfo.InvariantCulture) + @"_");
				classNameBuilder.Append(@"_" + code.ToString(@"x2", System.Globalization.CultureInfo.InvariantCulture) + @"_");
			}
		}

		styleDictionary[style] = new string[] { selectorBuilder.ToString(), classNameBuilder.ToString() };

		return classNameBuilder.ToString();
	}

	/// <summary>
	/// Exports the specified <see cref="TextRange"/> instances from the <see cref="ITextSnapshot"/> marked with their associated markup.
	/// </summary>
	/// <param name="snapshot">The <see cref="ITextSnapshot"/> being exported.</param>
	/// <param name="textRanges">A <see cref="TextRange"/> collection representing the text ranges to export within the <paramref name="snapshot"/>.</param>
	/// <returns>A <see cref="string"/> representing the text ranges from the buffer with their associated formatting.</returns>
	/// <exception cref="ArgumentNullException">
	/// <para><paramref name="snapshot"/> is <see langword="null"/>.</para>
	/// <para>-or-</para>
	/// <para><paramref name="textRanges"/> is <see langword="null"/>.</para>
	/// </exception>
	[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
	public override string Export(ITextSnapshot snapshot, ICollection<TextRange> textRanges) {
		if (snapshot == null)
			throw new ArgumentNullException(@"snapshot");
		if (textRanges == null)
			throw new ArgumentNullException(@"textRanges");

		if (textRanges.Count == 0)
			return null;

		// Get the highlighting style registry to use when exporting
		IHighlightingStyleRegistry highlightingStyleRegistry = this.GetHighlightingStyleRegistry();
		if (highlightingStyleRegistry == null)
			highlightingStyleRegistry = AmbientHighlightingStyleRegistry.Instance;

		var result = new StringBuilder();
		var codeDocument = snapshot.Document as ICodeDocument;

		ITagger<ITokenTag> tokenTagger = null;
		if (codeDocument != null)
			codeDocument.Properties.TryGetValue<ITagger<ITokenTag>>(typeof(ITagger<ITokenTag>), out tokenTagger);

		var tagger = tokenTagger as ITagger<IClassificationTag>;

		var classNameCache = (this.HasHeaderBlock) ? new Dictionary<IHighlightingStyle, string[]>() : null;

		foreach (var textRange in textRanges) {
			TextRange normalizedTextRange = textRange.NormalizedTextRange;

			// Separate the ranges
			if (result.Length > 0)
				AppendString(result, "\n");

			IEnumerable<TagSnapshotRange<IClassificationTag>> tagSnapshotRanges = null;
			if (tagger != null)
				tagSnapshotRanges = tagger.GetTags(new NormalizedTextSnapshotRangeCollection(new TextSnapshotRange[] { new TextSnapshotRange(snapshot, normalizedTextRange) }), null);

			if (tagSnapshotRanges != null) {
				int lastChar = normalizedTextRange.StartOffset;
				IHighlightingStyle currentRangeStyle = null;

				foreach (var tag in tagSnapshotRanges) {
					var tagRange = tag.SnapshotRange;

					// Skip tags outside of the range
					if ((tagRange.EndOffset <= normalizedTextRange.StartOffset) || (tagRange.StartOffset >= normalizedTextRange.EndOffset))
						continue;

					// Export the unformatted text before the tag
					if (lastChar < tagRange.StartOffset) {
						currentRangeStyle = ExportChars(result, highlightingStyleRegistry, currentRangeStyle, null, classNameCache);
						AppendString(result, snapshot.GetSubstring(new TextRange(lastChar, tagRange.StartOffset), LineTerminator.Newline));
						lastChar = tagRange.StartOffset;
					}

					// Export with formatting
					currentRangeStyle = ExportChars(result, highlightingStyleRegistry, currentRangeStyle, tag.Tag, classNameCache);
					AppendString(result, snapshot.GetSubstring(new TextRange(lastChar, Math.Min(tagRange.EndOffset, normalizedTextRange.EndOffset)), LineTerminator.Newline));
					lastChar = tagRange.EndOffset;
				}

				// Export the unformatted text after the last tag
				currentRangeStyle = ExportChars(result, highlightingStyleRegistry, currentRangeStyle, null, classNameCache);
				if (lastChar < normalizedTextRange.LastOffset)
					AppendString(result, snapshot.GetSubstring(new TextRange(lastChar, normalizedTextRange.LastOffset), LineTerminator.Newline));
			} else {
				AppendString(result, snapshot.GetSubstring(normalizedTextRange, LineTerminator.Newline));
			}
		}

		// Wrap the exported text in an Html document
		if (!this.IsFragment) {
			var documentHead = new StringBuilder();

			documentHead.Append("<!DOCTYPE html PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">\n");
			documentHead.Append("<HTML>\n<HEAD>\n");

			if (!string.IsNullOrEmpty(Title)) {
				documentHead.Append("<TITLE>");
				AppendString(documentHead, Title);
				documentHead.Append("</TITLE>\n");
			}

			if (this.HasHeaderBlock) {
				documentHead.Append("<STYLE type=\"text/css\">\n");
				foreach (var item in classNameCache) {
					documentHead.Append("." + item.Value[0] + " { ");
					AppendStyle(documentHead, item.Key);
					documentHead.Append("}\n");
				}
				documentHead.Append("</STYLE>\n");
			}

			documentHead.Append("<META content=\"text/html; charset=UTF-8\" http-equiv=Content-Type>\n");
			documentHead.Append("</HEAD>\n");
			documentHead.Append("<BODY>\n");
			documentHead.Append("<PRE>");

			result.Insert(0, documentHead.ToString());
			result.Append("</PRE>\n");
			result.Append("</BODY>\n</HTML>\n");
		}

		string text = result.ToString();
		switch (this.LineTerminator) {
			case LineTerminator.CarriageReturnNewline:
				return text.Replace("\n", "\r\n");
			case LineTerminator.CarriageReturn:
				return text.Replace("\n", "\r");
			default:
				return text.Replace("\r\n", "\n");
		}
	}

	/// <summary>
	/// Gets or sets the title of the exported Html.
	/// </summary>
	public string Title {
		get { return this.title; }
		set { this.title = value; }
	}
}
