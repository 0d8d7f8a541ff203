/*
 * Works out what an offset in an XML document sits in (a tag name, an attribute name or value,
 * other tag text, or content) and builds an IXmlContext that describes it along with the chain of
 * open ancestor elements. CreateContext classifies the token at the offset with
 * InitializeContextType, reads the enclosing tag with CreateTagInfo, gathers ancestors with
 * FindParseContexts, and then hands everything to InitializeContext. Ancestors come from two
 * sources that are merged: a descent through the tree of the last parse, and a bounded backward
 * token scan that balances end tags against start tags. InitializeContext wraps each tag in an
 * element context, passing one namespace dictionary to all of them, and resolves schema elements
 * and attributes when the language offers an IXmlSchemaResolver. One snapshot reader is moved by
 * each step in turn, so the order of these calls matters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Schema;

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Lexing;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Text.Languages.Xml.Implementation;

public partial class XmlContextFactory
{
  /// <summary>
  /// Values of IAstNode.Value that mark tag nodes, attribute list nodes and tag end nodes in the
  /// parse tree.
  /// </summary>
  internal const string OtherTagNodeValue = "OtherTagNodeValue";
  internal const string StartTagNodeValue = "StartTagNodeValue";
  /// <summary>
  /// Trimmed attribute names that begin with this are treated as namespace declarations.
  /// </summary>
  private const string NamespaceAttributeStart = "NamespaceAttributeStart";
  internal const string TagEndNodeValue = "TagEndNodeValue";
  internal const string ChildTagNodeValue = "ChildTagNodeValue";
  internal const string AttributesNodeValue = "AttributesNodeValue";

  /// <summary>
  /// Records a namespace declaration on the tag. For "xmlns:x", the text after the six-character
  /// "xmlns:" prefix, here "x", becomes the key. Any other name is stored under the empty key as
  /// the default namespace. A repeated key overwrites the earlier value.
  /// </summary>
  private static void AddContextAttribute(XmlTagInfo tagInfo, string attributeName, string attributeValue)
  {
    string displayName;
    if (attributeName.StartsWith("xmlns:", StringComparison.Ordinal))
    {
      displayName = attributeName.Substring(6);
      tagInfo.Namespaces[displayName] = attributeValue;
    }
    else
    {
      tagInfo.Namespaces[string.Empty] = attributeValue;
    }
  }

  /// <summary>
  /// Walks down the parse tree along the path that contains the offset and adds one XmlTagInfo per
  /// start tag it meets, outermost first. Only nodes whose Value is one of the three tag kinds are
  /// visited, and any other node ends the descent. A start tag is recorded only if it begins
  /// strictly before the offset, so a caret placed directly before its first character does not
  /// count it as an ancestor.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
  private static void CreateParseContextsRecursive(List<XmlTagInfo> parseContexts, IAstNode astNode, TextSnapshotOffset snapshotOffset)
  {
    if (astNode == null)
    {
      return;
    }

    string nodeValue = astNode.Value;
    if (nodeValue == null)
    {
      return;
    }
    if (nodeValue != StartTagNodeValue && nodeValue != ChildTagNodeValue && nodeValue != OtherTagNodeValue)
    {
      return;
    }

    bool startIsDefault = astNode.Value == StartTagNodeValue;
    if (startIsDefault && astNode.HasChildren && astNode.StartOffset.HasValue && astNode.StartOffset < snapshotOffset.Offset)
    {
      // The first child is taken as the tag name. A tag whose name node lacks either offset is not
      // recorded, but the descent below it still continues.
      IAstNode tagName = astNode.Children[0];
      if (tagName.StartOffset.HasValue && tagName.EndOffset.HasValue)
      {
        XmlTagInfo tagNameContext = new XmlTagInfo();
        tagNameContext.AstNode = astNode;
        tagNameContext.NameRange = new TextSnapshotRange(snapshotOffset.Snapshot, tagName.StartOffset.Value, tagName.EndOffset.Value);

        IAstNode attributesNode = astNode.Children.Where(node => node.Value == AttributesNodeValue).FirstOrDefault();
        if (attributesNode != null && attributesNode.HasChildren)
        {
          foreach (IAstNode attributeNode in attributesNode.Children)
          {
            // Attribute nodes that lack either offset contribute neither a name nor a namespace.
            if (!attributeNode.StartOffset.HasValue || !attributeNode.EndOffset.HasValue)
            {
              continue;
            }

            string attributeName = attributeNode.Value.Trim();
            PrefixedName name = new PrefixedName();
            // The range starts at the node's start and spans the trimmed name's length. For a node
            // valued " id " that starts at 10, the range runs from 10 to 12.
            name.Range = new TextSnapshotRange(snapshotOffset.Snapshot, attributeNode.StartOffset.Value, attributeNode.StartOffset.Value + attributeName.Length);
            tagNameContext.AttributeNames.Add(name);

            // Only matching names that have a value child feed the namespace map. A null value is
            // treated as empty, and the value is trimmed before it is stored.
            if (attributeName.StartsWith(NamespaceAttributeStart, StringComparison.Ordinal) && attributeNode.HasChildren)
            {
              string attributeValue = attributeNode.Children[0].Value;
              if (attributeValue == null)
              {
                attributeValue = string.Empty;
              }
              AddContextAttribute(tagNameContext, attributeName, attributeValue.Trim());
            }
          }
        }

        // When the last child is a tag end node with both offsets, it gives EndTagRange; otherwise
        // that range stays unset.
        IAstNode lastNameNode = astNode.Children[astNode.Children.Count - 1];
        if (lastNameNode.Value == TagEndNodeValue && lastNameNode.StartOffset.HasValue && lastNameNode.EndOffset.HasValue)
        {
          tagNameContext.EndTagRange = new TextSnapshotRange(snapshotOffset.Snapshot, lastNameNode.StartOffset.Value, lastNameNode.EndOffset.Value);
        }
        parseContexts.Add(tagNameContext);
      }
    }

    // Continues into the child that contains the offset. Below a start tag, only a child tag node
    // continues the walk, so an offset inside the tag's own name or attributes stops the descent
    // here.
    IAstNode aNodeAtOffset = astNode.FindChildNode(snapshotOffset.Offset);
    if (aNodeAtOffset == null)
    {
      return;
    }
    if (startIsDefault && aNodeAtOffset.Value != ChildTagNodeValue)
    {
      return;
    }
    CreateParseContextsRecursive(parseContexts, aNodeAtOffset, snapshotOffset);
  }

  /// <summary>
  /// Builds the ancestor chain, outermost first, for the reader's position. The parse tree gives
  /// the full chain as of the last parse. A backward token scan gives the nearest ancestors from
  /// the current text, and its results replace the matching tail of the tree-based list.
  /// </summary>
  private static IList<XmlTagInfo> FindParseContexts(ITextSnapshotReader reader, IXmlParseData parseData)
  {
    List<XmlTagInfo> parseContexts = new List<XmlTagInfo>();

    IAstNode child = (parseData != null ? parseData.Ast : null);
    // With a parse tree, the token scan is capped at two visited tokens, enough to refresh the
    // nearest tags. Without a tree, it may visit up to 100 tokens to rebuild the chain from tokens
    // alone.
    int remainingTokens = (child != null ? 2 : 100);

    ITextSnapshot snapshot = (parseData != null ? parseData.Snapshot : null);
    if (snapshot == null)
    {
      snapshot = reader.Snapshot;
    }

    if (parseData != null)
    {
      // Tree offsets belong to the parsed snapshot, which may differ from the reader's snapshot,
      // so the reader position is translated into it before the descent.
      CreateParseContextsRecursive(parseContexts, parseData.Ast, new TextSnapshotOffset(reader.Snapshot, reader.Offset).TranslateTo(snapshot, TextOffsetTrackingMode.Default));
    }

    List<XmlTagInfo> tokenRangeTrackingParseContexts = new List<XmlTagInfo>();
    // Holds the names of end tags seen during the backward scan that are still waiting for their
    // start tags.
    Stack<string> stack = new Stack<string>();
    while (remainingTokens-- > 0 && reader.GoToPreviousTokenWithId((int)XmlTokenId.EndTagElementName, (int)XmlTokenId.TagEnd))
    {
      IToken token = reader.Token;
      if (token == null)
      {
        continue;
      }

      int id = reader.Token.Id;
      if (id == (int)XmlTokenId.TagEnd)
      {
        // A two-character tag end jumps back to its TagBegin, so that tag neither closes a pending
        // end tag nor becomes an ancestor.
        if (token.Length == 2)
        {
          reader.GoToPreviousTokenWithId((int)XmlTokenId.TagBegin);
        }
        else
        {
          XmlTagInfo firstParseContext = CreateTagInfo(reader);
          // A start tag whose name matches the newest pending end tag is that end tag's partner
          // and is dropped. With nothing pending, the tag is still open, so it is inserted at the
          // front to keep the list outermost first. A start tag that matches neither case is
          // ignored.
          if (stack.Count > 0 && stack.Peek() == firstParseContext.NameRange.Text.Trim())
          {
            stack.Pop();
          }
          else if (stack.Count == 0)
          {
            tokenRangeTrackingParseContexts.Insert(0, firstParseContext);
          }
        }
      }
      else if (id == (int)XmlTokenId.EndTagElementName)
      {
        stack.Push(reader.TokenText.Trim());
      }
    }

    // Each end tag still unmatched when the scan stops removes one entry from the end of the token
    // list, which is its innermost side. For example, three found ancestors and one pending end
    // tag leave the outer two.
    if (stack.Count > 0)
    {
      int depthDifference = Math.Min(tokenRangeTrackingParseContexts.Count, stack.Count);
      if (depthDifference > 0)
      {
        tokenRangeTrackingParseContexts.RemoveRange(tokenRangeTrackingParseContexts.Count - depthDifference, depthDifference);
      }
    }

    if (tokenRangeTrackingParseContexts.Count <= 0)
    {
      return parseContexts;
    }

    // Finds the first tree entry that starts at or after the first token entry, comparing
    // positions in the parsed snapshot. From there, tree entries and token entries are paired in
    // order, and each token entry takes its partner's AstNode and EndTagRange. The tree entries
    // from that point are then dropped and the token entries appended. For example, tree entries
    // [r, a, b] and token entries [b2], with b2 starting where b does, give [r, a, b2], and b2
    // carries b's node.
    TextSnapshotRange tokenRange = tokenRangeTrackingParseContexts[0].NameRange.TranslateTo(snapshot, TextRangeTrackingModes.Default);
    int offsetIndex = 0;
    while (offsetIndex < parseContexts.Count && parseContexts[offsetIndex].NameRange.StartOffset < tokenRange.StartOffset)
    {
      offsetIndex++;
    }

    if (offsetIndex < parseContexts.Count)
    {
      for (int index = offsetIndex; index < parseContexts.Count && index - offsetIndex < tokenRangeTrackingParseContexts.Count; index++)
      {
        tokenRangeTrackingParseContexts[index - offsetIndex].AstNode = parseContexts[index].AstNode;
        tokenRangeTrackingParseContexts[index - offsetIndex].EndTagRange = parseContexts[index].EndTagRange;
      }
      parseContexts.RemoveRange(offsetIndex, parseContexts.Count - offsetIndex);
    }

    parseContexts.AddRange(tokenRangeTrackingParseContexts);
    return parseContexts;
  }

  /// <summary>
  /// Finds the schema attribute by scanning the attribute uses of the element's complex type,
  /// passing each one through the resolver first. An attribute in the element's namespace is
  /// compared by Name, any other by its qualified name string. The first match is kept, and nothing
  /// is set when none matches or the element has no SchemaElement.
  /// </summary>
  private static void ResolveAttributeSchema(IXmlSchemaResolver schemaResolver, AttributeContext attributeContext)
  {
    if (schemaResolver == null)
    {
      return;
    }
    if (attributeContext.Element == null || attributeContext.Element.SchemaElement == null)
    {
      return;
    }

    XmlSchemaComplexType complexType = attributeContext.Element.SchemaElement.ElementSchemaType as XmlSchemaComplexType;
    if (complexType == null || complexType.AttributeUses == null)
    {
      return;
    }

    foreach (XmlSchemaObject schemaObject in complexType.AttributeUses.Values)
    {
      XmlSchemaAttribute schemaAttribute = schemaObject as XmlSchemaAttribute;
      if (schemaAttribute == null)
      {
        continue;
      }

      schemaAttribute = schemaResolver.ResolveSchemaAttribute(schemaAttribute);
      string attributeName = (attributeContext.Element.Namespace == attributeContext.Namespace ? attributeContext.Name : attributeContext.QualifiedName.ToString());
      if (schemaAttribute.QualifiedName.ToString() == attributeName)
      {
        attributeContext.SchemaAttribute = schemaAttribute;
        return;
      }
    }
  }

  /// <summary>
  /// Turns the tag infos into element and attribute contexts on the parse context. The same
  /// namespaces dictionary, seeded with the default namespace under the empty key, is passed to
  /// every element and attribute context and is inverted into NamespaceDeclarations at the end. The
  /// early return when there is neither an ancestor nor a target tag guarantees that
  /// parentContextElements has at least one entry for the schema step.
  /// </summary>
  private static void InitializeContext(XmlParseContext context, IList<XmlTagInfo> parseContexts, XmlTagInfo targetTagInfo, PrefixedName attributeName, string defaultNamespace)
  {
    if (context == null)
    {
      return;
    }
    if ((parseContexts == null || parseContexts.Count == 0) && targetTagInfo == null)
    {
      return;
    }

    Dictionary<string, string> namespaces = new Dictionary<string, string>();
    if (!string.IsNullOrEmpty(defaultNamespace))
    {
      namespaces[string.Empty] = defaultNamespace;
    }

    // Holds the ancestors in order followed by the target element; this chain is walked for schema
    // lookup and attribute collection, while ElementHierarchy holds only the ancestors.
    List<ElementContext> parentContextElements = new List<ElementContext>();
    if (parseContexts != null)
    {
      List<IXmlElementContext> contextElements = new List<IXmlElementContext>();
      foreach (XmlTagInfo parseContext in parseContexts)
      {
        ElementContext derivedContext = new ElementContext(parseContext, namespaces);
        contextElements.Add(derivedContext);
        parentContextElements.Add(derivedContext);
      }
      context.ElementHierarchy = contextElements.AsReadOnly();
    }

    if (targetTagInfo != null)
    {
      ElementContext targetElement = new ElementContext(targetTagInfo, namespaces);
      context.TargetElement = targetElement;
      parentContextElements.Add(targetElement);
    }

    List<AttributeContext> attributes = new List<AttributeContext>();
    foreach (ElementContext element in parentContextElements)
    {
      if (element.Attributes.Count <= 0)
      {
        continue;
      }
      foreach (IXmlAttributeContext attribute in element.Attributes.Values)
      {
        attributes.Add((AttributeContext)attribute);
      }
    }

    // The attribute at the offset is tied to TargetElement, which is null when no target tag was
    // built.
    if (attributeName != null)
    {
      AttributeContext targetAttribute = new AttributeContext(attributeName, context.TargetElement, namespaces);
      context.TargetAttribute = targetAttribute;
      attributes.Add(targetAttribute);
    }

    // The outermost element is looked up globally, and each later one as a child of the nearest
    // element already resolved. A child that fails to resolve leaves the previous parent in place
    // for the next lookup. A failed global lookup skips the rest of the chain.
    if (context.SchemaResolver != null)
    {
      parentContextElements[0].SchemaElement = context.SchemaResolver.GetGlobalSchemaElement(parentContextElements[0].QualifiedName);
      XmlSchemaElement schemaElement = parentContextElements[0].SchemaElement;
      for (int index = 1; schemaElement != null && index < parentContextElements.Count; index++)
      {
        parentContextElements[index].SchemaElement = context.SchemaResolver.GetChildSchemaElement(schemaElement, parentContextElements[index].QualifiedName);
        if (parentContextElements[index].SchemaElement != null)
        {
          schemaElement = parentContextElements[index].SchemaElement;
        }
      }

      // Attributes are resolved after elements because ResolveAttributeSchema reads each element's
      // SchemaElement.
      foreach (AttributeContext attribute in attributes)
      {
        ResolveAttributeSchema(context.SchemaResolver, attribute);
      }
    }

    SetNamespaceDeclarations(context, namespaces);
  }

  /// <summary>
  /// Inverts the prefix-to-namespace map into namespace-to-prefix. When two prefixes map to one
  /// namespace, only the prefix enumerated last survives.
  /// </summary>
  private static void SetNamespaceDeclarations(XmlParseContext context, IDictionary<string, string> namespaces)
  {
    Dictionary<string, string> declarations = new Dictionary<string, string>();
    foreach (string prefix in namespaces.Keys)
    {
      string namespaceName = namespaces[prefix];
      declarations[namespaceName] = prefix;
    }
    context.NamespaceDeclarations = declarations;
  }

  /// <summary>
  /// Sets the context's Type and InitializationSnapshotRange from the token at the reader. It
  /// returns an attribute name range when the offset is on an attribute name or value, and null
  /// otherwise. Several branches step the reader backwards, and CreateContext continues from
  /// wherever the reader is left. Token kinds that are not listed leave Type as the constructor set
  /// it.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
  private static PrefixedName InitializeContextType(ITextSnapshotReader reader, XmlParseContext context)
  {
    PrefixedName attributeName = null;
    if (reader.Token == null)
    {
      return attributeName;
    }

    switch (reader.Token.Id)
    {
      case (int)XmlTokenId.Text:
      case (int)XmlTokenId.EntityReference:
      case (int)XmlTokenId.WhiteSpace:
      case (int)XmlTokenId.EndTagBegin:
      case (int)XmlTokenId.TagBegin:
        // A TagBegin counts as a start tag name only when the offset is at its end, directly after
        // the token. Every case here gets an empty range at the offset.
        context.Type = (reader.Token.Id == (int)XmlTokenId.TagBegin && context.SnapshotOffset.Offset == reader.Token.EndOffset ? XmlContextType.StartTagName : XmlContextType.Default);
        context.InitializationSnapshotRange = new TextSnapshotRange(context.SnapshotOffset);
        return attributeName;

      case (int)XmlTokenId.TagWhiteSpace:
      case (int)XmlTokenId.TagEnd:
      {
        // Whitespace read from its start after something other than an attribute name, or a tag
        // end not preceded by whitespace or an attribute name, is not treated as an attribute
        // position.
        bool isInAttribute = true;
        if (reader.Token.Id == (int)XmlTokenId.TagWhiteSpace && reader.IsAtTokenStart && reader.PeekTokenReverse().Id != (int)XmlTokenId.AttributeName)
        {
          isInAttribute = false;
        }
        else if (reader.Token.Id == (int)XmlTokenId.TagEnd)
        {
          int previousId = reader.PeekTokenReverse().Id;
          if (previousId != (int)XmlTokenId.TagWhiteSpace && previousId != (int)XmlTokenId.AttributeName)
          {
            isInAttribute = false;
          }
        }

        // The previous token decides the result. Right after TagBegin, the name is being typed,
        // and the range runs from the TagBegin end to the offset. At the end of an element name,
        // the name's range is used. Otherwise the attribute flag chooses between an attribute name
        // and other tag content.
        reader.GoToPreviousToken();
        if (reader.Token.Id == (int)XmlTokenId.TagBegin)
        {
          context.Type = XmlContextType.StartTagName;
          context.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.EndOffset, context.SnapshotOffset.Offset);
        }
        else if (reader.Token.Id == (int)XmlTokenId.ElementName && context.SnapshotOffset.Offset == reader.Token.EndOffset)
        {
          context.Type = XmlContextType.StartTagName;
          context.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
        }
        else if (isInAttribute)
        {
          context.Type = XmlContextType.StartTagAttributeName;
          if (reader.Token.Id == (int)XmlTokenId.AttributeName)
          {
            context.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
            attributeName = new PrefixedName();
            attributeName.Range = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
          }
          else
          {
            context.InitializationSnapshotRange = new TextSnapshotRange(context.SnapshotOffset);
          }
        }
        else
        {
          context.Type = XmlContextType.StartTagOther;
          context.InitializationSnapshotRange = new TextSnapshotRange(context.SnapshotOffset);
        }
        return attributeName;
      }

      case (int)XmlTokenId.ElementName:
        context.Type = XmlContextType.StartTagName;
        context.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
        return attributeName;

      case (int)XmlTokenId.AttributeName:
        context.Type = XmlContextType.StartTagAttributeName;
        context.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
        attributeName = new PrefixedName();
        attributeName.Range = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
        return attributeName;

      case (int)XmlTokenId.AttributeAssignment:
        // The lexical state of the assignment token picks the case. States not listed leave Type
        // unchanged, and state 1 sets Default only at the snapshot end.
        switch (reader.Token.LexicalStateId)
        {
          case 1:
            if (reader.IsAtSnapshotEnd)
            {
              context.Type = XmlContextType.Default;
              context.InitializationSnapshotRange = new TextSnapshotRange(context.SnapshotOffset);
            }
            break;
          case 2:
          case 3:
          case 4:
            // The previous token decides between a tag name context and an attribute name context,
            // and the range is empty at the offset.
            reader.GoToPreviousToken();
            if (reader.Token.Id == (int)XmlTokenId.TagBegin)
            {
              context.Type = XmlContextType.StartTagName;
            }
            else
            {
              context.Type = XmlContextType.StartTagAttributeName;
            }
            context.InitializationSnapshotRange = new TextSnapshotRange(context.SnapshotOffset);
            break;
        }
        return attributeName;

      case (int)XmlTokenId.AttributeValueBegin:
        // Only an offset exactly at the end of this token counts. An earlier offset returns
        // without setting Type.
        if (context.SnapshotOffset.Offset != reader.Token.EndOffset)
        {
          return attributeName;
        }
        context.InitializationSnapshotRange = new TextSnapshotRange(context.SnapshotOffset);
        goto case (int)XmlTokenId.AttributeValue;

      case (int)XmlTokenId.AttributeValue:
      case (int)XmlTokenId.AttributeValueEnd:
        // For a value end token, the range starts at its start, and the reader moves onto the
        // value if one precedes it. For a value token, the range covers the value but is cut at
        // the end of the current line.
        if (reader.Token.Id == (int)XmlTokenId.AttributeValueEnd)
        {
          context.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.StartOffset);
          if (reader.PeekTokenReverse().Id == (int)XmlTokenId.AttributeValue)
          {
            reader.GoToPreviousToken();
          }
        }
        if (reader.Token.Id == (int)XmlTokenId.AttributeValue)
        {
          reader.GoToCurrentTokenStart();
          context.InitializationSnapshotRange = new TextSnapshotRange(reader.Snapshot, reader.Token.StartOffset, Math.Min(reader.Token.EndOffset, reader.SnapshotLine.EndOffset));
        }
        // Steps back two tokens and, if that lands on an assignment, one more. An attribute name
        // found there is the one the value belongs to; without it, Type falls back to
        // StartTagOther.
        if (reader.GoToPreviousToken() && reader.GoToPreviousToken())
        {
          if (reader.Token.Id == (int)XmlTokenId.AttributeAssignment)
          {
            reader.GoToPreviousToken();
          }
          if (reader.Token.Id == (int)XmlTokenId.AttributeName)
          {
            attributeName = new PrefixedName();
            attributeName.Range = new TextSnapshotRange(reader.Snapshot, reader.Token.TextRange);
          }
        }
        context.Type = (attributeName != null ? XmlContextType.StartTagAttributeValue : XmlContextType.StartTagOther);
        return attributeName;

      default:
        return attributeName;
    }
  }

  /// <summary>
  /// Returns null when the snapshot's document is not an ICodeDocument or no reader can be made.
  /// The schema resolver comes from the reader's language services and may be null, in which case
  /// no schema elements or attributes are resolved.
  /// </summary>
  [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
  public IXmlContext CreateContext(TextSnapshotOffset snapshotOffset)
  {
    ICodeDocument input = snapshotOffset.Snapshot.Document as ICodeDocument;
    if (input == null)
    {
      return null;
    }

    ITextSnapshotReader snapshotReader = snapshotOffset.Snapshot.GetReader(snapshotOffset.Offset);
    if (snapshotReader == null)
    {
      return null;
    }

    IXmlSchemaResolver schemaResolver = null;
    ISyntaxLanguage language = snapshotReader.Language;
    if (language != null)
    {
      schemaResolver = language.GetService<IXmlSchemaResolver>();
    }

    XmlParseContext context = new XmlParseContext(snapshotOffset, schemaResolver);
    PrefixedName attributeName = InitializeContextType(snapshotReader, context);
    XmlTagInfo targetTagInfo = null;
    // For any start tag context, the reader is moved forward to the next TagEnd or
    // AttributeAssignment, unless it already sits on a TagEnd, before CreateTagInfo reads the
    // enclosing tag.
    switch (context.Type)
    {
      case XmlContextType.StartTagName:
      case XmlContextType.StartTagDefault:
      case XmlContextType.StartTagAttributeName:
      case XmlContextType.StartTagAttributeValue:
      case XmlContextType.StartTagOther:
        if (snapshotReader.Token != null && snapshotReader.Token.Id != (int)XmlTokenId.TagEnd)
        {
          snapshotReader.GoToNextTokenWithId((int)XmlTokenId.TagEnd, (int)XmlTokenId.AttributeAssignment);
        }
        targetTagInfo = CreateTagInfo(snapshotReader);
        break;
    }

    // The backward ancestor scan starts from the reader position left by the steps above. Parse
    // data of a type other than IXmlParseData is treated as absent, so ancestors then come from
    // tokens alone.
    IList<XmlTagInfo> parseContexts = FindParseContexts(snapshotReader, input.ParseData as IXmlParseData);
    string defaultNamespace = (schemaResolver != null ? schemaResolver.DefaultNamespace : null);
    InitializeContext(context, parseContexts, targetTagInfo, attributeName, defaultNamespace);
    return context;
  }
}
