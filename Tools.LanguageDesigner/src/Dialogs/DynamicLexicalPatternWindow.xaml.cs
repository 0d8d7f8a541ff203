namespace QuaneniaSoftware.Tools.LanguageDesigner.Modules.Primary.Dialogs {
	using System;
	using System.Windows;
	using QuaneniaSoftware.Text.LanguageSerialization;
	using DynamicLexicalPatternType = QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType;

	/// <summary>
	/// Edits the pattern type and the patterns of a lexical pattern group of a lexical state; the group changes when
	/// the dialog is accepted.
	/// </summary>
	public partial class DynamicLexicalPatternWindow : Window {

		private readonly DynamicLexicalPatternGroup patternGroup;

		/// <summary>
		/// Initializes a new instance of the <see cref="DynamicLexicalPatternWindow"/> class.
		/// </summary>
		/// <param name="lexicalState">The lexical state that holds the pattern group.</param>
		/// <param name="patternGroup">The pattern group to edit.</param>
		public DynamicLexicalPatternWindow(DynamicLexicalState lexicalState, DynamicLexicalPatternGroup patternGroup) {
			if (lexicalState == null) throw new ArgumentNullException("lexicalState");
			if (patternGroup == null) throw new ArgumentNullException("patternGroup");

			InitializeComponent();

			this.patternGroup = patternGroup;

			stateTextBlock.Text = "Lexical state: " + lexicalState.Key;
			explicitRadioButton.IsChecked = (patternGroup.PatternType == DynamicLexicalPatternType.Explicit);
			regexRadioButton.IsChecked = (patternGroup.PatternType != DynamicLexicalPatternType.Explicit);
			patternsTextBox.Text = String.Join(Environment.NewLine, patternGroup.Patterns);
		}

		/// <summary>
		/// Writes the pattern type and the non-empty lines, as patterns, into the pattern group and accepts the dialog.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event data.</param>
		private void OnOkButtonClick(object sender, RoutedEventArgs e) {
			this.patternGroup.PatternType = (explicitRadioButton.IsChecked == true ? DynamicLexicalPatternType.Explicit : DynamicLexicalPatternType.Regex);
			this.patternGroup.Patterns.Clear();
			foreach (string line in patternsTextBox.Text.Split('\n')) {
				string pattern = line.TrimEnd('\r');
				if (pattern.Length > 0)
					this.patternGroup.Patterns.Add(pattern);
			}
			this.DialogResult = true;
		}
	}
}
