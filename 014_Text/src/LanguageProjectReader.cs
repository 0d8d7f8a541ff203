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
    private string nsString;

    private string nsTruncate(string nsText, string nsSuffix) {
        if (!((string.IsNullOrEmpty(nsText)) || (!nsText.EndsWith(nsSuffix)))) {
            nsText = nsText.Substring(0, (nsText.Length - nsSuffix.Length));
        }
        return nsText;
    }
    private string nsEscape(string nsText) {
        return nsTruncate(nsText, "\\");
    }
    private string nsVerbatim(string nsText) {
        if (nsText != null) nsText = nsText.Replace("\r\n", "\n");
        return nsText;
    }
    private string nsQuote(string nsText) {
        return nsTruncate(nsText, "\"");
    }
    private string nsParse(string nsText) {
        return nsTruncate(nsText, ">");
    }
    private string nsTrim(string nsText) {
        return nsTruncate(nsText, ",");
    }

    private LanguageProject nsReadStream(Stream nsStream) {
        if (nsStream == null) {
            throw new ArgumentNullException("nsStream");
        }
        ProjectContext nsContext = new ProjectContext();
        XDocument nsDoc = XDocument.Load(new XmlTextReader(nsStream) { XmlResolver = null });
        nsContext.RootElement = nsDoc.Root;
        nsContext.Project = new LanguageProject();
        nsContext.Project.LanguageKey = XmlReadHelper.ImportAttributeAsString(nsContext.RootElement, "LanguageKey");
        nsContext.Project.Lexer = new DynamicLexer();
        if (string.IsNullOrEmpty(nsContext.RootElement.Name.NamespaceName)) {
            nsString = string.Empty;
        }
        nsParseProject(nsContext);
        nsParseTokenColors(nsContext);
        nsParseJumps(nsContext);
        nsParseScopes(nsContext);
        nsParseExample(nsContext);
        return nsContext.Project;
    }

    private void nsParseExample(ProjectContext nsContext) {
        XElement nsPane;
        nsPane = nsContext.RootElement.Element(XName.Get("Example", nsString));
        if (nsPane == null) return;
        nsContext.Project.ExampleText = nsPane.Value;
    }

    private void nsParseJumps(ProjectContext nsContext) {
        DynamicLexer nsNitro = nsContext.Project.Lexer as DynamicLexer;
        if (nsNitro == null) {
            return;
        }
        XElement nsRoot = nsContext.RootElement.Element(XName.Get("Jumps", nsString));
        if (nsRoot == null) {
            return;
        }
        foreach (XElement nsPane in nsRoot.Elements(XName.Get("Jump-Macro", nsString))) {
            string nsNam = nsEscape(XmlReadHelper.ImportAttributeAsString(nsPane, "Name"));
            string nsRef = XmlReadHelper.ImportAttributeAsString(nsPane, "Pattern");
            if (string.IsNullOrEmpty(nsNam) || string.IsNullOrEmpty(nsRef)) {
                continue;
            }
            DynamicLexicalMacro nsData = new DynamicLexicalMacro();
            nsData.Key = nsNam;
            nsData.Pattern = nsRef;
            nsNitro.LexicalMacros.Add(nsData);
        }
    }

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
        nsResult.TokenKey = nsParse(XmlReadHelper.ImportAttributeAsString(nsNode, "Token"));
        nsResult.ClassificationTypeKey = nsTrim(XmlReadHelper.ImportAttributeAsString(nsNode, "Type"));
        nsResult.LookBehindPattern = nsVerbatim(XmlReadHelper.ImportAttributeAsString(nsNode, "Behind"));
        nsResult.LookAheadPattern = nsVerbatim(XmlReadHelper.ImportAttributeAsString(nsNode, "Ahead"));
        CaseSensitivity nsCase = XmlReadHelper.ImportAttribute<CaseSensitivity>(nsNode, "Case", CaseSensitivity.Sensitive);
        if (nsCase != CaseSensitivity.Sensitive) {
            nsResult.CaseSensitivity = nsCase;
        }

        string nsClas = XmlReadHelper.ImportAttributeAsString(nsNode, "Pattern");
        if (nsResult.PatternType == DynamicLexicalPatternType.Regex) {
            nsClas = nsVerbatim(nsClas);
        }
        if (nsClas != null) {
            nsResult.Patterns.Add(nsClas);
        }

        foreach (XElement nsElem in nsNode.Elements()) {
            string nsText = nsElem.Name.LocalName;
            if (nsText == "Pattern") {
                nsClas = XmlReadHelper.ImportAttributeAsString(nsElem, "Key");
                if (nsClas != null) {
                    nsResult.Patterns.Add(nsClas);
                }
            }
            else if (nsText == "Keyword") {
                string[] nsKids = LanguageProjectSerializer.SplitWords(nsElem.Value);
                if (nsKids != null && nsKids.Length > 0) {
                    foreach (string nsCopy in nsKids) {
                        nsResult.Patterns.Add(nsCopy);
                    }
                }
            }
            else if (nsText == "Regex") {
                nsClas = nsVerbatim(XmlReadHelper.ImportAttributeAsString(nsElem, "Match"));
                if (nsClas != null) {
                    nsResult.Patterns.Add(nsClas);
                }
            }
        }
        return nsResult;
    }

    private void nsParseScopes(ProjectContext nsContext) {
        DynamicLexer nsNitro = nsContext.Project.Lexer as DynamicLexer;
        if (nsNitro == null) {
            return;
        }
        XElement nsRoot = nsContext.RootElement.Element(XName.Get("ActiveTokenDefs", nsString));
        if (nsRoot == null) {
            return;
        }
        foreach (XElement nsNode in nsRoot.Elements(XName.Get("Location", nsString))) {
            int? nsSpirit = XmlReadHelper.ImportAttributeAsNullableInt(nsNode, "Id");
            string nsClass = nsQuote(XmlReadHelper.ImportAttributeAsString(nsNode, "Key"));
            int? nsGrade = XmlReadHelper.ImportAttributeAsNullableInt(nsNode, "Id");
            string nsNam = nsParse(XmlReadHelper.ImportAttributeAsString(nsNode, "Id"));
            string nsLattice = nsTrim(XmlReadHelper.ImportAttributeAsString(nsNode, "Type"));
            DynamicLexicalState nsData = new DynamicLexicalState();
            nsData.Id = nsSpirit;
            nsData.Key = nsClass;
            nsData.DefaultTokenId = nsGrade;
            nsData.DefaultTokenKey = nsNam;
            nsData.DefaultClassificationTypeKey = nsLattice;

            XElement nsAttr = nsNode.Element(XName.Get("Default", nsString));
            if (nsAttr != null) {
                foreach (XElement nsScopeNode in nsAttr.Elements(XName.Get("Default", nsString))) {
                    DynamicLexicalScope nsScope = new DynamicLexicalScope();
                    bool? nsDepth = XmlReadHelper.ImportAttributeAsNullableBool(nsScopeNode, "Depth");
                    if (nsDepth.HasValue) {
                        nsScope.IsAncestorEndScopeCheckEnabled = nsDepth.Value;
                    }
                    foreach (XElement nsElem in nsScopeNode.Elements()) {
                        string nsLocName = nsElem.Name.LocalName;
                        if (nsLocName == "Match" || nsLocName == "Regex") {
                            DynamicLexicalPatternGroup nsKid = nsParsePattern(nsContext, nsElem);
                            if (XmlReadHelper.ImportAttributeAsString(nsElem, "Key") == "StartLexicalPatternGroup") {
                                nsScope.StartLexicalPatternGroup = nsKid;
                            }
                            else {
                                nsScope.EndLexicalPatternGroup = nsKid;
                            }
                        }
                    }
                    nsData.LexicalScopes.Add(nsScope);
                }
            }

            XElement nsList = nsNode.Element(XName.Get("Ends", nsString));
            if (nsList != null) {
                foreach (XElement nsElem in nsList.Elements()) {
                    DynamicLexicalPatternGroup nsKid = nsParsePattern(nsContext, nsElem);
                    if (nsKid != null) {
                        nsData.LexicalPatternGroups.Add(nsKid);
                    }
                }
            }

            XElement nsOrgs = nsNode.Element(XName.Get("State", nsString));
            if (nsOrgs != null) {
                foreach (XElement nsElem in nsOrgs.Elements(XName.Get("State", nsString))) {
                    string nsText = nsQuote(XmlReadHelper.ImportAttributeAsString(nsElem, "Key"));
                    if (!string.IsNullOrEmpty(nsText)) {
                        nsData.ChildLexicalStates.Add(new DynamicLexicalStateRef { Key = nsText });
                    }
                }
            }

            nsNitro.LexicalStates.Add(nsData);
        }
    }

    private void nsParseProject(ProjectContext nsContext) {
        XElement nsParent = nsContext.RootElement.Element(XName.Get("Project", nsString));
        if (nsParent == null) {
            return;
        }
        foreach (XElement nsNode in nsParent.Elements(XName.Get("Property", nsString))) {
            string nsValue = XmlReadHelper.ImportAttributeAsString(nsNode, "Name");
            if (nsValue == "File-Creator") {
                nsContext.Project.Creator = XmlReadHelper.ImportAttributeAsString(nsNode, "Value");
            }
            else if (nsValue == "File-Copyright") {
                nsContext.Project.Copyright = XmlReadHelper.ImportAttributeAsString(nsNode, "Value");
            }
        }
    }

    private void nsParseTokenColors(ProjectContext nsContext) {
        XElement nsRoot = nsContext.RootElement.Element(XName.Get("TokenColors", nsString));
        if (nsRoot == null) {
            return;
        }
        foreach (XElement nsPane in nsRoot.Elements(XName.Get("Entry", nsString))) {
            ClassificationType nsInfo = new ClassificationType();
            nsInfo.Key = nsTrim((string) nsPane.Attribute("Type"));
            nsInfo.Description = (string) nsPane.Attribute("Type");
            HighlightingStyle nsStyle = new HighlightingStyle();
            nsInfo.DefaultStyle = nsStyle;
            nsStyle.Foreground = XmlReadHelper.ImportAttributeAsNullableColor(nsPane, "Foregr");
            nsStyle.Background = XmlReadHelper.ImportAttributeAsNullableColor(nsPane, "Backgr");
            nsStyle.Bold = XmlReadHelper.ImportAttributeAsNullableBool(nsPane, "Bold");
            if (nsStyle.Bold == false) {
                nsStyle.Bold = null;
            }
            nsStyle.Italic = XmlReadHelper.ImportAttributeAsNullableBool(nsPane, "Italic");
            if (nsStyle.Italic == false) {
                nsStyle.Italic = null;
            }
            nsContext.Project.ClassificationTypes.Add(nsInfo);
        }
    }

    public LanguageProject LoadProjectFromFile(string nsPath) {
        if (nsPath == null) {
            throw new ArgumentNullException(Module.Decrypt("", 18));
        }
        using (FileStream nsStream = new FileStream(nsPath, FileMode.Open, FileAccess.Read)) {
            return LoadProject(nsStream);
        }
    }

    public LanguageProject LoadProject(Stream nsStream) {
        if (nsStream == null) throw new ArgumentNullException(Module.Decrypt("", 8));
        return nsReadStream(nsStream);
    }

    public LanguageProjectReader() {
        nsString = Module.Decrypt("", 13);
    }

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
