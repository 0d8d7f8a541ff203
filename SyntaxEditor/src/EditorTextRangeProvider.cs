// The members of EditorTextRangeProvider that the UI Automation interface asks for and that the
// other part of the class (SpacersTextRangeProviderAndExporterBase.cs) does not have.
internal partial class EditorTextRangeProvider {

	/// <summary>Widens the range to the whole character, word, line or document that holds its start.</summary>
	void System.Windows.Automation.Provider.ITextRangeProvider.ExpandToEnclosingUnit(System.Windows.Automation.Text.TextUnit unit) {
		var editor = this.GetEditor();
		if (editor.Document == null)
			return;
		var snapshot = editor.Document.CurrentSnapshot;
		var range = this.GetTranslatedRange();
		int start = System.Math.Max(0, System.Math.Min(snapshot.Length, range.FirstOffset));
		int end;
		switch (unit) {
			case System.Windows.Automation.Text.TextUnit.Character:
				end = System.Math.Min(snapshot.Length, start + 1);
				break;
			case System.Windows.Automation.Text.TextUnit.Word:
				while ((start > 0) && char.IsLetterOrDigit(snapshot[start - 1]))
					start--;
				end = start;
				while ((end < snapshot.Length) && char.IsLetterOrDigit(snapshot[end]))
					end++;
				if (end == start)
					end = System.Math.Min(snapshot.Length, start + 1);
				break;
			case System.Windows.Automation.Text.TextUnit.Line:
			case System.Windows.Automation.Text.TextUnit.Paragraph:
				var line = snapshot.Lines[snapshot.OffsetToPosition(start).Line];
				start = line.StartOffset;
				end = line.EndOffsetIncludingLineTerminator;
				break;
			default:
				start = 0;
				end = snapshot.Length;
				break;
		}
		this.SetSnapshot(snapshot);
		this.SetRange(new QuaneniaSoftware.Text.TextRange(start, end));
	}

	/// <summary>Returns the sub-range that has an attribute value; the editor exposes no text attributes, so there is none.</summary>
	System.Windows.Automation.Provider.ITextRangeProvider System.Windows.Automation.Provider.ITextRangeProvider.FindAttribute(int attribute, object value, bool backward) {
		return null;
	}
}
