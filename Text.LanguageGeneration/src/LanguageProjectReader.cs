/*
 * Builds a LanguageProject, with its lexer, token colours and example text, from an XML language
 * definition read from a file or stream. LoadProjectFromFile and LoadProject feed nsReadStream,
 * which loads the document and then runs each nsParse step in turn on one shared ProjectContext
 * holding the root element and the project being filled. Every element lookup uses the nsNamespace
 * field, which nsReadStream sets from the root element before any step runs. The small nsTrim and
 * nsVerbatim helpers tidy raw attribute text before it is stored.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.LanguageSerialization;
using QuaneniaSoftware.Text.Lexing.Implementation;
using DynamicLexer = QuaneniaSoftware.Text.LanguageSerialization.DynamicLexer;
using DynamicLexicalMacro = QuaneniaSoftware.Text.LanguageSerialization.DynamicLexicalMacro;
using DynamicLexicalPatternGroup = QuaneniaSoftware.Text.LanguageSerialization.DynamicLexicalPatternGroup;
using DynamicLexicalScope = QuaneniaSoftware.Text.LanguageSerialization.DynamicLexicalScope;
using DynamicLexicalState = QuaneniaSoftware.Text.LanguageSerialization.DynamicLexicalState;

internal class LanguageProjectReader {
    /// <summary>
    /// Namespace for every element lookup in the parse steps; nsReadStream sets it again on each
    /// load to match the root element.
    /// </summary>
    private string nsNamespace;

    /// <summary>
    /// Removes one trailing copy of nsSuffix when present, so "Name\\" becomes "Name" but
    /// "Name\\\\" keeps one backslash; null, empty or non-matching text comes back unchanged.
    /// </summary>
    private string nsTruncate(string nsText, string nsSuffix) {
        if (!((string.IsNullOrEmpty(nsText)) || (!nsText.EndsWith(nsSuffix)))) {
            nsText = nsText.Substring(0, (nsText.Length - nsSuffix.Length));
        }
        return nsText;
    }
    private string nsTrimBackslash(string nsText) {
        return nsTruncate(nsText, "\\");
    }
    /// <summary>
    /// Turns CRLF line breaks into LF so multi-line patterns match the same way whatever line
    /// endings the file was saved with; null passes through.
    /// </summary>
    private string nsVerbatim(string nsText) {
        if (nsText != null) nsText = nsText.Replace("\r\n", "\n");
        return nsText;
    }
    private string nsTrimQuote(string nsText) {
        return nsTruncate(nsText, "\"");
    }
    private string nsTrimAngleBracket(string nsText) {
        return nsTruncate(nsText, ">");
    }
    private string nsTrimComma(string nsText) {
        return nsTruncate(nsText, ",");
    }

    /// <summary>
    /// Creates the project and its DynamicLexer before the parse steps run, because nsParseJumps
    /// and nsParseScopes return early when the lexer is not a DynamicLexer.
    /// </summary>
    private LanguageProject nsReadStream(Stream nsStream) {
        if (nsStream == null) {
            throw new ArgumentNullException("nsStream");
        }
        ProjectContext nsContext = new ProjectContext();
        // With XmlResolver set to null, the reader does not fetch external resources that the
        // document refers to.
        XDocument nsDoc = XDocument.Load(new XmlTextReader(nsStream) { XmlResolver = null });
        nsContext.RootElement = nsDoc.Root;
        nsContext.Project = new LanguageProject();
        nsContext.Project.LanguageKey = XmlReadHelper.ImportAttributeAsString(nsContext.RootElement, "LanguageKey");
        nsContext.Project.Lexer = new DynamicLexer();
        // A root with no namespace means child elements are unqualified, so lookups must use the
        // empty namespace or none of them would be found.
        if (string.IsNullOrEmpty(nsContext.RootElement.Name.NamespaceName)) {
            nsNamespace = string.Empty;
        }
        else {
            nsNamespace = Module.Decrypt("", 13);
        }
        nsParseProject(nsContext);
        nsParseTokenColors(nsContext);
        nsParseJumps(nsContext);
        nsParseScopes(nsContext);
        nsParseExample(nsContext);
        return nsContext.Project;
    }

    /// <summary>
    /// Copies the text of the Example element, if present, into the project; a missing element
    /// leaves ExampleText unset.
    /// </summary>
    private void nsParseExample(ProjectContext nsContext) {
        XElement nsExample;
        nsExample = nsContext.RootElement.Element(XName.Get("Example", nsNamespace));
        if (nsExample == null) return;
        nsContext.Project.ExampleText = nsExample.Value;
    }

    /// <summary>
    /// Adds a lexical macro to the lexer for each Jump-Macro entry, using its Name with one
    /// trailing backslash removed and its Pattern; entries lacking either value are skipped.
    /// </summary>
    private void nsParseJumps(ProjectContext nsContext) {
        DynamicLexer nsLexer = nsContext.Project.Lexer as DynamicLexer;
        if (nsLexer == null) {
            return;
        }
        XElement nsRoot = nsContext.RootElement.Element(XName.Get("Jumps", nsNamespace));
        if (nsRoot == null) {
            return;
        }
        foreach (XElement nsEntry in nsRoot.Elements(XName.Get("Jump-Macro", nsNamespace))) {
            string nsName = nsTrimBackslash(XmlReadHelper.ImportAttributeAsString(nsEntry, "Name"));
            string nsPattern = XmlReadHelper.ImportAttributeAsString(nsEntry, "Pattern");
            if (string.IsNullOrEmpty(nsName) || string.IsNullOrEmpty(nsPattern)) {
                continue;
            }
            DynamicLexicalMacro nsMacro = new DynamicLexicalMacro();
            nsMacro.Key = nsName;
            nsMacro.Pattern = nsPattern;
            nsLexer.LexicalMacros.Add(nsMacro);
        }
    }

    /// <summary>
    /// Builds a pattern group from a Match element, which yields explicit patterns, or from a Regex
    /// element, which yields regular expressions, and returns null for any other element, so
    /// callers may pass any child. Patterns are collected in document order: the element's own
    /// Pattern attribute first, then each child Pattern's Key, the words of each Keyword child, and
    /// each child Regex's Match value.
    /// </summary>
    private DynamicLexicalPatternGroup nsParsePattern(ProjectContext nsContext, XElement nsNode) {
        DynamicLexicalPatternGroup nsResult = new DynamicLexicalPatternGroup();
        string nsLocName = nsNode.Name.LocalName;
        if (nsLocName == "Match") {
            nsResult.PatternType = DynamicLexicalPatternType.Explicit;
        }
        else if (nsLocName == "Regex") {
            nsResult.PatternType = DynamicLexicalPatternType.Regex;
        }
        else {
            return null;
        }

        nsResult.Key = XmlReadHelper.ImportAttributeAsString(nsNode, "Key");
        nsResult.TokenId = XmlReadHelper.ImportAttributeAsNullableInt(nsNode, "Id");
        nsResult.TokenKey = nsTrimAngleBracket(XmlReadHelper.ImportAttributeAsString(nsNode, "Token"));
        nsResult.ClassificationTypeKey = nsTrimComma(XmlReadHelper.ImportAttributeAsString(nsNode, "Type"));
        nsResult.LookBehindPattern = nsVerbatim(XmlReadHelper.ImportAttributeAsString(nsNode, "Behind"));
        nsResult.LookAheadPattern = nsVerbatim(XmlReadHelper.ImportAttributeAsString(nsNode, "Ahead"));
        // Case sensitivity is only assigned when it differs from Sensitive, so an absent or
        // Sensitive attribute leaves the group's own default in place.
        CaseSensitivity nsCase = XmlReadHelper.ImportAttribute<CaseSensitivity>(nsNode, "Case", CaseSensitivity.Sensitive);
        if (nsCase != CaseSensitivity.Sensitive) {
            nsResult.CaseSensitivity = nsCase;
        }

        string nsPattern = XmlReadHelper.ImportAttributeAsString(nsNode, "Pattern");
        // Only regex patterns get line endings normalized here; explicit match text is stored as
        // written.
        if (nsResult.PatternType == DynamicLexicalPatternType.Regex) {
            nsPattern = nsVerbatim(nsPattern);
        }
        if (nsPattern != null) {
            nsResult.Patterns.Add(nsPattern);
        }

        foreach (XElement nsElem in nsNode.Elements()) {
            string nsText = nsElem.Name.LocalName;
            if (nsText == "Pattern") {
                nsPattern = XmlReadHelper.ImportAttributeAsString(nsElem, "Key");
                if (nsPattern != null) {
                    nsResult.Patterns.Add(nsPattern);
                }
            }
            else if (nsText == "Keyword") {
                // A Keyword child holds a word list, and each word from SplitWords becomes its own
                // pattern in the group.
                string[] nsWords = LanguageProjectSerializer.SplitWords(nsElem.Value);
                if (nsWords != null && nsWords.Length > 0) {
                    foreach (string nsWord in nsWords) {
                        nsResult.Patterns.Add(nsWord);
                    }
                }
            }
            else if (nsText == "Regex") {
                nsPattern = nsVerbatim(XmlReadHelper.ImportAttributeAsString(nsElem, "Match"));
                if (nsPattern != null) {
                    nsResult.Patterns.Add(nsPattern);
                }
            }
        }
        return nsResult;
    }

    /// <summary>
    /// Creates one DynamicLexicalState for each Location entry under ActiveTokenDefs, filling its
    /// scopes, pattern groups and child state references, and adds it to the lexer in document
    /// order.
    /// </summary>
    private void nsParseScopes(ProjectContext nsContext) {
        DynamicLexer nsLexer = nsContext.Project.Lexer as DynamicLexer;
        if (nsLexer == null) {
            return;
        }
        XElement nsRoot = nsContext.RootElement.Element(XName.Get("ActiveTokenDefs", nsNamespace));
        if (nsRoot == null) {
            return;
        }
        foreach (XElement nsNode in nsRoot.Elements(XName.Get("Location", nsNamespace))) {
            int? nsId = XmlReadHelper.ImportAttributeAsNullableInt(nsNode, "Id");
            string nsKey = nsTrimQuote(XmlReadHelper.ImportAttributeAsString(nsNode, "Key"));
            // Both nsId and nsTokenId are read from the same Id attribute, so a state's Id and
            // DefaultTokenId always carry the same value.
            int? nsTokenId = XmlReadHelper.ImportAttributeAsNullableInt(nsNode, "Id");
            string nsTokenKey = nsTrimAngleBracket(XmlReadHelper.ImportAttributeAsString(nsNode, "Token"));
            string nsTypeKey = nsTrimComma(XmlReadHelper.ImportAttributeAsString(nsNode, "Type"));
            DynamicLexicalState nsState = new DynamicLexicalState();
            nsState.Id = nsId;
            nsState.Key = nsKey;
            nsState.DefaultTokenId = nsTokenId;
            nsState.DefaultTokenKey = nsTokenKey;
            nsState.DefaultClassificationTypeKey = nsTypeKey;

            XElement nsScopes = nsNode.Element(XName.Get("Default", nsNamespace));
            if (nsScopes != null) {
                // Each nested Default element becomes one scope. A Match or Regex child whose Key
                // is exactly "StartLexicalPatternGroup" becomes the start group and any other key
                // becomes the end group, with a later child replacing an earlier one of the same
                // role.
                foreach (XElement nsScopeNode in nsScopes.Elements(XName.Get("Default", nsNamespace))) {
                    DynamicLexicalScope nsScope = new DynamicLexicalScope();
                    bool? nsDepth = XmlReadHelper.ImportAttributeAsNullableBool(nsScopeNode, "Depth");
                    // The Depth attribute sets IsAncestorEndScopeCheckEnabled only when present,
                    // otherwise the scope keeps its default.
                    if (nsDepth.HasValue) {
                        nsScope.IsAncestorEndScopeCheckEnabled = nsDepth.Value;
                    }
                    foreach (XElement nsElem in nsScopeNode.Elements()) {
                        string nsLocName = nsElem.Name.LocalName;
                        if (nsLocName == "Match" || nsLocName == "Regex") {
                            DynamicLexicalPatternGroup nsGroup = nsParsePattern(nsContext, nsElem);
                            if (XmlReadHelper.ImportAttributeAsString(nsElem, "Key") == "StartLexicalPatternGroup") {
                                nsScope.StartLexicalPatternGroup = nsGroup;
                            }
                            else {
                                nsScope.EndLexicalPatternGroup = nsGroup;
                            }
                        }
                    }
                    nsState.LexicalScopes.Add(nsScope);
                }
            }

            XElement nsGroups = nsNode.Element(XName.Get("Ends", nsNamespace));
            if (nsGroups != null) {
                foreach (XElement nsElem in nsGroups.Elements()) {
                    DynamicLexicalPatternGroup nsGroup = nsParsePattern(nsContext, nsElem);
                    // nsParsePattern gives null for children that are neither Match nor Regex, and
                    // those are dropped.
                    if (nsGroup != null) {
                        nsState.LexicalPatternGroups.Add(nsGroup);
                    }
                }
            }

            XElement nsStates = nsNode.Element(XName.Get("State", nsNamespace));
            if (nsStates != null) {
                foreach (XElement nsElem in nsStates.Elements(XName.Get("State", nsNamespace))) {
                    // Child states are linked by key alone, with one trailing quote removed;
                    // entries with an empty key are skipped.
                    string nsText = nsTrimQuote(XmlReadHelper.ImportAttributeAsString(nsElem, "Key"));
                    if (!string.IsNullOrEmpty(nsText)) {
                        nsState.ChildLexicalStates.Add(new DynamicLexicalStateRef { Key = nsText });
                    }
                }
            }

            nsLexer.LexicalStates.Add(nsState);
        }
    }

    private void nsParseProject(ProjectContext nsContext) {
        XElement nsParent = nsContext.RootElement.Element(XName.Get("Project", nsNamespace));
        if (nsParent == null) {
            return;
        }
        foreach (XElement nsNode in nsParent.Elements(XName.Get("Property", nsNamespace))) {
            string nsValue = XmlReadHelper.ImportAttributeAsString(nsNode, "Name");
            if (nsValue == "File-Creator") {
                nsContext.Project.Creator = XmlReadHelper.ImportAttributeAsString(nsNode, "Value");
            }
            else if (nsValue == "File-Copyright") {
                nsContext.Project.Copyright = XmlReadHelper.ImportAttributeAsString(nsNode, "Value");
            }
        }
    }

    /// <summary>
    /// Adds one classification type with a default highlighting style for each TokenColors Entry.
    /// </summary>
    private void nsParseTokenColors(ProjectContext nsContext) {
        XElement nsRoot = nsContext.RootElement.Element(XName.Get("TokenColors", nsNamespace));
        if (nsRoot == null) {
            return;
        }
        foreach (XElement nsEntry in nsRoot.Elements(XName.Get("Entry", nsNamespace))) {
            ClassificationType nsType = new ClassificationType();
            // Only the key loses a trailing comma, so a Type of "Keyword," gives Key "Keyword" and
            // Description "Keyword,"; the string cast yields null when the attribute is missing.
            nsType.Key = nsTrimComma((string) nsEntry.Attribute("Type"));
            nsType.Description = (string) nsEntry.Attribute("Type");
            HighlightingStyle nsStyle = new HighlightingStyle();
            nsType.DefaultStyle = nsStyle;
            nsStyle.Foreground = XmlReadHelper.ImportAttributeAsNullableColor(nsEntry, "Foregr");
            nsStyle.Background = XmlReadHelper.ImportAttributeAsNullableColor(nsEntry, "Backgr");
            nsStyle.Bold = XmlReadHelper.ImportAttributeAsNullableBool(nsEntry, "Bold");
            // A false Bold or Italic is stored as null, so only true is set explicitly on the
            // style.
            if (nsStyle.Bold == false) {
                nsStyle.Bold = null;
            }
            nsStyle.Italic = XmlReadHelper.ImportAttributeAsNullableBool(nsEntry, "Italic");
            if (nsStyle.Italic == false) {
                nsStyle.Italic = null;
            }
            nsContext.Project.ClassificationTypes.Add(nsType);
        }
    }

    /// <summary>
    /// Opens the file read-only and closes it once LoadProject returns, so the returned project
    /// holds no open stream; a missing file throws from the FileStream constructor.
    /// </summary>
    public LanguageProject LoadProjectFromFile(string nsPath) {
        if (nsPath == null) {
            throw new ArgumentNullException(Module.Decrypt("", 18));
        }
        using (FileStream nsStream = new FileStream(nsPath, FileMode.Open, FileAccess.Read)) {
            return LoadProject(nsStream);
        }
    }

    /// <summary>
    /// Reads from the stream's current position; the caller keeps ownership and must dispose it.
    /// </summary>
    public LanguageProject LoadProject(Stream nsStream) {
        if (nsStream == null) throw new ArgumentNullException(Module.Decrypt("", 8));
        return nsReadStream(nsStream);
    }

    public LanguageProjectReader() {
        nsNamespace = Module.Decrypt("", 13);
    }

    /// <summary>
    /// Carries the root element and the project being built through each nsParse step, so the steps
    /// share one target without passing both values separately.
    /// </summary>
    private class ProjectContext {
        private XElement nsRoot;
        private LanguageProject nsProject;

        public XElement RootElement {
            get { return nsRoot; }
            set { nsRoot = value; }
        }

        public LanguageProject Project {
            get { return nsProject; }
            set { nsProject = value; }
        }
    }
}
