namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Languages.Xml;
	using QuaneniaSoftware.Text.Lexing;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Windows.Input;
	using System.Xml.Schema;

	/// <summary>
	/// Represents an XML completion provider.
	/// </summary>
	public class XmlCompletionProvider : CompletionProviderBase {

		/// <summary>
		/// Adds the XML schema attributes to the specified collection.
		/// </summary>
		/// <param name="completionItems">The completion items to fill.</param>
		/// <param name="xmlContext">The <see cref="IXmlContext"/> representing the current editing context.</param>
		/// <param name="showDescriptions">Whether to append an empty attribute value to each attribute name.</param>
		private static void AddAttributeSchemaAttributes(Dictionary<string, ICompletionItem> completionItems, IXmlContext xmlContext, bool showDescriptions) {
			if ((xmlContext.TargetElement == null) || 
				(xmlContext.TargetElement.SchemaElement == null) || 
				(xmlContext.SchemaResolver == null))
				return;

			IEnumerable<XmlSchemaAttribute> attributes = xmlContext.SchemaResolver.GetSchemaAttributes(xmlContext.TargetElement.SchemaElement);
			string currentNamespace = xmlContext.TargetElement.SchemaElement.QualifiedName.Namespace;
			foreach (XmlSchemaAttribute schemaAttribute in attributes) {
				if ((xmlContext.TargetElement.Attributes != null) &&  
					(xmlContext.TargetElement.Attributes.ContainsKey(schemaAttribute.QualifiedName)))
					continue;
				else {
					string namespacePrefix = GetNamespacePrefixFromNamespaceName(xmlContext, currentNamespace, schemaAttribute.QualifiedName.Namespace);
					completionItems[namespacePrefix + schemaAttribute.QualifiedName.Name] = new CompletionItem(
						namespacePrefix + schemaAttribute.QualifiedName.Name,
						new CommonImageSourceProvider(CommonImage.XmlAttribute),
						new AttributeContentProvider(xmlContext.SchemaResolver, schemaAttribute),
						namespacePrefix + schemaAttribute.QualifiedName.Name + (showDescriptions ? "=\"" : string.Empty),
						showDescriptions ? "\"" : string.Empty,
						schemaAttribute
					);
				}
			}
		}

		/// <summary>
		/// Adds the XML schema attribute values to the specified collection.
		/// </summary>
		/// <param name="completionItems">The completion items to fill.</param>
		/// <param name="xmlContext">The <see cref="IXmlContext"/> representing the current editing context.</param>
		private static void AddAttributeSchemaAttributeValues(Dictionary<string, ICompletionItem> completionItems, IXmlContext xmlContext) {
			if ((xmlContext.TargetAttribute == null) || 
				(xmlContext.TargetAttribute.SchemaAttribute == null) || 
				(xmlContext.SchemaResolver == null))
				return;
			
			XmlSchemaSimpleType schemaSimpleType = xmlContext.TargetAttribute.SchemaAttribute.AttributeSchemaType;
			if (schemaSimpleType == null)
				return;

			AddSchemaSimpleTypeValues(completionItems, xmlContext, schemaSimpleType);
		}

		/// <summary>
		/// Adds the XML schema simple type values to the specified collection.
		/// </summary>
		/// <param name="completionItems">The completion items to fill.</param>
		/// <param name="xmlContext">The <see cref="IXmlContext"/> representing the current editing context.</param>
		/// <param name="schemaSimpleType">The <see cref="XmlSchemaSimpleType"/> for which to add values.</param>
		private static void AddSchemaSimpleTypeValues(Dictionary<string, ICompletionItem> completionItems, IXmlContext xmlContext, XmlSchemaSimpleType schemaSimpleType) {
			if (schemaSimpleType == null)
				return;
			
			#region Handle Boolean values
			
			if (schemaSimpleType.TypeCode == XmlTypeCode.Boolean) {
				string[] booleanValues = new string[] { "1", "0", "true", "false" };
				foreach (string booleanValue in booleanValues)
					completionItems[booleanValue] = new CompletionItem(
						booleanValue,
						new CommonImageSourceProvider(CommonImage.EnumerationItem)
					);
			}
			
			#endregion

			#region Handle restrictions
			
			XmlSchemaSimpleTypeRestriction schemaSimpleTypeRestriction = schemaSimpleType.Content as XmlSchemaSimpleTypeRestriction;
			if (schemaSimpleTypeRestriction != null) {
				// Loop through the facets
				if (schemaSimpleTypeRestriction.Facets == null)
					return;

				List<XmlSchemaFacet> facets = new List<XmlSchemaFacet>();
				foreach (XmlSchemaFacet facet in schemaSimpleTypeRestriction.Facets)
					facets.Add(facet);

				AddSchemaFacets(completionItems, xmlContext, facets);
				return;
			}

			#endregion

			#region Handle union type
			
			XmlSchemaSimpleTypeUnion schemaSimpleTypeUnion = schemaSimpleType.Content as XmlSchemaSimpleTypeUnion;
			if (schemaSimpleTypeUnion != null) {
				// Recursively handle each union type
				if (schemaSimpleTypeUnion.BaseMemberTypes == null)
					return;

				foreach (XmlSchemaSimpleType baseMemberType in schemaSimpleTypeUnion.BaseMemberTypes)
					AddSchemaSimpleTypeValues(completionItems, xmlContext, baseMemberType);
				
				return;
			}

			#endregion

			#region Handle list type
			
			XmlSchemaSimpleTypeList schemaSimpleTypeList = schemaSimpleType.Content as XmlSchemaSimpleTypeList;
			if (schemaSimpleTypeList != null) {
				// Recursively handle the base item type
				if (schemaSimpleTypeList.BaseItemType == null)
					return;
				
				AddSchemaSimpleTypeValues(completionItems, xmlContext, schemaSimpleTypeList.BaseItemType);
				return;
			}

			#endregion
		}

		/// <summary>
		/// Adds the XML schema elements to the specified collection.
		/// </summary>
		/// <param name="completionItems">The completion items to fill.</param>
		/// <param name="xmlContext">The <see cref="IXmlContext"/> representing the current editing context.</param>
		/// <param name="currentTagPrefix">The current tag prefix.</param>
		private static void AddElementSchemaElements(Dictionary<string, ICompletionItem> completionItems, IXmlContext xmlContext, string currentTagPrefix) {
			#region Determine search parameters

			bool hasElementHierarchy = ((xmlContext.ElementHierarchy != null) && (xmlContext.ElementHierarchy.Count > 0));

			// Add misc items (e.g., comment)
			AddElementMiscCompletionItems(completionItems, xmlContext, currentTagPrefix);

			if (hasElementHierarchy) {
				// Add references when the current element allows text content
				IXmlElementContext currentElementContext = xmlContext.ElementHierarchy[xmlContext.ElementHierarchy.Count - 1];
				XmlSchemaElement currentSchemaElement = (currentElementContext != null ? currentElementContext.SchemaElement : null);
				XmlSchemaContentType contentType = (currentSchemaElement != null ? XmlSchemaResolver.GetSchemaElementContentType(currentSchemaElement) : XmlSchemaContentType.Mixed);
				if ((contentType == XmlSchemaContentType.TextOnly) || (contentType == XmlSchemaContentType.Mixed))
					AddElementReferencesCompletionItems(completionItems, xmlContext, currentTagPrefix);
			}

			if ((xmlContext.SchemaResolver == null))
				return;
			
			#endregion

			#region Completion items for child elements

			// Determine the closest parent schema element
			IEnumerable<XmlSchemaElement> schemaElements = null;
			if (hasElementHierarchy) {
				int index = xmlContext.ElementHierarchy.Count - 1;
				while (index >= 0) {
					IXmlElementContext elementContext = xmlContext.ElementHierarchy[index];
					if ((elementContext != null) && (elementContext.SchemaElement != null)) {
						schemaElements = xmlContext.SchemaResolver.GetChildSchemaElements(elementContext.SchemaElement);
						break;
					}
					
					index--;
				}
			}

			if (schemaElements == null)
				schemaElements = xmlContext.SchemaResolver.GetGlobalSchemaElements();

			if (schemaElements == null)
				return;

			string currentNamespace = GetElementNamespaceName(xmlContext);
			string namespacePrefix;
			string postTextCaptureText;

			foreach (XmlSchemaElement schemaElement in schemaElements) {
				if (schemaElement == null)
					continue;

				namespacePrefix = GetNamespacePrefixFromNamespaceName(xmlContext, null, schemaElement.QualifiedName.Namespace);

				if ((namespacePrefix == null) && 
					(!string.IsNullOrEmpty(schemaElement.QualifiedName.Namespace)) && 
					(schemaElement.QualifiedName.Namespace != currentNamespace))
					postTextCaptureText = @" xmlns=""" + schemaElement.QualifiedName.Namespace + "\"";
				else
					postTextCaptureText = string.Empty;

				completionItems[namespacePrefix + schemaElement.QualifiedName.Name] = new CompletionItem(
					namespacePrefix + schemaElement.QualifiedName.Name,
					new CommonImageSourceProvider(CommonImage.XmlElement),
					new ElementContentProvider(xmlContext.SchemaResolver, schemaElement),
					currentTagPrefix + namespacePrefix + schemaElement.QualifiedName.Name + postTextCaptureText,
					null,
					schemaElement
				);
			}
			
			#endregion
		}

		/// <summary>
		/// Adds the comment completion item.
		/// </summary>
		/// <param name="completionItems">The completion items to fill.</param>
		/// <param name="xmlContext">The <see cref="IXmlContext"/> representing the current editing context.</param>
		/// <param name="currentTagPrefix">The current tag prefix.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionItem.#ctor(System.String,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IImageSourceProvider,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IContentProvider,System.String,System.String)")]
		private static void AddElementMiscCompletionItems(Dictionary<string, ICompletionItem> completionItems, IXmlContext xmlContext, string currentTagPrefix) {
			completionItems["!-- -->"] = new CompletionItem(
				"!-- -->",
				new CommonImageSourceProvider(CommonImage.XmlComment),
				new CommentContentProvider(xmlContext.SchemaResolver),
				currentTagPrefix + "!-- ",
				" -->"
			);
		}
		
		/// <summary>
		/// Adds the CDATA section completion item.
		/// </summary>
		/// <param name="completionItems">The completion items to fill.</param>
		/// <param name="xmlContext">The <see cref="IXmlContext"/> representing the current editing context.</param>
		/// <param name="currentTagPrefix">The current tag prefix.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId="QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation.CompletionItem.#ctor(System.String,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IImageSourceProvider,QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.IContentProvider,System.String,System.String)")]
		private static void AddElementReferencesCompletionItems(Dictionary<string, ICompletionItem> completionItems, IXmlContext xmlContext, string currentTagPrefix) {
			completionItems["!CDATA[]"] = new CompletionItem(
				"!CDATA[]",
				new CommonImageSourceProvider(CommonImage.XmlCData),
				new CDataContentProvider(xmlContext.SchemaResolver),
				currentTagPrefix + @"![CDATA[",
				@"]]>"
			);
		}

		/// <summary>
		/// Adds the XML schema facets to the specified collection.
		/// </summary>
		/// <param name="completionItems">The completion items to fill.</param>
		/// <param name="xmlContext">The <see cref="IXmlContext"/> representing the current editing context.</param>
		/// <param name="facets">An enumeration of the <see cref="XmlSchemaFacet"/> objects to completion on.</param>
		private static void AddSchemaFacets(Dictionary<string, ICompletionItem> completionItems, IXmlContext xmlContext, IEnumerable<XmlSchemaFacet> facets) {
			foreach (XmlSchemaFacet facet in facets) {
				XmlSchemaEnumerationFacet enumerationFacet = facet as XmlSchemaEnumerationFacet;
				if (enumerationFacet != null) {
					completionItems[enumerationFacet.Value] = new CompletionItem(
						enumerationFacet.Value,
						new CommonImageSourceProvider(CommonImage.EnumerationItem),
						new FacetContentProvider(xmlContext.SchemaResolver, enumerationFacet),
						enumerationFacet.Value,
						null,
						enumerationFacet
					);
				}
			}
		}

		/// <summary>
		/// Gets the closest element context namespace name.
		/// </summary>
		/// <param name="xmlContext">The <see cref="IXmlContext"/> representing the current editing context.</param>
		/// <returns>The closest element context namespace name.</returns>
		private static string GetElementNamespaceName(IXmlContext xmlContext) {
			string defaultNamespace = (xmlContext.SchemaResolver != null ? xmlContext.SchemaResolver.DefaultNamespace : null);

			if ((xmlContext.ElementHierarchy == null) || (xmlContext.ElementHierarchy.Count <= 0))
				return defaultNamespace;

			if (string.IsNullOrEmpty(xmlContext.ElementHierarchy[xmlContext.ElementHierarchy.Count - 1].Namespace))
				return defaultNamespace;
			else
				return xmlContext.ElementHierarchy[xmlContext.ElementHierarchy.Count - 1].Namespace;
		}

		/// <summary>
		/// Gets the namespace prefix from a namespace name.
		/// </summary>
		/// <param name="xmlContext">The <see cref="IXmlContext"/> representing the current context.</param>
		/// <param name="currentNamespaceName">The current namespace name.</param>
		/// <param name="namespaceNameToCheck">The namespace name for which to get the prefix.</param>
		/// <returns>The prefix for the specified namespace name.</returns>
		private static string GetNamespacePrefixFromNamespaceName(IXmlContext xmlContext, string currentNamespaceName, string namespaceNameToCheck) {
			if (string.Compare(currentNamespaceName, namespaceNameToCheck, StringComparison.Ordinal) == 0)
				return null;
			else {
				string currentPrefix;
				if ((xmlContext.NamespaceDeclarations != null) && 
					(xmlContext.NamespaceDeclarations.TryGetValue(namespaceNameToCheck, out currentPrefix)) && 
					(!string.IsNullOrEmpty(currentPrefix)))
					return currentPrefix + ":";
				else
					return null;
			}
		}

		/// <summary>
		/// Requests an IntelliPrompt completion session.
		/// </summary>
		/// <param name="view">The view that is involved.</param>
		/// <param name="canCommitWithoutPopup">
		/// <b>true</b> if the completion session can be committed programmatically without the popup being displayed;
		/// otherwise, <b>false</b>.
		/// </param>
		/// <returns>
		/// <b>true</b> if a session was started; otherwise, <b>false</b>.
		/// </returns>
		public override bool RequestSession(IEditorView view, bool canCommitWithoutPopup) {
			if (view == null)
				return false;

			// Get the current context
			IXmlContext context = new XmlContextFactory().CreateContext(view.Selection.EndSnapshotOffset);
			if (context == null)
				return false;

			// Create the session
			XmlCompletionSession session = new XmlCompletionSession() {
				CanCommitWithoutPopup = canCommitWithoutPopup,
				Context = context,
            };
			session.MatchOptions = CompletionMatchOptions.UseAcronyms;
			session.AllowedCharacters.Add('!');	// !-- comment
			session.AllowedCharacters.Add('-');	// !-- comment
			session.AllowedCharacters.Add(':');	// namespace prefix
			session.AllowedCharacters.Add('.');	// qualified name

			Dictionary<string, ICompletionItem> completionItems = new Dictionary<string, ICompletionItem>();

			switch (context.Type) {
				case XmlContextType.StartTagAttributeName:
					#region AttributeDeclaration

					// Only append an attribute value when the following token doesn't already supply one
					bool appendValueText = true;
					ITextSnapshotReader reader = view.GetReader();
					IToken lastToken = reader.Token;
					if ((lastToken != null) && ((lastToken.Id == (int)XmlTokenId.AttributeName) || (lastToken.Id == (int)XmlTokenId.AttributeValueBegin)))
						appendValueText = false;

					AddAttributeSchemaAttributes(completionItems, context, appendValueText);
					
					break;

					#endregion
				
				case XmlContextType.StartTagAttributeValue:
					#region AttributeValue

					AddAttributeSchemaAttributeValues(completionItems, context);
					
					break;

					#endregion
				
				case XmlContextType.Default:
				case XmlContextType.StartTagName:
					#region ElementValue and ElementBody

					if ((context.Type == XmlContextType.Default) &&
						(context.ElementHierarchy != null) && 
						(context.ElementHierarchy.Count > 0) &&
						(context.SchemaResolver != null)) {
						XmlSchemaElement targetElementContext = context.ElementHierarchy[context.ElementHierarchy.Count - 1].SchemaElement;
						if (targetElementContext != null) {
							IEnumerable<XmlSchemaFacet> facets = XmlSchemaResolver.GetSchemaElementContentFacets(targetElementContext);
							if ((facets != null) && (facets.Any())) {
								AddSchemaFacets(completionItems, context, facets);
								break;
							}
						}
					}

					string tagPrefix = string.Empty;

					if (context.Type == XmlContextType.Default) {
						// Element names in a value need an open tag
						tagPrefix = "<";
						session.AllowedCharacters.Add('<');
					}

					// Add elements
					AddElementSchemaElements(completionItems, context, tagPrefix);
					
					break;

					#endregion
			}

			if (completionItems.Count > 0) {
				foreach (ICompletionItem completionItem in completionItems.Values)
					if (completionItem != null)
						session.Items.Add(completionItem);
				if (!this.OnSessionOpening(session))
					return false;

				if (context.InitializationSnapshotRange.HasValue)
					session.Open(view, context.InitializationSnapshotRange.Value.TextRange);
				else
					session.Open(view);
				return true;
			}

			return false;
		}


		/// <summary>
		/// Called when a session is opening.
		/// </summary>
		/// <param name="session">The <see cref="ICompletionSession"/> for which the event occurred.</param>
		/// <returns>
		/// <b>true</b> if the session should open; otherwise, <b>false</b>.
		/// </returns>
		protected virtual bool OnSessionOpening(ICompletionSession session) {
			if (session == null)
				throw new ArgumentNullException("session");

			session.SortItems();

			return true;
		}

		/// <summary>
		/// Represents an XML completion session.
		/// </summary>
		private class XmlCompletionSession : CompletionSession {

			/// <summary>
			/// Occurs when this completion session has committed.
			/// </summary>
			/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
			protected override void OnCommitted(EventArgs e) {
				base.OnCommitted(e);
				if (this.View == null)
					return;

				IXmlContext xmlContext = this.Context as IXmlContext;
				if ((xmlContext != null) &&
					(xmlContext.Type == XmlContextType.StartTagAttributeName))
					this.View.IntelliPrompt.RequestCompletionSession();
			}

			/// <summary>
			/// Called when a TextInput event occurs for an <see cref="IEditorView"/>.
			/// </summary>
			/// <param name="view">The view that is involved.</param>
			/// <param name="e">The <see cref="TextCompositionEventArgs"/> instance containing the event data.</param>
			protected override void OnViewTextInput(IEditorView view, TextCompositionEventArgs e) {
				if ((e != null) && (e.Text == ">")) {
					IXmlContext xmlContext = this.Context as IXmlContext;
					if ((xmlContext != null) &&
						(xmlContext.Type == XmlContextType.StartTagAttributeName)) {
						// Cancel if nothing is fully selected
						if ((this.Selection == null) || (this.Selection.State != CompletionSelectionState.Full)) {
							this.Cancel();
							return;
						}

						e.Handled = true;
						this.Commit();
						return;
					}
				}

				base.OnViewTextInput(view, e);
			}
		}
	}
}
