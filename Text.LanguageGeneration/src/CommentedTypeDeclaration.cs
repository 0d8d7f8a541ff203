using System;
using System.CodeDom;
using System.Reflection;
using System.Text;
using QuaneniaSoftware.Text.LanguageSerialization;

internal class CommentedTypeDeclaration : CodeTypeDeclaration
{
    public CommentedTypeDeclaration(string name) : base(name) { }

    internal void AddBaseType(CodeTypeReference baseTypeReference) => BaseTypes.Add(baseTypeReference);

    internal CodeMemberField AddField(string summary, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, CodeTypeReference type, string name, CodeExpression initExpression)
    {
        CodeMemberField codeMemberField = new CodeMemberField(type, name);
        codeMemberField.CustomAttributes = attributes;
        codeMemberField.Attributes = modifiers;
        codeMemberField.InitExpression = initExpression;
        // A null summary leaves the field uncommented. Otherwise the summary acts as a format
        // string with the field name as argument 0.
        if (summary != null) {
            codeMemberField.Comments.Add(CommentFormatter.CreateCommentStatement(CommentFormatter.FormatIndentedText(summary, name)));
        }
        Members.Add(codeMemberField);
        return codeMemberField;
    }

    internal CodeMemberProperty AddProperty(string summary, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, CodeTypeReference type, string name, string fieldName, bool includeSetter = false)
    {
        CodeMemberProperty codeMemberProperty = new CodeMemberProperty();
        codeMemberProperty.CustomAttributes = attributes;
        codeMemberProperty.Attributes = modifiers;
        codeMemberProperty.Name = name;
        codeMemberProperty.Type = type;
        // The getter returns the field named by fieldName. Nothing here checks that such a field
        // exists in Members.
        codeMemberProperty.GetStatements.Add(CodeStatementFactory.ReturnField(fieldName));
        // Properties with a setter get the two-part FormatDocComment text, and read-only ones get
        // FormatDocumentation. The setter assigns a string literal to the backing field.
        if (includeSetter) {
            codeMemberProperty.SetStatements.Add(new CodeAssignStatement(CodeExpressionFactory.ThisFieldReference(fieldName), CodeExpressionFactory.Literal(Module.Decrypt("", 13))));
            codeMemberProperty.Comments.Add(CommentFormatter.CreateCommentStatement(CommentFormatter.FormatDocComment(summary, name)));
        }
        else {
            codeMemberProperty.Comments.Add(CommentFormatter.CreateCommentStatement(CommentFormatter.FormatDocumentation(summary, name)));
        }
        Members.Add(codeMemberProperty);
        return codeMemberProperty;
    }

    internal CodeMemberField AddIntField(TypeReferenceBuilder typeBuilder, string summary, CodeAttributeDeclarationCollection attributes, MemberAttributes modifiers, string name, int value)
    {
        // A zero value gets no initializer and relies on the int default. For example, value 5
        // emits an initializer of 5, while value 0 emits a bare declaration.
        if (value != 0) {
            return AddField(summary, attributes, modifiers, typeBuilder.CreateTypeReference(typeof(int)), name, CodeExpressionFactory.Literal(value));
        }
        return AddField(summary, attributes, modifiers, typeBuilder.CreateTypeReference(typeof(int)), name, null);
    }

    internal CodeMemberProperty AddConstantProperty(string summary, MemberAttributes modifiers, CodeTypeReference type, string name, object defaultValue)
    {
        CodeMemberProperty codeMemberProperty = new CodeMemberProperty();
        codeMemberProperty.Attributes = modifiers;
        codeMemberProperty.Name = name;
        codeMemberProperty.Type = type;
        // The getter returns defaultValue as a primitive expression, so code generators can emit
        // it only if it is a primitive type, a string or null.
        codeMemberProperty.GetStatements.Add(CodeStatementFactory.ReturnStatement(new CodePrimitiveExpression(defaultValue)));
        codeMemberProperty.Comments.Add(CommentFormatter.CreateCommentStatement(CommentFormatter.FormatDocumentation(summary, name)));
        Members.Add(codeMemberProperty);
        return codeMemberProperty;
    }

    internal void AddProjectHeaderComment(LanguageProject languageProject)
    {
        // This is empty when the assembly has no informational version attribute.
        string text = GetVersionString();
        if (!string.IsNullOrEmpty(text)) {
            text = "{0}" + text;
        }
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.AppendFormat("{0}", text);
        if (languageProject != null) {
            if (!string.IsNullOrEmpty(languageProject.Creator)) {
                stringBuilder.AppendFormat("{0}", languageProject.Creator);
            }
            if (!string.IsNullOrEmpty(languageProject.Copyright)) {
                stringBuilder.AppendFormat("{0}", languageProject.Copyright);
            }
        }
        // The header becomes one comment statement. FormatSingle is called without args, so any
        // braces in the text are not reinterpreted.
        Comments.Add(CommentFormatter.CreateCommentStatement(CommentFormatter.FormatSingle(stringBuilder.ToString())));
    }

    /// <summary>
    /// Each string becomes one line of a single comment statement, joined by
    /// CreateCommentStatement's separator.
    /// </summary>
    internal void AddCommentLines(params string[] value) => Comments.Add(CommentFormatter.CreateCommentStatement(value));

    internal void AddComment(string value)
    {
        Comments.Add(CommentFormatter.CreateCommentStatement(CommentFormatter.FormatCommentLine(value)));
    }

    /// <summary>
    /// Each substitution value fills a numbered item in format.
    /// </summary>
    internal void AddFormattedComment(string format, params object[] substitution) => Comments.Add(CommentFormatter.CreateCommentStatement(CommentFormatter.FormatCommentLine(format, substitution)));

    private string GetVersionString()
    {
        // This reads the executing assembly, which is the generator's own assembly, not the
        // generated code.
        AssemblyInformationalVersionAttribute assemblyInformationalVersionAttribute = Attribute.GetCustomAttribute(Assembly.GetExecutingAssembly(), typeof(AssemblyInformationalVersionAttribute)) as AssemblyInformationalVersionAttribute;
        if (assemblyInformationalVersionAttribute == null) {
            return string.Empty;
        }
        string informationalVersion = assemblyInformationalVersionAttribute.InformationalVersion;
        if (informationalVersion == null) {
            return string.Empty;
        }
        return informationalVersion;
    }
}
