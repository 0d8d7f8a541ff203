using System.Resources;

namespace QuaneniaSoftware.Text.LanguageGeneration {

	/// <summary>
	/// Gives access to the string resources of the language generator (Resources.resx).
	/// </summary>
	internal static class Resources {

		private static ResourceManager resourceManager;

		/// <summary>Gets the resource manager of Resources.resx.</summary>
		internal static ResourceManager ResourceManager {
			get {
				if (resourceManager == null)
					resourceManager = new ResourceManager("QuaneniaSoftware.Text.LanguageGeneration.Resources", typeof(Resources).Assembly);
				return resourceManager;
			}
		}

		/// <summary>Gets the <c>Add</c> string.</summary>
		internal static string Add {
			get { return ResourceManager.GetString("Add"); }
		}

		/// <summary>Gets the <c>ChildLexicalStates</c> string.</summary>
		internal static string ChildLexicalStates {
			get { return ResourceManager.GetString("ChildLexicalStates"); }
		}

		/// <summary>Gets the <c>ClassificationTypes</c> string.</summary>
		internal static string ClassificationTypes {
			get { return ResourceManager.GetString("ClassificationTypes"); }
		}

		/// <summary>Gets the <c>DefaultCaseSensitivity</c> string.</summary>
		internal static string DefaultCaseSensitivity {
			get { return ResourceManager.GetString("DefaultCaseSensitivity"); }
		}

		/// <summary>Gets the <c>DefaultClassificationType</c> string.</summary>
		internal static string DefaultClassificationType {
			get { return ResourceManager.GetString("DefaultClassificationType"); }
		}

		/// <summary>Gets the <c>DefaultLexicalState</c> string.</summary>
		internal static string DefaultLexicalState {
			get { return ResourceManager.GetString("DefaultLexicalState"); }
		}

		/// <summary>Gets the <c>DefaultLexicalStateKey</c> string.</summary>
		internal static string DefaultLexicalStateKey {
			get { return ResourceManager.GetString("DefaultLexicalStateKey"); }
		}

		/// <summary>Gets the <c>DefaultTokenId</c> string.</summary>
		internal static string DefaultTokenId {
			get { return ResourceManager.GetString("DefaultTokenId"); }
		}

		/// <summary>Gets the <c>DefaultTokenKey</c> string.</summary>
		internal static string DefaultTokenKey {
			get { return ResourceManager.GetString("DefaultTokenKey"); }
		}

		/// <summary>Gets the <c>DefineLexicalMacros</c> string.</summary>
		internal static string DefineLexicalMacros {
			get { return ResourceManager.GetString("DefineLexicalMacros"); }
		}

		/// <summary>Gets the <c>DynamicLexerConstructorSummary</c> string.</summary>
		internal static string DynamicLexerConstructorSummary {
			get { return ResourceManager.GetString("DynamicLexerConstructorSummary"); }
		}

		/// <summary>Gets the <c>EndLexicalPatternGroup</c> string.</summary>
		internal static string EndLexicalPatternGroup {
			get { return ResourceManager.GetString("EndLexicalPatternGroup"); }
		}

		/// <summary>Gets the <c>Id</c> string.</summary>
		internal static string Id {
			get { return ResourceManager.GetString("Id"); }
		}

		/// <summary>Gets the <c>InitializeLexicalStateFormat</c> string.</summary>
		internal static string InitializeLexicalStateFormat {
			get { return ResourceManager.GetString("InitializeLexicalStateFormat"); }
		}

		/// <summary>Gets the <c>InstantiateLexicalStates</c> string.</summary>
		internal static string InstantiateLexicalStates {
			get { return ResourceManager.GetString("InstantiateLexicalStates"); }
		}

		/// <summary>Gets the <c>InvalidLexerType</c> string.</summary>
		internal static string InvalidLexerType {
			get { return ResourceManager.GetString("InvalidLexerType"); }
		}

		/// <summary>Gets the <c>IsAncestorEndScopeCheckEnabled</c> string.</summary>
		internal static string IsAncestorEndScopeCheckEnabled {
			get { return ResourceManager.GetString("IsAncestorEndScopeCheckEnabled"); }
		}

		/// <summary>Gets the <c>Lexer</c> string.</summary>
		internal static string Lexer {
			get { return ResourceManager.GetString("Lexer"); }
		}

		/// <summary>Gets the <c>LexerClassSummary</c> string.</summary>
		internal static string LexerClassSummary {
			get { return ResourceManager.GetString("LexerClassSummary"); }
		}

		/// <summary>Gets the <c>LexicalMacros</c> string.</summary>
		internal static string LexicalMacros {
			get { return ResourceManager.GetString("LexicalMacros"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroups</c> string.</summary>
		internal static string LexicalPatternGroups {
			get { return ResourceManager.GetString("LexicalPatternGroups"); }
		}

		/// <summary>Gets the <c>LexicalScopes</c> string.</summary>
		internal static string LexicalScopes {
			get { return ResourceManager.GetString("LexicalScopes"); }
		}

		/// <summary>Gets the <c>StartLexicalPatternGroup</c> string.</summary>
		internal static string StartLexicalPatternGroup {
			get { return ResourceManager.GetString("StartLexicalPatternGroup"); }
		}

		/// <summary>Gets the <c>StateResource</c> string.</summary>
		internal static string StateResource {
			get { return ResourceManager.GetString("StateResource"); }
		}

		/// <summary>Gets the <c>StateResourceParamDescription</c> string.</summary>
		internal static string StateResourceParamDescription {
			get { return ResourceManager.GetString("StateResourceParamDescription"); }
		}

		/// <summary>Gets the <c>StateResourceParamDescriptionEnd</c> string.</summary>
		internal static string StateResourceParamDescriptionEnd {
			get { return ResourceManager.GetString("StateResourceParamDescriptionEnd"); }
		}

		/// <summary>Gets the <c>childStates</c> string.</summary>
		internal static string childStates {
			get { return ResourceManager.GetString("childStates"); }
		}

		/// <summary>Gets the <c>dynamicLexicalPatternGroup</c> string.</summary>
		internal static string dynamicLexicalPatternGroup {
			get { return ResourceManager.GetString("dynamicLexicalPatternGroup"); }
		}

		/// <summary>Gets the <c>dynamicLexicalScope</c> string.</summary>
		internal static string dynamicLexicalScope {
			get { return ResourceManager.GetString("dynamicLexicalScope"); }
		}

		/// <summary>Gets the <c>dynamicLexicalState</c> string.</summary>
		internal static string dynamicLexicalState {
			get { return ResourceManager.GetString("dynamicLexicalState"); }
		}
	}
}
