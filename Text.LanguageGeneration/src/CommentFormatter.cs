/*
 * Builds comment text for generated CodeDOM members. Most formatters first run string.Format with
 * the invariant culture over the value when args is not null. They then wrap the result in a
 * pattern returned by Module.Decrypt with a numeric argument, sometimes together with
 * Environment.NewLine. FormatDocComment and FormatDocumentation chain FormatCommentLine and
 * FormatLabel, giving each a prefix and joining the two with a newline. CreateCommentStatement
 * then turns one or more such strings into a single documentation CodeCommentStatement.
 */
using System;
using System.CodeDom;
using System.Globalization;
using System.Text;

internal static class CommentFormatter
{
    /// <summary>
    /// Same as FormatDocumentation with args left null, so no substitution happens.
    /// </summary>
    internal static string FormatBlock(string value) => FormatDocumentation(value, null);

    internal static string FormatDocComment(string value, params object[] args)
    {
        // The prefix goes in front of the value for both calls. It is also placed at the start of
        // the second line, ahead of the label output, so that line begins with the prefix twice.
        return FormatCommentLine(Module.Decrypt("", 18) + value, args) + Environment.NewLine + Module.Decrypt("", 18) + FormatLabel(Module.Decrypt("", 18) + value, args);
    }

    internal static string FormatTemplatePair(string key, string value) => FormatTemplatePair(key, value, null);

    internal static string FormatTemplatePair(string key, string value, params object[] args)
    {
        // The argument-less overloads pass null, which skips formatting. A non-null but empty
        // array still runs string.Format, so a value containing "{0}" would throw FormatException.
        if (args != null) {
            value = string.Format(CultureInfo.InvariantCulture, value, args);
        }
        // The key fills format item 0 and the substituted value fills item 1.
        return string.Format(CultureInfo.InvariantCulture, Module.Decrypt("", 10), key, value);
    }

    internal static string FormatSingle(string value) => FormatWithNewline(value, null);

    internal static string FormatWithNewline(string value, params object[] args)
    {
        if (args != null) {
            value = string.Format(CultureInfo.InvariantCulture, value, args);
        }
        // Environment.NewLine fills item 0 and the value fills item 1, so the newline's position
        // depends on the pattern.
        return string.Format(CultureInfo.InvariantCulture, Module.Decrypt("", 8), Environment.NewLine, value);
    }

    /// <summary>
    /// This one-argument overload goes to FormatSingle, not to FormatIndentedText(string,
    /// object[]).
    /// </summary>
    internal static string FormatIndentedText(string value) => FormatSingle(value, null);

    internal static string FormatSingle(string value, params object[] args)
    {
        if (args != null) {
            value = string.Format(CultureInfo.InvariantCulture, value, args);
        }
        return string.Format(CultureInfo.InvariantCulture, Module.Decrypt("", 3), value);
    }

    internal static string FormatIndentedText(string value, params object[] args)
    {
        // The prefix is attached before substitution, so it is also subject to string.Format when
        // args are given.
        return FormatCommentLine(Module.Decrypt("", 14) + value, args);
    }

    internal static string FormatDocumentation(string value) => FormatDocumentation(value, null);

    internal static string FormatDocumentation(string value, params object[] args)
    {
        return FormatCommentLine(Module.Decrypt("", 1) + value, args) + Environment.NewLine + Module.Decrypt("", 1) + FormatLabel(Module.Decrypt("", 1) + value, args);
    }

    internal static CodeCommentStatement CreateCommentStatement(params string[] comments)
    {
        StringBuilder stringBuilder = new StringBuilder();
        // A null array gives a comment statement with empty text rather than throwing.
        if (comments != null) {
            foreach (string text in comments) {
                // The separator is added only between entries, so three strings produce two
                // newline-plus-pattern separators and no leading one.
                if (stringBuilder.Length > 0) {
                    stringBuilder.Append(Environment.NewLine);
                    stringBuilder.Append(Module.Decrypt("", 10));
                }
                stringBuilder.Append(text);
            }
        }
        // The second argument marks the statement as a documentation comment.
        return new CodeCommentStatement(stringBuilder.ToString(), true);
    }

    internal static string FormatCommentLine(string value) => FormatCommentLine(value, null);

    internal static string FormatCommentLine(string value, params object[] args)
    {
        if (args != null) {
            value = string.Format(CultureInfo.InvariantCulture, value, args);
        }
        return string.Format(CultureInfo.InvariantCulture, Module.Decrypt("", 13), Environment.NewLine, value);
    }

    internal static string FormatKeyValue(string key, string value) => FormatKeyValue(key, value, null);

    internal static string FormatKeyValue(string key, string value, params object[] args)
    {
        if (args != null) {
            value = string.Format(CultureInfo.InvariantCulture, value, args);
        }
        // The key occupies item 0, the slot where FormatCommentLine puts Environment.NewLine.
        return string.Format(CultureInfo.InvariantCulture, Module.Decrypt("", 13), key, value);
    }

    internal static string FormatLabel(string value) => FormatLabel(value, null);

    internal static string FormatLabel(string value, params object[] args)
    {
        if (args != null) {
            value = string.Format(CultureInfo.InvariantCulture, value, args);
        }
        // Only item 0 is supplied, so the pattern takes just the value.
        return string.Format(CultureInfo.InvariantCulture, Module.Decrypt("", 12), value);
    }
}
