/*
 * Builds the collapsible outlining ranges for C# code by walking a parsed AST once, when the
 * object is constructed. ProcessNode dispatches each node by its type to a ProcessDeclaration or
 * ProcessSection overload, and each of those feeds AddOutliningNode. AddOutliningNode may shift
 * the start offset, then registers a closed or open range with the base class. The walk descends
 * only through namespaces, classes, structures, properties, events and nodes that are not
 * declarations, and it stops at statements and expressions.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Languages.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using System;

internal class CSharpOutliningSource : RangeOutliningSourceBase
{
	/// <summary>
	/// These definitions are static, so every instance shares them. IsImplementation is set on the
	/// extern alias, using, constructor, event, method, operator, property and accessor
	/// definitions, but not on the namespace or type definitions.
	/// </summary>
	private static OutliningNodeDefinition ExternAliasDefinition = new OutliningNodeDefinition(Module.a("", 19))
	{
		IsImplementation = true
	};

	private static OutliningNodeDefinition NamespaceDefinition = new OutliningNodeDefinition(Module.a("", 19));

	private static OutliningNodeDefinition UsingDirectivesDefinition = new OutliningNodeDefinition(Module.a("", 19))
	{
		IsImplementation = true
	};

	private static OutliningNodeDefinition ClassDefinition = new OutliningNodeDefinition(Module.a("", 19));

	private static OutliningNodeDefinition EnumerationDefinition = new OutliningNodeDefinition(Module.a("", 19));

	private static OutliningNodeDefinition InterfaceDefinition = new OutliningNodeDefinition(Module.a("", 19));

	private static OutliningNodeDefinition StructureDefinition = new OutliningNodeDefinition(Module.a("", 19));

	private static OutliningNodeDefinition ConstructorDefinition = new OutliningNodeDefinition(Module.a("", 19))
	{
		IsImplementation = true
	};

	private static OutliningNodeDefinition EventDefinition = new OutliningNodeDefinition(Module.a("", 19))
	{
		IsImplementation = true
	};

	private static OutliningNodeDefinition MethodDefinition = new OutliningNodeDefinition(Module.a("", 19))
	{
		IsImplementation = true
	};

	private static OutliningNodeDefinition OperatorDefinition = new OutliningNodeDefinition(Module.a("", 19))
	{
		IsImplementation = true
	};

	private static OutliningNodeDefinition PropertyDefinition = new OutliningNodeDefinition(Module.a("", 19))
	{
		IsImplementation = true
	};

	private static OutliningNodeDefinition AccessorDefinition = new OutliningNodeDefinition(Module.a("", 19))
	{
		IsImplementation = true
	};

	/// <summary>
	/// Initializes the source with the outlining nodes of a C# AST; the reader, over the AST's snapshot, moves node starts back to their line start.
	/// </summary>
	internal CSharpOutliningSource(ITextBufferReader reader, IAstNode ast)
	{
		// All nodes are added here, so the base collection is complete when the constructor
		// returns. A null reader only skips the whitespace walk-back in AddOutliningNode.
		this.ProcessNode(reader, ast);
	}

	/// <summary>
	/// Each ProcessDeclaration overload follows this pattern: a declaration whose Body is null adds
	/// nothing, and otherwise the body's offsets are passed on with the matching definition.
	/// </summary>
	private void ProcessDeclaration(ITextBufferReader reader, AccessorDeclaration declaration)
	{
		AccessorBody body = declaration.Body;
		if (body != null)
		{
			this.AddOutliningNode(reader, body.StartOffset, body.EndOffset, AccessorDefinition);
		}
	}

	private void ProcessDeclaration(ITextBufferReader reader, ClassDeclaration declaration)
	{
		ClassBody body = declaration.Body;
		if (body != null)
		{
			this.AddOutliningNode(reader, body.StartOffset, body.EndOffset, ClassDefinition);
		}
	}

	private void ProcessDeclaration(ITextBufferReader reader, ConstructorDeclaration declaration)
	{
		ConstructorBody body = declaration.Body;
		if (body != null)
		{
			this.AddOutliningNode(reader, body.StartOffset, body.EndOffset, ConstructorDefinition);
		}
	}

	private void ProcessDeclaration(ITextBufferReader reader, EnumerationDeclaration declaration)
	{
		EnumerationBody body = declaration.Body;
		if (body != null)
		{
			this.AddOutliningNode(reader, body.StartOffset, body.EndOffset, EnumerationDefinition);
		}
	}

	private void ProcessSection(ExternalAliasDirectiveSection section)
	{
		// A section needs at least two directives, so a single extern alias line never gets a
		// range.
		if (!section.HasDirectives || section.Directives.Count <= 1)
		{
			return;
		}
		int? startOffset = section.StartOffset;
		if (!startOffset.HasValue)
		{
			return;
		}
		// A null reader keeps the start where it is computed, 7 characters past the section start.
		// For a section spanning 200..260 the range is 207..260.
		this.AddOutliningNode(null, startOffset.Value + 7, section.EndOffset, ExternAliasDefinition);
	}

	private void ProcessDeclaration(ITextBufferReader reader, EventDeclaration declaration)
	{
		EventBody body = declaration.Body;
		if (body != null)
		{
			this.AddOutliningNode(reader, body.StartOffset, body.EndOffset, EventDefinition);
		}
	}

	private void ProcessDeclaration(ITextBufferReader reader, InterfaceDeclaration declaration)
	{
		InterfaceBody body = declaration.Body;
		if (body != null)
		{
			this.AddOutliningNode(reader, body.StartOffset, body.EndOffset, InterfaceDefinition);
		}
	}

	private void ProcessDeclaration(ITextBufferReader reader, MethodDeclaration declaration)
	{
		MethodBody body = declaration.Body;
		if (body != null)
		{
			this.AddOutliningNode(reader, body.StartOffset, body.EndOffset, MethodDefinition);
		}
	}

	private void ProcessDeclaration(ITextBufferReader reader, NamespaceDeclaration declaration)
	{
		NamespaceBody body = declaration.Body;
		if (body != null)
		{
			this.AddOutliningNode(reader, body.StartOffset, body.EndOffset, NamespaceDefinition);
		}
	}

	private void ProcessDeclaration(ITextBufferReader reader, OperatorDeclaration declaration)
	{
		OperatorBody body = declaration.Body;
		if (body != null)
		{
			this.AddOutliningNode(reader, body.StartOffset, body.EndOffset, OperatorDefinition);
		}
	}

	private void ProcessDeclaration(ITextBufferReader reader, PropertyDeclaration declaration)
	{
		PropertyBody body = declaration.Body;
		if (body != null)
		{
			this.AddOutliningNode(reader, body.StartOffset, body.EndOffset, PropertyDefinition);
		}
	}

	private void ProcessDeclaration(ITextBufferReader reader, StructureDeclaration declaration)
	{
		StructureBody body = declaration.Body;
		if (body != null)
		{
			this.AddOutliningNode(reader, body.StartOffset, body.EndOffset, StructureDefinition);
		}
	}

	private void ProcessSection(UsingDirectiveSection section)
	{
		// A lone using directive gets no range, because two or more are required.
		if (!section.HasDirectives || section.Directives.Count <= 1)
		{
			return;
		}
		int? startOffset = section.StartOffset;
		if (!startOffset.HasValue)
		{
			return;
		}
		// The start is pushed 6 characters past the section start with no walk-back. For a section
		// spanning 0..80 the range is 6..80, so the beginning of the first directive stays visible
		// when collapsed.
		this.AddOutliningNode(null, startOffset.Value + 6, section.EndOffset, UsingDirectivesDefinition);
	}

	/// <summary>
	/// Rejects a missing start or definition, optionally moves the start backward across
	/// whitespace, then adds a closed range, or an open one when the end is unknown.
	/// </summary>
	private void AddOutliningNode(ITextBufferReader reader, int? startOffset, int? endOffset, IOutliningNodeDefinition definition)
	{
		if (!startOffset.HasValue)
		{
			return;
		}
		if (definition == null)
		{
			return;
		}
		if (reader != null)
		{
			reader.Offset = startOffset.Value;
			// The loop walks back only across whitespace and stops at the first other character or
			// at the buffer start. Each newline it crosses moves the start to the reader's offset
			// after that read. For "M()\n  {" with the body at '{', the start moves to the
			// newline, so the range begins at the end of the signature line. If only spaces lie
			// before the body, the start is unchanged.
			while (!reader.IsAtStart)
			{
				char ch = reader.ReadReverse();
				if (!Char.IsWhiteSpace(ch))
				{
					break;
				}
				if (ch == '\n')
				{
					startOffset = reader.Offset;
				}
			}
		}
		if (endOffset.HasValue)
		{
			// An empty or inverted range, possible after the walk-back or from a malformed node,
			// is dropped.
			if (startOffset.Value >= endOffset.Value)
			{
				return;
			}
			base.AddNode(new TextRange(startOffset.Value, endOffset.Value), definition);
			return;
		}
		// An unknown end, as with an unterminated body, yields a node open from the start onward.
		base.AddOpenNode(startOffset.Value, definition);
	}

	private void ProcessNode(ITextBufferReader reader, IAstNode node)
	{
		ExternalAliasDirectiveSection externalAliasDirectiveSection;
		UsingDirectiveSection usingDirectiveSection;
		ConstructorDeclaration constructorDeclaration;
		MethodDeclaration methodDeclaration;
		AccessorDeclaration accessorDeclaration;
		OperatorDeclaration operatorDeclaration;
		EventDeclaration eventDeclaration;
		PropertyDeclaration propertyDeclaration;
		TypeMemberDeclaration memberDeclaration;
		EnumerationDeclaration enumerationDeclaration;
		StructureDeclaration structureDeclaration;
		ClassDeclaration classDeclaration;
		InterfaceDeclaration interfaceDeclaration;
		TypeDeclaration typeDeclaration;
		NamespaceDeclaration namespaceDeclaration;
		if (node == null)
		{
			return;
		}
		// Statements and expressions are neither outlined nor searched, so nothing inside a method
		// body gets a node.
		if (node is Statement || node is Expression)
		{
			return;
		}
		if ((typeDeclaration = (node as TypeDeclaration)) != null)
		{
			// Classes and structures leave the if-chain without returning, so their children are
			// visited below and nested types and members get their own ranges.
			if ((classDeclaration = (typeDeclaration as ClassDeclaration)) != null)
			{
				this.ProcessDeclaration(reader, classDeclaration);
			}
			else if ((structureDeclaration = (typeDeclaration as StructureDeclaration)) != null)
			{
				this.ProcessDeclaration(reader, structureDeclaration);
			}
			else if ((interfaceDeclaration = (typeDeclaration as InterfaceDeclaration)) != null)
			{
				this.ProcessDeclaration(reader, interfaceDeclaration);
				// Interfaces return here, so their members are not visited and get no ranges of
				// their own.
				return;
			}
			else
			{
				if ((enumerationDeclaration = (typeDeclaration as EnumerationDeclaration)) != null)
				{
					this.ProcessDeclaration(reader, enumerationDeclaration);
				}
				// Enumerations, and any other type declaration, stop here without visiting
				// children.
				return;
			}
		}
		else if ((memberDeclaration = (node as TypeMemberDeclaration)) != null)
		{
			// Properties and events fall through to the child walk, which is how their
			// AccessorDeclaration children are reached.
			if ((propertyDeclaration = (memberDeclaration as PropertyDeclaration)) != null)
			{
				this.ProcessDeclaration(reader, propertyDeclaration);
			}
			else if ((eventDeclaration = (memberDeclaration as EventDeclaration)) != null)
			{
				this.ProcessDeclaration(reader, eventDeclaration);
			}
			else
			{
				// Methods, constructors, operators and any other member kind return after at most
				// one range and are never descended into.
				if ((methodDeclaration = (memberDeclaration as MethodDeclaration)) != null)
				{
					this.ProcessDeclaration(reader, methodDeclaration);
				}
				else if ((constructorDeclaration = (memberDeclaration as ConstructorDeclaration)) != null)
				{
					this.ProcessDeclaration(reader, constructorDeclaration);
				}
				else if ((operatorDeclaration = (memberDeclaration as OperatorDeclaration)) != null)
				{
					this.ProcessDeclaration(reader, operatorDeclaration);
				}
				return;
			}
		}
		else if ((namespaceDeclaration = (node as NamespaceDeclaration)) != null)
		{
			// Namespaces continue to the child walk, so nested namespaces, types and directive
			// sections inside them are found.
			this.ProcessDeclaration(reader, namespaceDeclaration);
		}
		else if ((accessorDeclaration = (node as AccessorDeclaration)) != null)
		{
			this.ProcessDeclaration(reader, accessorDeclaration);
			return;
		}
		else if ((usingDirectiveSection = (node as UsingDirectiveSection)) != null)
		{
			this.ProcessSection(usingDirectiveSection);
			return;
		}
		else if ((externalAliasDirectiveSection = (node as ExternalAliasDirectiveSection)) != null)
		{
			this.ProcessSection(externalAliasDirectiveSection);
			return;
		}
		// Nodes matched by none of the branches, such as the root, are searched only for their
		// children.
		if (node.HasChildren)
		{
			foreach (IAstNode child in node.Children)
			{
				this.ProcessNode(reader, child);
			}
		}
	}
}
