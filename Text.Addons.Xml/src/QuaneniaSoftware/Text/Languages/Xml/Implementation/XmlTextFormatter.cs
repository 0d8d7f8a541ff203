/*
 * Rewrites the whitespace between and inside XML tokens within a text range, so that elements nest
 * by indentation, attributes follow a chosen spacing style and long start tags wrap. Format reads
 * every token from the start of the snapshot with one reader. It carries three values from token
 * to token: the nesting depth, whether a line break is pending before the next token, and the
 * running length of the current start tag. For each token it works out replacement text and an
 * optional indent, often by peeking ahead or back and then restoring the reader. All edits go into
 * a single text change that is applied once the walk ends. The three spacing properties are read
 * during the walk, so they must be set before Format is called.
 */
namespace QuaneniaSoftware.Text.Languages.Xml.Implementation
{
    using System;

    using Lexing;
    using Text;
    using Text.Implementation;
    using Utility;

    /// <summary>
    /// Format keeps all its working state in locals, so the only state that lasts between calls is
    /// the three spacing options below.
    /// </summary>
    public class XmlTextFormatter : ITextFormatter
    {
        private XmlAttributeSpacingMode attributeSpacingMode;
        private XmlElementSpacingMode elementSpacingMode;

        /// <summary>
        /// Chooses how whitespace inside a tag is rewritten: Preserve keeps it unless wrapping,
        /// NormalizeWhitespace turns it into one space, and SeparateLines puts each attribute after
        /// the first on its own line.
        /// </summary>
        public XmlAttributeSpacingMode AttributeSpacingMode
        {
            get
            {
                return this.attributeSpacingMode;
            }

            set
            {
                this.attributeSpacingMode = value;
            }
        }

        /// <summary>
        /// Chooses how whitespace holding a line break between elements and text is treated:
        /// Preserve keeps every line break, NormalizeEmptyLines keeps at most one empty line, and
        /// RemoveEmptyLines joins or splits lines depending on the neighbouring tokens.
        /// </summary>
        public XmlElementSpacingMode ElementSpacingMode
        {
            get
            {
                return this.elementSpacingMode;
            }

            set
            {
                this.elementSpacingMode = value;
            }
        }

        private int tagWrapLength;

        /// <summary>
        /// Start-tag length in characters beyond which attributes wrap onto a more deeply indented
        /// line; every use checks for a value above zero, so zero or less turns wrapping off.
        /// </summary>
        public int TagWrapLength
        {
            get
            {
                return tagWrapLength;
            }

            set
            {
                tagWrapLength = value;
            }
        }

        #region Format

        /// <summary>
        /// Formats the given <see cref="TextSnapshotRange" />.
        /// </summary>
        /// <param name="snapshotRange">The <see cref="TextSnapshotRange" /> to format.</param>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Maintainability", @"CA1505:AvoidUnmaintainableCode")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Maintainability", @"CA1502:AvoidExcessiveComplexity")]
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage(@"Microsoft.Globalization", @"CA1303:Do not pass literals as localized parameters", MessageId = @"QuaneniaSoftware.Text.ITextChange.InsertText(System.Int32,System.String)")]
        public void Format(TextSnapshotRange snapshotRange)
        {
            // Formatting ends without any change when the snapshot or its document is missing.
            ITextSnapshot  snapshot   = snapshotRange.Snapshot;
            if (snapshot == null) return;
            // The reader starts at offset 0 rather than at the range start, so tokens before the
            // range still build the indent level and tag length, while edits are made only from
            // the range start on.
            ITextSnapshotReader snapshotReader = snapshot.GetReader(0);
            ITextDocument document = snapshot.Document;
            if (document == null) return;

            // Nothing is applied until the loop ends, so every offset used below refers to the
            // unedited snapshot.
            ITextChange textChange = document.CreateTextChange(TextChangeTypes.AutoFormat, new TextChangeOptions() { RetainSelection = true, CheckReadOnly = true, OffsetDelta = TextChangeOffsetDelta.SequentialOnly });

            int tabSize = document.TabSize;
            bool tabsToSpaces = document.AutoConvertTabsToSpaces;

            // indentLevel counts start tags closed by '>' whose end tag has not yet been passed.
            // isInLine is false only right after whitespace that holds a line break, which tells
            // the next token that it starts a line. tagLength is the running character count of
            // the current start tag, used for wrapping.
            int indentLevel = 0;
            bool isInLine = true;
            int tagLength = 0;
            IToken currentToken;
            string indentText;
            // After each look ahead or back, offset returns the reader to the token that follows
            // the current one.
            int offset;
            while ((snapshotReader.Token != null) && (snapshotReader.Offset < snapshotRange.EndOffset) && (!snapshotReader.IsAtSnapshotEnd))
            {
                // A value of -1 means no indentation; zero or more is a depth that is turned into
                // indent text after the switch.
                int indentAmount = -1;
                // The text is read before ReadToken. Afterwards the reader sits on the next token,
                // so snapshotReader.Token serves as a one-token lookahead, and
                // GoToPreviousToken(2) reaches the token just before the current one.
                string tokenText = snapshotReader.TokenText;
                currentToken = snapshotReader.ReadToken();

                switch (currentToken.Id)
                {
                    // Text-like tokens and declaration starts take indentation only when a line
                    // break came before them.
                    case (int)XmlTokenId.Text:
                    case (int)XmlTokenId.EntityReference:
                    case (int)XmlTokenId.CharacterData:
                    case (int)XmlTokenId.TagDeclBegin:
                        {
                            // In RemoveEmptyLines mode this content gets no indent.
                            if (!isInLine)
                            {
                                isInLine = true;
                                if (ElementSpacingMode != XmlElementSpacingMode.RemoveEmptyLines)
                                {
                                    indentAmount = indentLevel;
                                }
                            }

                            break;
                        }

                    // This is whitespace between markup and text; the rewrite depends on whether
                    // it holds a line break and on the token that follows it.
                    case (int)XmlTokenId.WhiteSpace:
                        {
                            bool hasLineBreak = (tokenText.LastIndexOfAny(new char[] { '\r', '\n' }) != -1);
                            // Whitespace at the very start of the document is removed.
                            if (currentToken.StartOffset <= 0)
                            {
                                tokenText = string.Empty;
                            }
                            else if (!hasLineBreak)
                            {
                                // Spaces between content and a following start tag become a line
                                // break, so each such start tag opens its own line.
                                if ((snapshotReader.Token != null) && (snapshotReader.Token.Id == (int)XmlTokenId.TagBegin))
                                {
                                    tokenText = "\n";
                                }
                            }
                            else
                            {
                                // Marks the next token as starting a line, which lets it receive
                                // indentation.
                                isInLine = false;
                                if (snapshotReader.Token != null)
                                {
                                    switch (snapshotReader.Token.Id)
                                    {
                                        case (int)XmlTokenId.Text:
                                        case (int)XmlTokenId.EntityReference:
                                        case (int)XmlTokenId.CharacterData:
                                        case (int)XmlTokenId.TagBegin:
                                        case (int)XmlTokenId.EndTagBegin:
                                            {
                                                switch (ElementSpacingMode)
                                                {
                                                    case XmlElementSpacingMode.Preserve:
                                                        {
                                                            // Spaces and tabs are dropped but line breaks stay,
                                                            // so the old indentation is removed and the next
                                                            // token's new indent takes its place.
                                                            tokenText = tokenText.Replace(" ", string.Empty).Replace("\t", string.Empty);
                                                            break;
                                                        }

                                                    case XmlElementSpacingMode.NormalizeEmptyLines:
                                                        {
                                                            // Keep at most one empty line
                                                            string normalizedText = string.Empty;
                                                            int lineBreakCount = 0;
                                                            // Counts '\n' characters and drops any after the
                                                            // second; for example, three line feeds followed by
                                                            // two spaces become two line feeds, which leaves one
                                                            // empty line.
                                                            for (int index = 0; index < tokenText.Length; index++)
                                                            {
                                                                string character = tokenText.Substring(index, 1);
                                                                if ((character == "\n") && (lineBreakCount >= 2))
                                                                {
                                                                    continue;
                                                                }

                                                                if (character == "\n")
                                                                {
                                                                    lineBreakCount++;
                                                                }

                                                                normalizedText += character;
                                                            }

                                                            tokenText = normalizedText.Replace(" ", string.Empty).Replace("\t", string.Empty);
                                                            break;
                                                        }

                                                    case XmlElementSpacingMode.RemoveEmptyLines:
                                                        {
                                                            // Before a start tag, the whole run of whitespace
                                                            // collapses to a single line break.
                                                            if (snapshotReader.Token.Id == (int)XmlTokenId.TagBegin)
                                                            {
                                                                tokenText = "\n";
                                                            }
                                                            else
                                                            {
                                                                // Otherwise the token before the whitespace decides.
                                                                // After text or CDATA, the whitespace disappears
                                                                // only before an end tag. After an entity reference
                                                                // it is left as is. After '>' or before an end tag
                                                                // it disappears. After any other tag end it becomes
                                                                // one line break.
                                                                offset = snapshotReader.Offset;
                                                                int nextTokenId = snapshotReader.Token.Id;
                                                                // Steps back over the lookahead and the whitespace
                                                                // to reach the token before them.
                                                                snapshotReader.GoToPreviousToken(2);
                                                                switch (snapshotReader.Token.Id)
                                                                {
                                                                    case (int)XmlTokenId.Text:
                                                                    case (int)XmlTokenId.CharacterData:
                                                                        {
                                                                            if (nextTokenId == (int)XmlTokenId.EndTagBegin)
                                                                            {
                                                                                tokenText = string.Empty;
                                                                            }

                                                                            break;
                                                                        }

                                                                    case (int)XmlTokenId.EntityReference:
                                                                        break;

                                                                    case (int)XmlTokenId.TagEnd:
                                                                        {
                                                                            // For example, '>' followed by blank lines and then
                                                                            // text becomes '>' directly followed by the text,
                                                                            // while '/>' followed by blank lines and then text
                                                                            // keeps a single line break.
                                                                            if ((snapshotReader.TokenText == ">") || (nextTokenId == (int)XmlTokenId.EndTagBegin))
                                                                            {
                                                                                tokenText = string.Empty;
                                                                            }
                                                                            else
                                                                            {
                                                                                tokenText = "\n";
                                                                            }

                                                                            break;
                                                                        }

                                                                    case (int)XmlTokenId.EndTagEnd:
                                                                        {
                                                                            tokenText = "\n";
                                                                            break;
                                                                        }
                                                                }

                                                                // Puts the reader back on the lookahead so that the
                                                                // main loop continues from there.
                                                                snapshotReader.Offset = offset;
                                                            }

                                                            // Set back to true so the next token takes the
                                                            // in-line path, where start tags still get their
                                                            // indent and end tags decide on their own line
                                                            // break.
                                                            isInLine = true;
                                                            break;
                                                        }
                                                }

                                                break;
                                            }

                                        default:
                                            {
                                                // Before any other next token, such as a comment or
                                                // processing instruction start, only spaces and tabs
                                                // are stripped.
                                                tokenText = tokenText.Replace(" ", string.Empty).Replace("\t", string.Empty);
                                                break;
                                            }
                                    }
                                }
                            }

                            break;
                        }

                    case (int)XmlTokenId.TagWhiteSpace:
                        {
                            // This is whitespace inside a tag. offset is the start of the token
                            // after it, and the reader is returned there at the end of this case.
                            isInLine = true;
                            offset = snapshotReader.Offset;
                            int attributeLength = 0;

                            if (TagWrapLength > 0)
                            {
                                // Measure the length of the next attribute
                                if ((snapshotReader.Token != null) && (snapshotReader.Token.Id != (int)XmlTokenId.AttributeName) && (snapshotReader.Token.Id != (int)XmlTokenId.TagEnd))
                                {
                                    // Skips ahead to the next attribute name, stopping at the tag
                                    // end if no attribute name comes first.
                                    snapshotReader.GoToNextTokenWithId((int)XmlTokenId.AttributeName, (int)XmlTokenId.TagEnd);
                                }

                                if ((snapshotReader.Token != null) && (snapshotReader.Token.Id == (int)XmlTokenId.AttributeName))
                                {
                                    // attributeLength spans from the token after the whitespace to
                                    // the end of the attribute value; if the tag end is reached
                                    // first, it stays 0.
                                    snapshotReader.GoToNextTokenWithId((int)XmlTokenId.TagEnd, (int)XmlTokenId.AttributeValueEnd);
                                    if ((snapshotReader.Token != null) && (snapshotReader.Token.Id == (int)XmlTokenId.AttributeValueEnd))
                                    {
                                        attributeLength = snapshotReader.Token.EndOffset - offset;
                                    }

                                    snapshotReader.Offset = offset;
                                }
                            }

                            int nextTokenId = (snapshotReader.Token != null ? snapshotReader.Token.Id : -1);
                            switch (AttributeSpacingMode)
                            {
                                case XmlAttributeSpacingMode.Preserve:
                                case XmlAttributeSpacingMode.NormalizeWhitespace:
                                    {
                                        // A line break is used when the tag so far, one separator
                                        // and the next attribute would exceed TagWrapLength, but
                                        // never just before the tag end. Example: with
                                        // TagWrapLength 10, tagLength 2 for "<a" and href="x"
                                        // measuring 8, 8 + 2 + 1 = 11 > 10, so the space becomes a
                                        // line break.
                                        if ((TagWrapLength > 0) && (attributeLength + tagLength + 1 > TagWrapLength) && (nextTokenId != (int)XmlTokenId.TagEnd))
                                        {
                                            tokenText = "\n";
                                        }
                                        else if (AttributeSpacingMode == XmlAttributeSpacingMode.NormalizeWhitespace)
                                        {
                                            tokenText = " ";
                                        }

                                        break;
                                    }

                                case XmlAttributeSpacingMode.SeparateLines:
                                    {
                                        // Steps back past the lookahead and this whitespace; if
                                        // the token found there is the element name, this
                                        // whitespace comes before the first attribute.
                                        snapshotReader.GoToPreviousToken(2);
                                        if ((snapshotReader.Token == null) || (snapshotReader.Token.Id == (int)XmlTokenId.ElementName) || (nextTokenId == (int)XmlTokenId.TagEnd))
                                        {
                                            // The first attribute and the tag end stay on the line of the element name unless wrapping
                                            if ((TagWrapLength > 0) && (attributeLength + tagLength + 1 > TagWrapLength) && (nextTokenId != (int)XmlTokenId.TagEnd))
                                            {
                                                tokenText = "\n";
                                            }
                                            else
                                            {
                                                tokenText = " ";
                                            }
                                        }
                                        else
                                        {
                                            // Each later attribute starts a new line; the
                                            // AttributeName case supplies its deeper indent.
                                            tokenText = "\n";
                                        }

                                        break;
                                    }
                            }

                            // Adds the measured attribute plus one separator character whether or
                            // not a line break was chosen; the AttributeName case resets the count
                            // after a wrap, and in the example above it becomes 11.
                            tagLength += attributeLength + 1;
                            snapshotReader.Offset = offset;
                            break;
                        }

                    case (int)XmlTokenId.TagBegin:
                    case (int)XmlTokenId.EndTagBegin:
                    case (int)XmlTokenId.TagCommentBegin:
                    case (int)XmlTokenId.TagCDataSectBegin:
                    case (int)XmlTokenId.PIBegin:
                        {
                            // A start tag restarts the tag length at the length of its own token.
                            if (currentToken.Id == (int)XmlTokenId.TagBegin)
                            {
                                tagLength = currentToken.Length;
                                offset = snapshotReader.Offset;
                                // Checks the token before '<'. If it is not whitespace, a line
                                // break is inserted so the start tag begins a line, unless the tag
                                // starts at or before the range start.
                                snapshotReader.GoToPreviousToken(2);
                                if ((snapshotReader.Token != null) && (snapshotReader.Token.Id != (int)XmlTokenId.WhiteSpace) && (currentToken.StartOffset > snapshotRange.StartOffset))
                                {
                                    textChange.InsertText(currentToken.StartOffset, "\n");
                                }

                                // Start tags are indented to the current depth whether or not a
                                // line break came before them.
                                indentAmount = indentLevel;
                                snapshotReader.Offset = offset;
                            }

                            if (isInLine)
                            {
                                // An end tag reached without a line break before it first steps
                                // out one level and then decides whether it needs a line of its
                                // own.
                                if (currentToken.Id == (int)XmlTokenId.EndTagBegin)
                                {
                                    indentLevel = Math.Max(0, indentLevel - 1);
                                    bool insertLineBreak = true;
                                    offset = snapshotReader.Offset;
                                    // The lookahead is the end tag's name token; it is trimmed so
                                    // it can be compared with an element name.
                                    string endTagName = snapshotReader.TokenText.Trim();

                                    // An element that only holds text keeps its end tag on the same line
                                    if (snapshotReader.GoToPreviousTokenWithId((int)XmlTokenId.EndTagEnd, (int)XmlTokenId.ElementName))
                                    {
                                        // The first EndTagEnd or ElementName found going back
                                        // shows whether a child element closed in between. A
                                        // matching name whose tag ends in something other than
                                        // '/>' is this element's own start tag, so no line break
                                        // is added. In <a><a/></a>, the name found belongs to the
                                        // self-closing child, so the end tag still moves to its
                                        // own line.
                                        if ((snapshotReader.Token.Id == (int)XmlTokenId.ElementName) && (snapshotReader.TokenText == endTagName))
                                        {
                                            snapshotReader.GoToNextTokenWithId((int)XmlTokenId.TagEnd);
                                            if ((snapshotReader.Token != null) && (snapshotReader.TokenText != "/>"))
                                            {
                                                insertLineBreak = false;
                                            }
                                        }
                                    }

                                    snapshotReader.Offset = offset;

                                    // Otherwise the end tag starts a new line at the reduced
                                    // depth; end tags that start before the range get no line
                                    // break.
                                    if ((insertLineBreak) && (currentToken.StartOffset >= snapshotRange.StartOffset))
                                    {
                                        textChange.InsertText(currentToken.StartOffset, "\n");
                                        indentAmount = indentLevel;
                                    }
                                }
                            }
                            else
                            {
                                // After a line break, the token takes the current depth as its
                                // indent, and end tags first step out one level. In
                                // RemoveEmptyLines mode no indent is set here, though start tags
                                // already set theirs above.
                                isInLine = true;
                                if (currentToken.Id == (int)XmlTokenId.EndTagBegin)
                                {
                                    indentLevel = Math.Max(0, indentLevel - 1);
                                }

                                if (ElementSpacingMode != XmlElementSpacingMode.RemoveEmptyLines)
                                {
                                    indentAmount = indentLevel;
                                }
                            }

                            break;
                        }

                    case (int)XmlTokenId.TagEnd:
                        {
                            isInLine = true;
                            // '>' leaves the element open, so the content that follows nests one
                            // level deeper; other tag-end text, such as '/>', leaves the depth
                            // unchanged.
                            if (tokenText == ">")
                            {
                                indentLevel++;
                            }
                            else if ((AttributeSpacingMode == XmlAttributeSpacingMode.SeparateLines) || (AttributeSpacingMode == XmlAttributeSpacingMode.NormalizeWhitespace))
                            {
                                // Ensure a space between the last attribute value and the tag end
                                offset = snapshotReader.Offset;
                                // Checks the token before the tag end. If it is an attribute value
                                // end with no whitespace in between, a space is inserted, so <a
                                // b="1"/> becomes <a b="1" />.
                                snapshotReader.GoToPreviousToken(2);
                                if ((snapshotReader.Token != null) && (currentToken.StartOffset >= snapshotRange.StartOffset) && (snapshotReader.Token.Id == (int)XmlTokenId.AttributeValueEnd))
                                {
                                    textChange.InsertText(currentToken.StartOffset, " ");
                                }

                                snapshotReader.Offset = offset;
                            }

                            break;
                        }

                    case (int)XmlTokenId.ElementName:
                        {
                            // The element name adds to the length that TagBegin started, so "<a"
                            // gives 2.
                            tagLength += currentToken.Length;
                            break;
                        }

                    case (int)XmlTokenId.AttributeName:
                        {
                            int attributeLength = 0;
                            // Measures from the attribute name to the end of its value; this stays
                            // 0 in Preserve mode or when wrapping is off.
                            if ((TagWrapLength > 0) && (AttributeSpacingMode != XmlAttributeSpacingMode.Preserve))
                            {
                                offset = snapshotReader.Offset;
                                snapshotReader.GoToNextTokenWithId((int)XmlTokenId.AttributeValueEnd);
                                attributeLength = (snapshotReader.Token != null ? snapshotReader.Token.EndOffset - currentToken.StartOffset : 0);
                                snapshotReader.Offset = offset;
                            }

                            // See if we need to wrap
                            if ((TagWrapLength > 0) && (tagLength > TagWrapLength))
                            {
                                indentAmount = indentLevel + 1;
                                tagLength = attributeLength + 1;
                            }
                            else if (AttributeSpacingMode == XmlAttributeSpacingMode.SeparateLines)
                            {
                                offset = snapshotReader.Offset;
                                // Three tokens back from the lookahead is the token before this
                                // attribute's leading whitespace. Unless that token is the element
                                // name, this is a later attribute, and it gets the deeper indent
                                // that matches the line break chosen in SeparateLines mode.
                                snapshotReader.GoToPreviousToken(3);
                                if ((snapshotReader.Token != null) && (snapshotReader.Token.Id != (int)XmlTokenId.ElementName))
                                {
                                    indentAmount = indentLevel + 1;
                                }

                                snapshotReader.Offset = offset;
                            }

                            break;
                        }

                    case (int)XmlTokenId.EndTagElementName:
                        {
                            isInLine = true;
                            // The end tag name is written back with its surrounding whitespace
                            // trimmed.
                            tokenText = tokenText.Trim();
                            break;
                        }

                    case (int)XmlTokenId.EndTagEnd:
                    case (int)XmlTokenId.TagCommentEnd:
                    case (int)XmlTokenId.TagCDataSectEnd:
                    case (int)XmlTokenId.PIEnd:
                    case (int)XmlTokenId.TagDeclEnd:
                        {
                            // After a closing token no line break is pending, so the next token is
                            // not indented unless whitespace with a line break comes first.
                            isInLine = true;
                            break;
                        }

                    default:
                        {
                            isInLine = true;
                            break;
                        }
                } // switch

                if (indentAmount >= 0)
                {
                    // The indent width is indentAmount * tabSize columns, passed with the
                    // document's tab settings; for example, depth 2 with a tab size of 4 asks for
                    // 8 columns.
                    indentText = StringHelper.GetIndentText(tabsToSpaces, tabSize, indentAmount * tabSize);
                    // The indent is inserted at the token start, directly after any whitespace
                    // that was rewritten before it, and only inside the range.
                    if ((!string.IsNullOrEmpty(indentText)) && (currentToken.StartOffset >= snapshotRange.StartOffset))
                    {
                        textChange.InsertText(currentToken.StartOffset, indentText);
                    }
                }

                if (currentToken.StartOffset >= snapshotRange.StartOffset)
                {
                    // Each token starting in the range is replaced by its rewritten text, even
                    // when that text is unchanged.
                    textChange.ReplaceText(currentToken.TextRange, tokenText);
                }
                else if ((currentToken.Id == (int)XmlTokenId.WhiteSpace) &&
                    ((currentToken.EndOffset >= snapshotRange.StartOffset) || ((currentToken.StartOffset < snapshotRange.EndOffset) && (currentToken.EndOffset >= snapshotRange.EndOffset))))
                {
                    // Whitespace that spans the start of the range
                    if (snapshot.GetSubstring(currentToken.TextRange) != tokenText)
                    {
                        // Other tokens before the range are left alone; whitespace reaching the
                        // range start is replaced only when its rewritten text differs.
                        textChange.ReplaceText(currentToken.TextRange, tokenText);
                    }
                }
            } // while

            // Applies all the collected inserts and replacements together as one auto-format
            // change.
            textChange.Apply();
        }

        #endregion
    }
}
