namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	/// <summary>
	/// Holds the options a <see cref="CSharpGrammar"/> is built with.
	/// </summary>
	public class CSharpGrammarOptions {
	}
}
