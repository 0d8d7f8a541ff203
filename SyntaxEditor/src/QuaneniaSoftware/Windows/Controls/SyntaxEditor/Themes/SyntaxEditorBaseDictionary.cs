namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Themes {

	/// <summary>
	/// The base of the resource dictionaries that theme the <see cref="SyntaxEditor"/> control.
	/// </summary>
	public abstract class SyntaxEditorBaseDictionary : QuaneniaSoftware.Windows.Themes.ThemedResourceDictionary {

		/// <summary>Identifies the group name of the dictionaries.</summary>
		public const string GroupName = @"SyntaxEditor";

		/// <summary>Initializes the dictionary.</summary>
		protected SyntaxEditorBaseDictionary() {}

		/// <summary>Gets the group name.</summary>
		public override string Group {
			get { return SyntaxEditorBaseDictionary.GroupName; }
		}
	}
}
