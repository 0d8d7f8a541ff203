namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining {

	/// <summary>
	/// What a kind of outlining node looks like and allows.
	/// </summary>
	public interface IOutliningNodeDefinition {
		string Key { get; }
		bool IsCollapsible { get; }
		bool IsDefaultCollapsed { get; }
		bool IsImplementation { get; }
		object DefaultCollapsedContent { get; }
	}
}
