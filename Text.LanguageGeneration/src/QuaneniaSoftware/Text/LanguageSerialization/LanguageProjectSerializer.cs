/*
 * Reads and writes language projects as XML in one of two forms, a project form and a language
 * definition form, picked by SerializationContext.HasNamespace, which switches the root element
 * name, the XML namespace and which sections and attributes are handled. Loading parses the stream
 * into an XDocument and tells the form from the root element's name. ReadProject then fills a new
 * LanguageProject section by section: classification types, lexer, LL parser, syntax tree nodes
 * and example text. Saving wraps the stream in an XmlWriter, writes a header comment, and
 * WriteProject writes the same sections in the same order. Each call creates its own
 * SerializationContext, so the serializer instance keeps no state between calls. The nested
 * HighlightingStyleConverter turns a highlighting style into a single attribute string and back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Text.LanguageSerialization {
	using Module = QuaneniaSoftware.Text.LanguageSerialization.Properties.Resources;

	/// <summary>
	/// A class that provides the ability to serialize language projects to and from a persisted format.
	/// </summary>
	public class LanguageProjectSerializer {

		#region Private Members

		/// <summary>
		/// Formatted into the XML namespace by SerializationContext.GetXmlNamespace. Changing it
		/// changes the namespace written on save, and Load would then reject files saved with the
		/// old value, because both root name checks compare against that namespace.
		/// </summary>
		private const double xmlVersion = 1.0;

		#endregion

		#region Import Methods

		/// <summary>
		/// Imports a <see cref="LanguageProject"/> from a specific file.
		/// </summary>
		/// <param name="path">The path to the file in which the project is stored.</param>
		/// <returns>A <see cref="LanguageProject"/> instance.</returns>
		public LanguageProject ImportFromFile(string path) {
			// Only null is rejected here; an empty or missing path fails later in the FileStream
			// constructor.
			if (path == null)
				throw new ArgumentNullException(Module.LanguageProjectSerializer_ImportFromFileParameterNull);

			// FileMode.Open requires the file to exist. Unlike LoadFromFile, this path hands the
			// stream to LanguageProjectReader and never goes through Load or SerializationContext.
			using (var stream = new FileStream(path, FileMode.Open))
				return new LanguageProjectReader().LoadProject(stream);
		}
		
		/// <summary>
		/// Loads a <see cref="LanguageProject"/> from a specific file.
		/// </summary>
		/// <param name="path">The path to the file in which the project is stored.</param>
		/// <returns>A <see cref="LanguageProject"/> instance.</returns>
		public LanguageProject LoadFromFile(string path) {
			if (path == null)
				throw new ArgumentNullException(Module.LanguageProjectSerializer_LoadFromFileParameterNull);

			// The stream is disposed after Load returns, and Load finishes the whole document
			// before returning, so nothing reads from the stream after it closes.
			using (var stream = new FileStream(path, FileMode.Open))
				return this.Load(stream);
		}
		
		/// <summary>
		/// Loads a specific stream into a <see cref="LanguageProject"/> instance.
		/// </summary>
		/// <param name="stream">The stream to read.</param>
		/// <returns>A <see cref="LanguageProject"/> instance.</returns>
		private LanguageProject Load(Stream stream) {
			if (stream == null)
				throw new ArgumentNullException(Module.LanguageProjectSerializer_LoadFromStreamParameterNull);

			// A fresh context per load keeps HasNamespace and SourceElement from leaking between
			// calls on the same serializer.
			SerializationContext context = new SerializationContext();
			XmlTextReader reader = new XmlTextReader(stream);
			// With no resolver, the reader does not fetch external resources such as DTDs while
			// parsing.
			reader.XmlResolver = null;
			XDocument document = XDocument.Load(reader);
			context.SourceElement = document.Root;
			context.Project = new LanguageProject();

			// With no root element, an empty project comes back rather than an exception.
			if (context.SourceElement == null)
				return context.Project;

			// A root element with this name in no namespace is handled entirely by
			// ProgrammaticLanguageProjectReader, and its result replaces the project created
			// above.
			if (context.SourceElement.Name == XName.Get(Module.LanguageProject_NamespaceName, string.Empty))
				return new ProgrammaticLanguageProjectReader().LoadLanguageProject(context.SourceElement);

			// First test with HasNamespace false, against the project form's prefix and namespace.
			// If that fails, HasNamespace becomes true, so both getters return the definition
			// form's values and the second test checks that form. If neither matches, the file is
			// rejected. HasNamespace stays set afterwards and decides which attributes and
			// sections the Read methods look for.
			if (context.SourceElement.Name != XName.Get(context.GetElementPrefix(), context.GetXmlNamespace())) {
				context.HasNamespace = true;
				if (context.SourceElement.Name != XName.Get(context.GetElementPrefix(), context.GetXmlNamespace()))
					throw new ArgumentException(Module.LanguageProjectSerializer_InvalidImageFile);
			}

			this.ReadProject(context);
			return context.Project;
		}

		/// <summary>
		/// Reads the project information from the source element.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void ReadProject(SerializationContext context) {
			// Each attribute is read by its resource name from the root element; what the helper
			// returns for a missing attribute is left to XmlReadHelper.
			context.Project.LanguageKey = XmlReadHelper.ImportAttributeAsString(context.SourceElement, Module.LanguageProject_LanguageKey);
			context.Project.LanguageDescription = XmlReadHelper.ImportAttributeAsString(context.SourceElement, Module.LanguageProject_LanguageDescription);
			// The output settings exist only in the project form; WriteProject writes them under
			// the same condition, so a definition file leaves these properties at their defaults.
			if (!context.HasNamespace) {
				context.Project.OutputLanguageDefinition = XmlReadHelper.ImportAttributeAsBool(context.SourceElement, Module.LanguageProject_OutputLanguageDefinition, false);
				context.Project.OutputLanguageKey = XmlReadHelper.ImportAttributeAsString(context.SourceElement, Module.LanguageProject_OutputLanguageKey);
				context.Project.OutputNamespaceName = XmlReadHelper.ImportAttributeAsString(context.SourceElement, Module.LanguageProject_OutputNamespaceName);
				context.Project.OutputPath = XmlReadHelper.ImportAttributeAsString(context.SourceElement, Module.LanguageProject_OutputPath);
			}
			context.Project.Creator = XmlReadHelper.ImportAttributeAsString(context.SourceElement, Module.LanguageProject_Creator);
			context.Project.Copyright = XmlReadHelper.ImportAttributeAsString(context.SourceElement, Module.LanguageProject_Copyright);

			// The sections are read in the same order WriteProject writes them. Each method looks
			// up its own child elements of the root, so a missing section just leaves that part of
			// the project empty.
			this.ReadClassificationTypes(context);
			this.ReadLexer(context);
			this.ReadLLParser(context);
			this.ReadAbstractSyntaxTree(context);
			this.ReadExampleText(context);
		}

		/// <summary>
		/// Reads the abstract syntax tree node information.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void ReadAbstractSyntaxTree(SerializationContext context) {
			// The elements come from the tree root under the given namespace; a null result means
			// the section is absent, and nothing is added.
			XElement[] astRootElements = XmlReadHelper.ImportElements(context.SourceElement, Module.AbstractSyntaxTree_Root, Module.AbstractSyntaxTreeNode_Name, context.GetXmlNamespace());
			if (astRootElements == null)
				return;

			foreach (XElement element in astRootElements) {
				var node = new AstNode();
				node.Key = XmlReadHelper.ImportAttributeAsString(element, Module.AbstractSyntaxTreeNode_Key);

				// A node without a key is dropped along with all of its properties, so only keyed
				// nodes reach the project.
				if (!string.IsNullOrEmpty(node.Key)) {
					node.Inherits = XmlReadHelper.ImportAttributeAsString(element, Module.AbstractSyntaxTreeNode_Inherits);
					node.Description = XmlReadHelper.ImportAttributeAsString(element, Module.AbstractSyntaxTreeNode_Description);

					XElement[] propertyElements = XmlReadHelper.ImportElements(element, Module.AbstractSyntaxTreeNode_Properties, Module.AbstractSyntaxTreeNodeProperty_Name, context.GetXmlNamespace());
					if (propertyElements != null) {
						foreach (XElement propertyElement in propertyElements) {
							var property = new AstNodeProperty();
							property.Key = XmlReadHelper.ImportAttributeAsString(propertyElement, Module.AbstractSyntaxTreeNodeProperty_Key);
							// Properties without a key are skipped as well. A missing type
							// attribute falls back to Simple, which matches the writer leaving
							// that attribute out for Simple properties.
							if (!string.IsNullOrEmpty(property.Key)) {
								property.Description = XmlReadHelper.ImportAttributeAsString(propertyElement, Module.AbstractSyntaxTreeNodeProperty_Description);
								property.PropertyType = XmlReadHelper.ImportAttribute<AstNodePropertyType>(propertyElement, Module.AbstractSyntaxTreeNodeProperty_Type, AstNodePropertyType.Simple);
								property.Type = XmlReadHelper.ImportAttributeAsString(propertyElement, Module.AbstractSyntaxTreeNodeProperty_ObjectType);
								node.Properties.Add(property);
							}
						}
					}

					context.Project.AstNodes.Add(node);
				}
			}
		}
		
		/// <summary>
		/// Reads the classification type information.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void ReadClassificationTypes(SerializationContext context) {
			// Classification types come from the section under the root; a null result means the
			// project had none.
			XElement[] rootElements = XmlReadHelper.ImportElements(context.SourceElement, Module.ClassificationTypes_Root, Module.ClassificationType_Name, context.GetXmlNamespace());
			if (rootElements == null)
				return;

			foreach (XElement element in rootElements) {
				var classificationType = new ClassificationType();
				classificationType.Key = XmlReadHelper.ImportAttributeAsString(element, Module.ClassificationType_Key);
				if (!string.IsNullOrEmpty(classificationType.Key)) {
					classificationType.Description = XmlReadHelper.ImportAttributeAsString(element, Module.ClassificationType_Description);

					// The compact form stores the whole style in one attribute, which
					// HighlightingStyleConverter.ParseStyle decodes by position.
					var defaultStyleString = XmlReadHelper.ImportAttributeAsString(element, Module.ClassificationType_DefaultStyle);
					if (!string.IsNullOrEmpty(defaultStyleString)) {
						classificationType.DefaultStyle = new HighlightingStyleConverter().ParseStyle(defaultStyleString);
					}

					// Reached when the compact attribute is missing or empty. A blank
					// HighlightingStyle is attached even when no style element is found either, so
					// every type added here ends up with a style object. If a style element
					// exists, its colours and flags are read from separate attributes instead.
					if (classificationType.DefaultStyle == null) {
						HighlightingStyle defaultStyle = new HighlightingStyle();
						classificationType.DefaultStyle = defaultStyle;
						XElement defaultStyleElement = XmlReadHelper.FindElement(element, Module.ClassificationType_DefaultStyleRoot, Module.HighlightingStyle_Name, context.GetXmlNamespace());
						if (defaultStyleElement != null) {
							defaultStyle.Foreground = XmlReadHelper.ImportAttributeAsNullableColor(defaultStyleElement, Module.HighlightingStyle_Foreground);
							defaultStyle.Background = XmlReadHelper.ImportAttributeAsNullableColor(defaultStyleElement, Module.HighlightingStyle_Background);
							defaultStyle.Bold = XmlReadHelper.ImportAttributeAsNullableBool(defaultStyleElement, Module.HighlightingStyle_IsBold);
							defaultStyle.Italic = XmlReadHelper.ImportAttributeAsNullableBool(defaultStyleElement, Module.HighlightingStyle_IsItalic);
						}
					}

					context.Project.ClassificationTypes.Add(classificationType);
				}
			}
		}
		
		/// <summary>
		/// Reads the dataflow lexer information.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		/// <param name="element">The element to read.</param>
		private void ReadDataflowLexer(SerializationContext context, XElement element) {
			// The lexer is attached to the project before its fields are filled; a file with only
			// a lexer element and no image still yields a DataflowLexer.
			var lexer = new DataflowLexer();
			context.Project.Lexer = lexer;

			lexer.ParserName = XmlReadHelper.ImportAttributeAsString(element, Module.DataflowLexer_ParserName);
			// The image reference is optional; ImageFile stays unset when no image element is
			// present, and WriteDataflowLexer then writes no image element.
			XElement imageElement = XmlReadHelper.ImportElement(element, Module.Image_Root, Module.Image_Name, context.GetXmlNamespace());
			if (imageElement != null) {
				lexer.ImageFile = new FileRef();
				lexer.ImageFile.ManifestResourceStreamName = XmlReadHelper.ImportAttributeAsString(imageElement, Module.Image_ManifestResourceStream);
				lexer.ImageFile.AssemblyName = XmlReadHelper.ImportAttributeAsString(imageElement, Module.Image_AssemblyName);
				lexer.ImageFile.FilePath = XmlReadHelper.ImportAttributeAsString(imageElement, Module.Image_FilePath);
			}
		}

		/// <summary>
		/// Reads the dynamic lexer information.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		/// <param name="element">The element to read.</param>
		private void ReadDynamicLexer(SerializationContext context, XElement element) {
			var lexer = new DynamicLexer();
			context.Project.Lexer = lexer;

			// Macros are added as they appear, with no filtering on empty keys or patterns.
			XElement[] macroElements = XmlReadHelper.ImportElements(element, Module.LexicalMacros_Name, Module.LexicalMacro_Name, context.GetXmlNamespace());
			if (macroElements != null) {
				foreach (XElement e in macroElements) {
					lexer.LexicalMacros.Add(new DynamicLexicalMacro {
						Key = XmlReadHelper.ImportAttributeAsString(e, Module.LexicalMacro_Key),
						Pattern = XmlReadHelper.ImportAttributeAsString(e, Module.LexicalMacro_Pattern)
					});
				}
			}

			// States are gathered with FindElements, as pattern groups are further on. In both
			// places the writer drops the wrapper element when the detail level is not Full, which
			// it never is when saving through Save.
			XElement[] stateElements = XmlReadHelper.FindElements(element, Module.LexicalStates_Name, Module.LexicalState_Name, context.GetXmlNamespace());
			if (stateElements == null)
				return;

			foreach (XElement stateElement in stateElements) {
				var state = new DynamicLexicalState();
				state.Key = XmlReadHelper.ImportAttributeAsString(stateElement, Module.LexicalState_Key);
				// States without a key are skipped whole, including their scopes, child states and
				// pattern groups.
				if (string.IsNullOrEmpty(state.Key))
					continue;

				state.Id = XmlReadHelper.ImportAttributeAsNullableInt(stateElement, Module.LexicalState_Id);
				// Descriptions exist only in the project form, matching WriteDynamicLexer, which
				// writes them under the same condition.
				if (!context.HasNamespace)
					state.Description = XmlReadHelper.ImportAttributeAsString(stateElement, Module.LexicalState_Description);
				state.DefaultTokenId = XmlReadHelper.ImportAttributeAsNullableInt(stateElement, Module.LexicalState_DefaultTokenId);
				state.DefaultTokenKey = XmlReadHelper.ImportAttributeAsString(stateElement, Module.LexicalState_DefaultTokenKey);
				state.DefaultClassificationTypeKey = XmlReadHelper.ImportAttributeAsString(stateElement, Module.LexicalState_DefaultClassificationTypeKey);
				// Insensitive is the fallback because the writer leaves the attribute out when the
				// value is Insensitive.
				state.DefaultCaseSensitivity = XmlReadHelper.ImportAttribute<CaseSensitivity>(stateElement, Module.LexicalState_DefaultCaseSensitivity, CaseSensitivity.Insensitive);

				XElement[] lexicalScopeElements = XmlReadHelper.ImportElements(stateElement, Module.LexicalScopes_Name, Module.LexicalScope_Name, context.GetXmlNamespace());
				if (lexicalScopeElements != null) {
					foreach (XElement lexicalScopeElement in lexicalScopeElements) {
						var lexicalScope = new DynamicLexicalScope();
						bool? isAncestorEndScopeCheckEnabled = XmlReadHelper.ImportAttributeAsNullableBool(lexicalScopeElement, Module.LexicalScope_IsAncestorEndScopeCheckEnabled);
						// The writer stores this flag only when it is false, so a missing
						// attribute leaves the scope with whatever value its constructor gives.
						if (isAncestorEndScopeCheckEnabled != null)
							lexicalScope.IsAncestorEndScopeCheckEnabled = isAncestorEndScopeCheckEnabled.Value;

						// A start or end match may be either an explicit or a regex pattern group;
						// ReadDynamicLexicalPatternGroup works out which from the element's local
						// name.
						XElement startMatchElement = XmlReadHelper.ImportElement(lexicalScopeElement, Module.LexicalScope_StartMatch,
							new[] { Module.ExplicitPatternGroup_Name, Module.RegexPatternGroup_Name }, context.GetXmlNamespace());
						if (startMatchElement != null)
							lexicalScope.StartLexicalPatternGroup = ReadDynamicLexicalPatternGroup(context, startMatchElement);

						XElement endMatchElement = XmlReadHelper.ImportElement(lexicalScopeElement, Module.LexicalScope_EndMatch,
							new[] { Module.ExplicitPatternGroup_Name, Module.RegexPatternGroup_Name }, context.GetXmlNamespace());
						if (endMatchElement != null)
							lexicalScope.EndLexicalPatternGroup = ReadDynamicLexicalPatternGroup(context, endMatchElement);

						XElement transitionElement = XmlReadHelper.ImportElement(lexicalScopeElement, Module.LexicalScope_Transition, Module.LexicalStateTransition_Name, context.GetXmlNamespace());
						if (transitionElement != null)
							lexicalScope.Transition = ReadLexicalStateTransition(context, transitionElement);

						state.LexicalScopes.Add(lexicalScope);
					}
				}

				XElement[] childStateElements = XmlReadHelper.ImportElements(stateElement, Module.ChildLexicalStates_Name, Module.ChildLexicalState_Name, context.GetXmlNamespace());
				if (childStateElements != null) {
					foreach (XElement childStateElement in childStateElements) {
						var stateRef = new DynamicLexicalStateRef();
						stateRef.Key = XmlReadHelper.ImportAttributeAsString(childStateElement, Module.ChildLexicalState_Key);
						// Child state references with an empty key are dropped.
						if (!string.IsNullOrEmpty(stateRef.Key))
							state.ChildLexicalStates.Add(stateRef);
					}
				}

				XElement[] patternGroupElements = XmlReadHelper.FindElements(stateElement, Module.LexicalPatternGroups_Name,
					new[] { Module.ExplicitPatternGroup_Name, Module.RegexPatternGroup_Name }, context.GetXmlNamespace());
				if (patternGroupElements != null) {
					foreach (XElement patternGroupElement in patternGroupElements) {
						// A null group, from an element name that is neither explicit nor regex,
						// is left out of the state.
						DynamicLexicalPatternGroup patternGroup = this.ReadDynamicLexicalPatternGroup(context, patternGroupElement);
						if (patternGroup != null)
							state.LexicalPatternGroups.Add(patternGroup);
					}
				}

				XElement stateTransitionElement = XmlReadHelper.ImportElement(stateElement, Module.LexicalState_Transition, Module.LexicalStateTransition_Name, context.GetXmlNamespace());
				if (stateTransitionElement != null)
					state.Transition = ReadLexicalStateTransition(context, stateTransitionElement);

				// The state is added only after all of its parts are read, so a state that fails
				// partway never reaches the lexer.
				lexer.LexicalStates.Add(state);
			}
		}

		/// <summary>
		/// Reads a dynamic lexer pattern group from the specified element.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		/// <param name="element">The element to evaluate.</param>
		/// <returns>A <see cref="DynamicLexicalPatternGroup"/> instance.</returns>
		private DynamicLexicalPatternGroup ReadDynamicLexicalPatternGroup(SerializationContext context, XElement element) {
			// Returns null for an element that is neither kind of group; every caller checks for
			// null before storing the result.
			DynamicLexicalPatternGroup lexicalPatternGroup = new DynamicLexicalPatternGroup();

			// Only the local name is compared, so the element's namespace has no effect on the
			// pattern type.
			string elementName = element.Name.LocalName;
			if (elementName == Module.ExplicitPatternGroup_Name)
				lexicalPatternGroup.PatternType = QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit;
			else if (elementName == Module.RegexPatternGroup_Name)
				lexicalPatternGroup.PatternType = QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Regex;
			else
				return null;

			lexicalPatternGroup.Key = XmlReadHelper.ImportAttributeAsString(element, Module.LexicalPatternGroup_Key);
			lexicalPatternGroup.TokenId = XmlReadHelper.ImportAttributeAsNullableInt(element, Module.LexicalPatternGroup_TokenId);
			lexicalPatternGroup.TokenKey = XmlReadHelper.ImportAttributeAsString(element, Module.LexicalPatternGroup_TokenKey);
			lexicalPatternGroup.ClassificationTypeKey = XmlReadHelper.ImportAttributeAsString(element, Module.LexicalPatternGroup_ClassificationTypeKey);
			lexicalPatternGroup.LookBehindPattern = XmlReadHelper.ImportAttributeAsString(element, Module.LexicalPatternGroup_LookBehindPattern);
			lexicalPatternGroup.LookAheadPattern = XmlReadHelper.ImportAttributeAsString(element, Module.LexicalPatternGroup_LookAheadPattern);
			// Unlike the state default, a missing case sensitivity stays null here, so the group
			// can fall back to its state's default. The writer only writes the attribute when the
			// value is non-null.
			lexicalPatternGroup.CaseSensitivity = XmlReadHelper.ImportAttribute<CaseSensitivity?>(element, Module.LexicalPatternGroup_CaseSensitivity, null);

			// A single pattern may sit in an attribute on the group itself, which is how the
			// writer stores a group with exactly one pattern.
			var match = XmlReadHelper.ImportAttributeAsString(element, Module.LexicalPatternGroup_Pattern);
			if (!string.IsNullOrEmpty(match))
				lexicalPatternGroup.Patterns.Add(match);

			// Child elements are read in document order and each adds patterns after the attribute
			// pattern, so the stored order matches the file. Elements with any other name are
			// ignored.
			foreach (XElement patternElement in element.Elements()) {
				string patternElementName = patternElement.Name.LocalName;
				if (patternElementName == Module.LexicalPattern_Name) {
					match = XmlReadHelper.ImportAttributeAsString(patternElement, Module.LexicalPattern_Value);
					if (!string.IsNullOrEmpty(match))
						lexicalPatternGroup.Patterns.Add(match);
				}
				else if (patternElementName == Module.LexicalPatternGroup_OneOf) {
					// The text is split on spaces, tabs and line breaks, so a pattern that itself
					// holds whitespace would come back as several patterns. For that reason the
					// writer never puts such patterns in this form.
					string[] macroPatternStrings = SplitWords(patternElement.Value);
					if ((macroPatternStrings != null) && (macroPatternStrings.Length > 0)) {
						foreach (string macroPatternString in macroPatternStrings) {
							lexicalPatternGroup.Patterns.Add(macroPatternString);
						}
					}
				}
				else if (patternElementName == Module.LexicalPattern_AlternateName) {
					match = XmlReadHelper.ImportAttributeAsString(patternElement, Module.LexicalPattern_AlternateValue);
					if (!string.IsNullOrEmpty(match))
						lexicalPatternGroup.Patterns.Add(match);
				}
			}

			return lexicalPatternGroup;
		}

		/// <summary>
		/// Reads the example text.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void ReadExampleText(SerializationContext context) {
			// The element name is the form's prefix joined with the example text suffix, in the
			// form's namespace, matching how WriteExampleText names it.
			XElement element = context.SourceElement.Element(XName.Get(context.GetElementPrefix() + Module.LanguageProject_ExampleText, context.GetXmlNamespace()));
			if (element == null)
				return;
			// Value joins all text inside the element, so CDATA written by WriteExampleText comes
			// back as plain text.
			context.Project.ExampleText = element.Value;
		}

		/// <summary>
		/// Reads the LL parser information.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void ReadLLParser(SerializationContext context) {
			// Without the section, or without a debugger assembly path, project.LLParser is not
			// assigned and keeps whatever the new project started with.
			XElement element = XmlReadHelper.ImportElement(context.SourceElement, Module.LLParser_Root, Module.LLParser_Name, context.GetXmlNamespace());
			if (element == null)
				return;

			string debuggerAssemblyPath = XmlReadHelper.ImportAttributeAsString(element, Module.LLParser_DebuggerAssemblyPath);
			if (string.IsNullOrEmpty(debuggerAssemblyPath))
				return;

			LanguageProject project = context.Project;
			var parser = new LLParser();
			parser.DebuggerAssemblyPath = debuggerAssemblyPath;
			parser.DebuggerParserTypeName = XmlReadHelper.ImportAttributeAsString(element, Module.LLParser_DebuggerParserTypeName);
			project.LLParser = parser;
		}

		/// <summary>
		/// Reads the lexer information.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void ReadLexer(SerializationContext context) {
			// Lexer kinds are tried in a fixed order and the first section found wins. A file
			// holding several lexer sections loads only the first one in this order.
			XElement element = XmlReadHelper.ImportElement(context.SourceElement, Module.DynamicLexer_Root, Module.DynamicLexer_Name, context.GetXmlNamespace());
			if (element != null) {
				this.ReadDynamicLexer(context, element);
				return;
			}

			element = XmlReadHelper.ImportElement(context.SourceElement, Module.DataflowLexer_Root, Module.DataflowLexer_Name, context.GetXmlNamespace());
			if (element != null) {
				this.ReadDataflowLexer(context, element);
				return;
			}

			// Programmatic lexers exist only in the project form; a definition file stops here
			// with no lexer, matching WriteLexer.
			if (context.HasNamespace)
				return;

			element = XmlReadHelper.ImportElement(context.SourceElement, Module.ProgrammaticLexer_Root, Module.ProgrammaticLexer_Name, context.GetXmlNamespace());
			if (element == null)
				return;

			this.ReadProgrammaticLexer(context, element);
		}

		/// <summary>
		/// Reads a lexical state transition entry.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		/// <param name="element">The element to read.</param>
		/// <returns>A <see cref="LexicalStateTransition"/> instance.</returns>
		private LexicalStateTransition ReadLexicalStateTransition(SerializationContext context, XElement element) {
			var transition = new LexicalStateTransition();
			// A transition may point at a child language through a resource name, assembly name or
			// file path; the FileRef is created only when that element exists.
			XElement childLanguageElement = XmlReadHelper.ImportElement(element, Module.LexicalStateTransition_ChildLanguage, Module.LexicalStateTransition_ChildLanguageName, context.GetXmlNamespace());
			if (childLanguageElement != null) {
				transition.ChildLanguage = new FileRef();
				transition.ChildLanguage.ManifestResourceStreamName = XmlReadHelper.ImportAttributeAsString(childLanguageElement, Module.LexicalStateTransition_ChildLanguage_ManifestResourceStream);
				transition.ChildLanguage.AssemblyName = XmlReadHelper.ImportAttributeAsString(childLanguageElement, Module.LexicalStateTransition_ChildLanguage_AssemblyName);
				transition.ChildLanguage.FilePath = XmlReadHelper.ImportAttributeAsString(childLanguageElement, Module.LexicalStateTransition_ChildLanguage_FilePath);
			}

			// A child scope here carries only the ancestor check flag and an end match, mirroring
			// WriteLexicalStateTransition, which writes nothing else for it.
			XElement childLexicalScopeElement = XmlReadHelper.ImportElement(element, Module.LexicalStateTransition_ChildScope, Module.LexicalStateTransition_ChildScopeName, context.GetXmlNamespace());
			if (childLexicalScopeElement != null) {
				var childLexicalScope = new DynamicLexicalScope();
				transition.ChildLexicalScope = childLexicalScope;
				bool? isAncestorEndScopeCheckEnabled = XmlReadHelper.ImportAttributeAsNullableBool(childLexicalScopeElement, Module.LexicalScope_IsAncestorEndScopeCheckEnabled);
				if (isAncestorEndScopeCheckEnabled != null)
					childLexicalScope.IsAncestorEndScopeCheckEnabled = isAncestorEndScopeCheckEnabled.Value;

				XElement endMatchElement = XmlReadHelper.ImportElement(childLexicalScopeElement, Module.LexicalScope_EndMatch,
					new[] { Module.ExplicitPatternGroup_Name, Module.RegexPatternGroup_Name }, context.GetXmlNamespace());
				if (endMatchElement != null)
					childLexicalScope.EndLexicalPatternGroup = ReadDynamicLexicalPatternGroup(context, endMatchElement);
			}
			// The transition is returned even when neither child element is present, so callers
			// always get a non-null object.
			return transition;
		}

		/// <summary>
		/// Reads the programmatic lexer information.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		/// <param name="element">The element to read.</param>
		private void ReadProgrammaticLexer(SerializationContext context, XElement element) {
			var lexer = new ProgrammaticLexer();
			context.Project.Lexer = lexer;
			// Defaults to false when the attribute is missing; the writer always writes it.
			lexer.IsMergable = XmlReadHelper.ImportAttributeAsBool(element, Module.ProgrammaticLexer_IsMergable, false);

			// Unlike the dynamic lexer, states and tokens here are added without checking for
			// empty keys.
			XElement[] stateElements = XmlReadHelper.ImportElements(element, Module.ProgrammaticLexer_LexicalStates, Module.LexicalState_Name, context.GetXmlNamespace());
			if (stateElements != null) {
				foreach (XElement stateElement in stateElements) {
					lexer.LexicalStates.Add(new ProgrammaticLexicalState {
						Id = XmlReadHelper.ImportAttributeAsNullableInt(stateElement, Module.LexicalState_Id),
						Key = XmlReadHelper.ImportAttributeAsString(stateElement, Module.LexicalState_Key),
						Description = XmlReadHelper.ImportAttributeAsString(stateElement, Module.LexicalState_Description)
					});
				}
			}

			XElement[] tokenElements = XmlReadHelper.ImportElements(element, Module.ProgrammaticLexer_TokenDeclarations, Module.TokenDeclaration_Name, context.GetXmlNamespace());
			if (tokenElements == null)
				return;

			foreach (XElement tokenElement in tokenElements) {
				lexer.TokenDeclarations.Add(new ProgrammaticTokenDeclaration {
					Id = XmlReadHelper.ImportAttributeAsNullableInt(tokenElement, Module.TokenDeclaration_Id),
					Key = XmlReadHelper.ImportAttributeAsString(tokenElement, Module.TokenDeclaration_Key),
					ClassificationTypeKey = XmlReadHelper.ImportAttributeAsString(tokenElement, Module.TokenDeclaration_ClassificationTypeKey),
					Description = XmlReadHelper.ImportAttributeAsString(tokenElement, Module.TokenDeclaration_Description)
				});
			}
		}
		
		#endregion
		
		#region Save Methods

		/// <summary>
		/// Saves a <see cref="LanguageProject"/> to a specific file.
		/// </summary>
		/// <param name="project">The <see cref="LanguageProject"/> to save.</param>
		/// <param name="path">The path to the file in which the project is to be stored.</param>
		/// <param name="exportLanguageDefinition">
		/// <c>true</c> to save the project as a language definition; otherwise, <c>false</c>.
		/// </param>
		public void SaveToFile(LanguageProject project, string path, bool exportLanguageDefinition) {
			// Null and empty paths both raise ArgumentNullException.
			if (project == null)
				throw new ArgumentNullException(Module.LanguageProjectSerializer_SaveToFileNullProject);
			if (string.IsNullOrEmpty(path))
				throw new ArgumentNullException(Module.LanguageProjectSerializer_SaveToFileNullFile);

			// File.Create overwrites any existing file, so a failure during Save can leave a
			// partly written or empty file behind.
			using (Stream stream = File.Create(path)) {
				this.Save(stream, project, exportLanguageDefinition);
				stream.Flush();
			}
		}

		/// <summary>
		/// Saves a <see cref="LanguageProject"/> to a string.
		/// </summary>
		/// <param name="project">The <see cref="LanguageProject"/> to save.</param>
		/// <param name="exportLanguageDefinition">
		/// <c>true</c> to save the project as a language definition; otherwise, <c>false</c>.
		/// </param>
		/// <returns>The serialized project.</returns>
		public string SaveToString(LanguageProject project, bool exportLanguageDefinition) {
			if (project == null)
				throw new ArgumentNullException(Module.LanguageProjectSerializer_SaveToStringNullProject);

			// Save flushes the XmlWriter into the memory stream. The position is then set back to
			// zero because writing left it at the end, and ReadToEnd would otherwise return an
			// empty string.
			using (var stream = new MemoryStream()) {
				this.Save(stream, project, exportLanguageDefinition);
				stream.Flush();
				stream.Position = 0;
				return new StreamReader(stream).ReadToEnd();
			}
		}

		/// <summary>
		/// Saves a <see cref="LanguageProject"/> to a specific <see cref="Stream"/>.
		/// </summary>
		/// <param name="stream">
		/// The <see cref="Stream"/> to which the <paramref name="project"/> is written.
		/// </param>
		/// <param name="project">The <see cref="LanguageProject"/> to save.</param>
		/// <param name="exportLanguageDefinition">
		/// <c>true</c> to save the project as a language definition; otherwise, <c>false</c>.
		/// </param>
		private void Save(Stream stream, LanguageProject project, bool exportLanguageDefinition) {
			if (stream == null)
				throw new ArgumentNullException(Module.LanguageProjectSerializer_SaveToStreamNullStream);
			if (project == null)
				throw new ArgumentNullException(Module.LanguageProjectSerializer_SaveToStreamNullProject);

			// ExportLanguageDefinition is always true on this path, so every section comment it
			// guards is written. The exportLanguageDefinition argument only sets HasNamespace,
			// which picks the definition form. Compact detail means that here classification
			// styles are always written as single attributes and the Full-only wrapper elements
			// are never written.
			var context = new SerializationContext();
			context.Project = project;
			context.ExportLanguageDefinition = true;
			context.HasNamespace = exportLanguageDefinition;
			context.Detail = SerializationDetail.Compact;
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = Module.LanguageProjectSerializer_Save_Indent;
			context.Writer = XmlWriter.Create(stream, settings);
			// The header comment is written right after the XML declaration and before the root
			// element.
			context.Writer.WriteStartDocument();

			this.WriteHeaderComment(context);
			this.WriteProject(context);
			
			// WriteEndDocument closes any elements still open. The Flush pushes buffered output
			// into the stream, since the writer is not disposed here.
			context.Writer.WriteEndDocument();
			context.Writer.Flush();
		}

		/// <summary>
		/// Writes the header comment at the beginning of the serialized file.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void WriteHeaderComment(SerializationContext context) {
			var comment = new StringBuilder();

			// Two leading blank lines, plus the raw newlines written around the comment, keep the
			// comment text apart from its delimiters in the output.
			comment.AppendLine();
			comment.AppendLine();

			if (context.HasNamespace)
				comment.AppendLine(Module.LanguageProjectSerializer_WriteHeaderComment_LanguageDefinition);
			else
				comment.AppendLine(Module.LanguageProjectSerializer_WriteHeaderComment_LanguageProject);

			comment.AppendLine(Module.LanguageProjectSerializer_WriteHeaderComment_Copyright);
			comment.AppendLine(Module.LanguageProjectSerializer_WriteHeaderComment_Dialog);
			comment.AppendLine();

			bool hasDetails = false;
			if (!string.IsNullOrEmpty(context.Project.Creator)) {
				string commentFormat = Module.LanguageProjectSerializer_WriteHeaderComment_Format;
				// The description is preferred and the key is the fallback. For example, with an
				// empty description and a key of "X", the format is filled with "X" and the
				// creator.
				string languageKey = !string.IsNullOrEmpty(context.Project.LanguageDescription) ?
					context.Project.LanguageDescription : context.Project.LanguageKey;
				comment.AppendFormat(commentFormat, languageKey, context.Project.Creator);
				comment.AppendLine();
				hasDetails = true;
			}

			if (!string.IsNullOrEmpty(context.Project.Copyright)) {
				comment.AppendLine(Module.LanguageProjectSerializer_WriteHeaderComment_CopyrightPrefix + context.Project.Copyright);
				hasDetails = true;
			}

			if (hasDetails)
				comment.AppendLine();

			// WriteRaw adds line breaks outside the comment without escaping, putting the comment
			// on its own lines between the declaration and the root.
			context.Writer.WriteRaw(Environment.NewLine);
			context.Writer.WriteComment(comment.ToString());
			context.Writer.WriteRaw(Environment.NewLine);
		}
		
		/// <summary>
		/// Writes the specified attribute with an optional value to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		/// <param name="name">The name of the attribute.</param>
		/// <param name="value">The value of the attribute.</param>
		private void WriteAttribute(SerializationContext context, string name, string value) {
			// Only null skips the attribute; an empty string is still written as an empty
			// attribute. Callers that want empties skipped test IsNullOrEmpty first.
			if (value != null)
				context.Writer.WriteAttributeString(name, value);
		}
		
		/// <summary>
		/// Splits a text string into words separated by spaces, tabs and line breaks.
		/// </summary>
		/// <param name="value">The value to process.</param>
		/// <returns>An array of words.</returns>
		internal static string[] SplitWords(string value) {
			// Builds each word one character at a time and ends it at any space, tab, CR or LF.
			// Runs of separators produce no empty words. For example, "  a\tbc\r\n d " gives "a",
			// "bc" and "d". A null value throws at value.Length.
			var currentLine = string.Empty;
			var lines = new List<string>();

			char currentChar;
			for (var i = 0; i < value.Length; i++) {
				currentChar = value[i];

				switch (currentChar) {
					case '\t':
					case '\r':
					case '\n':
					case ' ':
						if (currentLine.Length > 0)
							lines.Add(currentLine);
						currentLine = string.Empty;
						break;
					default:
						currentLine += currentChar;
						break;
				}
			}

			// Adds the last word when the text does not end in a separator.
			if (currentLine.Length > 0)
				lines.Add(currentLine);

			return lines.ToArray();
		}

		/// <summary>
		/// Writes the project information to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void WriteProject(SerializationContext context) {
			// The root's local name is the form's prefix, in the form's namespace. Child sections
			// are started with only a local name, so they fall into the root's default namespace,
			// which is where the Read methods look for them with GetXmlNamespace.
			context.Writer.WriteStartElement(context.GetElementPrefix(), context.GetXmlNamespace());
			this.WriteAttribute(context, Module.LanguageProject_LanguageKey, context.Project.LanguageKey);
			if (!string.IsNullOrEmpty(context.Project.LanguageDescription))
				this.WriteAttribute(context, Module.LanguageProject_LanguageDescription, context.Project.LanguageDescription);
			if (!context.HasNamespace) {
				// Written with the invariant culture as "True" or "False" and present in every
				// project-form save, while the other output attributes are skipped when null.
				this.WriteAttribute(context, Module.LanguageProject_OutputLanguageDefinition, context.Project.OutputLanguageDefinition.ToString(CultureInfo.InvariantCulture));
				this.WriteAttribute(context, Module.LanguageProject_OutputLanguageKey, context.Project.OutputLanguageKey);
				this.WriteAttribute(context, Module.LanguageProject_OutputNamespaceName, context.Project.OutputNamespaceName);
				this.WriteAttribute(context, Module.LanguageProject_OutputPath, context.Project.OutputPath);
			}
			if (!string.IsNullOrEmpty(context.Project.Creator))
				this.WriteAttribute(context, Module.LanguageProject_Creator, context.Project.Creator);
			if (!string.IsNullOrEmpty(context.Project.Copyright))
				this.WriteAttribute(context, Module.LanguageProject_Copyright, context.Project.Copyright);

			// The order here matches ReadProject, and each section method decides on its own
			// whether the current form writes it at all.
			this.WriteClassificationTypes(context);
			this.WriteLexer(context);
			this.WriteLLParser(context);
			this.WriteAbstractSyntaxTree(context);
			this.WriteExampleText(context);
			context.Writer.WriteEndElement();
		}
		
		/// <summary>
		/// Writes the dataflow lexer information to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		/// <param name="lexer">The lexer to write.</param>
		private void WriteDataflowLexer(SerializationContext context, DataflowLexer lexer) {
			// Each section comment is written as a sibling just before its section element.
			if (context.ExportLanguageDefinition)
				context.Writer.WriteComment(Module.DataflowLexer_Comment);

			// The section element and the lexer element inside it are opened together and closed
			// together by the two WriteEndElement calls at the end.
			context.Writer.WriteStartElement(context.GetElementPrefix() + Module.DataflowLexer_Root);
			context.Writer.WriteStartElement(Module.DataflowLexer_Name);

			if (!string.IsNullOrEmpty(lexer.ParserName))
				context.Writer.WriteAttributeString(Module.DataflowLexer_ParserName, lexer.ParserName);

			if (lexer.ImageFile != null) {
				context.Writer.WriteStartElement(Module.Image_Root);
				context.Writer.WriteStartElement(Module.Image_Name);
				if (!string.IsNullOrEmpty(lexer.ImageFile.ManifestResourceStreamName))
					context.Writer.WriteAttributeString(Module.Image_ManifestResourceStream, lexer.ImageFile.ManifestResourceStreamName);
				if (!string.IsNullOrEmpty(lexer.ImageFile.AssemblyName))
					context.Writer.WriteAttributeString(Module.Image_AssemblyName, lexer.ImageFile.AssemblyName);
				if (!string.IsNullOrEmpty(lexer.ImageFile.FilePath))
					context.Writer.WriteAttributeString(Module.Image_FilePath, lexer.ImageFile.FilePath);
				context.Writer.WriteEndElement();
				context.Writer.WriteEndElement();
			}

			context.Writer.WriteEndElement();
			context.Writer.WriteEndElement();
		}
		
		/// <summary>
		/// Writes the dynamic lexer information to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		/// <param name="lexer">The lexer to write.</param>
		private void WriteDynamicLexer(SerializationContext context, DynamicLexer lexer) {
			// Only in the definition form does the lexer's base view supply states and token
			// declarations, used below to fill in numeric ids that the dynamic objects leave
			// unset. In the project form both lists stay null and no lookup takes place.
			ILexer lexerBase = lexer;
			IList<LexicalStateBase> lexicalStates = context.HasNamespace ? lexerBase.LexicalStates : null;
			IList<TokenDeclarationBase> tokenDeclarations = context.HasNamespace ? lexerBase.TokenDeclarations : null;

			if (context.ExportLanguageDefinition)
				context.Writer.WriteComment(Module.DynamicLexer_Comment);

			context.Writer.WriteStartElement(context.GetElementPrefix() + Module.DynamicLexer_Root);
			context.Writer.WriteStartElement(Module.DynamicLexer_Name);

			if (lexer.LexicalMacros.Count > 0) {
				context.Writer.WriteStartElement(Module.LexicalMacros_Name);
				foreach (DynamicLexicalMacro e in lexer.LexicalMacros) {
					context.Writer.WriteStartElement(Module.LexicalMacro_Name);
					context.Writer.WriteAttributeString(Module.LexicalMacro_Key, e.Key);
					context.Writer.WriteAttributeString(Module.LexicalMacro_Pattern, e.Pattern);
					context.Writer.WriteEndElement();
				}
				context.Writer.WriteEndElement();
			}

			if (lexer.LexicalStates.Count > 0) {
				// The wrapper around states is written only at Full detail; otherwise the states
				// sit directly under the lexer element.
				if (context.Detail == SerializationDetail.Full)
					context.Writer.WriteStartElement(Module.LexicalStates_Name);

				foreach (DynamicLexicalState state in lexer.LexicalStates) {
					if (context.ExportLanguageDefinition)
						context.Writer.WriteComment(string.Format(Module.DynamicLexer_LexicalStateComment, state.Key));

					context.Writer.WriteStartElement(Module.LexicalState_Name);

					// Comparisons with a nullable id are false when it is null, so a null id falls
					// through to the lookup. The lookup takes the first base state with the same
					// key. When there is no match, FirstOrDefault yields null and no id is
					// written.
					if (state.Id >= 0) {
						context.Writer.WriteAttributeString(Module.LexicalState_Id, state.Id.ToString());
					} else if (lexicalStates != null) {
						int? stateId = lexicalStates.Where(s => s.Key == state.Key).Select(s => s.Id).FirstOrDefault();
						if (stateId >= 0)
							context.Writer.WriteAttributeString(Module.LexicalState_Id, stateId.ToString());
					}

					if (!string.IsNullOrEmpty(state.Key))
						context.Writer.WriteAttributeString(Module.LexicalState_Key, state.Key);

					if (!context.HasNamespace)
						if (!string.IsNullOrEmpty(state.Description))
							context.Writer.WriteAttributeString(Module.LexicalState_Description, state.Description);

					// Same scheme for the default token: a set id is written directly, otherwise
					// the first token declaration whose key equals DefaultTokenKey supplies one if
					// it has an id.
					if (state.DefaultTokenId >= 0) {
						context.Writer.WriteAttributeString(Module.LexicalState_DefaultTokenId, state.DefaultTokenId.ToString());
					} else if (tokenDeclarations != null) {
						TokenDeclarationBase token = tokenDeclarations.Where(t => t.Key == state.DefaultTokenKey).FirstOrDefault();
						if (token != null) {
							int? tokenId = token.Id;
							if (tokenId != null) {
								int id = (int)token.Id;
								context.Writer.WriteAttributeString(Module.LexicalState_DefaultTokenId, id.ToString());
							}
						}
					}
					if (!string.IsNullOrEmpty(state.DefaultTokenKey))
						context.Writer.WriteAttributeString(Module.LexicalState_DefaultTokenKey, state.DefaultTokenKey);

					if (!string.IsNullOrEmpty(state.DefaultClassificationTypeKey))
						context.Writer.WriteAttributeString(Module.LexicalState_DefaultClassificationTypeKey, state.DefaultClassificationTypeKey);

					// Insensitive is left out because the reader uses it as the default when the
					// attribute is missing.
					if (state.DefaultCaseSensitivity != CaseSensitivity.Insensitive)
						context.Writer.WriteAttributeString(Module.LexicalState_DefaultCaseSensitivity, state.DefaultCaseSensitivity.ToString());

					if (state.LexicalScopes.Count > 0) {
						context.Writer.WriteStartElement(Module.LexicalScopes_Name);
						foreach (DynamicLexicalScope lexicalScope in state.LexicalScopes) {
							context.Writer.WriteStartElement(Module.LexicalScope_Name);

							// Only false is written, because the reader sets the flag only when
							// the attribute is present.
							if (!lexicalScope.IsAncestorEndScopeCheckEnabled)
								context.Writer.WriteAttributeString(Module.LexicalScope_IsAncestorEndScopeCheckEnabled, lexicalScope.IsAncestorEndScopeCheckEnabled.ToString());

							if (lexicalScope.StartLexicalPatternGroup != null) {
								context.Writer.WriteStartElement(Module.LexicalScope_StartMatch);
								this.WriteDynamicLexicalPatternGroup(context, tokenDeclarations, lexicalScope.StartLexicalPatternGroup);
								context.Writer.WriteEndElement();
							}

							if (lexicalScope.EndLexicalPatternGroup != null) {
								context.Writer.WriteStartElement(Module.LexicalScope_EndMatch);
								this.WriteDynamicLexicalPatternGroup(context, tokenDeclarations, lexicalScope.EndLexicalPatternGroup);
								context.Writer.WriteEndElement();
							}

							if (lexicalScope.Transition != null) {
								context.Writer.WriteStartElement(Module.LexicalScope_Transition);
								this.WriteLexicalStateTransition(context, tokenDeclarations, lexicalScope.Transition);
								context.Writer.WriteEndElement();
							}

							context.Writer.WriteEndElement();
						}
						context.Writer.WriteEndElement();
					}

					if (state.ChildLexicalStates.Count > 0) {
						context.Writer.WriteStartElement(Module.ChildLexicalStates_Name);
						foreach (DynamicLexicalStateRef stateRef in state.ChildLexicalStates) {
							context.Writer.WriteStartElement(Module.ChildLexicalState_Name);
							context.Writer.WriteAttributeString(Module.ChildLexicalState_Key, stateRef.Key);
							context.Writer.WriteEndElement();
						}
						context.Writer.WriteEndElement();
					}

					if (state.LexicalPatternGroups.Count > 0) {
						// The group wrapper also depends on Full detail, so at other levels the
						// groups become direct children of the state element, after its scopes and
						// child states.
						if (context.Detail == SerializationDetail.Full)
							context.Writer.WriteStartElement(Module.LexicalPatternGroups_Name);
						foreach (DynamicLexicalPatternGroup lexicalPatternGroup in state.LexicalPatternGroups) {
							this.WriteDynamicLexicalPatternGroup(context, tokenDeclarations, lexicalPatternGroup);
						}
						if (context.Detail == SerializationDetail.Full)
							context.Writer.WriteEndElement();
					}

					if (state.Transition != null) {
						context.Writer.WriteStartElement(Module.LexicalState_Transition);
						this.WriteLexicalStateTransition(context, tokenDeclarations, state.Transition);
						context.Writer.WriteEndElement();
					}

					context.Writer.WriteEndElement();
				}

				if (context.Detail == SerializationDetail.Full)
					context.Writer.WriteEndElement();
			}

			context.Writer.WriteEndElement();
			context.Writer.WriteEndElement();
		}
		
		/// <summary>
		/// Writes the dynamic lexical pattern group information to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		/// <param name="tokenDeclarations">The <see cref="IList{T}"/> of <see cref="TokenDeclarationBase" /> instances.</param>
		/// <param name="lexicalPatternGroup">The <see cref="DynamicLexicalPatternGroup" /> to write.</param>
		private void WriteDynamicLexicalPatternGroup(SerializationContext context, IList<TokenDeclarationBase> tokenDeclarations, DynamicLexicalPatternGroup lexicalPatternGroup) {
			// The element name is built from a type prefix and a shared suffix. Any type other
			// than Explicit gets the regex prefix.
			string elementPrefix = (lexicalPatternGroup.PatternType == QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit) ?
				Module.LexicalPatternGroup_ExplicitPrefix : Module.LexicalPatternGroup_RegexPrefix;
			context.Writer.WriteStartElement(elementPrefix + Module.LexicalPatternGroup_Suffix);

			if (!string.IsNullOrEmpty(lexicalPatternGroup.Key))
				context.Writer.WriteAttributeString(Module.LexicalPatternGroup_Key, lexicalPatternGroup.Key);

			// Only a positive token id is written directly. Otherwise the id is looked up by
			// TokenKey in the token declarations, which are available only in the definition form.
			if (lexicalPatternGroup.TokenId > 0) {
				context.Writer.WriteAttributeString(Module.LexicalPatternGroup_TokenId, lexicalPatternGroup.TokenId.ToString());
			} else if (tokenDeclarations != null) {
				var token = tokenDeclarations.Where(t => t.Key == lexicalPatternGroup.TokenKey).FirstOrDefault();
				if (token != null) {
					int? tokenId = token.Id;
					if (tokenId != null) {
						int id = (int)token.Id;
						context.Writer.WriteAttributeString(Module.LexicalPatternGroup_TokenId, id.ToString());
					}
				}
			}

			if (!string.IsNullOrEmpty(lexicalPatternGroup.TokenKey))
				context.Writer.WriteAttributeString(Module.LexicalPatternGroup_TokenKey, lexicalPatternGroup.TokenKey);
			if (!string.IsNullOrEmpty(lexicalPatternGroup.ClassificationTypeKey))
				context.Writer.WriteAttributeString(Module.LexicalPatternGroup_ClassificationTypeKey, lexicalPatternGroup.ClassificationTypeKey);
			if (!string.IsNullOrEmpty(lexicalPatternGroup.LookBehindPattern))
				context.Writer.WriteAttributeString(Module.LexicalPatternGroup_LookBehindPattern, lexicalPatternGroup.LookBehindPattern);
			// Exactly one pattern goes into an attribute. Two or more become child elements below,
			// and a group with none writes no pattern at all.
			if (lexicalPatternGroup.Patterns.Count == 1)
				context.Writer.WriteAttributeString(Module.LexicalPatternGroup_Pattern, lexicalPatternGroup.Patterns[0]);
			if (!string.IsNullOrEmpty(lexicalPatternGroup.LookAheadPattern))
				context.Writer.WriteAttributeString(Module.LexicalPatternGroup_LookAheadPattern, lexicalPatternGroup.LookAheadPattern);
			if (lexicalPatternGroup.CaseSensitivity != null)
				context.Writer.WriteAttributeString(Module.LexicalPatternGroup_CaseSensitivity, lexicalPatternGroup.CaseSensitivity.Value.ToString());

			if (lexicalPatternGroup.Patterns.Count > 1) {
				// Regex groups always get one element per pattern. Explicit groups use the same
				// layout only when some pattern holds whitespace, because the OneOf text is split
				// on whitespace when read and such a pattern would break apart.
				if (lexicalPatternGroup.PatternType != QuaneniaSoftware.Text.Lexing.Implementation.DynamicLexicalPatternType.Explicit) {
					foreach (string pattern in lexicalPatternGroup.Patterns) {
						context.Writer.WriteStartElement(Module.LexicalPattern_Name);
						context.Writer.WriteAttributeString(Module.LexicalPattern_Value, pattern);
						context.Writer.WriteEndElement();
					}
				} else {
					bool isWhitespacePresent = false;
					foreach (string pattern in lexicalPatternGroup.Patterns) {
						if (pattern.IndexOfAny(new char[] { ' ', '\t', '\r', '\n' }) != -1) {
							isWhitespacePresent = true;
							break;
						}
					}

					if (isWhitespacePresent) {
						foreach (string pattern in lexicalPatternGroup.Patterns) {
							context.Writer.WriteStartElement(Module.LexicalPattern_Name);
							context.Writer.WriteAttributeString(Module.LexicalPattern_Value, pattern);
							context.Writer.WriteEndElement();
						}
					} else {
						context.Writer.WriteStartElement(Module.LexicalPatternGroup_OneOf);
						StringBuilder buffer = new StringBuilder();
						// bufferCount adds up only pattern lengths, not separators, and a line
						// break is appended once it passes 80. For example, with 30-character
						// patterns the count reaches 30, 60, then 90, so the break follows the
						// third pattern and counting restarts at zero. The break is never written
						// before the first pattern.
						int bufferCount = 0;
						buffer.Append(Module.LexicalPatternGroup_WrapStart);
						foreach (string pattern in lexicalPatternGroup.Patterns) {
							if (bufferCount > 0)
								buffer.Append(Module.LexicalPatternGroup_WrapSeparator);

							buffer.Append(pattern);
							bufferCount += pattern.Length;

							if (bufferCount > 80) {
								buffer.Append(Module.LexicalPatternGroup_WrapLineBreak);
								bufferCount = 0;
							}
						}
						buffer.Append(Module.LexicalPatternGroup_WrapEnd);
						// CDATA keeps pattern characters such as < or & from being escaped in the
						// output.
						context.Writer.WriteCData(buffer.ToString());
						context.Writer.WriteEndElement();
					}
				}
			}

			context.Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the lexical state transition entry to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		/// <param name="tokenDeclarations">The <see cref="IList{T}"/> of <see cref="TokenDeclarationBase" /> instances.</param>
		/// <param name="lexicalStateTransition">The <see cref="LexicalStateTransition"/> to write.</param>
		private void WriteLexicalStateTransition(SerializationContext context, IList<TokenDeclarationBase> tokenDeclarations, LexicalStateTransition lexicalStateTransition) {
			// The child scope is written with only its ancestor flag and end match;
			// ReadLexicalStateTransition reads back the same parts.
			context.Writer.WriteStartElement(Module.LexicalStateTransition_Name);

			if (lexicalStateTransition.ChildLanguage != null) {
				context.Writer.WriteStartElement(Module.LexicalStateTransition_ChildLanguage);
				context.Writer.WriteStartElement(Module.LexicalStateTransition_ChildLanguageName);
				if (!string.IsNullOrEmpty(lexicalStateTransition.ChildLanguage.ManifestResourceStreamName))
					context.Writer.WriteAttributeString(Module.LexicalStateTransition_ChildLanguage_ManifestResourceStream, lexicalStateTransition.ChildLanguage.ManifestResourceStreamName);
				if (!string.IsNullOrEmpty(lexicalStateTransition.ChildLanguage.AssemblyName))
					context.Writer.WriteAttributeString(Module.LexicalStateTransition_ChildLanguage_AssemblyName, lexicalStateTransition.ChildLanguage.AssemblyName);
				if (!string.IsNullOrEmpty(lexicalStateTransition.ChildLanguage.FilePath))
					context.Writer.WriteAttributeString(Module.LexicalStateTransition_ChildLanguage_FilePath, lexicalStateTransition.ChildLanguage.FilePath);
				context.Writer.WriteEndElement();
				context.Writer.WriteEndElement();
			}

			if (lexicalStateTransition.ChildLexicalScope != null) {
				context.Writer.WriteStartElement(Module.LexicalStateTransition_ChildScope);
				context.Writer.WriteStartElement(Module.LexicalStateTransition_ChildScopeName);
				DynamicLexicalScope childLexicalScope = lexicalStateTransition.ChildLexicalScope;

				if (!childLexicalScope.IsAncestorEndScopeCheckEnabled)
					context.Writer.WriteAttributeString(Module.LexicalScope_IsAncestorEndScopeCheckEnabled, childLexicalScope.IsAncestorEndScopeCheckEnabled.ToString());

				if (childLexicalScope.EndLexicalPatternGroup != null) {
					context.Writer.WriteStartElement(Module.LexicalScope_EndMatch);
					this.WriteDynamicLexicalPatternGroup(context, tokenDeclarations, childLexicalScope.EndLexicalPatternGroup);
					context.Writer.WriteEndElement();
				}

				context.Writer.WriteEndElement();
				context.Writer.WriteEndElement();
			}

			context.Writer.WriteEndElement();
		}
		
		/// <summary>
		/// Writes the LL parser information to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void WriteLLParser(SerializationContext context) {
			if (context.Project.LLParser == null)
				return;
			// The LL parser section belongs to the project form only, and ReadLLParser likewise
			// needs a non-empty debugger assembly path.
			if (context.HasNamespace)
				return;

			LLParser parser = context.Project.LLParser;
			if (string.IsNullOrEmpty(parser.DebuggerAssemblyPath))
				return;
			// The path must exist on disk when saving. If it does not, the section is dropped, and
			// reloading the saved file yields no LLParser.
			if (!File.Exists(parser.DebuggerAssemblyPath))
				return;

			if (context.ExportLanguageDefinition)
				context.Writer.WriteComment(Module.LLParser_Comment);

			context.Writer.WriteStartElement(context.GetElementPrefix() + Module.LLParser_Root);
			context.Writer.WriteStartElement(Module.LLParser_Name);
			context.Writer.WriteAttributeString(Module.LLParser_DebuggerAssemblyPath, parser.DebuggerAssemblyPath);
			context.Writer.WriteAttributeString(Module.LLParser_DebuggerParserTypeName, parser.DebuggerParserTypeName);
			context.Writer.WriteEndElement();
			context.Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the lexer information to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void WriteLexer(SerializationContext context) {
			// The type tests run in the same order as ReadLexer. A null lexer, or a programmatic
			// lexer in the definition form, writes no lexer section.
			DynamicLexer dynamicLexer = context.Project.Lexer as DynamicLexer;
			if (dynamicLexer != null) {
				this.WriteDynamicLexer(context, dynamicLexer);
				return;
			}

			DataflowLexer dataflowLexer = context.Project.Lexer as DataflowLexer;
			if (dataflowLexer != null) {
				this.WriteDataflowLexer(context, dataflowLexer);
				return;
			}

			if (context.HasNamespace)
				return;

			ProgrammaticLexer programmaticLexer = context.Project.Lexer as ProgrammaticLexer;
			if (programmaticLexer != null)
				this.WriteProgrammaticLexer(context, programmaticLexer);
		}

		/// <summary>
		/// Writes the programmatic lexer information to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		/// <param name="lexer">The lexer to write.</param>
		private void WriteProgrammaticLexer(SerializationContext context, ProgrammaticLexer lexer) {
			if (context.ExportLanguageDefinition)
				context.Writer.WriteComment(Module.ProgrammaticLexer_Comment);

			context.Writer.WriteStartElement(context.GetElementPrefix() + Module.ProgrammaticLexer_Root);
			context.Writer.WriteStartElement(Module.ProgrammaticLexer_Name);
			// Always written, so the reader's false default only matters for files from other
			// sources.
			context.Writer.WriteAttributeString(Module.ProgrammaticLexer_IsMergable, lexer.IsMergable.ToString());

			if (lexer.LexicalStates.Count > 0) {
				context.Writer.WriteStartElement(Module.ProgrammaticLexer_LexicalStates);
				foreach (ProgrammaticLexicalState state in lexer.LexicalStates) {
					context.Writer.WriteStartElement(Module.LexicalState_Name);
					// A null id leaves out the attribute, and the key is written unconditionally.
					int? id = state.Id;
					if (id != null)
						context.Writer.WriteAttributeString(Module.LexicalState_Id, id.ToString());
					context.Writer.WriteAttributeString(Module.LexicalState_Key, state.Key);
					if (!string.IsNullOrEmpty(state.Description))
						context.Writer.WriteAttributeString(Module.LexicalState_Description, state.Description);
					context.Writer.WriteEndElement();
				}
				context.Writer.WriteEndElement();
			}
			if (lexer.TokenDeclarations.Count > 0) {
				context.Writer.WriteStartElement(Module.ProgrammaticLexer_TokenDeclarations);
				foreach (ProgrammaticTokenDeclaration token in lexer.TokenDeclarations) {
					context.Writer.WriteStartElement(Module.TokenDeclaration_Name);
					int? id = token.Id;
					if (id != null)
						context.Writer.WriteAttributeString(Module.TokenDeclaration_Id, id.ToString());
					context.Writer.WriteAttributeString(Module.TokenDeclaration_Key, token.Key);
					if (!string.IsNullOrEmpty(token.ClassificationTypeKey))
						context.Writer.WriteAttributeString(Module.TokenDeclaration_ClassificationTypeKey, token.ClassificationTypeKey);
					if (!string.IsNullOrEmpty(token.Description))
						context.Writer.WriteAttributeString(Module.TokenDeclaration_Description, token.Description);
					context.Writer.WriteEndElement();
				}
				context.Writer.WriteEndElement();
			}

			context.Writer.WriteEndElement();
			context.Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the abstract syntax tree node information to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void WriteAbstractSyntaxTree(SerializationContext context) {
			if (context.Project.AstNodes.Count == 0)
				return;
			// Syntax tree nodes exist only in the project form; ReadAbstractSyntaxTree finds no
			// section in definition files.
			if (context.HasNamespace)
				return;

			if (context.ExportLanguageDefinition)
				context.Writer.WriteComment(Module.AbstractSyntaxTree_Comment);

			context.Writer.WriteStartElement(context.GetElementPrefix() + Module.AbstractSyntaxTree_Root);

			// Nodes are written sorted by key, so saving reorders them and a reload returns them
			// in key order, not their original order. Properties keep their stored order.
			var nodes = context.Project.AstNodes.OrderBy(item => item.Key);
			foreach (AstNode node in nodes) {
				context.Writer.WriteStartElement(Module.AbstractSyntaxTreeNode_Name);
				this.WriteAttribute(context, Module.AbstractSyntaxTreeNode_Key, node.Key);
				if (!string.IsNullOrEmpty(node.Inherits))
					this.WriteAttribute(context, Module.AbstractSyntaxTreeNode_Inherits, node.Inherits);
				if (!string.IsNullOrEmpty(node.Description))
					this.WriteAttribute(context, Module.AbstractSyntaxTreeNode_Description, node.Description);

				if (node.Properties.Count > 0) {
					context.Writer.WriteStartElement(Module.AbstractSyntaxTreeNode_Properties);
					foreach (AstNodeProperty property in node.Properties) {
						context.Writer.WriteStartElement(Module.AbstractSyntaxTreeNodeProperty_Name);
						this.WriteAttribute(context, Module.AbstractSyntaxTreeNodeProperty_Key, property.Key);
						// Simple is left out because the reader uses it as the default.
						if (property.PropertyType != AstNodePropertyType.Simple)
							this.WriteAttribute(context, Module.AbstractSyntaxTreeNodeProperty_Type, property.PropertyType.ToString());
						if (!string.IsNullOrEmpty(property.Type))
							this.WriteAttribute(context, Module.AbstractSyntaxTreeNodeProperty_ObjectType, property.Type);
						if (!string.IsNullOrEmpty(property.Description))
							this.WriteAttribute(context, Module.AbstractSyntaxTreeNodeProperty_Description, property.Description);
						context.Writer.WriteEndElement();
					}
					context.Writer.WriteEndElement();
				}

				context.Writer.WriteEndElement();
			}
			context.Writer.WriteEndElement();
		}
		
		/// <summary>
		/// Writes the classification type information to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void WriteClassificationTypes(SerializationContext context) {
			if (context.Project.ClassificationTypes.Count == 0)
				return;

			if (context.ExportLanguageDefinition)
				context.Writer.WriteComment(Module.ClassificationTypes_Comment);

			context.Writer.WriteStartElement(context.GetElementPrefix() + Module.ClassificationTypes_Root);
			// Classification types are also written in key order.
			var classificationTypes = context.Project.ClassificationTypes.OrderBy(item => item.Key);
			foreach (ClassificationType classificationType in classificationTypes) {
				context.Writer.WriteStartElement(Module.ClassificationType_Name);
				this.WriteAttribute(context, Module.ClassificationType_Key, classificationType.Key);
				if (!string.IsNullOrEmpty(classificationType.Description))
					this.WriteAttribute(context, Module.ClassificationType_Description, classificationType.Description);

				HighlightingStyleConverter highlightingStyleConverter = new HighlightingStyleConverter();
				HighlightingStyle defaultStyle = classificationType.DefaultStyle;
				// A style is written only when it reports a non-default value; otherwise the
				// reader attaches a blank style.
				if ((defaultStyle != null) && defaultStyle.HasNonDefaultValue) {
					// IsStyleSet only tests for null, and the style is already known to be
					// non-null here, so Compact detail always takes the single-attribute path. The
					// element form is used at other levels, with the wrapper element added only at
					// Full.
					if ((context.Detail == SerializationDetail.Compact) && highlightingStyleConverter.IsStyleSet(defaultStyle)) {
						this.WriteAttribute(context, Module.ClassificationType_DefaultStyle, highlightingStyleConverter.FormatStyle(defaultStyle));
					} else {
						if (context.Detail == SerializationDetail.Full)
							context.Writer.WriteStartElement(Module.ClassificationType_DefaultStyleRoot);
						context.Writer.WriteStartElement(Module.HighlightingStyle_Name);
						if (defaultStyle.Foreground != null)
							this.WriteAttribute(context, Module.HighlightingStyle_Foreground, defaultStyle.Foreground.Value.ToString());
						if (defaultStyle.Background != null)
							this.WriteAttribute(context, Module.HighlightingStyle_Background, defaultStyle.Background.Value.ToString());
						if (defaultStyle.Bold != null)
							this.WriteAttribute(context, Module.HighlightingStyle_IsBold, defaultStyle.Bold.Value.ToString());
						if (defaultStyle.Italic != null)
							this.WriteAttribute(context, Module.HighlightingStyle_IsItalic, defaultStyle.Italic.Value.ToString());
						context.Writer.WriteEndElement();
						if (context.Detail == SerializationDetail.Full)
							context.Writer.WriteEndElement();
					}
				}

				context.Writer.WriteEndElement();
			}
			context.Writer.WriteEndElement();
		}

		/// <summary>
		/// Writes the example text to the output.
		/// </summary>
		/// <param name="context">The <see cref="SerializationContext"/> parameter.</param>
		private void WriteExampleText(SerializationContext context) {
			if (string.IsNullOrEmpty(context.Project.ExampleText))
				return;

			if (context.ExportLanguageDefinition)
				context.Writer.WriteComment(Module.LanguageProject_ExampleTextComment);

			context.Writer.WriteStartElement(context.GetElementPrefix() + Module.LanguageProject_ExampleText);
			// CDATA keeps the example text's markup characters unescaped; ReadExampleText reads it
			// back through the element's Value.
			context.Writer.WriteCData(context.Project.ExampleText);
			context.Writer.WriteEndElement();
		}

		#endregion

		#region Nested Types

		/// <summary>
		/// Holds the state of a single serialization operation.
		/// </summary>
		private class SerializationContext {

			/// <summary>
			/// Set to true by Save; when true, each section is preceded by an XML comment.
			/// </summary>
			public bool ExportLanguageDefinition { get; set; }

			/// <summary>
			/// True for the language definition form, false for the project form. Both getters
			/// below depend on it, so it has to be settled before any element names are built or
			/// compared.
			/// </summary>
			public bool HasNamespace { get; set; }

			public LanguageProject Project { get; set; }

			public SerializationDetail Detail { get; set; }

			public XmlWriter Writer { get; set; }

			/// <summary>
			/// The root element being read; used only while loading.
			/// </summary>
			public XElement SourceElement { get; set; }

			/// <summary>
			/// The prefix names the root element and is also joined to each section suffix to name
			/// the section elements.
			/// </summary>
			public string GetElementPrefix() {
				if (!this.HasNamespace)
					return Module.LanguageProject_ElementName;
				return Module.LanguageDefinition_ElementName;
			}

			public string GetXmlNamespace() {
				string format = Module.LanguageProject_XmlNamespaceFormat;
				string name = this.HasNamespace ? Module.LanguageDefinition_XmlNamespaceName : Module.LanguageProject_XmlNamespaceName;
				double version = xmlVersion;
				// The form's namespace name and the version are placed into a format string from
				// the resources, with the version formatted in the invariant culture so the
				// namespace does not change with the current locale.
				return string.Format(format, name, version.ToString(Module.LanguageProject_XmlNamespaceVersionFormat, CultureInfo.InvariantCulture));
			}

		}

		/// <summary>
		/// Converts highlighting styles to and from their compact string form.
		/// </summary>
		private class HighlightingStyleConverter {

			public bool IsStyleSet(HighlightingStyle style) {
				// Any non-null style counts as set.
				return style != null;
			}

			public HighlightingStyle ParseStyle(string value) {
				if (string.IsNullOrEmpty(value))
					return null;

				// Fields are read by position: 0 foreground colour, 1 bold, 2 italic, 3 background
				// colour. Empty or unparsable fields leave that property null, and fields past the
				// fourth are ignored. For example, ",True" sets only Bold.
				string[] parts = value.Split(new char[] { ',' });
				if (parts.Length == 0)
					return null;

				HighlightingStyle style = new HighlightingStyle();
				for (int i = 0; i < parts.Length; i++) {
					bool flag;
					switch (i) {
						case 0:
							if (!string.IsNullOrEmpty(parts[i]))
								style.Foreground = UIColor.FromWebColor(parts[i]).ToColor();
							break;
						case 1:
							if (bool.TryParse(parts[i], out flag))
								style.Bold = flag;
							break;
						case 2:
							if (bool.TryParse(parts[i], out flag))
								style.Italic = flag;
							break;
						case 3:
							if (!string.IsNullOrEmpty(parts[i]))
								style.Background = UIColor.FromWebColor(parts[i]).ToColor();
							break;
					}
				}
				return style;
			}

			/// <summary>
			/// Writes the fields in the order ParseStyle reads them. Separators are written up to
			/// the last field that is set and no further, so empty slots keep their positions. For
			/// example, a style with only Italic set becomes a separator, an empty bold slot, a
			/// separator, then the italic value.
			/// </summary>
			public string FormatStyle(HighlightingStyle style) {
				StringBuilder builder = new StringBuilder();

				if (style.Foreground != null)
					builder.Append(style.Foreground.Value);

				if ((style.Bold != null) || (style.Italic != null) || (style.Background != null)) {
					builder.Append(Module.HighlightingStyle_Separator);
					if (style.Bold != null)
						builder.Append(style.Bold.Value);
				}

				if ((style.Italic != null) || (style.Background != null)) {
					builder.Append(Module.HighlightingStyle_Separator);
					if (style.Italic != null)
						builder.Append(style.Italic.Value);
				}

				if (style.Background != null) {
					builder.Append(Module.HighlightingStyle_Separator);
					builder.Append(style.Background.Value);
				}

				return builder.ToString();
			}

		}

		/// <summary>
		/// Specifies how much structure is written to the output.
		/// </summary>
		private enum SerializationDetail {
			/// <summary>
			/// Compact writes styles as single attributes and leaves out wrapper elements. Standard
			/// writes styles as elements without wrappers. Full also adds the wrapper elements
			/// around states, pattern groups and styles.
			/// </summary>
			Compact = 0,
			Standard = 1,
			Full = 2,
		}

		#endregion

	}

}
