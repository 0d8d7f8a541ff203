/*
 * Builds a LanguageProject from an XML element: root attributes fill the project's key,
 * description, output language key and output namespace name, and a new ProgrammaticLexer is
 * attached. Three loaders then read classification types, lexical states and token declarations
 * from lists under a definition child element, each appending entries to the project or its lexer.
 * A private ProjectContext carries the source element and the project under construction between
 * these steps, and the public LoadLanguageProject forwards straight to Deserialize. A missing list
 * element is skipped rather than treated as an error.
 */
using System;
using System.Xml.Linq;
using QuaneniaSoftware.Text.LanguageSerialization;

/// <summary>Reads language projects from XML definitions.</summary>
internal class ProgrammaticLanguageProjectReader {
    /// <summary>
    /// Prepended to every element and attribute name looked up here, so all lookups share one
    /// prefix.
    /// </summary>
    private const string NamespaceText = "";

    /// <summary>Deserialize an XML file to a LanguageProject object</summary>
    /// <param name="element">An XML element</param>
    private LanguageProject Deserialize(XElement element) {
        // A null element fails here, before any context or project is created.
        if (element == null)
            throw new ArgumentNullException(NamespaceText+"e");

        // Create the root object
        ProjectContext context = new ProjectContext();
        context.SourceElement = element;
        // The lexer must be a ProgrammaticLexer because the lexical state and token loaders cast
        // it to that type; OutputLanguageDefinition is set true whatever the XML holds.
        context.Project = new LanguageProject {
            LanguageKey = XmlReadHelper.ImportAttributeAsString(context.SourceElement, NamespaceText+"key"),
            LanguageDescription = XmlReadHelper.ImportAttributeAsString(context.SourceElement, NamespaceText+"description"),
            OutputLanguageDefinition = true,
            OutputLanguageKey = XmlReadHelper.ImportAttributeAsString(context.SourceElement, NamespaceText+"outputLanguageKey"),
            OutputNamespaceName = XmlReadHelper.ImportAttributeAsString(context.SourceElement, NamespaceText+"outputNamespaceName"),
            Lexer = new ProgrammaticLexer()
        };

        // Load elements
        this.LoadClassificationTypes(context);
        // Each loader looks up the definition element on its own, so if it is absent all three
        // return early and the project carries only its root attributes.
        this.LoadLexicalStates(context);
        this.LoadTokenDeclarations(context);

        return context.Project;
    }

    /// <summary>Loads the classification types from the XML element.</summary>
    /// <param name="context">The context holding the source element and the project being loaded into.</param>
    private void LoadClassificationTypes(ProjectContext context) {
        // Ensure element exists
        XElement definitionElement = context.SourceElement.Element(NamespaceText + "definition");
        // With no definition or classificationTypes element, no classification types are added and
        // loading carries on.
        if (definitionElement == null)
            return;

        XElement classificationTypesElement = definitionElement.Element(NamespaceText + "classificationTypes");
        if (classificationTypesElement == null)
            return;

        // Classification types are appended in document order, one per classificationType child.
        foreach (XElement classificationTypeElement in classificationTypesElement.Elements(NamespaceText + "classificationType")) {
            ClassificationType classificationType = new ClassificationType {
                Key = XmlReadHelper.ImportAttributeAsString(classificationTypeElement, NamespaceText + "key"),
                Description = XmlReadHelper.ImportAttributeAsString(classificationTypeElement, NamespaceText + "description")
            };

            // Every classification type gets a style object, even when it has no colour, bold or
            // italic attributes.
            HighlightingStyle highlightingStyle = new HighlightingStyle();
            classificationType.DefaultStyle = highlightingStyle;

            highlightingStyle.Foreground = XmlReadHelper.ImportAttributeAsNullableColor(classificationTypeElement, NamespaceText + "foreColor");
            highlightingStyle.Bold = XmlReadHelper.ImportAttributeAsNullableBool(classificationTypeElement, NamespaceText + "bold");
            // Turns an explicit false into null, so Bold ends up either true or null, never false.
            if (highlightingStyle.Bold == false)
                highlightingStyle.Bold = null;
            highlightingStyle.Italic = XmlReadHelper.ImportAttributeAsNullableBool(classificationTypeElement, NamespaceText + "italic");
            // The same rule as for Bold: Italic ends up either true or null.
            if (highlightingStyle.Italic == false)
                highlightingStyle.Italic = null;

            context.Project.ClassificationTypes.Add(classificationType);
        }
    }

    /// <summary>Loads the lexical states from the XML element.</summary>
    /// <param name="context">The context holding the source element and the project being loaded into.</param>
    private void LoadLexicalStates(ProjectContext context) {
        // Ensure element exists
        XElement definitionElement = context.SourceElement.Element(NamespaceText + "definition");
        if (definitionElement == null)
            return;

        XElement lexicalStatesElement = definitionElement.Element(NamespaceText + "lexicalStates");
        if (lexicalStatesElement == null)
            return;

        // Relies on Deserialize having set Lexer to a ProgrammaticLexer; any other lexer type
        // would make this cast throw InvalidCastException.
        ProgrammaticLexer programmaticLexer = (ProgrammaticLexer)context.Project.Lexer;
        foreach (XElement lexicalStateElement in lexicalStatesElement.Elements(NamespaceText + "lexicalState")) {
            var lexicalState = new ProgrammaticLexicalState() {
                Key = XmlReadHelper.ImportAttributeAsString(lexicalStateElement, NamespaceText + "key"),
                Description = XmlReadHelper.ImportAttributeAsString(lexicalStateElement, NamespaceText + "description")
            };

            // States are added in document order with only their key and description set.
            programmaticLexer.LexicalStates.Add(lexicalState);
        }
    }

    /// <summary>Loads the token declarations from the XML element.</summary>
    /// <param name="context">The context holding the source element and the project being loaded into.</param>
    private void LoadTokenDeclarations(ProjectContext context) {
        // Ensure element exists
        XElement definitionElement = context.SourceElement.Element(NamespaceText + "definition");
        if (definitionElement == null)
            return;

        XElement tokenDeclarationsElement = definitionElement.Element(NamespaceText + "tokenDeclarations");
        if (tokenDeclarationsElement == null)
            return;

        // Uses the same cast as LoadLexicalStates, so it relies on Deserialize having set Lexer to
        // a ProgrammaticLexer.
        ProgrammaticLexer programmaticLexer = (ProgrammaticLexer)context.Project.Lexer;
        foreach (XElement tokenDeclarationElement in tokenDeclarationsElement.Elements(NamespaceText + "token")) {
            // The classification type is stored as a key string and is not matched against the
            // loaded classification types here, so an unknown key is not rejected at this point.
            ProgrammaticTokenDeclaration tokenDeclaration = new ProgrammaticTokenDeclaration {
                ClassificationTypeKey = XmlReadHelper.ImportAttributeAsString(tokenDeclarationElement, NamespaceText + "classificationType"),
                Key = XmlReadHelper.ImportAttributeAsString(tokenDeclarationElement, NamespaceText + "key"),
                Description = XmlReadHelper.ImportAttributeAsString(tokenDeclarationElement, NamespaceText + "description")
            };

            programmaticLexer.TokenDeclarations.Add(tokenDeclaration);
        }
    }

    /// <summary>Deserialize an XML file to a LanguageProject object</summary>
    /// <param name="element">An XML element</param>
    public LanguageProject LoadLanguageProject(XElement element) => this.Deserialize(element);

    /// <summary>
    /// Shared state handed to each loader: the element being read and the project being filled.
    /// </summary>
    private class ProjectContext {
        public XElement SourceElement { get; set; }

        public LanguageProject Project { get; set; }
    }
}
