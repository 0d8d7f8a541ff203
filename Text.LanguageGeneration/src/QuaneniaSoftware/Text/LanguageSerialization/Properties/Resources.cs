using System.Resources;

namespace QuaneniaSoftware.Text.LanguageSerialization.Properties {

	/// <summary>
	/// Gives access to the string resources of the language project serializer (Resources.resx).
	/// </summary>
	internal static class Resources {

		private static ResourceManager resourceManager;

		/// <summary>Gets the resource manager of Resources.resx.</summary>
		internal static ResourceManager ResourceManager {
			get {
				if (resourceManager == null)
					resourceManager = new ResourceManager("QuaneniaSoftware.Text.LanguageSerialization.Properties.Resources", typeof(Resources).Assembly);
				return resourceManager;
			}
		}

		/// <summary>Gets the <c>AbstractSyntaxTreeNodeProperty_Description</c> string.</summary>
		internal static string AbstractSyntaxTreeNodeProperty_Description {
			get { return ResourceManager.GetString("AbstractSyntaxTreeNodeProperty_Description"); }
		}

		/// <summary>Gets the <c>AbstractSyntaxTreeNodeProperty_Key</c> string.</summary>
		internal static string AbstractSyntaxTreeNodeProperty_Key {
			get { return ResourceManager.GetString("AbstractSyntaxTreeNodeProperty_Key"); }
		}

		/// <summary>Gets the <c>AbstractSyntaxTreeNodeProperty_Name</c> string.</summary>
		internal static string AbstractSyntaxTreeNodeProperty_Name {
			get { return ResourceManager.GetString("AbstractSyntaxTreeNodeProperty_Name"); }
		}

		/// <summary>Gets the <c>AbstractSyntaxTreeNodeProperty_ObjectType</c> string.</summary>
		internal static string AbstractSyntaxTreeNodeProperty_ObjectType {
			get { return ResourceManager.GetString("AbstractSyntaxTreeNodeProperty_ObjectType"); }
		}

		/// <summary>Gets the <c>AbstractSyntaxTreeNodeProperty_Type</c> string.</summary>
		internal static string AbstractSyntaxTreeNodeProperty_Type {
			get { return ResourceManager.GetString("AbstractSyntaxTreeNodeProperty_Type"); }
		}

		/// <summary>Gets the <c>AbstractSyntaxTreeNode_Description</c> string.</summary>
		internal static string AbstractSyntaxTreeNode_Description {
			get { return ResourceManager.GetString("AbstractSyntaxTreeNode_Description"); }
		}

		/// <summary>Gets the <c>AbstractSyntaxTreeNode_Inherits</c> string.</summary>
		internal static string AbstractSyntaxTreeNode_Inherits {
			get { return ResourceManager.GetString("AbstractSyntaxTreeNode_Inherits"); }
		}

		/// <summary>Gets the <c>AbstractSyntaxTreeNode_Key</c> string.</summary>
		internal static string AbstractSyntaxTreeNode_Key {
			get { return ResourceManager.GetString("AbstractSyntaxTreeNode_Key"); }
		}

		/// <summary>Gets the <c>AbstractSyntaxTreeNode_Name</c> string.</summary>
		internal static string AbstractSyntaxTreeNode_Name {
			get { return ResourceManager.GetString("AbstractSyntaxTreeNode_Name"); }
		}

		/// <summary>Gets the <c>AbstractSyntaxTreeNode_Properties</c> string.</summary>
		internal static string AbstractSyntaxTreeNode_Properties {
			get { return ResourceManager.GetString("AbstractSyntaxTreeNode_Properties"); }
		}

		/// <summary>Gets the <c>AbstractSyntaxTree_Comment</c> string.</summary>
		internal static string AbstractSyntaxTree_Comment {
			get { return ResourceManager.GetString("AbstractSyntaxTree_Comment"); }
		}

		/// <summary>Gets the <c>AbstractSyntaxTree_Root</c> string.</summary>
		internal static string AbstractSyntaxTree_Root {
			get { return ResourceManager.GetString("AbstractSyntaxTree_Root"); }
		}

		/// <summary>Gets the <c>ChildLexicalState_Key</c> string.</summary>
		internal static string ChildLexicalState_Key {
			get { return ResourceManager.GetString("ChildLexicalState_Key"); }
		}

		/// <summary>Gets the <c>ChildLexicalState_Name</c> string.</summary>
		internal static string ChildLexicalState_Name {
			get { return ResourceManager.GetString("ChildLexicalState_Name"); }
		}

		/// <summary>Gets the <c>ChildLexicalStates_Name</c> string.</summary>
		internal static string ChildLexicalStates_Name {
			get { return ResourceManager.GetString("ChildLexicalStates_Name"); }
		}

		/// <summary>Gets the <c>ClassificationType_DefaultStyle</c> string.</summary>
		internal static string ClassificationType_DefaultStyle {
			get { return ResourceManager.GetString("ClassificationType_DefaultStyle"); }
		}

		/// <summary>Gets the <c>ClassificationType_DefaultStyleRoot</c> string.</summary>
		internal static string ClassificationType_DefaultStyleRoot {
			get { return ResourceManager.GetString("ClassificationType_DefaultStyleRoot"); }
		}

		/// <summary>Gets the <c>ClassificationType_Description</c> string.</summary>
		internal static string ClassificationType_Description {
			get { return ResourceManager.GetString("ClassificationType_Description"); }
		}

		/// <summary>Gets the <c>ClassificationType_Key</c> string.</summary>
		internal static string ClassificationType_Key {
			get { return ResourceManager.GetString("ClassificationType_Key"); }
		}

		/// <summary>Gets the <c>ClassificationType_Name</c> string.</summary>
		internal static string ClassificationType_Name {
			get { return ResourceManager.GetString("ClassificationType_Name"); }
		}

		/// <summary>Gets the <c>ClassificationTypes_Comment</c> string.</summary>
		internal static string ClassificationTypes_Comment {
			get { return ResourceManager.GetString("ClassificationTypes_Comment"); }
		}

		/// <summary>Gets the <c>ClassificationTypes_Root</c> string.</summary>
		internal static string ClassificationTypes_Root {
			get { return ResourceManager.GetString("ClassificationTypes_Root"); }
		}

		/// <summary>Gets the <c>DataflowLexer_Comment</c> string.</summary>
		internal static string DataflowLexer_Comment {
			get { return ResourceManager.GetString("DataflowLexer_Comment"); }
		}

		/// <summary>Gets the <c>DataflowLexer_Name</c> string.</summary>
		internal static string DataflowLexer_Name {
			get { return ResourceManager.GetString("DataflowLexer_Name"); }
		}

		/// <summary>Gets the <c>DataflowLexer_ParserName</c> string.</summary>
		internal static string DataflowLexer_ParserName {
			get { return ResourceManager.GetString("DataflowLexer_ParserName"); }
		}

		/// <summary>Gets the <c>DataflowLexer_Root</c> string.</summary>
		internal static string DataflowLexer_Root {
			get { return ResourceManager.GetString("DataflowLexer_Root"); }
		}

		/// <summary>Gets the <c>DynamicLexer_Comment</c> string.</summary>
		internal static string DynamicLexer_Comment {
			get { return ResourceManager.GetString("DynamicLexer_Comment"); }
		}

		/// <summary>Gets the <c>DynamicLexer_LexicalStateComment</c> string.</summary>
		internal static string DynamicLexer_LexicalStateComment {
			get { return ResourceManager.GetString("DynamicLexer_LexicalStateComment"); }
		}

		/// <summary>Gets the <c>DynamicLexer_Name</c> string.</summary>
		internal static string DynamicLexer_Name {
			get { return ResourceManager.GetString("DynamicLexer_Name"); }
		}

		/// <summary>Gets the <c>DynamicLexer_Root</c> string.</summary>
		internal static string DynamicLexer_Root {
			get { return ResourceManager.GetString("DynamicLexer_Root"); }
		}

		/// <summary>Gets the <c>ExplicitPatternGroup_Name</c> string.</summary>
		internal static string ExplicitPatternGroup_Name {
			get { return ResourceManager.GetString("ExplicitPatternGroup_Name"); }
		}

		/// <summary>Gets the <c>HighlightingStyle_Background</c> string.</summary>
		internal static string HighlightingStyle_Background {
			get { return ResourceManager.GetString("HighlightingStyle_Background"); }
		}

		/// <summary>Gets the <c>HighlightingStyle_Foreground</c> string.</summary>
		internal static string HighlightingStyle_Foreground {
			get { return ResourceManager.GetString("HighlightingStyle_Foreground"); }
		}

		/// <summary>Gets the <c>HighlightingStyle_IsBold</c> string.</summary>
		internal static string HighlightingStyle_IsBold {
			get { return ResourceManager.GetString("HighlightingStyle_IsBold"); }
		}

		/// <summary>Gets the <c>HighlightingStyle_IsItalic</c> string.</summary>
		internal static string HighlightingStyle_IsItalic {
			get { return ResourceManager.GetString("HighlightingStyle_IsItalic"); }
		}

		/// <summary>Gets the <c>HighlightingStyle_Name</c> string.</summary>
		internal static string HighlightingStyle_Name {
			get { return ResourceManager.GetString("HighlightingStyle_Name"); }
		}

		/// <summary>Gets the <c>HighlightingStyle_Separator</c> string.</summary>
		internal static string HighlightingStyle_Separator {
			get { return ResourceManager.GetString("HighlightingStyle_Separator"); }
		}

		/// <summary>Gets the <c>Image_AssemblyName</c> string.</summary>
		internal static string Image_AssemblyName {
			get { return ResourceManager.GetString("Image_AssemblyName"); }
		}

		/// <summary>Gets the <c>Image_FilePath</c> string.</summary>
		internal static string Image_FilePath {
			get { return ResourceManager.GetString("Image_FilePath"); }
		}

		/// <summary>Gets the <c>Image_ManifestResourceStream</c> string.</summary>
		internal static string Image_ManifestResourceStream {
			get { return ResourceManager.GetString("Image_ManifestResourceStream"); }
		}

		/// <summary>Gets the <c>Image_Name</c> string.</summary>
		internal static string Image_Name {
			get { return ResourceManager.GetString("Image_Name"); }
		}

		/// <summary>Gets the <c>Image_Root</c> string.</summary>
		internal static string Image_Root {
			get { return ResourceManager.GetString("Image_Root"); }
		}

		/// <summary>Gets the <c>LLParser_Comment</c> string.</summary>
		internal static string LLParser_Comment {
			get { return ResourceManager.GetString("LLParser_Comment"); }
		}

		/// <summary>Gets the <c>LLParser_DebuggerAssemblyPath</c> string.</summary>
		internal static string LLParser_DebuggerAssemblyPath {
			get { return ResourceManager.GetString("LLParser_DebuggerAssemblyPath"); }
		}

		/// <summary>Gets the <c>LLParser_DebuggerParserTypeName</c> string.</summary>
		internal static string LLParser_DebuggerParserTypeName {
			get { return ResourceManager.GetString("LLParser_DebuggerParserTypeName"); }
		}

		/// <summary>Gets the <c>LLParser_Name</c> string.</summary>
		internal static string LLParser_Name {
			get { return ResourceManager.GetString("LLParser_Name"); }
		}

		/// <summary>Gets the <c>LLParser_Root</c> string.</summary>
		internal static string LLParser_Root {
			get { return ResourceManager.GetString("LLParser_Root"); }
		}

		/// <summary>Gets the <c>LanguageDefinition_ElementName</c> string.</summary>
		internal static string LanguageDefinition_ElementName {
			get { return ResourceManager.GetString("LanguageDefinition_ElementName"); }
		}

		/// <summary>Gets the <c>LanguageDefinition_XmlNamespaceName</c> string.</summary>
		internal static string LanguageDefinition_XmlNamespaceName {
			get { return ResourceManager.GetString("LanguageDefinition_XmlNamespaceName"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_ImportFromFileParameterNull</c> string.</summary>
		internal static string LanguageProjectSerializer_ImportFromFileParameterNull {
			get { return ResourceManager.GetString("LanguageProjectSerializer_ImportFromFileParameterNull"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_InvalidImageFile</c> string.</summary>
		internal static string LanguageProjectSerializer_InvalidImageFile {
			get { return ResourceManager.GetString("LanguageProjectSerializer_InvalidImageFile"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_LoadFromFileParameterNull</c> string.</summary>
		internal static string LanguageProjectSerializer_LoadFromFileParameterNull {
			get { return ResourceManager.GetString("LanguageProjectSerializer_LoadFromFileParameterNull"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_LoadFromStreamParameterNull</c> string.</summary>
		internal static string LanguageProjectSerializer_LoadFromStreamParameterNull {
			get { return ResourceManager.GetString("LanguageProjectSerializer_LoadFromStreamParameterNull"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_SaveToFileNullFile</c> string.</summary>
		internal static string LanguageProjectSerializer_SaveToFileNullFile {
			get { return ResourceManager.GetString("LanguageProjectSerializer_SaveToFileNullFile"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_SaveToFileNullProject</c> string.</summary>
		internal static string LanguageProjectSerializer_SaveToFileNullProject {
			get { return ResourceManager.GetString("LanguageProjectSerializer_SaveToFileNullProject"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_SaveToStreamNullProject</c> string.</summary>
		internal static string LanguageProjectSerializer_SaveToStreamNullProject {
			get { return ResourceManager.GetString("LanguageProjectSerializer_SaveToStreamNullProject"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_SaveToStreamNullStream</c> string.</summary>
		internal static string LanguageProjectSerializer_SaveToStreamNullStream {
			get { return ResourceManager.GetString("LanguageProjectSerializer_SaveToStreamNullStream"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_SaveToStringNullProject</c> string.</summary>
		internal static string LanguageProjectSerializer_SaveToStringNullProject {
			get { return ResourceManager.GetString("LanguageProjectSerializer_SaveToStringNullProject"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_Save_Indent</c> string.</summary>
		internal static string LanguageProjectSerializer_Save_Indent {
			get { return ResourceManager.GetString("LanguageProjectSerializer_Save_Indent"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_WriteHeaderComment_Copyright</c> string.</summary>
		internal static string LanguageProjectSerializer_WriteHeaderComment_Copyright {
			get { return ResourceManager.GetString("LanguageProjectSerializer_WriteHeaderComment_Copyright"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_WriteHeaderComment_CopyrightPrefix</c> string.</summary>
		internal static string LanguageProjectSerializer_WriteHeaderComment_CopyrightPrefix {
			get { return ResourceManager.GetString("LanguageProjectSerializer_WriteHeaderComment_CopyrightPrefix"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_WriteHeaderComment_Dialog</c> string.</summary>
		internal static string LanguageProjectSerializer_WriteHeaderComment_Dialog {
			get { return ResourceManager.GetString("LanguageProjectSerializer_WriteHeaderComment_Dialog"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_WriteHeaderComment_Format</c> string.</summary>
		internal static string LanguageProjectSerializer_WriteHeaderComment_Format {
			get { return ResourceManager.GetString("LanguageProjectSerializer_WriteHeaderComment_Format"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_WriteHeaderComment_LanguageDefinition</c> string.</summary>
		internal static string LanguageProjectSerializer_WriteHeaderComment_LanguageDefinition {
			get { return ResourceManager.GetString("LanguageProjectSerializer_WriteHeaderComment_LanguageDefinition"); }
		}

		/// <summary>Gets the <c>LanguageProjectSerializer_WriteHeaderComment_LanguageProject</c> string.</summary>
		internal static string LanguageProjectSerializer_WriteHeaderComment_LanguageProject {
			get { return ResourceManager.GetString("LanguageProjectSerializer_WriteHeaderComment_LanguageProject"); }
		}

		/// <summary>Gets the <c>LanguageProject_Copyright</c> string.</summary>
		internal static string LanguageProject_Copyright {
			get { return ResourceManager.GetString("LanguageProject_Copyright"); }
		}

		/// <summary>Gets the <c>LanguageProject_Creator</c> string.</summary>
		internal static string LanguageProject_Creator {
			get { return ResourceManager.GetString("LanguageProject_Creator"); }
		}

		/// <summary>Gets the <c>LanguageProject_ElementName</c> string.</summary>
		internal static string LanguageProject_ElementName {
			get { return ResourceManager.GetString("LanguageProject_ElementName"); }
		}

		/// <summary>Gets the <c>LanguageProject_ExampleText</c> string.</summary>
		internal static string LanguageProject_ExampleText {
			get { return ResourceManager.GetString("LanguageProject_ExampleText"); }
		}

		/// <summary>Gets the <c>LanguageProject_ExampleTextComment</c> string.</summary>
		internal static string LanguageProject_ExampleTextComment {
			get { return ResourceManager.GetString("LanguageProject_ExampleTextComment"); }
		}

		/// <summary>Gets the <c>LanguageProject_LanguageDescription</c> string.</summary>
		internal static string LanguageProject_LanguageDescription {
			get { return ResourceManager.GetString("LanguageProject_LanguageDescription"); }
		}

		/// <summary>Gets the <c>LanguageProject_LanguageKey</c> string.</summary>
		internal static string LanguageProject_LanguageKey {
			get { return ResourceManager.GetString("LanguageProject_LanguageKey"); }
		}

		/// <summary>Gets the <c>LanguageProject_NamespaceName</c> string.</summary>
		internal static string LanguageProject_NamespaceName {
			get { return ResourceManager.GetString("LanguageProject_NamespaceName"); }
		}

		/// <summary>Gets the <c>LanguageProject_OutputLanguageDefinition</c> string.</summary>
		internal static string LanguageProject_OutputLanguageDefinition {
			get { return ResourceManager.GetString("LanguageProject_OutputLanguageDefinition"); }
		}

		/// <summary>Gets the <c>LanguageProject_OutputLanguageKey</c> string.</summary>
		internal static string LanguageProject_OutputLanguageKey {
			get { return ResourceManager.GetString("LanguageProject_OutputLanguageKey"); }
		}

		/// <summary>Gets the <c>LanguageProject_OutputNamespaceName</c> string.</summary>
		internal static string LanguageProject_OutputNamespaceName {
			get { return ResourceManager.GetString("LanguageProject_OutputNamespaceName"); }
		}

		/// <summary>Gets the <c>LanguageProject_OutputPath</c> string.</summary>
		internal static string LanguageProject_OutputPath {
			get { return ResourceManager.GetString("LanguageProject_OutputPath"); }
		}

		/// <summary>Gets the <c>LanguageProject_XmlNamespaceFormat</c> string.</summary>
		internal static string LanguageProject_XmlNamespaceFormat {
			get { return ResourceManager.GetString("LanguageProject_XmlNamespaceFormat"); }
		}

		/// <summary>Gets the <c>LanguageProject_XmlNamespaceName</c> string.</summary>
		internal static string LanguageProject_XmlNamespaceName {
			get { return ResourceManager.GetString("LanguageProject_XmlNamespaceName"); }
		}

		/// <summary>Gets the <c>LanguageProject_XmlNamespaceVersionFormat</c> string.</summary>
		internal static string LanguageProject_XmlNamespaceVersionFormat {
			get { return ResourceManager.GetString("LanguageProject_XmlNamespaceVersionFormat"); }
		}

		/// <summary>Gets the <c>LexicalMacro_Key</c> string.</summary>
		internal static string LexicalMacro_Key {
			get { return ResourceManager.GetString("LexicalMacro_Key"); }
		}

		/// <summary>Gets the <c>LexicalMacro_Name</c> string.</summary>
		internal static string LexicalMacro_Name {
			get { return ResourceManager.GetString("LexicalMacro_Name"); }
		}

		/// <summary>Gets the <c>LexicalMacro_Pattern</c> string.</summary>
		internal static string LexicalMacro_Pattern {
			get { return ResourceManager.GetString("LexicalMacro_Pattern"); }
		}

		/// <summary>Gets the <c>LexicalMacros_Name</c> string.</summary>
		internal static string LexicalMacros_Name {
			get { return ResourceManager.GetString("LexicalMacros_Name"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_CaseSensitivity</c> string.</summary>
		internal static string LexicalPatternGroup_CaseSensitivity {
			get { return ResourceManager.GetString("LexicalPatternGroup_CaseSensitivity"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_ClassificationTypeKey</c> string.</summary>
		internal static string LexicalPatternGroup_ClassificationTypeKey {
			get { return ResourceManager.GetString("LexicalPatternGroup_ClassificationTypeKey"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_ExplicitPrefix</c> string.</summary>
		internal static string LexicalPatternGroup_ExplicitPrefix {
			get { return ResourceManager.GetString("LexicalPatternGroup_ExplicitPrefix"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_Key</c> string.</summary>
		internal static string LexicalPatternGroup_Key {
			get { return ResourceManager.GetString("LexicalPatternGroup_Key"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_LookAheadPattern</c> string.</summary>
		internal static string LexicalPatternGroup_LookAheadPattern {
			get { return ResourceManager.GetString("LexicalPatternGroup_LookAheadPattern"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_LookBehindPattern</c> string.</summary>
		internal static string LexicalPatternGroup_LookBehindPattern {
			get { return ResourceManager.GetString("LexicalPatternGroup_LookBehindPattern"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_OneOf</c> string.</summary>
		internal static string LexicalPatternGroup_OneOf {
			get { return ResourceManager.GetString("LexicalPatternGroup_OneOf"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_Pattern</c> string.</summary>
		internal static string LexicalPatternGroup_Pattern {
			get { return ResourceManager.GetString("LexicalPatternGroup_Pattern"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_RegexPrefix</c> string.</summary>
		internal static string LexicalPatternGroup_RegexPrefix {
			get { return ResourceManager.GetString("LexicalPatternGroup_RegexPrefix"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_Suffix</c> string.</summary>
		internal static string LexicalPatternGroup_Suffix {
			get { return ResourceManager.GetString("LexicalPatternGroup_Suffix"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_TokenId</c> string.</summary>
		internal static string LexicalPatternGroup_TokenId {
			get { return ResourceManager.GetString("LexicalPatternGroup_TokenId"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_TokenKey</c> string.</summary>
		internal static string LexicalPatternGroup_TokenKey {
			get { return ResourceManager.GetString("LexicalPatternGroup_TokenKey"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_WrapEnd</c> string.</summary>
		internal static string LexicalPatternGroup_WrapEnd {
			get { return ResourceManager.GetString("LexicalPatternGroup_WrapEnd"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_WrapLineBreak</c> string.</summary>
		internal static string LexicalPatternGroup_WrapLineBreak {
			get { return ResourceManager.GetString("LexicalPatternGroup_WrapLineBreak"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_WrapSeparator</c> string.</summary>
		internal static string LexicalPatternGroup_WrapSeparator {
			get { return ResourceManager.GetString("LexicalPatternGroup_WrapSeparator"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroup_WrapStart</c> string.</summary>
		internal static string LexicalPatternGroup_WrapStart {
			get { return ResourceManager.GetString("LexicalPatternGroup_WrapStart"); }
		}

		/// <summary>Gets the <c>LexicalPatternGroups_Name</c> string.</summary>
		internal static string LexicalPatternGroups_Name {
			get { return ResourceManager.GetString("LexicalPatternGroups_Name"); }
		}

		/// <summary>Gets the <c>LexicalPattern_AlternateName</c> string.</summary>
		internal static string LexicalPattern_AlternateName {
			get { return ResourceManager.GetString("LexicalPattern_AlternateName"); }
		}

		/// <summary>Gets the <c>LexicalPattern_AlternateValue</c> string.</summary>
		internal static string LexicalPattern_AlternateValue {
			get { return ResourceManager.GetString("LexicalPattern_AlternateValue"); }
		}

		/// <summary>Gets the <c>LexicalPattern_Name</c> string.</summary>
		internal static string LexicalPattern_Name {
			get { return ResourceManager.GetString("LexicalPattern_Name"); }
		}

		/// <summary>Gets the <c>LexicalPattern_Value</c> string.</summary>
		internal static string LexicalPattern_Value {
			get { return ResourceManager.GetString("LexicalPattern_Value"); }
		}

		/// <summary>Gets the <c>LexicalScope_EndMatch</c> string.</summary>
		internal static string LexicalScope_EndMatch {
			get { return ResourceManager.GetString("LexicalScope_EndMatch"); }
		}

		/// <summary>Gets the <c>LexicalScope_IsAncestorEndScopeCheckEnabled</c> string.</summary>
		internal static string LexicalScope_IsAncestorEndScopeCheckEnabled {
			get { return ResourceManager.GetString("LexicalScope_IsAncestorEndScopeCheckEnabled"); }
		}

		/// <summary>Gets the <c>LexicalScope_Name</c> string.</summary>
		internal static string LexicalScope_Name {
			get { return ResourceManager.GetString("LexicalScope_Name"); }
		}

		/// <summary>Gets the <c>LexicalScope_StartMatch</c> string.</summary>
		internal static string LexicalScope_StartMatch {
			get { return ResourceManager.GetString("LexicalScope_StartMatch"); }
		}

		/// <summary>Gets the <c>LexicalScope_Transition</c> string.</summary>
		internal static string LexicalScope_Transition {
			get { return ResourceManager.GetString("LexicalScope_Transition"); }
		}

		/// <summary>Gets the <c>LexicalScopes_Name</c> string.</summary>
		internal static string LexicalScopes_Name {
			get { return ResourceManager.GetString("LexicalScopes_Name"); }
		}

		/// <summary>Gets the <c>LexicalStateTransition_ChildLanguage</c> string.</summary>
		internal static string LexicalStateTransition_ChildLanguage {
			get { return ResourceManager.GetString("LexicalStateTransition_ChildLanguage"); }
		}

		/// <summary>Gets the <c>LexicalStateTransition_ChildLanguageName</c> string.</summary>
		internal static string LexicalStateTransition_ChildLanguageName {
			get { return ResourceManager.GetString("LexicalStateTransition_ChildLanguageName"); }
		}

		/// <summary>Gets the <c>LexicalStateTransition_ChildLanguage_AssemblyName</c> string.</summary>
		internal static string LexicalStateTransition_ChildLanguage_AssemblyName {
			get { return ResourceManager.GetString("LexicalStateTransition_ChildLanguage_AssemblyName"); }
		}

		/// <summary>Gets the <c>LexicalStateTransition_ChildLanguage_FilePath</c> string.</summary>
		internal static string LexicalStateTransition_ChildLanguage_FilePath {
			get { return ResourceManager.GetString("LexicalStateTransition_ChildLanguage_FilePath"); }
		}

		/// <summary>Gets the <c>LexicalStateTransition_ChildLanguage_ManifestResourceStream</c> string.</summary>
		internal static string LexicalStateTransition_ChildLanguage_ManifestResourceStream {
			get { return ResourceManager.GetString("LexicalStateTransition_ChildLanguage_ManifestResourceStream"); }
		}

		/// <summary>Gets the <c>LexicalStateTransition_ChildScope</c> string.</summary>
		internal static string LexicalStateTransition_ChildScope {
			get { return ResourceManager.GetString("LexicalStateTransition_ChildScope"); }
		}

		/// <summary>Gets the <c>LexicalStateTransition_ChildScopeName</c> string.</summary>
		internal static string LexicalStateTransition_ChildScopeName {
			get { return ResourceManager.GetString("LexicalStateTransition_ChildScopeName"); }
		}

		/// <summary>Gets the <c>LexicalStateTransition_Name</c> string.</summary>
		internal static string LexicalStateTransition_Name {
			get { return ResourceManager.GetString("LexicalStateTransition_Name"); }
		}

		/// <summary>Gets the <c>LexicalState_DefaultCaseSensitivity</c> string.</summary>
		internal static string LexicalState_DefaultCaseSensitivity {
			get { return ResourceManager.GetString("LexicalState_DefaultCaseSensitivity"); }
		}

		/// <summary>Gets the <c>LexicalState_DefaultClassificationTypeKey</c> string.</summary>
		internal static string LexicalState_DefaultClassificationTypeKey {
			get { return ResourceManager.GetString("LexicalState_DefaultClassificationTypeKey"); }
		}

		/// <summary>Gets the <c>LexicalState_DefaultTokenId</c> string.</summary>
		internal static string LexicalState_DefaultTokenId {
			get { return ResourceManager.GetString("LexicalState_DefaultTokenId"); }
		}

		/// <summary>Gets the <c>LexicalState_DefaultTokenKey</c> string.</summary>
		internal static string LexicalState_DefaultTokenKey {
			get { return ResourceManager.GetString("LexicalState_DefaultTokenKey"); }
		}

		/// <summary>Gets the <c>LexicalState_Description</c> string.</summary>
		internal static string LexicalState_Description {
			get { return ResourceManager.GetString("LexicalState_Description"); }
		}

		/// <summary>Gets the <c>LexicalState_Id</c> string.</summary>
		internal static string LexicalState_Id {
			get { return ResourceManager.GetString("LexicalState_Id"); }
		}

		/// <summary>Gets the <c>LexicalState_Key</c> string.</summary>
		internal static string LexicalState_Key {
			get { return ResourceManager.GetString("LexicalState_Key"); }
		}

		/// <summary>Gets the <c>LexicalState_Name</c> string.</summary>
		internal static string LexicalState_Name {
			get { return ResourceManager.GetString("LexicalState_Name"); }
		}

		/// <summary>Gets the <c>LexicalState_Transition</c> string.</summary>
		internal static string LexicalState_Transition {
			get { return ResourceManager.GetString("LexicalState_Transition"); }
		}

		/// <summary>Gets the <c>LexicalStates_Name</c> string.</summary>
		internal static string LexicalStates_Name {
			get { return ResourceManager.GetString("LexicalStates_Name"); }
		}

		/// <summary>Gets the <c>ProgrammaticLexer_Comment</c> string.</summary>
		internal static string ProgrammaticLexer_Comment {
			get { return ResourceManager.GetString("ProgrammaticLexer_Comment"); }
		}

		/// <summary>Gets the <c>ProgrammaticLexer_IsMergable</c> string.</summary>
		internal static string ProgrammaticLexer_IsMergable {
			get { return ResourceManager.GetString("ProgrammaticLexer_IsMergable"); }
		}

		/// <summary>Gets the <c>ProgrammaticLexer_LexicalStates</c> string.</summary>
		internal static string ProgrammaticLexer_LexicalStates {
			get { return ResourceManager.GetString("ProgrammaticLexer_LexicalStates"); }
		}

		/// <summary>Gets the <c>ProgrammaticLexer_Name</c> string.</summary>
		internal static string ProgrammaticLexer_Name {
			get { return ResourceManager.GetString("ProgrammaticLexer_Name"); }
		}

		/// <summary>Gets the <c>ProgrammaticLexer_Root</c> string.</summary>
		internal static string ProgrammaticLexer_Root {
			get { return ResourceManager.GetString("ProgrammaticLexer_Root"); }
		}

		/// <summary>Gets the <c>ProgrammaticLexer_TokenDeclarations</c> string.</summary>
		internal static string ProgrammaticLexer_TokenDeclarations {
			get { return ResourceManager.GetString("ProgrammaticLexer_TokenDeclarations"); }
		}

		/// <summary>Gets the <c>RegexPatternGroup_Name</c> string.</summary>
		internal static string RegexPatternGroup_Name {
			get { return ResourceManager.GetString("RegexPatternGroup_Name"); }
		}

		/// <summary>Gets the <c>TokenDeclaration_ClassificationTypeKey</c> string.</summary>
		internal static string TokenDeclaration_ClassificationTypeKey {
			get { return ResourceManager.GetString("TokenDeclaration_ClassificationTypeKey"); }
		}

		/// <summary>Gets the <c>TokenDeclaration_Description</c> string.</summary>
		internal static string TokenDeclaration_Description {
			get { return ResourceManager.GetString("TokenDeclaration_Description"); }
		}

		/// <summary>Gets the <c>TokenDeclaration_Id</c> string.</summary>
		internal static string TokenDeclaration_Id {
			get { return ResourceManager.GetString("TokenDeclaration_Id"); }
		}

		/// <summary>Gets the <c>TokenDeclaration_Key</c> string.</summary>
		internal static string TokenDeclaration_Key {
			get { return ResourceManager.GetString("TokenDeclaration_Key"); }
		}

		/// <summary>Gets the <c>TokenDeclaration_Name</c> string.</summary>
		internal static string TokenDeclaration_Name {
			get { return ResourceManager.GetString("TokenDeclaration_Name"); }
		}
	}
}
