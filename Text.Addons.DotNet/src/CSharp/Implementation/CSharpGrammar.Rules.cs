/*
 * Builds the C# grammar for an LL parser. The constructor first creates the non-terminals, then
 * gives each one an EBNF production made of terminals, alternations, repetitions and lookahead
 * predicates, and finally makes the compilation unit the root. Each production carries a tree
 * construction that turns its labelled matches into AST nodes, either through a declarative node
 * spec or through one of the static Create and Apply methods below, which read matches back by
 * label through FindNode. Terminals come from T, which caches one Terminal per token id. Operator
 * runs and type suffixes are matched as flat sequences and folded into trees afterwards, and
 * static tables turn keyword and operator text into Modifiers and OperatorKind values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Products.Text.Addons.DotNet;
using QuaneniaSoftware.Text.Languages.DotNet.Ast;
using QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation;
using QuaneniaSoftware.Text.Languages.DotNet.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using Attribute = QuaneniaSoftware.Text.Languages.DotNet.Ast.Implementation.Attribute;
using Id = QuaneniaSoftware.Text.Languages.CSharp.Implementation.CSharpTokenId;

namespace QuaneniaSoftware.Text.Languages.CSharp.Implementation {

	/// <summary>
	/// Holds the terminals, non-terminals and productions of the C# grammar.
	/// </summary>
	public partial class CSharpGrammar : DotNetGrammarBase {

		#region Fields

		/// <summary>
		/// Maps each modifier keyword's text to its Modifiers flag. GetModifiers ORs together the
		/// flags of every matched modifier, so protected maps to Family and internal to Assembly.
		/// Text with no entry adds nothing.
		/// </summary>
		private static readonly Dictionary<string, Modifiers> modifierKinds = new Dictionary<string, Modifiers>() {
			{ "public", Modifiers.Public }, { "private", Modifiers.Private }, { "protected", Modifiers.Family }, { "internal", Modifiers.Assembly },
			{ "static", Modifiers.Static }, { "abstract", Modifiers.Abstract }, { "virtual", Modifiers.Virtual }, { "override", Modifiers.Override },
			{ "sealed", Modifiers.Sealed }, { "readonly", Modifiers.ReadOnly }, { "new", Modifiers.New }, { "extern", Modifiers.Extern },
			{ "partial", Modifiers.Partial }, { "unsafe", Modifiers.Unsafe }, { "volatile", Modifiers.Volatile }
		};
		/// <summary>
		/// Maps binary operator text to its OperatorKind. CreateBinary reads this table while
		/// folding, and CreateOverloadableOperatorKind falls back to it for operator declarations.
		/// A &gt;&gt; rebuilt by AstValue("&gt;&gt;") from two &gt; tokens therefore resolves to
		/// RightShift here.
		/// </summary>
		private static readonly Dictionary<string, OperatorKind> binaryOperatorKinds = new Dictionary<string, OperatorKind>() {
			{ "*", OperatorKind.Multiplication }, { "/", OperatorKind.Division }, { "%", OperatorKind.Modulus }, { "+", OperatorKind.Addition },
			{ "-", OperatorKind.Subtraction }, { "<<", OperatorKind.LeftShift }, { ">>", OperatorKind.RightShift }, { "<", OperatorKind.LessThan },
			{ ">", OperatorKind.GreaterThan }, { "<=", OperatorKind.LessThanOrEqual }, { ">=", OperatorKind.GreaterThanOrEqual }, { "==", OperatorKind.Equality },
			{ "!=", OperatorKind.Inequality }, { "&", OperatorKind.BitwiseAnd }, { "^", OperatorKind.ExclusiveOr }, { "|", OperatorKind.BitwiseOr },
			{ "&&", OperatorKind.ConditionalAnd }, { "||", OperatorKind.ConditionalOr }, { "??", OperatorKind.NullCoalescing }
		};
		/// <summary>
		/// Maps assignment operator text to its OperatorKind and is read only by CreateAssignment.
		/// A match whose operator text is not a key here counts as no assignment at all, and the
		/// left side is returned unchanged.
		/// </summary>
		private static readonly Dictionary<string, OperatorKind> assignmentOperatorKinds = new Dictionary<string, OperatorKind>() {
			{ "=", OperatorKind.Assignment }, { "+=", OperatorKind.AdditionAssignment }, { "-=", OperatorKind.SubtractionAssignment },
			{ "*=", OperatorKind.MultiplicationAssignment }, { "/=", OperatorKind.DivisionAssignment }, { "%=", OperatorKind.ModulusAssignment },
			{ "&=", OperatorKind.BitwiseAndAssignment }, { "|=", OperatorKind.BitwiseOrAssignment }, { "^=", OperatorKind.ExclusiveOrAssignment },
			{ "<<=", OperatorKind.LeftShiftAssignment }, { ">>=", OperatorKind.RightShiftAssignment }
		};
		/// <summary>
		/// Maps prefix operator text to its OperatorKind for the unary expression rule. That rule
		/// reads the table with the indexer, not TryGetValue, so every token its Choice offers must
		/// have its text as a key here. ++ and -- map to the pre forms because the primary suffix
		/// rule builds the postfix forms itself.
		/// </summary>
		private static readonly Dictionary<string, OperatorKind> unaryOperatorKinds = new Dictionary<string, OperatorKind>() {
			{ "+", OperatorKind.UnaryPlus }, { "-", OperatorKind.UnaryMinus }, { "!", OperatorKind.Negation }, { "~", OperatorKind.OnesComplement },
			{ "++", OperatorKind.PreIncrement }, { "--", OperatorKind.PreDecrement }, { "*", OperatorKind.Dereference }, { "&", OperatorKind.AddressOf }
		};
		/// <summary>
		/// Holds operator texts whose meaning in an operator declaration differs from the binary
		/// table or is absent from it. CreateOverloadableOperatorKind consults this table first, so
		/// ++ becomes PostIncrement and ! becomes Negation, while + misses here and falls back to
		/// binary Addition.
		/// </summary>
		private static readonly Dictionary<string, OperatorKind> overloadableOperatorKinds = new Dictionary<string, OperatorKind>() {
			{ "!", OperatorKind.Negation }, { "~", OperatorKind.OnesComplement }, { "++", OperatorKind.PostIncrement }, { "--", OperatorKind.PostDecrement },
			{ "true", OperatorKind.IsTrue }, { "false", OperatorKind.IsFalse }, { "implicit", OperatorKind.Implicit }, { "explicit", OperatorKind.Explicit }
		};

		/// <summary>The order of the compilation unit items: extern alias directives, using directives, then declarations.</summary>
		private readonly Dictionary<string, int> directives = new Dictionary<string, int>() {
			{ "extern", 0 }, { "using", 1 }, { "namespace", 2 }, { "class", 3 }, { "struct", 4 }, { "interface", 5 }, { "enum", 6 }, { "delegate", 7 }
		};

		/// <summary>
		/// Caches terminals by token id. T fills it lazily, so every use of an id in every
		/// production shares one Terminal object.
		/// </summary>
		private readonly Dictionary<int, Terminal> terminals = new Dictionary<int, Terminal>();

		/// <summary>The identifier non-terminal: an identifier or a contextual keyword.</summary>
		private NonTerminal identifierNonTerminal;
		private Func<IAstNodeMatch, bool> ji, jj, jk, jl, jm, constraintClauseMatchPredicate;

		#endregion

		/// <summary>
		/// Initializes a new instance of the <see cref="CSharpGrammar"/> class.
		/// </summary>
		/// <param name="options">The <see cref="CSharpGrammarOptions"/> to use.</param>
		public CSharpGrammar(CSharpGrammarOptions options) : base("CSharp") {
			// Rejects a null argument before any production is built.
			if (options == null)
				throw new ArgumentNullException("options");

			// Non-terminals
			NonTerminal compilationUnit = this.Create("CompilationUnit", null);
			// Every non-terminal is created before any production is assigned, because productions
			// refer to one another recursively and each one must already exist to be referenced.
			// The second argument is stored as ErrorAlias. Most rules pass null, and only some
			// take a resource string.
			NonTerminal compilationUnitContent = this.Create("CompilationUnitContent", Resources.CSharpCompilationUnitContentErrorAlias);
			NonTerminal externAliasDirective = this.Create("ExternAliasDirective", null);
			NonTerminal usingDirective = this.Create("UsingDirective", null);
			NonTerminal globalAttributeSection = this.Create("GlobalAttributeSection", null);
			NonTerminal namespaceMemberDeclaration = this.Create("NamespaceMemberDeclaration", null);
			NonTerminal namespaceDeclaration = this.Create("NamespaceDeclaration", null);
			NonTerminal namespaceName = this.Create("NamespaceName", Resources.CSharpNamespaceNameErrorAlias);
			NonTerminal namespaceBody = this.Create("NamespaceBody", null);
			NonTerminal namespaceBodyMembers = this.Create("NamespaceBodyMembers", Resources.CSharpNamespaceBodyMembersErrorAlias);
			NonTerminal typeDeclaration = this.Create("TypeDeclaration", null);
			NonTerminal typeDeclarationCore = this.Create("TypeDeclarationCore", Resources.CSharpTypeDeclarationCoreErrorAlias);
			NonTerminal classDeclaration = this.Create("ClassDeclaration", null);
			NonTerminal classBody = this.Create("ClassBody", null);
			NonTerminal structDeclaration = this.Create("StructDeclaration", null);
			NonTerminal structBody = this.Create("StructBody", null);
			NonTerminal interfaceDeclaration = this.Create("InterfaceDeclaration", null);
			NonTerminal interfaceBody = this.Create("InterfaceBody", null);
			NonTerminal enumDeclaration = this.Create("EnumDeclaration", null);
			NonTerminal enumBody = this.Create("EnumBody", null);
			NonTerminal enumMemberDeclaration = this.Create("EnumMemberDeclaration", null);
			NonTerminal delegateDeclaration = this.Create("DelegateDeclaration", null);
			NonTerminal attributeSections = this.Create("AttributeSections", null);
			NonTerminal attributeSection = this.Create("AttributeSection", null);
			NonTerminal attributeTarget = this.Create("AttributeTarget", null);
			NonTerminal attribute = this.Create("Attribute", null);
			NonTerminal attributeArgument = this.Create("AttributeArgument", null);
			NonTerminal modifiers = this.Create("Modifiers", null);
			NonTerminal modifier = this.Create("Modifier", null);
			NonTerminal typeParameterList = this.Create("TypeParameterList", null);
			NonTerminal typeParameter = this.Create("TypeParameter", null);
			NonTerminal typeParameterConstraintsClauses = this.Create("TypeParameterConstraintsClauses", null);
			NonTerminal typeParameterConstraintsClause = this.Create("TypeParameterConstraintsClause", null);
			NonTerminal typeParameterConstraint = this.Create("TypeParameterConstraint", null);
			NonTerminal typeParameterConstraints = this.Create("TypeParameterConstraints", null);
			NonTerminal classMemberDeclaration = this.Create("ClassMemberDeclaration", null);
			NonTerminal classMemberDeclarationCore = this.Create("ClassMemberDeclarationCore", Resources.CSharpClassMemberDeclarationCoreErrorAlias);
			NonTerminal structMemberDeclaration = this.Create("StructMemberDeclaration", null);
			NonTerminal structMemberDeclarationCore = this.Create("StructMemberDeclarationCore", Resources.CSharpStructMemberDeclarationCoreErrorAlias);
			NonTerminal typedMemberDeclaration = this.Create("TypedMemberDeclaration", null);
			NonTerminal memberDeclarationRest = this.Create("MemberDeclarationRest", null);
			NonTerminal explicitMemberDeclaration = this.Create("ExplicitMemberDeclaration", null);
			NonTerminal memberName = this.Create("MemberName", Resources.CSharpMemberNameErrorAlias);
			NonTerminal constantDeclaration = this.Create("ConstantDeclaration", null);
			NonTerminal eventDeclaration = this.Create("EventDeclaration", null);
			NonTerminal eventDeclarationRest = this.Create("EventDeclarationRest", null);
			NonTerminal constructorDeclaration = this.Create("ConstructorDeclaration", null);
			NonTerminal destructorDeclaration = this.Create("DestructorDeclaration", null);
			NonTerminal conversionOperatorDeclaration = this.Create("ConversionOperatorDeclaration", null);
			// This non-terminal covers only the operator symbol of an operator declaration.
			// CreateOverloadableOperatorKind later turns its node into an OperatorKind name.
			NonTerminal overloadableOperator = this.Create("Operator", Resources.CSharpOperatorErrorAlias);
			NonTerminal propertyBody = this.Create("PropertyBody", null);
			NonTerminal eventBody = this.Create("EventBody", null);
			NonTerminal accessorDeclaration = this.Create("AccessorDeclaration", null);
			NonTerminal interfaceMemberDeclaration = this.Create("InterfaceMemberDeclaration", null);
			NonTerminal interfaceMemberDeclarationCore = this.Create("InterfaceMemberDeclarationCore", Resources.CSharpInterfaceMemberDeclarationCoreErrorAlias);
			NonTerminal interfaceMemberRest = this.Create("InterfaceMemberRest", null);
			NonTerminal interfaceMethodOrProperty = this.Create("InterfaceMethodOrProperty", null);
			NonTerminal interfaceAccessor = this.Create("InterfaceAccessor", Resources.CSharpInterfaceAccessorErrorAlias);
			NonTerminal formalParameterList = this.Create("FormalParameterList", null);
			NonTerminal formalParameter = this.Create("FormalParameter", null);
			NonTerminal variableDeclarator = this.Create("VariableDeclarator", null);
			NonTerminal variableInitializer = this.Create("VariableInitializer", null);
			NonTerminal arrayInitializer = this.Create("ArrayInitializer", null);
			NonTerminal block = this.Create("Block", null);
			NonTerminal statement = this.Create("Statement", Resources.CSharpStatementErrorAlias);
			NonTerminal embeddedStatement = this.Create("EmbeddedStatement", null);
			NonTerminal localVariableDeclaration = this.Create("LocalVariableDeclaration", null);
			NonTerminal switchSection = this.Create("SwitchSection", null);
			NonTerminal switchLabel = this.Create("SwitchLabel", null);
			NonTerminal catchClause = this.Create("CatchClause", null);
			NonTerminal expression = this.Create("Expression", Resources.CSharpExpressionErrorAlias);
			NonTerminal constantExpression = this.Create("ConstantExpression", Resources.CSharpConstantExpressionErrorAlias);
			NonTerminal conditionalExpression = this.Create("ConditionalExpression", null);
			NonTerminal binaryExpression = this.Create("BinaryExpression", null);
			NonTerminal binaryOperator = this.Create("BinaryOperator", null);
			NonTerminal assignmentOperator = this.Create("AssignmentOperator", null);
			NonTerminal unaryExpression = this.Create("UnaryExpression", null);
			NonTerminal primaryExpression = this.Create("PrimaryExpression", null);
			NonTerminal primaryPrefix = this.Create("PrimaryPrefix", null);
			NonTerminal primarySuffix = this.Create("PrimarySuffix", null);
			NonTerminal argumentList = this.Create("ArgumentList", null);
			NonTerminal argument = this.Create("Argument", null);
			NonTerminal objectCreationExpression = this.Create("ObjectCreationExpression", null);
			NonTerminal objectOrCollectionInitializer = this.Create("ObjectOrCollectionInitializer", null);
			NonTerminal memberInitializer = this.Create("MemberInitializer", null);
			NonTerminal anonymousObjectInitializer = this.Create("AnonymousObjectInitializer", null);
			NonTerminal memberDeclarator = this.Create("MemberDeclarator", null);
			NonTerminal lambdaExpression = this.Create("LambdaExpression", null);
			NonTerminal lambdaParameter = this.Create("LambdaParameter", null);
			NonTerminal anonymousMethodExpression = this.Create("AnonymousMethodExpression", null);
			NonTerminal queryExpression = this.Create("QueryExpression", null);
			NonTerminal fromClause = this.Create("FromClause", null);
			NonTerminal queryBody = this.Create("QueryBody", Resources.CSharpQueryBodyErrorAlias);
			NonTerminal selectOrGroupClause = this.Create("SelectOrGroupClause", Resources.CSharpSelectOrGroupClauseErrorAlias);
			NonTerminal typeOfExpression = this.Create("TypeOfExpression", null);
			NonTerminal unboundTypeName = this.Create("UnboundTypeName", null);
			NonTerminal unboundSimpleName = this.Create("UnboundSimpleName", null);
			NonTerminal type = this.Create("Type", Resources.CSharpTypeErrorAlias);
			NonTerminal nonArrayType = this.Create("NonArrayType", null);
			NonTerminal pointerType = this.Create("PointerType", Resources.CSharpPointerTypeErrorAlias);
			NonTerminal predefinedType = this.Create("PredefinedType", null);
			NonTerminal integralType = this.Create("IntegralType", Resources.CSharpIntegralTypeErrorAlias);
			NonTerminal typeName = this.Create("TypeName", Resources.CSharpTypeNameErrorAlias);
			NonTerminal namespaceOrTypeName = this.Create("NamespaceOrTypeName", Resources.CSharpNamespaceOrTypeNameErrorAlias);
			NonTerminal globalNamespaceOrTypeName = this.Create("GlobalNamespaceOrTypeName", null);
			NonTerminal aliasQualifiedTypeName = this.Create("AliasQualifiedTypeName", null);
			NonTerminal dottedName = this.Create("DottedName", null);
			NonTerminal simpleTypeName = this.Create("SimpleTypeName", null);
			NonTerminal typeArgumentList = this.Create("TypeArgumentList", null);
			NonTerminal simpleName = this.Create("SimpleName", null);
			NonTerminal identifier = this.Create("Identifier", Resources.CSharpIdentifierErrorAlias);
			NonTerminal contextualKeyword = this.Create("ContextualKeyword", Resources.CSharpContextualKeywordErrorAlias);
			NonTerminal keyword = this.Create("Keyword", Resources.CSharpKeywordErrorAlias);
			NonTerminal punctuation = this.Create("Punctuation", Resources.CSharpPunctuationErrorAlias);
			NonTerminal documentEnd = this.Create("DocumentEnd", Resources.CSharpDocumentEndErrorAlias);
			// Stored in identifierNonTerminal; every other non-terminal lives only as a
			// constructor local.
			identifierNonTerminal = identifier;

			#region Names and types

			// Contextual keywords are accepted wherever an identifier is, so words such as var,
			// from or select parse as names unless a rule tried earlier claims them. This call
			// passes an explicit key. Because T caches by id, the first call for an id decides
			// that terminal's key.
			identifier.Production = (this.T(Id.Identifier, "Identifier") | contextualKeyword).ToProduction();
			contextualKeyword.Production = this.Choice(Id.Add, Id.Alias, Id.Ascending, Id.By, Id.Descending, Id.From, Id.Get, Id.Global, Id.Group, Id.Into,
				Id.Join, Id.Let, Id.On, Id.Orderby, Id.Partial, Id.Remove, Id.Select, Id.Set, Id.Var, Id.Where).ToProduction();
			// Enumerable.Range takes a start and a count, so While - Abstract + 1 includes both
			// Abstract and While. The keyword token ids must be consecutive between those two for
			// this to cover exactly the keywords.
			keyword.Production = this.Choice(Enumerable.Range(Id.Abstract, Id.While - Id.Abstract + 1).ToArray()).ToProduction();
			// Uses the same start-and-count scheme as the keyword rule, so OpenCurlyBrace and
			// Lambda are both included. The punctuation ids must be consecutive between them.
			punctuation.Production = this.Choice(Enumerable.Range(Id.OpenCurlyBrace, Id.Lambda - Id.OpenCurlyBrace + 1).ToArray()).ToProduction();
			// An empty concatenation, so this rule consumes no tokens.
			documentEnd.Production = new EbnfConcatenation().ToProduction();
			// Wraps one identifier's text in a SimpleName with no type arguments. Declarations use
			// this rule for the names they introduce.
			simpleName.Production = identifier["text"].ToProduction(AstNode<SimpleName>().Set(x => x.Text, "text"));

			// Type arguments: in a type, < always opens them
			typeArgumentList.Production = (this.T(Id.LessThan) + (type + (this.T(Id.Comma) + type).ZeroOrMore())["arguments"] + this.T(Id.GreaterThan))
				.ToProduction(AstChildrenFrom("typeArgumentList", "arguments"));
			// A type name segment: an identifier with optional type arguments. CheckTypeArguments
			// runs when the type arguments complete, and they are stored as the SimpleName's
			// TypeArguments.
			simpleTypeName.Production = (identifier["text"] + typeArgumentList["typeArguments"].OnComplete(this.CheckTypeArguments).Optional())
				.ToProduction(AstNode<SimpleName>().Set(x => x.Text, "text").Items(x => x.TypeArguments, "typeArguments"));
			// A dotted name in which every segment may carry type arguments, as in A<int>.B. All
			// segments go into one QualifiedName's Identifiers in source order.
			namespaceOrTypeName.Production = (simpleTypeName["identifiers"] + (this.T(Id.Dot) + simpleTypeName["identifiers"]).ZeroOrMore())
				.ToProduction(AstNode<QualifiedName>().Items(x => x.Identifiers, "identifiers"));
			// Has the same shape as namespaceOrTypeName under another non-terminal, which gives it
			// its own key and error alias.
			typeName.Production = namespaceOrTypeName.ToProduction();
			// Unlike namespaceOrTypeName, its segments are plain simple names, so a namespace name
			// cannot carry type arguments.
			namespaceName.Production = (simpleName["identifiers"] + (this.T(Id.Dot) + simpleName["identifiers"]).ZeroOrMore())
				.ToProduction(AstNode<QualifiedName>().Items(x => x.Identifiers, "identifiers"));
			// CreateDottedText joins the values of the matched nodes into the text of one
			// DefaultAstNode, so this rule builds no QualifiedName.
			dottedName.Production = (identifier + (this.T(Id.Dot) + identifier).ZeroOrMore()).ToProduction(new CallbackTreeConstructionNode(CreateDottedText, "DottedText"));
			// The dotted text after global:: is handed to GlobalQualifiedNameTreeConstructionNode.
			globalNamespaceOrTypeName.Production = dottedName.ToProduction(new GlobalQualifiedNameTreeConstructionNode());
			aliasQualifiedTypeName.Production = (typeName + new EbnfConcatenation().ToProduction(AstValue("suffix"))).ToProduction(new GlobalAliasQualifiedNameTreeConstructionNode());
			// Each built-in keyword becomes a one-segment QualifiedName through
			// AddIdentifierFromText; int, for example, gives one identifier with the text int.
			predefinedType.Production = this.Choice("text", Id.Bool, Id.Byte, Id.Char, Id.Decimal, Id.Double, Id.Dynamic, Id.Float, Id.Int, Id.Long, Id.Object,
				Id.Sbyte, Id.Short, Id.String, Id.Uint, Id.Ulong, Id.Ushort, Id.Void).ToProduction(AstNode<QualifiedName>().With(AddIdentifierFromText));
			// Accepts only the integral keywords. It serves as an enum's base type, so a base such
			// as string does not match here.
			integralType.Production = this.Choice("text", Id.Sbyte, Id.Byte, Id.Short, Id.Ushort, Id.Int, Id.Uint, Id.Long, Id.Ulong, Id.Char)
				.ToProduction(AstNode<QualifiedName>().With(AddIdentifierFromText));
			// The alternatives are tried in order. void followed by *, gated by IsVoidPointerNext,
			// comes first and builds a QualifiedName named void directly, ahead of predefinedType,
			// which would also accept void. The global:: and alias:: forms are each gated by their
			// own lookahead predicate, and the plain dotted name comes last.
			nonArrayType.Production = (
				(this.T(Id.Void) + this.T(Id.Multiplication)).When(IsVoidPointerNext).ToProduction(AstNode<QualifiedName>().With((name, matches) => name.Identifiers.Add(new SimpleName() { Text = "void" })))
				| predefinedType
				| (this.T(Id.Global) + this.T(Id.DoubleColon) + globalNamespaceOrTypeName["name"]).When(this.IsGlobalQualifierNext).ToProduction(AstFrom("name"))
				| (identifier + this.T(Id.DoubleColon) + aliasQualifiedTypeName["name"]).When(this.IsIdentifierQualifierLookahead).ToProduction(AstFrom("name"))
				| namespaceOrTypeName
			).ToProduction();
			// After the base name come a ? only when IsParenthesizedFollowedByOperand holds, any
			// number of * marks, and rank groups such as [] or [,], each taken only when
			// IsEmptyBracketLookahead holds. CreateType folds all of these marks into the
			// QualifiedName.
			type.Production = (nonArrayType
				+ this.T(Id.Question).ToTerm().When(this.IsParenthesizedFollowedByOperand).Optional()
				+ this.T(Id.Multiplication).ZeroOrMore()
				+ (this.T(Id.OpenSquareBrace) + this.T(Id.Comma).ZeroOrMore() + this.T(Id.CloseSquareBrace)).When(this.IsEmptyBracketLookahead).ZeroOrMore()
			).ToProduction(new CallbackTreeConstructionNode(CreateType, "Type"));
			// Has the same production as type under its own non-terminal. The fixed statement can
			// therefore run CheckPointerType on completion without adding that check to every
			// other type.
			pointerType.Production = type.ToProduction();
			pointerType.CompleteCallback = this.CheckPointerType;

			#endregion

			#region Compilation unit and namespaces

			// The root holds one content node whose completion runs
			// CheckOrderExternAliasDirective. CreateCompilationUnitMembers then groups the items
			// into directive sections.
			compilationUnit.Production = compilationUnitContent["content"].OnComplete(this.CheckOrderExternAliasDirective)
				.ToProduction(AstNode<CompilationUnit>().With(CreateCompilationUnitMembers));
			// Takes any number of items, including none. An extern alias is taken only when
			// onIsContextualKeywordAfterNext holds, and a global attribute section only when
			// onIsContextualKeywordPairAfterNext holds. The grammar itself accepts these items in
			// any order.
			compilationUnitContent.Production = (
				externAliasDirective.ToTerm().When(this.onIsContextualKeywordAfterNext)
				| usingDirective
				| globalAttributeSection.ToTerm().When(this.onIsContextualKeywordPairAfterNext)
				| namespaceMemberDeclaration
			).ZeroOrMore()["items"].ToProduction(AstChildrenFrom("CompilationUnitContent", "items"));
			compilationUnitContent.CompleteCallback = this.CheckCompilationUnitOrder;
			// Matches extern, then an identifier that CheckAliasKeyword checks on completion, then
			// the alias name and a semicolon. Only the keyword and the name are labelled, so the
			// identifier between them is not stored on the node.
			externAliasDirective.Production = (this.T(Id.Extern)["keyword"] + identifier.ToTerm().OnComplete(this.CheckAliasKeyword) + simpleName["name"] + this.T(Id.SemiColon))
				.ToProduction(AstNode<ExternalAliasDirective>().Set(x => x.Value, "keyword").Set(x => x.Name, "name"));
			// The alias form using X = T; is tried first and only when
			// IsKeywordIdentifierLookahead holds. Otherwise the directive is read as using N; with
			// a namespace name, which takes no type arguments.
			usingDirective.Production = (
				(this.T(Id.Using)["keyword"] + simpleName["alias"] + this.T(Id.Assignment) + type["name"] + this.T(Id.SemiColon)).When(this.IsKeywordIdentifierLookahead)
					.ToProduction(AstNode<UsingDirective>().Set(x => x.Value, "keyword").Set(x => x.Alias, "alias").Set(x => x.Name, "name"))
				| (this.T(Id.Using)["keyword"] + namespaceName["name"] + this.T(Id.SemiColon))
					.ToProduction(AstNode<UsingDirective>().Set(x => x.Value, "keyword").Set(x => x.Name, "name"))
			).ToProduction();
			// Has the same shape as attributeSection but is kept apart, so the content rule can
			// gate it with its own predicate.
			globalAttributeSection.Production = attributeSection.ToProduction();
			namespaceMemberDeclaration.Production = (namespaceDeclaration | typeDeclaration).ToProduction();
			// The semicolon after the closing brace is optional and is not stored.
			namespaceDeclaration.Production = (this.T(Id.Namespace)["keyword"] + namespaceName["name"] + namespaceBody["body"] + this.T(Id.SemiColon).Optional())
				.ToProduction(AstNode<NamespaceDeclaration>().Set(x => x.Value, "keyword").Set(x => x.Name, "name").Set(x => x.Body, "body"));
			namespaceBody.Production = (this.T(Id.OpenCurlyBrace) + namespaceBodyMembers["members"] + this.T(Id.CloseCurlyBrace))
				.ToProduction(AstNode<NamespaceBody>().Items(x => x.Members, "members"));
			// Accepts the same items as the compilation unit except global attribute sections, so
			// a nested namespace may hold its own extern alias and using directives.
			namespaceBodyMembers.Production = (externAliasDirective.ToTerm().When(this.onIsContextualKeywordAfterNext) | usingDirective | namespaceMemberDeclaration)
				.ZeroOrMore()["items"].ToProduction(AstChildrenFrom("NamespaceBodyMembers", "items"));

			#endregion

			#region Types

			// Takes zero or more sections. AstChildrenFrom makes a node whose children are the
			// sections, and CreateDeclaration reads that node through the attributes label.
			attributeSections.Production = attributeSection.ZeroOrMore()["sections"].ToProduction(AstChildrenFrom("AttributeSections", "sections"));
			// The target: prefix is taken only when onIsKeywordLambdaAfterNext holds.
			// IsListElementSeparator decides whether a comma continues the list. A trailing comma
			// before ] is separately optional, so [A, B,] fits this rule.
			attributeSection.Production = (this.T(Id.OpenSquareBrace)
				+ (attributeTarget["target"] + this.T(Id.Colon)).When(this.onIsKeywordLambdaAfterNext).Optional()
				+ attribute["attributes"] + (this.T(Id.Comma) + attribute["attributes"]).When(this.IsListElementSeparator).ZeroOrMore() + this.T(Id.Comma).Optional()
				+ this.T(Id.CloseSquareBrace)
			).ToProduction(AstNode<AttributeSection>().Set(x => x.Target, new AttributeTargetTreeConstructionNode(AstFrom("target"))).Items(x => x.Attributes, "attributes"));
			// A target may be any identifier or the keywords event and return; this rule does not
			// decide which targets are valid.
			attributeTarget.Production = (identifier | this.T(Id.Event) | this.T(Id.Return)).ToProduction();
			// The argument list is optional, and an empty pair of parentheses is also accepted.
			attribute.Production = (typeName["name"] + (this.T(Id.OpenParenthesis)
				+ (attributeArgument["arguments"] + (this.T(Id.Comma) + attributeArgument["arguments"]).ZeroOrMore()).Optional() + this.T(Id.CloseParenthesis)).Optional()
			).ToProduction(AstNode<Attribute>().Set(x => x.Name, "name").Items(x => x.Arguments, "arguments"));
			// Both name prefixes are optional and gated independently: name = by
			// IsIdentifierAssignment and name: by IsIdentifierPrefix. Both store into the same
			// name label.
			attributeArgument.Production = (
				(identifier["name"] + this.T(Id.Assignment)).When(this.IsIdentifierAssignment).Optional()
				+ (identifier["name"] + this.T(Id.Colon)).When(this.IsIdentifierPrefix).Optional()
				+ expression["expression"]
			).ToProduction(AstNode<AttributeArgument>().Set(x => x.Name, "name").Set(x => x.Expression, "expression"));
			// Modifiers may come in any order and may repeat. GetModifiers later ORs them
			// together, so a repeated modifier collapses into one flag.
			modifiers.Production = modifier.ZeroOrMore()["modifiers"].ToProduction(AstChildrenFrom("Modifiers", "modifiers"));
			// Offers the same fifteen keywords that modifierKinds holds, which is where
			// GetModifiers finds their flags.
			modifier.Production = this.Choice(Id.Public, Id.Private, Id.Protected, Id.Internal, Id.Static, Id.Abstract, Id.Virtual, Id.Override, Id.Sealed,
				Id.Readonly, Id.New, Id.Extern, Id.Partial, Id.Unsafe, Id.Volatile).ToProduction();

			// Attributes and modifiers are matched ahead of the core declaration, and
			// CreateDeclaration then attaches them to it.
			typeDeclaration.Production = (attributeSections["attributes"] + modifiers["modifiers"] + typeDeclarationCore["member"])
				.ToProduction(new CallbackTreeConstructionNode(CreateDeclaration, "Declaration"));
			typeDeclarationCore.Production = (classDeclaration | structDeclaration | interfaceDeclaration | enumDeclaration | delegateDeclaration).ToProduction();
			// Matches the keyword, name, optional type parameters, optional base list, optional
			// where clauses, body and an optional trailing semicolon. CheckClassConstructorName
			// runs when the body completes, and TypeDeclarationNode fills the fields all type
			// declarations share, including the merging of where clauses.
			classDeclaration.Production = (this.T(Id.Class)["keyword"] + simpleName["name"] + typeParameterList["typeParameters"].Optional()
				+ (this.T(Id.Colon) + typeName["bases"] + (this.T(Id.Comma) + typeName["bases"]).ZeroOrMore()).Optional()
				+ typeParameterConstraintsClauses["constraint"].Optional()
				+ classBody["body"].OnComplete(this.CheckClassConstructorName) + this.T(Id.SemiColon).Optional()
			).ToProduction(TypeDeclarationNode<ClassDeclaration>().Set(x => x.Body, "body"));
			// Takes zero or more member declarations between the braces, and each one becomes an
			// item of Members.
			classBody.Production = (this.T(Id.OpenCurlyBrace) + classMemberDeclaration.ZeroOrMore()["members"] + this.T(Id.CloseCurlyBrace))
				.ToProduction(AstNode<ClassBody>().Items(x => x.Members, "members"));
			// Has the same layout as a class, but the body's completion runs chkConstructorName
			// instead.
			structDeclaration.Production = (this.T(Id.Struct)["keyword"] + simpleName["name"] + typeParameterList["typeParameters"].Optional()
				+ (this.T(Id.Colon) + typeName["bases"] + (this.T(Id.Comma) + typeName["bases"]).ZeroOrMore()).Optional()
				+ typeParameterConstraintsClauses["constraint"].Optional()
				+ structBody["body"].OnComplete(this.chkConstructorName) + this.T(Id.SemiColon).Optional()
			).ToProduction(TypeDeclarationNode<StructureDeclaration>().Set(x => x.Body, "body"));
			structBody.Production = (this.T(Id.OpenCurlyBrace) + structMemberDeclaration.ZeroOrMore()["members"] + this.T(Id.CloseCurlyBrace))
				.ToProduction(AstNode<StructureBody>().Items(x => x.Members, "members"));
			// Has the class layout, but the body holds interface members and no completion check
			// runs on it.
			interfaceDeclaration.Production = (this.T(Id.Interface)["keyword"] + simpleName["name"] + typeParameterList["typeParameters"].Optional()
				+ (this.T(Id.Colon) + typeName["bases"] + (this.T(Id.Comma) + typeName["bases"]).ZeroOrMore()).Optional()
				+ typeParameterConstraintsClauses["constraint"].Optional()
				+ interfaceBody["body"] + this.T(Id.SemiColon).Optional()
			).ToProduction(TypeDeclarationNode<InterfaceDeclaration>().Set(x => x.Body, "body"));
			interfaceBody.Production = (this.T(Id.OpenCurlyBrace) + interfaceMemberDeclaration.ZeroOrMore()["members"] + this.T(Id.CloseCurlyBrace))
				.ToProduction(AstNode<InterfaceBody>().Items(x => x.Members, "members"));
			// At most one base may follow the colon, and it must be an integral type. It goes into
			// BaseTypes through the bases label.
			enumDeclaration.Production = (this.T(Id.Enum)["keyword"] + simpleName["name"] + (this.T(Id.Colon) + integralType["bases"]).Optional()
				+ enumBody["body"] + this.T(Id.SemiColon).Optional()
			).ToProduction(TypeDeclarationNode<EnumerationDeclaration>().Set(x => x.Body, "body"));
			// After each comma a further member is optional and is taken only when
			// onIsCppCliDynamicCast holds, so a trailing comma before } still matches, as in { A,
			// B, }. An empty body also matches.
			enumBody.Production = (this.T(Id.OpenCurlyBrace)
				+ (enumMemberDeclaration["members"] + (this.T(Id.Comma) + enumMemberDeclaration["members"].When(this.onIsCppCliDynamicCast).Optional()).ZeroOrMore()).Optional()
				+ this.T(Id.CloseCurlyBrace)
			).ToProduction(AstNode<EnumerationBody>().Items(x => x.Members, "members"));
			// The member name is gated by onIsCppCliDynamicCastAfterNext. Its optional value goes
			// through the constant expression rule, which accepts any expression.
			enumMemberDeclaration.Production = (attributeSections["attributes"]
				+ simpleName["name"].When(this.onIsCppCliDynamicCastAfterNext) + (this.T(Id.Assignment) + constantExpression["value"]).Optional()
			).ToProduction(AstNode<EnumerationMemberDeclaration>().Items(x => x.AttributeSections, "attributes").Set(x => x.Name, "name").Set(x => x.Initializer, "value"));
			// ReturnTypeNode builds the return type and gives it the offsets of the type. The
			// parameter list may be empty, and the declaration must end with a semicolon.
			delegateDeclaration.Production = (this.T(Id.Delegate)["keyword"] + type["returnType"] + simpleName["name"] + typeParameterList["typeParameters"].Optional()
				+ this.T(Id.OpenParenthesis) + formalParameterList["parameters"].Optional() + this.T(Id.CloseParenthesis)
				+ typeParameterConstraintsClauses["constraint"].Optional() + this.T(Id.SemiColon)
			).ToProduction(TypeDeclarationNode<DelegateDeclaration>().Set(x => x.ReturnType, ReturnTypeNode("returnType")).Items(x => x.Parameters, "parameters"));

			// Requires at least one type parameter between < and >. AstChildrenFrom yields a node
			// whose children are the TypeParameter nodes.
			typeParameterList.Production = (this.T(Id.LessThan) + (typeParameter + (this.T(Id.Comma) + typeParameter).ZeroOrMore())["typeParameters"] + this.T(Id.GreaterThan))
				.ToProduction(AstChildrenFrom("TypeParameterList", "typeParameters"));
			// Attributes on a type parameter are matched but not labelled, so they are not kept on
			// the node.
			typeParameter.Production = (attributeSections + simpleName["name"]).ToProduction(AstNode<TypeParameter>().Set(x => x.Name, "name"));
			// One or more where clauses, each becoming a child of the node made here. Declarations
			// match this under the constraint label, which is where ApplyTypeParameterConstraints
			// looks for the clauses.
			typeParameterConstraintsClauses.Production = typeParameterConstraintsClause.OneOrMore()["clauses"].ToProduction(AstChildrenFrom("constraint", "clauses"));
			// Each clause becomes a standalone TypeParameter named after its where target, and
			// ApplyConstraints fills its flags and type constraints. The declaration later merges
			// the clause into its real type parameter of that name. onConstructorConstraintOrder
			// runs when the constraint list completes.
			typeParameterConstraintsClause.Production = (this.T(Id.Where) + simpleName["name"] + this.T(Id.Colon)
				+ typeParameterConstraints["constraints"].OnComplete(this.onConstructorConstraintOrder)
			).ToProduction(AstNode<TypeParameter>().Set(x => x.Name, "name").With(ApplyConstraints));
			// Matches comma-separated constraints. CreateSeparatedList gathers them into one node
			// whose children ApplyConstraints walks.
			typeParameterConstraints.Production = (typeParameterConstraint + (this.T(Id.Comma) + typeParameterConstraint).ZeroOrMore())
				.ToProduction(new CallbackTreeConstructionNode(CreateSeparatedList, "TypeParameterConstraints"));
			// class and struct stay plain token nodes, new() is reduced to a node valued new, and
			// anything else is parsed as a type. ApplyConstraints tells these apart by their node
			// type and value.
			typeParameterConstraint.Production = (
				this.T(Id.Class) | this.T(Id.Struct)
				| (this.T(Id.New) + this.T(Id.OpenParenthesis) + this.T(Id.CloseParenthesis)).ToProduction(AstValue("new"))
				| type
			).ToProduction();

			#endregion

			#region Members

			// Matches attributes and modifiers, then the member core, which runs
			// CheckCoreTypeDeclaration on completion. CreateDeclaration attaches the attributes
			// and modifiers to the member.
			classMemberDeclaration.Production = (attributeSections["attributes"] + modifiers["modifiers"] + classMemberDeclarationCore["member"].OnComplete(this.CheckCoreTypeDeclaration))
				.ToProduction(new CallbackTreeConstructionNode(CreateDeclaration, "Declaration"));
			structMemberDeclaration.Production = (attributeSections["attributes"] + modifiers["modifiers"] + structMemberDeclarationCore["member"].OnComplete(this.CheckCoreTypeDeclaration))
				.ToProduction(new CallbackTreeConstructionNode(CreateDeclaration, "Declaration"));
			// Shares every alternative with structs and adds the destructor, so only classes
			// accept a destructor here.
			classMemberDeclarationCore.Production = (this.MemberDeclarationCoreTerm(typeDeclarationCore, constructorDeclaration, constantDeclaration, eventDeclaration, conversionOperatorDeclaration, typedMemberDeclaration)
				| destructorDeclaration).ToProduction();
			structMemberDeclarationCore.Production = this.MemberDeclarationCoreTerm(typeDeclarationCore, constructorDeclaration, constantDeclaration, eventDeclaration, conversionOperatorDeclaration, typedMemberDeclaration).ToProduction();
			// For a member that starts with a type, MemberTypeTreeConstructionNode combines that
			// type with the field, operator, indexer, property or method that follows it.
			typedMemberDeclaration.Production = (type["type"] + memberDeclarationRest["member"]).ToProduction(new MemberTypeTreeConstructionNode());
			// The alternatives after the member type are tried in order. Fields come first when
			// IsIdentifierWithSeparator holds, then operator declarations, indexers named this,
			// and explicit members when IsQualifiedNameStart holds. Last comes a name followed by
			// either a property body or a method's type parameters, parameters, where clauses and
			// body; CreateNamedMember then copies that name onto whichever member matched.
			memberDeclarationRest.Production = (
				(variableDeclarator["declarators"] + (this.T(Id.Comma) + variableDeclarator["declarators"]).ZeroOrMore() + this.T(Id.SemiColon)).When(this.IsIdentifierWithSeparator)
					.ToProduction(AstNode<FieldDeclaration>().Items(x => x.Declarators, "declarators"))
				| (this.T(Id.Operator) + overloadableOperator["operator"] + this.T(Id.OpenParenthesis) + formalParameterList["parameters"].Optional() + this.T(Id.CloseParenthesis) + this.BodyTerm(statement, (OperatorBody x) => x.Statements))
					.ToProduction(AstNode<OperatorDeclaration>().Set(x => x.Operator, new CallbackTreeConstructionNode(CreateOverloadableOperatorKind, "operator")).Items(x => x.Parameters, "parameters").Set(x => x.Body, "body"))
					.OnComplete(this.CheckOperatorDeclaration)
				| (this.T(Id.This) + this.T(Id.OpenSquareBrace) + formalParameterList["parameters"] + this.T(Id.CloseSquareBrace) + propertyBody["body"])
					.ToProduction(AstNode<PropertyDeclaration>().With((property, matches) => property.Name = new SimpleName() { Text = "this" }).Items(x => x.Parameters, "parameters").Set(x => x.Body, "body"))
					.OnComplete(this.chkDeclarationAccessors)
				| explicitMemberDeclaration.ToTerm().When(this.IsQualifiedNameStart)
				| (simpleName["name"] + (
					propertyBody["body"].ToProduction(AstNode<PropertyDeclaration>().Set(x => x.Body, "body"))["member"]
					| (typeParameterList["typeParameters"].Optional() + this.T(Id.OpenParenthesis) + formalParameterList["parameters"].OnComplete(this.CheckParameterOrder).Optional()
						+ this.T(Id.CloseParenthesis) + typeParameterConstraintsClauses["constraint"].Optional() + this.BodyTerm(statement, (MethodBody x) => x.Statements))
						.ToProduction(AstNode<MethodDeclaration>().Items(x => x.TypeParameters, "typeParameters").With(ApplyTypeParameterConstraints)
							.Items(x => x.Parameters, "parameters").Set(x => x.Body, "body"))["member"]
				)).ToProduction(new CallbackTreeConstructionNode(CreateNamedMember, "NamedMember")).OnComplete(this.chkDeclarationAccessors)
			).ToProduction();
			// Matches an explicitly implemented method or property, such as IList.Add(...) or
			// IList.Count { ... }. The interface name and the member name share the name label,
			// and ExplicitMemberTreeConstructionNode receives the pair.
			explicitMemberDeclaration.Production = (memberName["name"] + this.T(Id.Dot) + (
				(simpleName["name"] + this.T(Id.OpenParenthesis) + formalParameterList["parameters"].Optional() + this.T(Id.CloseParenthesis) + this.BodyTerm(statement, (MethodBody x) => x.Statements))
					.ToProduction(AstNode<MethodDeclaration>().Set(x => x.Name, "name").Items(x => x.Parameters, "parameters").Set(x => x.Body, "body"))
				| (simpleName["name"] + propertyBody["body"]).ToProduction(AstNode<PropertyDeclaration>().Set(x => x.Name, "name").Set(x => x.Body, "body"))
			)["member"]).ToProduction(new ExplicitMemberTreeConstructionNode());
			// Each further dot is taken only when IsDottedNameSequence holds, which leaves the
			// final dot and the member name to explicitMemberDeclaration.
			memberName.Production = (simpleTypeName["identifiers"] + (this.T(Id.Dot) + simpleTypeName["identifiers"]).When(this.IsDottedNameSequence).ZeroOrMore())
				.ToProduction(AstNode<QualifiedName>().Items(x => x.Identifiers, "identifiers"));
			// A const member is built as a FieldDeclaration with IsConstant set and then receives
			// its type the same way a typed member does.
			constantDeclaration.Production = (this.T(Id.Const) + type["type"]
				+ (variableDeclarator["declarators"] + (this.T(Id.Comma) + variableDeclarator["declarators"]).ZeroOrMore() + this.T(Id.SemiColon))
					.ToProduction(AstNode<FieldDeclaration>().With((field, matches) => field.IsConstant = true).Items(x => x.Declarators, "declarators"))["member"]
			).ToProduction(new MemberTypeTreeConstructionNode());
			// EventTypeTreeConstructionNode copies the matched type onto the event declaration and
			// onto each of its declarators.
			eventDeclaration.Production = (this.T(Id.Event) + type["type"] + eventDeclarationRest["member"]).ToProduction(new EventTypeTreeConstructionNode());
			// chkDeclarationAccessors, which also runs for indexers and named members, runs here
			// when an event completes.
			eventDeclaration.CompleteCallback = this.chkDeclarationAccessors;
			// Takes either a field-like list of declarators ending in ; when
			// IsIdentifierWithSeparator holds, or one name followed by an accessor body. In the
			// second form the name is wrapped in a single VariableDeclarator, so both forms expose
			// their names through Declarators.
			eventDeclarationRest.Production = (
				(variableDeclarator["declarators"] + (this.T(Id.Comma) + variableDeclarator["declarators"]).ZeroOrMore() + this.T(Id.SemiColon)).When(this.IsIdentifierWithSeparator)
					.ToProduction(AstNode<EventDeclaration>().Items(x => x.Declarators, "declarators"))
				| (simpleName["name"] + eventBody["body"]).ToProduction(AstNode<EventDeclaration>()
					.With((declaration, matches) => declaration.Declarators.Add(new VariableDeclarator() { Name = FindNode<SimpleName>(matches, "name") })).Set(x => x.Body, "body"))
			).ToProduction();
			// An optional : base(...) or : this(...) becomes an InvocationExpression whose target
			// is a SimpleName holding that keyword's text. Through BodyTerm the body may be either
			// a block or a semicolon.
			constructorDeclaration.Production = (simpleName["name"] + this.T(Id.OpenParenthesis) + formalParameterList["parameters"].Optional() + this.T(Id.CloseParenthesis)
				+ (this.T(Id.Colon) + this.Choice("target", Id.Base, Id.This) + this.T(Id.OpenParenthesis) + argumentList["arguments"].Optional() + this.T(Id.CloseParenthesis))
					.ToProduction(AstNode<InvocationExpression>().Set(x => x.TargetExpression, AstNode<SimpleName>().Set(x => x.Text, "target")).Items(x => x.Arguments, "arguments"))["initializer"].Optional()
				+ this.BodyTerm(statement, (ConstructorBody x) => x.Statements)
			).ToProduction(AstNode<ConstructorDeclaration>().Set(x => x.Name, "name").Items(x => x.Parameters, "parameters").Set(x => x.Initializer, "initializer").Set(x => x.Body, "body"));
			// A destructor takes no parameters and is stored as a ConstructorDeclaration with
			// IsDestructor set.
			destructorDeclaration.Production = (this.T(Id.OnesComplement) + simpleName["name"] + this.T(Id.OpenParenthesis) + this.T(Id.CloseParenthesis) + this.BodyTerm(statement, (ConstructorBody x) => x.Statements))
				.ToProduction(AstNode<ConstructorDeclaration>().With((constructor, matches) => constructor.IsDestructor = true).Set(x => x.Name, "name").Set(x => x.Body, "body"));
			// In implicit or explicit operator T(...), CreateOverloadableOperatorKind finds the
			// keyword in overloadableOperatorKinds, and the target type becomes the return type.
			conversionOperatorDeclaration.Production = (this.Choice("operator", Id.Implicit, Id.Explicit) + this.T(Id.Operator) + type["returnType"]
				+ this.T(Id.OpenParenthesis) + formalParameterList["parameters"].Optional() + this.T(Id.CloseParenthesis) + this.BodyTerm(statement, (OperatorBody x) => x.Statements)
			).ToProduction(AstNode<OperatorDeclaration>().Set(x => x.Operator, new CallbackTreeConstructionNode(CreateOverloadableOperatorKind, "operator"))
				.Set(x => x.ReturnType, ReturnTypeNode("returnType")).Items(x => x.Parameters, "parameters").Set(x => x.Body, "body"));
			// >> arrives as two > tokens and is tried first, only when IsRightShiftNext holds.
			// AstValue(">>") gives the pair the text that the operator tables know.
			overloadableOperator.Production = (
				(this.T(Id.GreaterThan) + this.T(Id.GreaterThan)).When(IsRightShiftNext).ToProduction(AstValue(">>"))
				| this.Choice(Id.Plus, Id.Minus, Id.Negation, Id.OnesComplement, Id.Increment, Id.Decrement, Id.True, Id.False, Id.Multiplication, Id.Division,
					Id.Modulus, Id.BitwiseAnd, Id.BitwiseOr, Id.ExclusiveOr, Id.LeftShift, Id.Equality, Id.Inequality, Id.GreaterThan, Id.LessThan,
					Id.GreaterThanOrEqual, Id.LessThanOrEqual)
			).ToProduction();
			// A property body accepts any of the get, set, add and remove accessors; this rule
			// does not check which ones are allowed.
			propertyBody.Production = (this.T(Id.OpenCurlyBrace) + accessorDeclaration.ZeroOrMore()["accessors"] + this.T(Id.CloseCurlyBrace))
				.ToProduction(AstNode<PropertyBody>().Items(x => x.Accessors, "accessors"));
			eventBody.Production = (this.T(Id.OpenCurlyBrace) + accessorDeclaration.ZeroOrMore()["accessors"] + this.T(Id.CloseCurlyBrace))
				.ToProduction(AstNode<EventBody>().Items(x => x.Accessors, "accessors"));
			// ApplyAccessor applies the accessor's modifiers and body. A bare semicolon leaves
			// Body unset.
			accessorDeclaration.Production = (attributeSections + modifiers["modifiers"] + this.Choice("kind", Id.Get, Id.Set, Id.Add, Id.Remove)
				+ (block.ToTerm()["body"] | this.T(Id.SemiColon))
			).ToProduction(AstNode<AccessorDeclaration>().Set(x => x.Kind, "kind").With(ApplyAccessor));

			interfaceMemberDeclaration.Production = (attributeSections["attributes"] + modifiers["modifiers"] + interfaceMemberDeclarationCore["member"])
				.ToProduction(new CallbackTreeConstructionNode(CreateDeclaration, "Declaration"));
			// An interface event gets its own node. Every other interface member starts with a
			// type, which InterfaceMemberTypeTreeConstructionNode receives together with the rest
			// of the member.
			interfaceMemberDeclarationCore.Production = (
				(this.T(Id.Event) + type["type"] + simpleName["name"] + this.T(Id.SemiColon))
					.ToProduction(AstNode<InterfaceEventDeclaration>().Set(x => x.DelegateType, "type").Set(x => x.Name, "name"))
				| (type["type"] + interfaceMemberRest["member"]).ToProduction(new InterfaceMemberTypeTreeConstructionNode())
			).ToProduction();
			// Matches either an indexer named this with its accessors, or a name followed by a
			// property body or a method signature. CheckInterfacePropertyAccessors runs when this
			// rule completes.
			interfaceMemberRest.Production = (
				(this.T(Id.This) + this.T(Id.OpenSquareBrace) + formalParameterList["parameters"] + this.T(Id.CloseSquareBrace)
					+ this.T(Id.OpenCurlyBrace) + interfaceAccessor.ZeroOrMore()["accessors"] + this.T(Id.CloseCurlyBrace))
					.ToProduction(AstNode<InterfacePropertyDeclaration>().With((property, matches) => property.Name = new SimpleName() { Text = "this" })
						.Items(x => x.Parameters, "parameters").Items(x => x.Accessors, "accessors"))
				| (simpleName["name"] + interfaceMethodOrProperty["member"]).ToProduction(new InterfaceMemberNameTreeConstructionNode())
			).ToProduction();
			interfaceMemberRest.CompleteCallback = this.CheckInterfacePropertyAccessors;
			// Braces mean a property with accessors. Otherwise the member is a method signature
			// ending in a semicolon, and its where clauses are merged into its type parameters.
			interfaceMethodOrProperty.Production = (
				(this.T(Id.OpenCurlyBrace) + interfaceAccessor.ZeroOrMore()["accessors"] + this.T(Id.CloseCurlyBrace))
					.ToProduction(AstNode<InterfacePropertyDeclaration>().Items(x => x.Accessors, "accessors"))
				| (typeParameterList["typeParameters"].Optional() + this.T(Id.OpenParenthesis) + formalParameterList["parameters"].Optional() + this.T(Id.CloseParenthesis)
					+ typeParameterConstraintsClauses["constraint"].Optional() + this.T(Id.SemiColon))
					.ToProduction(AstNode<InterfaceMethodDeclaration>().Items(x => x.TypeParameters, "typeParameters").With(ApplyTypeParameterConstraints).Items(x => x.Parameters, "parameters"))
			).ToProduction();
			// Interface accessors have no body and no modifiers, only get or set followed by a
			// semicolon.
			interfaceAccessor.Production = (attributeSections + this.Choice("kind", Id.Get, Id.Set) + this.T(Id.SemiColon))
				.ToProduction(AstNode<InterfaceAccessorDeclaration>().Set(x => x.Kind, "kind"));

			// Requires at least one parameter, and AstChildrenFrom collects the parameters as
			// children.
			formalParameterList.Production = (formalParameter + (this.T(Id.Comma) + formalParameter).ZeroOrMore())["parameters"].ToProduction(AstChildrenFrom("FormalParameterList", "parameters"));
			// Allows at most one of ref, out, this or params, which ApplyParameterModifier maps to
			// a ParameterModifiers value. A default value may follow =.
			formalParameter.Production = (attributeSections["attributes"] + this.Choice("modifier", Id.Ref, Id.Out, Id.This, Id.Params).Optional()
				+ type["type"] + simpleName["name"] + (this.T(Id.Assignment) + expression["defaultValue"]).Optional()
			).ToProduction(AstNode<ParameterDeclaration>().Items(x => x.AttributeSections, "attributes").With(ApplyParameterModifier)
				.Set(x => x.Type, "type").Set(x => x.Name, "name").Set(x => x.DefaultValue, "defaultValue"));
			// A name with an optional initializer after =, which may be an array initializer or an
			// expression.
			variableDeclarator.Production = (simpleName["name"] + (this.T(Id.Assignment) + variableInitializer["initializer"]).Optional())
				.ToProduction(AstNode<VariableDeclarator>().Set(x => x.Name, "name").Set(x => x.Initializer, "initializer"));
			// The array initializer is tried before expression, so a brace here always starts a
			// nested initializer list.
			variableInitializer.Production = (arrayInitializer | expression).ToProduction();
			// IsListSeparator gates each comma that continues the list. A trailing comma before }
			// is separately optional, and an empty {} also matches.
			arrayInitializer.Production = (this.T(Id.OpenCurlyBrace)
				+ (variableInitializer["initializers"] + (this.T(Id.Comma) + variableInitializer["initializers"]).When(this.IsListSeparator).ZeroOrMore() + this.T(Id.Comma).Optional()).Optional()
				+ this.T(Id.CloseCurlyBrace)
			).ToProduction(AstNode<InitializerExpression>().Items(x => x.Initializers, "initializers"));

			#endregion

			#region Statements

			// Takes any number of statements, including none, between the braces.
			block.Production = (this.T(Id.OpenCurlyBrace) + statement.ZeroOrMore()["statements"] + this.T(Id.CloseCurlyBrace))
				.ToProduction(AstNode<BlockStatement>().Items(x => x.Statements, "statements"));
			// Tried in order: a labelled statement gated by onIsContextualKeywordAsyncAfterNext, a
			// local declaration gated by onIsParameterNext, a const local, then any embedded
			// statement. Whether the const label matched is what CreateDeclarationStatement turns
			// into IsConstant.
			statement.Production = (
				(simpleName["label"] + this.T(Id.Colon) + statement["statement"]).When(this.onIsContextualKeywordAsyncAfterNext)
					.ToProduction(AstNode<LabeledStatement>().Set(x => x.Label, "label").Set(x => x.Statement, "statement"))
				| (localVariableDeclaration["declaration"] + this.T(Id.SemiColon)).When(this.onIsParameterNext)
					.ToProduction(new CallbackTreeConstructionNode(CreateDeclarationStatement, "declaration"))
				| (this.T(Id.Const)["const"] + localVariableDeclaration["declaration"] + this.T(Id.SemiColon))
					.ToProduction(new CallbackTreeConstructionNode(CreateDeclarationStatement, "declaration"))
				| embeddedStatement
			).ToProduction();
			// var counts as the type only when IsKeywordFollowedByIdentifier holds, and it then
			// becomes a one-segment QualifiedName. ApplyDeclaratorType gives every declarator that
			// same type object.
			localVariableDeclaration.Production = (
				(this.T(Id.Var)["var"].When(this.IsKeywordFollowedByIdentifier).ToProduction(AstNode<QualifiedName>().With(AddIdentifierFromText))["type"] | type["type"])
				+ variableDeclarator["declarators"] + (this.T(Id.Comma) + variableDeclarator["declarators"]).ZeroOrMore()
			).ToProduction(AstNode<VariableDeclarationStatement>().Items(x => x.Declarators, "declarators").With(ApplyDeclaratorType));
			// do-while reuses WhileStatement with IsPostTest set. checked, unchecked, lock, using
			// and fixed all become LockStatement, told apart by the keyword in Value. break,
			// continue and goto become BranchStatement, and goto keeps its target through
			// FindExpressionOrName. A switch body accepts sections or bare statements, which
			// CheckCaseLabel checks. The expression statement comes last and is checked by
			// chkStatementExpression.
			embeddedStatement.Production = (
				block
				| this.T(Id.SemiColon).ToProduction(AstNode<EmptyStatement>())
				| (this.T(Id.If) + this.T(Id.OpenParenthesis) + expression["condition"] + this.T(Id.CloseParenthesis) + embeddedStatement["true"]
					+ (this.T(Id.Else) + embeddedStatement["false"]).Optional())
					.ToProduction(AstNode<IfStatement>().Set(x => x.ConditionExpression, "condition").Set(x => x.TrueStatement, "true").Set(x => x.FalseStatement, "false"))
				| (this.T(Id.Switch) + this.T(Id.OpenParenthesis) + expression["expression"] + this.T(Id.CloseParenthesis)
					+ this.T(Id.OpenCurlyBrace) + (switchSection.ToTerm() | statement.ToTerm().OnComplete(this.CheckCaseLabel)).ZeroOrMore()["sections"] + this.T(Id.CloseCurlyBrace))
					.ToProduction(AstNode<SwitchStatement>().Set(x => x.Expression, "expression").Items(x => x.Sections, "sections"))
				| (this.T(Id.While) + this.T(Id.OpenParenthesis) + expression["condition"] + this.T(Id.CloseParenthesis) + embeddedStatement["statement"])
					.ToProduction(AstNode<WhileStatement>().Set(x => x.ConditionExpression, "condition").Set(x => x.Statement, "statement"))
				| (this.T(Id.Do) + embeddedStatement["statement"] + this.T(Id.While) + this.T(Id.OpenParenthesis) + expression["condition"] + this.T(Id.CloseParenthesis) + this.T(Id.SemiColon))
					.ToProduction(AstNode<WhileStatement>().With((loop, matches) => loop.IsPostTest = true).Set(x => x.ConditionExpression, "condition").Set(x => x.Statement, "statement"))
				| (this.T(Id.For) + this.T(Id.OpenParenthesis)
					+ (localVariableDeclaration.ToTerm().When(this.onIsParameterNext) | (expression + (this.T(Id.Comma) + expression).ZeroOrMore()).ToProduction())["initializers"].Optional()
					+ this.T(Id.SemiColon) + expression["condition"].Optional() + this.T(Id.SemiColon)
					+ (expression + (this.T(Id.Comma) + expression).ZeroOrMore())["iterators"].Optional() + this.T(Id.CloseParenthesis) + embeddedStatement["statement"])
					.ToProduction(AstNode<ForStatement>().Items(x => x.Initializers, "initializers").Set(x => x.ConditionExpression, "condition")
						.Items(x => x.Iterators, "iterators").Set(x => x.Statement, "statement"))
				| (this.T(Id.Foreach) + this.T(Id.OpenParenthesis)
					+ (this.T(Id.Var)["var"].When(this.IsKeywordFollowedByIdentifier).ToProduction(AstNode<QualifiedName>().With(AddIdentifierFromText))["type"] | type["type"])
					+ simpleName["name"] + this.T(Id.In) + expression["expression"] + this.T(Id.CloseParenthesis) + embeddedStatement["statement"])
					.ToProduction(AstNode<ForEachStatement>().With((loop, matches) => loop.VariableDeclarator = new VariableDeclarator() {
						Name = FindNode<SimpleName>(matches, "name"), Type = FindNode<QualifiedName>(matches, "type") })
						.Set(x => x.Expression, "expression").Set(x => x.Statement, "statement"))
				| (this.Choice("keyword", Id.Break, Id.Continue) + this.T(Id.SemiColon)).ToProduction(AstNode<BranchStatement>().Set(x => x.Value, "keyword"))
				| (this.T(Id.Goto)["keyword"] + (identifier.ToTerm()["target"] | (this.T(Id.Case) + constantExpression["target"]) | this.T(Id.Default)) + this.T(Id.SemiColon))
					.ToProduction(AstNode<BranchStatement>().Set(x => x.Value, "keyword").With((branch, matches) => branch.Target = FindExpressionOrName(matches, "target")))
				| (this.T(Id.Return) + expression["expression"].Optional() + this.T(Id.SemiColon)).ToProduction(AstNode<ReturnStatement>().Set(x => x.Expression, "expression"))
				| (this.T(Id.Throw) + expression["expression"].Optional() + this.T(Id.SemiColon)).ToProduction(AstNode<ThrowStatement>().Set(x => x.Expression, "expression"))
				| (this.T(Id.Try) + block["block"] + catchClause.ZeroOrMore()["catches"] + (this.T(Id.Finally) + block["finally"]).Optional())
					.ToProduction(AstNode<TryStatement>().Set(x => x.Block, "block").Items(x => x.CatchClauses, "catches").Set(x => x.FinallyStatement, "finally"))
				| (this.T(Id.Checked)["keyword"] + block["statement"]).When(IsCheckedBlockNext).ToProduction(AstNode<LockStatement>().Set(x => x.Value, "keyword").Set(x => x.Statement, "statement"))
				| (this.T(Id.Unchecked)["keyword"] + block["statement"]).When(IsUncheckedBlockNext).ToProduction(AstNode<LockStatement>().Set(x => x.Value, "keyword").Set(x => x.Statement, "statement"))
				| (this.Choice("keyword", Id.Lock, Id.Using) + this.T(Id.OpenParenthesis)
					+ (localVariableDeclaration.ToTerm().When(this.onIsParameterNext)["resource"] | expression["resource"]) + this.T(Id.CloseParenthesis) + embeddedStatement["statement"])
					.ToProduction(AstNode<LockStatement>().Set(x => x.Value, "keyword").Set(x => x.Resource, "resource").Set(x => x.Statement, "statement"))
				| (this.T(Id.Fixed)["keyword"] + this.T(Id.OpenParenthesis) + (pointerType["type"] + variableDeclarator["declarators"]
						+ (this.T(Id.Comma) + variableDeclarator["declarators"]).ZeroOrMore())
					.ToProduction(AstNode<VariableDeclarationStatement>().Items(x => x.Declarators, "declarators").With(ApplyDeclaratorType))["resource"]
					+ this.T(Id.CloseParenthesis) + embeddedStatement["statement"])
					.ToProduction(AstNode<LockStatement>().Set(x => x.Value, "keyword").Set(x => x.Resource, "resource").Set(x => x.Statement, "statement"))
				| (expression["expression"].OnComplete(this.chkStatementExpression) + this.T(Id.SemiColon))
					.ToProduction(AstNode<ExpressionStatement>().Set(x => x.Expression, "expression"))
			).ToProduction();
			// Matches one or more labels followed by any number of statements, including none.
			switchSection.Production = (switchLabel.OneOrMore()["labels"] + statement.ZeroOrMore()["statements"])
				.ToProduction(AstNode<SwitchSection>().Items(x => x.Labels, "labels").Items(x => x.Statements, "statements"));
			// A case label yields its constant expression node itself, while default yields a
			// SimpleName holding the keyword's text.
			switchLabel.Production = (
				(this.T(Id.Case) + constantExpression["value"] + this.T(Id.Colon)).ToProduction(AstFrom("value"))
				| (this.T(Id.Default)["keyword"] + this.T(Id.Colon)).ToProduction(AstNode<SimpleName>().Set(x => x.Text, "keyword"))
			).ToProduction();
			// The parenthesized type and the variable name are each optional, so both catch { }
			// and catch (E) { } match.
			catchClause.Production = (this.T(Id.Catch) + (this.T(Id.OpenParenthesis) + type["type"] + simpleName["name"].Optional() + this.T(Id.CloseParenthesis)).Optional() + block["block"])
				.ToProduction(AstNode<CatchClause>().Set(x => x.Type, "type").Set(x => x.VariableName, "name").Set(x => x.Statement, "block"));

			#endregion

			#region Expressions

			// Has the same production as expression under another name and error alias.
			constantExpression.Production = expression.ToProduction();
			// The lambda and query forms are taken only when their lookahead predicates hold.
			// Otherwise a conditional expression may be followed by an assignment operator and a
			// right side parsed again as expression, so a = b = c groups as a = (b = c).
			// CreateAssignment returns the left side alone when no assignment followed.
			expression.Production = (
				lambdaExpression.ToTerm().When(this.onIsLambdaExpressionNext)
				| queryExpression.ToTerm().When(this.IsKeywordFollowedByType)
				| (conditionalExpression["left"] + (assignmentOperator["operator"] + expression["right"]).When(this.onIsAssignmentNext).Optional())
					.ToProduction(new CallbackTreeConstructionNode(CreateAssignment, "Assignment"))
			).ToProduction();
			// >>= arrives as > followed by >= and is taken only when IsRightShiftAssignmentNext
			// holds. AstValue(">>=") gives it the text that assignmentOperatorKinds maps to
			// RightShiftAssignment.
			assignmentOperator.Production = (
				(this.T(Id.GreaterThan) + this.T(Id.GreaterThanOrEqual)).When(IsRightShiftAssignmentNext).ToProduction(AstValue(">>="))
				| this.Choice(Id.Assignment, Id.AdditionAssignment, Id.SubtractionAssignment, Id.MultiplicationAssignment, Id.DivisionAssignment, Id.ModulusAssignment,
					Id.AndAssignment, Id.OrAssignment, Id.ExclusiveOrAssignment, Id.LeftShiftAssignment)
			).ToProduction();
			// The true branch is a full expression. CreateConditional passes the condition through
			// unchanged when no ? part matched.
			conditionalExpression.Production = (binaryExpression["condition"] + (this.T(Id.Question) + expression["true"] + this.T(Id.Colon) + expression["false"]).Optional())
				.ToProduction(new CallbackTreeConstructionNode(CreateConditional, "Conditional"));
			// Matches a flat run of operands and operators, in which is or as followed by a type
			// stands in for an operator and its operand. CreateBinary turns the run into a tree by
			// precedence.
			binaryExpression.Production = (unaryExpression
				+ ((binaryOperator + unaryExpression) | ((this.T(Id.Is) | this.T(Id.As)) + type)).ZeroOrMore()
			).ToProduction(new CallbackTreeConstructionNode(CreateBinary, "Binary"));
			// Two > tokens are taken as >> first when IsRightShiftNext holds, and a single > only
			// when onIsSingleGreaterThanNext holds. Every other operator is a single token.
			binaryOperator.Production = (
				(this.T(Id.GreaterThan) + this.T(Id.GreaterThan)).When(IsRightShiftNext).ToProduction(AstValue(">>"))
				| this.T(Id.GreaterThan).ToTerm().When(this.onIsSingleGreaterThanNext)
				| this.Choice(Id.Multiplication, Id.Division, Id.Modulus, Id.Plus, Id.Minus, Id.LeftShift, Id.LessThan, Id.LessThanOrEqual, Id.GreaterThanOrEqual,
					Id.Equality, Id.Inequality, Id.BitwiseAnd, Id.ExclusiveOr, Id.BitwiseOr, Id.ConditionalAnd, Id.ConditionalOr, Id.NullCoalescing)
			).ToProduction();
			// A parenthesized type is read as a cast only when onIsCastExpressionNext holds.
			// Otherwise prefix operators recurse into another unary expression, with * and &
			// standing for dereference and address-of here.
			unaryExpression.Production = (
				(this.T(Id.OpenParenthesis) + type["type"] + this.T(Id.CloseParenthesis) + unaryExpression["expression"]).When(this.onIsCastExpressionNext)
					.ToProduction(AstNode<CastExpression>().Set(x => x.Type, "type").Set(x => x.Expression, "expression"))
				| (this.Choice("operator", Id.Plus, Id.Minus, Id.Negation, Id.OnesComplement, Id.Increment, Id.Decrement, Id.Multiplication, Id.BitwiseAnd) + unaryExpression["expression"])
					.ToProduction(AstNode<UnaryOperatorExpression>().With((unary, matches) => unary.Operator = unaryOperatorKinds[FindNode<IAstNode>(matches, "operator").Value])
						.Set(x => x.Expression, "expression"))
				| primaryExpression
			).ToProduction();
			// A prefix followed by any number of suffixes, which CreatePrimary links into a chain.
			primaryExpression.Production = (primaryPrefix + primarySuffix.ZeroOrMore()).ToProduction(new CallbackTreeConstructionNode(CreatePrimary, "Primary"));
			// Member access through . or ->, calls, element access, and postfix ++ and -- are each
			// built without a target. CreatePrimary sets each one's target to the expression on
			// its left.
			primarySuffix.Production = (
				((this.T(Id.Dot) | this.T(Id.PointerAccess)) + this.SimpleNameExpressionTerm(identifier, typeArgumentList, "name"))
					.ToProduction(AstNode<MemberAccess>().Set(x => x.Name, "name"))
				| (this.T(Id.OpenParenthesis) + argumentList["arguments"].Optional() + this.T(Id.CloseParenthesis)).ToProduction(AstNode<InvocationExpression>().Items(x => x.Arguments, "arguments"))
				| (this.T(Id.OpenSquareBrace) + argumentList["arguments"] + this.T(Id.CloseSquareBrace)).ToProduction(AstNode<ElementAccessExpression>().Items(x => x.Arguments, "arguments"))
				| this.T(Id.Increment).ToProduction(AstNode<UnaryOperatorExpression>().With((unary, matches) => unary.Operator = OperatorKind.PostIncrement))
				| this.T(Id.Decrement).ToProduction(AstNode<UnaryOperatorExpression>().With((unary, matches) => unary.Operator = OperatorKind.PostDecrement))
			).ToProduction();
			// Literal gives each kind of literal its own non-terminal, labelled value. default(T)
			// and sizeof(T) reuse TypeOfExpression, told apart by their keyword, and checked(...)
			// and unchecked(...) reuse ParenthesizedExpression. alias::name is gated by
			// IsIdentifierQualifier, and a plain simple name is the last resort.
			primaryPrefix.Production = (
				(this.Literal(Id.DecimalIntegerLiteral, "LiteralDecimalInteger", Resources.CSharpLiteralDecimalIntegerErrorAlias)
					| this.Literal(Id.HexadecimalIntegerLiteral, "LiteralHexadecimalInteger", Resources.CSharpLiteralHexadecimalIntegerErrorAlias)
					| this.Literal(Id.RealLiteral, "LiteralReal", Resources.CSharpLiteralRealErrorAlias)
					| this.Literal(Id.CharacterLiteral, "LiteralCharacter", Resources.CSharpLiteralCharacterErrorAlias)
					| this.Literal(Id.StringLiteral, "LiteralString", Resources.CSharpLiteralStringErrorAlias)
					| this.Literal(Id.VerbatimStringLiteral, "LiteralVerbatimString", Resources.CSharpLiteralVerbatimStringErrorAlias)
					| this.Choice("value", Id.True, Id.False, Id.Null)).ToProduction(AstNode<LiteralExpression>().Set(x => x.Value, "value"))
				| (this.T(Id.OpenParenthesis) + expression["expression"] + this.T(Id.CloseParenthesis)).ToProduction(AstNode<ParenthesizedExpression>().Set(x => x.Expression, "expression"))
				| this.Choice("text", Id.This, Id.Base).ToProduction(AstNode<SimpleName>().Set(x => x.Text, "text"))
				| objectCreationExpression
				| typeOfExpression
				| (this.T(Id.Default)["keyword"] + this.T(Id.OpenParenthesis) + type["type"] + this.T(Id.CloseParenthesis)).When(IsDefaultValueExpressionNext)
					.ToProduction(AstNode<TypeOfExpression>().Set(x => x.Value, "keyword").Set(x => x.Type, "type"))
				| (this.T(Id.Sizeof)["keyword"] + this.T(Id.OpenParenthesis) + type["type"] + this.T(Id.CloseParenthesis))
					.ToProduction(AstNode<TypeOfExpression>().Set(x => x.Value, "keyword").Set(x => x.Type, "type"))
				| (this.Choice("keyword", Id.Checked, Id.Unchecked) + this.T(Id.OpenParenthesis) + expression["expression"] + this.T(Id.CloseParenthesis))
					.ToProduction(AstNode<ParenthesizedExpression>().Set(x => x.Value, "keyword").Set(x => x.Expression, "expression"))
				| anonymousMethodExpression
				| predefinedType
				| (identifier["alias"] + this.T(Id.DoubleColon) + this.SimpleNameExpressionTerm(identifier, typeArgumentList, "name")).When(this.IsIdentifierQualifier)
					.ToProduction(new GlobalMemberAccessTreeConstructionNode(AstNode<MemberAccess>().Set(x => x.Alias, "alias").Set(x => x.Name, "name")))
				| this.SimpleNameExpressionTerm(identifier, typeArgumentList, null).ToProduction()
			).ToProduction();
			// Requires at least one argument, and AstChildrenFrom collects the arguments as
			// children.
			argumentList.Production = (argument + (this.T(Id.Comma) + argument).ZeroOrMore())["arguments"].ToProduction(AstChildrenFrom("ArgumentList", "arguments"));
			// A name: prefix is taken only when onIsQualifiedNameAfterNext holds. A ref or out
			// keyword sets Modifiers through ApplyArgumentModifier.
			argument.Production = ((identifier["name"] + this.T(Id.Colon)).When(this.onIsQualifiedNameAfterNext).Optional()
				+ this.Choice("modifier", Id.Ref, Id.Out).Optional() + expression["expression"]
			).ToProduction(AstNode<Argument>().Set(x => x.Name, "name").With(ApplyArgumentModifier).Set(x => x.Expression, "expression"));
			// After new comes one of: an anonymous initializer; a type with a constructor call and
			// an optional initializer; array sizes and ranks with an optional array initializer,
			// gated by onIsCppCliObjectReference; or an initializer alone. ExtendToMatches then
			// widens the chosen node so that it starts at new.
			objectCreationExpression.Production = (this.T(Id.New) + (
				anonymousObjectInitializer["creation"]
				| (type["type"] + (
					(this.T(Id.OpenParenthesis) + argumentList["arguments"].Optional() + this.T(Id.CloseParenthesis) + objectOrCollectionInitializer["initializer"].Optional())
					| ((this.T(Id.OpenSquareBrace) + argumentList["arguments"] + this.T(Id.CloseSquareBrace)).Optional()
						+ (this.T(Id.OpenSquareBrace) + this.T(Id.Comma).ZeroOrMore() + this.T(Id.CloseSquareBrace)).When(this.IsEmptyBracketLookahead).ZeroOrMore()
						+ arrayInitializer["initializer"].Optional()).When(this.onIsCppCliObjectReference)
					| objectOrCollectionInitializer["initializer"]
				)).ToProduction(AstNode<ObjectCreationExpression>().Set(x => x.Type, "type").Items(x => x.Arguments, "arguments").Set(x => x.Initializer, "initializer"))["creation"]
			)).ToProduction(new CallbackTreeConstructionNode(matches => ExtendToMatches(FindNode<IAstNode>(matches, "creation"), matches), "creation"));
			// IsListSeparator gates each comma that continues the list. A trailing comma is
			// optional, and an empty {} also matches.
			objectOrCollectionInitializer.Production = (this.T(Id.OpenCurlyBrace)
				+ (memberInitializer["initializers"] + (this.T(Id.Comma) + memberInitializer["initializers"]).When(this.IsListSeparator).ZeroOrMore() + this.T(Id.Comma).Optional()).Optional()
				+ this.T(Id.CloseCurlyBrace)
			).ToProduction(AstNode<InitializerExpression>().Items(x => x.Initializers, "initializers"));
			// name = value is taken when IsNamedParameter holds and is built by CreateAssignment,
			// with either a nested initializer or an expression as the value. Otherwise an entry
			// is a nested initializer or a plain expression, as in a collection initializer.
			memberInitializer.Production = (
				(simpleName["left"] + this.T(Id.Assignment)["operator"] + (objectOrCollectionInitializer["right"] | expression["right"])).When(this.IsNamedParameter)
					.ToProduction(new CallbackTreeConstructionNode(CreateAssignment, "Assignment"))
				| objectOrCollectionInitializer
				| expression
			).ToProduction();
			// new { ... } becomes an ObjectCreationExpression with no type, whose Initializer
			// holds the members.
			anonymousObjectInitializer.Production = (this.T(Id.OpenCurlyBrace)
				+ (memberDeclarator["initializers"] + (this.T(Id.Comma) + memberDeclarator["initializers"]).When(this.IsListSeparator).ZeroOrMore() + this.T(Id.Comma).Optional()).Optional()
				+ this.T(Id.CloseCurlyBrace)
			).ToProduction(AstNode<ObjectCreationExpression>().Set(x => x.Initializer, AstNode<InitializerExpression>().Items(x => x.Initializers, "initializers")));
			// Each anonymous member is any expression and is passed through as it is.
			// CheckMemberDeclarator runs on completion.
			memberDeclarator.Production = expression["declarator"].ToProduction(AstFrom("declarator"));
			memberDeclarator.CompleteCallback = this.CheckMemberDeclarator;
			// typeof takes an unbound name such as List<> when IsQualifiedTypeName holds, and an
			// ordinary type otherwise.
			typeOfExpression.Production = (this.T(Id.Typeof)["keyword"] + this.T(Id.OpenParenthesis)
				+ (unboundTypeName.ToTerm().When(this.IsQualifiedTypeName)["type"] | type["type"]) + this.T(Id.CloseParenthesis)
			).ToProduction(AstNode<TypeOfExpression>().Set(x => x.Value, "keyword").Set(x => x.Type, "type"));
			unboundTypeName.Production = (unboundSimpleName["identifiers"] + (this.T(Id.Dot) + unboundSimpleName["identifiers"]).ZeroOrMore())
				.ToProduction(AstNode<QualifiedName>().Items(x => x.Identifiers, "identifiers"));
			// The optional < , > part contains only commas, and
			// TypeArgumentPlaceholderTreeConstructionNode turns it into placeholder type
			// arguments.
			unboundSimpleName.Production = (identifier["text"] + ((this.T(Id.LessThan) + this.T(Id.Comma).ZeroOrMore()["separator"] + this.T(Id.GreaterThan)).ToProduction(new TypeArgumentPlaceholderTreeConstructionNode())["typeArguments"].Optional())
			).ToProduction(AstNode<SimpleName>().Set(x => x.Text, "text").Items(x => x.TypeArguments, "typeArguments"));
			// An anonymous method is stored as a LambdaExpression, and its parameter list,
			// parentheses included, may be omitted.
			anonymousMethodExpression.Production = (this.T(Id.Delegate) + (this.T(Id.OpenParenthesis) + formalParameterList["parameters"].Optional() + this.T(Id.CloseParenthesis)).Optional() + block["body"])
				.ToProduction(AstNode<LambdaExpression>().Items(x => x.Parameters, "parameters").Set(x => x.Body, "body"));
			// The parameters are a single bare name, or parentheses holding implicitly typed names
			// when onIsImplicitLambdaParameterNext holds, a formal parameter list, or nothing. The
			// body after => is either a block or an expression.
			lambdaExpression.Production = (
				(lambdaParameter["parameters"]
				| (this.T(Id.OpenParenthesis) + (
					(lambdaParameter["parameters"] + (this.T(Id.Comma) + lambdaParameter["parameters"]).ZeroOrMore()).When(this.onIsImplicitLambdaParameterNext)
					| formalParameterList["parameters"]
				).Optional() + this.T(Id.CloseParenthesis)))
				+ this.T(Id.Lambda) + (block["body"] | expression["body"])
			).ToProduction(AstNode<LambdaExpression>().Items(x => x.Parameters, "parameters").Set(x => x.Body, "body"));
			// A lambda parameter is just a name and becomes a ParameterDeclaration with no type.
			lambdaParameter.Production = simpleName["name"].ToProduction(AstNode<ParameterDeclaration>().Set(x => x.Name, "name"));
			// The leading from clause and the query body are both matched under the operators
			// label, which feeds QueryOperators.
			queryExpression.Production = (fromClause["operators"] + queryBody["operators"]).ToProduction(AstNode<QueryExpression>().Items(x => x.QueryOperators, "operators"));
			// The range variable's type is optional and is taken only when onIsNonTerminalNext
			// holds.
			fromClause.Production = (this.T(Id.From) + type["type"].When(this.onIsNonTerminalNext).Optional() + simpleName["name"] + this.T(Id.In) + expression["expression"])
				.ToProduction(AstNode<FromQueryOperator>().Set(x => x.Type, "type").Set(x => x.VariableName, "name").Set(x => x.Expression, "expression"));
			// Only further from and where clauses may come before the final select or group.
			queryBody.Production = ((fromClause
				| (this.T(Id.Where) + expression["expression"]).ToProduction(AstNode<WhereQueryOperator>().Set(x => x.Expression, "expression"))).ZeroOrMore()
				+ selectOrGroupClause
			)["operators"].ToProduction(AstChildrenFrom("QueryBody", "operators"));
			// group x by key stores the grouped value and the key expression separately.
			selectOrGroupClause.Production = (
				(this.T(Id.Select) + expression["expression"]).ToProduction(AstNode<SelectQueryOperator>().Set(x => x.Expression, "expression"))
				| (this.T(Id.Group) + expression["expression"] + this.T(Id.By) + expression["key"])
					.ToProduction(AstNode<GroupQueryOperator>().Set(x => x.Expression, "expression").Set(x => x.KeyExpression, "key"))
			).ToProduction();

			#endregion

			// Parsing starts at the compilation unit.
			this.Root = compilationUnit;
		}
	
		#region Grammar building helpers

		/// <summary>
		/// The body is either braces around statements, wrapped in a node of type T and labelled
		/// body, or a lone semicolon for a member without a body. The semicolon form carries no
		/// body label, so no body node results.
		/// </summary>
		private EbnfTerm BodyTerm<T>(NonTerminal statement, System.Linq.Expressions.Expression<Func<T, ICollection<Statement>>> statements) where T : class, IAstNode, new() {
			EbnfTerm body = (this.T(Id.OpenCurlyBrace) + statement.ZeroOrMore()["statements"] + this.T(Id.CloseCurlyBrace))
				.ToProduction(AstNode<T>().Items(statements, "statements"))["body"];
			return body | this.T(Id.SemiColon);
		}

		private EbnfTerm Choice(params int[] ids) {
			return this.Choice(null, ids);
		}

		/// <summary>
		/// Folds the ids into one alternation from left to right. With a label, each alternative
		/// carries it, so the chosen token can be found under that label. An empty id list returns
		/// null.
		/// </summary>
		private EbnfTerm Choice(string label, params int[] ids) {
			EbnfTerm result = null;
			foreach (int id in ids) {
				EbnfTerm term = this.T(id).ToTerm();
				if (label != null)
					term = term[label];
				result = (result == null ? term : result | term);
			}
			return result;
		}

		private NonTerminal Create(string key, string errorAlias) {
			return new NonTerminal(key) { ErrorAlias = errorAlias };
		}

		/// <summary>
		/// Each call makes a fresh non-terminal, so every kind of literal gets its own key and
		/// error alias while all of them are found under the value label.
		/// </summary>
		private EbnfTerm Literal(int id, string key, string errorAlias) {
			NonTerminal literal = this.Create(key, errorAlias);
			literal.Production = this.T(id).ToProduction();
			return literal["value"];
		}

		/// <summary>
		/// These alternatives are shared by class and struct members. Nested types come first, a
		/// constructor only when IsConstructorNext holds, then const, event and conversion operator
		/// declarations, with the typed member as the fallback.
		/// </summary>
		private EbnfTerm MemberDeclarationCoreTerm(NonTerminal typeDeclarationCore, NonTerminal constructorDeclaration, NonTerminal constantDeclaration,
			NonTerminal eventDeclaration, NonTerminal conversionOperatorDeclaration, NonTerminal typedMemberDeclaration) {
			return typeDeclarationCore
				| constructorDeclaration.ToTerm().When(this.IsConstructorNext)
				| constantDeclaration
				| eventDeclaration
				| conversionOperatorDeclaration
				| typedMemberDeclaration;
		}

		/// <summary>
		/// The return type node takes its offsets from the matched type, so it spans exactly that
		/// type. When no type matched, the offsets are left untouched.
		/// </summary>
		private static NodeSpec<ReturnTypeDeclaration> ReturnTypeNode(string label) {
			return AstNode<ReturnTypeDeclaration>().Set(x => x.Type, label).With(delegate(ReturnTypeDeclaration returnType, IAstNodeMatchCollection matches) {
				if (returnType.Type != null) {
					returnType.StartOffset = returnType.Type.StartOffset;
					returnType.EndOffset = returnType.Type.EndOffset;
				}
			});
		}

		/// <summary>
		/// Type arguments after the name are taken only when IsTypeArgumentList holds. A non-null
		/// label lets the enclosing rule find the name under it, and with null the production stays
		/// unlabelled.
		/// </summary>
		private EbnfProduction SimpleNameExpressionTerm(NonTerminal identifier, NonTerminal typeArgumentList, string label) {
			EbnfProduction production = (identifier["text"] + typeArgumentList["typeArguments"].When(this.IsTypeArgumentList).Optional())
				.ToProduction(AstNode<SimpleName>().Set(x => x.Text, "text").Items(x => x.TypeArguments, "typeArguments"));
			production.Label = label;
			return production;
		}

		private Terminal T(int id) {
			return this.T(id, null);
		}

		/// <summary>
		/// Returns the cached terminal for the id, or creates and caches one. A key passed for an
		/// id that is already cached is ignored.
		/// </summary>
		private Terminal T(int id, string key) {
			Terminal terminal;
			if (!terminals.TryGetValue(id, out terminal)) {
				if (key == null) {
					// With no key given, reflection finds the const field of CSharpTokenId whose
					// value equals the id, and the first such field's name becomes the key. If no
					// field matches, the key stays null.
					foreach (System.Reflection.FieldInfo field in typeof(CSharpTokenId).GetFields()) {
						if (field.IsLiteral && ((int)field.GetValue(null) == id)) {
							key = field.Name;
							break;
						}
					}
				}
				terminal = new Terminal(id, key);
				terminals.Add(id, terminal);
			}
			return terminal;
		}

		/// <summary>
		/// Sets the fields every type declaration shares: the keyword, the name, the type
		/// parameters with their where clauses merged by ApplyTypeParameterConstraints, and the
		/// base types.
		/// </summary>
		private static NodeSpec<T> TypeDeclarationNode<T>() where T : TypeDeclaration, new() {
			return AstNode<T>().Set(x => x.Value, "keyword").Set(x => x.Name, "name").Items(x => x.TypeParameters, "typeParameters")
				.With(ApplyTypeParameterConstraints).Items(x => x.BaseTypes, "bases");
		}

		#endregion

		#region Predicates

		/// <summary>
		/// Requires onIsInvocationAfterNext to hold and IsConstraintLookahead not to hold.
		/// </summary>
		private bool IsConstructorNext(IParserState state) {
			return this.onIsInvocationAfterNext(state) && !this.IsConstraintLookahead(state);
		}

		/// <summary>
		/// Matches the label constraints, which the where clause rule gives its constraint list.
		/// </summary>
		private static bool IsConstraintClauseMatch(IAstNodeMatch match) {
			return match.Label == "constraints";
		}

		/// <summary>
		/// The next token must be global, and IsIdentifierQualifier must also hold.
		/// </summary>
		private bool IsGlobalQualifierNext(IParserState state) {
			return (state.TokenReader.LookAheadToken.Id == Id.Global) && this.IsIdentifierQualifier(state);
		}

		#endregion

		#region Tree construction

		/// <summary>
		/// Each * match raises PointerLevel, and the first other non-null match becomes the only
		/// identifier, keeping its offsets. Later matches add no identifier once one exists. For
		/// example, int with no stars gives one identifier int and PointerLevel 0.
		/// </summary>
		private static void AddIdentifierFromText(QualifiedName name, IAstNodeMatchCollection matches) {
			int pointerLevel = 0;
			foreach (IAstNodeMatch match in matches) {
				if (match.Node == null)
					continue;
				if (match.Node.Value == "*")
					pointerLevel++;
				else if (name.Identifiers.Count == 0)
					name.Identifiers.Add(new SimpleName() { Text = match.Node.Value, StartOffset = match.Node.StartOffset, EndOffset = match.Node.EndOffset });
			}
			name.PointerLevel = pointerLevel;
		}

		/// <summary>
		/// The statements of the matched block are copied into a new AccessorBody spanning the
		/// block. With a semicolon body no block is found, and Body stays unset.
		/// </summary>
		private static void ApplyAccessor(AccessorDeclaration accessor, IAstNodeMatchCollection matches) {
			accessor.Modifiers = GetModifiers(matches);
			BlockStatement block = FindNode<BlockStatement>(matches, "body");
			if (block != null) {
				accessor.Body = new AccessorBody() { StartOffset = block.StartOffset, EndOffset = block.EndOffset };
				foreach (Statement statement in block.Statements)
					accessor.Body.Statements.Add(statement);
			}
		}

		/// <summary>
		/// Any modifier whose text is not ref becomes Out; the argument rule offers only ref and
		/// out.
		/// </summary>
		private static void ApplyArgumentModifier(Argument argument, IAstNodeMatchCollection matches) {
			IAstNode modifier = FindNode<IAstNode>(matches, "modifier");
			if (modifier != null)
				argument.Modifiers = (modifier.Value == "ref" ? ParameterModifiers.Ref : ParameterModifiers.Out);
		}

		private static void ApplyConstraints(TypeParameter typeParameter, IAstNodeMatchCollection matches) {
			// Every clause node gets the Value constraint, even one without constraints.
			typeParameter.Value = "constraint";
			IAstNode constraints = FindNode<IAstNode>(matches, "constraints");
			if (constraints == null)
				return;
			// QualifiedName children are type constraints. Other children are recognized by the
			// texts class, struct or new, and anything else is skipped.
			foreach (IAstNode constraint in constraints.Children) {
				QualifiedName type = constraint as QualifiedName;
				if (type != null)
					typeParameter.TypeConstraints.Add(type);
				else if (constraint.Value == "class")
					typeParameter.HasReferenceTypeConstraint = true;
				else if (constraint.Value == "struct")
					typeParameter.HasValueTypeConstraint = true;
				else if (constraint.Value == "new")
					typeParameter.HasConstructorConstraint = true;
			}
		}

		/// <summary>
		/// Every declarator gets the same QualifiedName object, so int a, b; gives a and b one
		/// shared type node. With no type match, each declarator gets null.
		/// </summary>
		private static void ApplyDeclaratorType(VariableDeclarationStatement declaration, IAstNodeMatchCollection matches) {
			QualifiedName type = FindNode<QualifiedName>(matches, "type");
			foreach (VariableDeclarator declarator in declaration.Declarators)
				declarator.Type = type;
		}

		private static void ApplyParameterModifier(ParameterDeclaration parameter, IAstNodeMatchCollection matches) {
			IAstNode modifier = FindNode<IAstNode>(matches, "modifier");
			if (modifier == null)
				return;
			// Maps the four modifier words to ParameterModifiers; any other text leaves Modifiers
			// unchanged.
			switch (modifier.Value) {
				case "ref":
					parameter.Modifiers = ParameterModifiers.Ref;
					break;
				case "out":
					parameter.Modifiers = ParameterModifiers.Out;
					break;
				case "this":
					parameter.Modifiers = ParameterModifiers.Extension;
					break;
				case "params":
					parameter.Modifiers = ParameterModifiers.ParameterArray;
					break;
			}
		}

		/// <summary>Copies the constraint clauses matched with the <c>constraint</c> label to the type parameters of the same name.</summary>
		private static void ApplyTypeParameterConstraints(IAstNode node, IAstNodeMatchCollection matches) {
			// Only type, method and interface method declarations carry type parameters. For any
			// other node, or when there are no where clauses, nothing happens.
			IList<TypeParameter> typeParameters = null;
			if (node is TypeDeclaration)
				typeParameters = ((TypeDeclaration)node).TypeParameters;
			else if (node is MethodDeclaration)
				typeParameters = ((MethodDeclaration)node).TypeParameters;
			else if (node is InterfaceMethodDeclaration)
				typeParameters = ((InterfaceMethodDeclaration)node).TypeParameters;
			IAstNode clauses = FindNode<IAstNode>(matches, "constraint");
			if ((typeParameters == null) || (clauses == null))
				return;

			foreach (IAstNode child in clauses.Children) {
				TypeParameter clause = child as TypeParameter;
				// Skips children that are not TypeParameter clauses or that have no name.
				if ((clause == null) || (clause.Name == null))
					continue;
				// The first type parameter whose name text equals the clause's name receives the
				// clause. A clause that names no declared type parameter is dropped.
				TypeParameter typeParameter = typeParameters.FirstOrDefault(x => (x.Name != null) && (x.Name.Text == clause.Name.Text));
				if (typeParameter == null)
					continue;
				// Type constraints are appended and the flags are ORed, so two clauses for the
				// same parameter add up rather than replace each other.
				foreach (QualifiedName constraint in clause.TypeConstraints)
					typeParameter.TypeConstraints.Add(constraint);
				typeParameter.HasReferenceTypeConstraint |= clause.HasReferenceTypeConstraint;
				typeParameter.HasValueTypeConstraint |= clause.HasValueTypeConstraint;
				typeParameter.HasConstructorConstraint |= clause.HasConstructorConstraint;
			}
		}

		private static IAstNode CreateAssignment(IAstNodeMatchCollection matches) {
			IAstNode left = FindNode<IAstNode>(matches, "left");
			IAstNode operatorNode = FindNode<IAstNode>(matches, "operator");
			OperatorKind kind;
			// Returns the left side unchanged when no operator matched or its text is not an
			// assignment operator, so a plain conditional expression passes through this node.
			if ((operatorNode == null) || (operatorNode.Value == null) || !assignmentOperatorKinds.TryGetValue(operatorNode.Value, out kind))
				return left;
			// The assignment spans all its matches, from the start of the left side to the end of
			// the right side.
			return new AssignmentExpression() {
				StartOffset = matches.StartOffset,
				EndOffset = matches.EndOffset,
				Operator = kind,
				LeftExpression = left as Expression,
				RightExpression = FindNode<Expression>(matches, "right")
			};
		}

		/// <summary>Builds binary operations from operands and operators, by operator precedence.</summary>
		private static IAstNode CreateBinary(IAstNodeMatchCollection matches) {
			// Operands and operators must alternate, starting with an operand. When both lists
			// have the same count the next node must be an Expression, and otherwise it must not
			// be one. A node out of turn ends the scan, so only the well-formed prefix of the run
			// is folded.
			List<Expression> operands = new List<Expression>();
			List<string> operators = new List<string>();
			foreach (IAstNodeMatch match in matches) {
				if (match.Node == null)
					continue;
				if (operands.Count == operators.Count) {
					Expression operand = match.Node as Expression;
					if (operand == null)
						break;
					operands.Add(operand);
				}
				else if (match.Node is Expression)
					break;
				else
					operators.Add(match.Node.Value);
			}
			// With no operand, the first match's node is returned as it is, or null when there are
			// no matches.
			if (operands.Count == 0)
				return (matches.Count > 0 ? matches[0].Node : null);
			// Operators without a right operand are dropped, leaving one fewer operator than
			// operands. With 2 operands and 2 operators, RemoveRange(1, 1) leaves one operator.
			if (operators.Count >= operands.Count)
				operators.RemoveRange(operands.Count - 1, operators.Count - operands.Count + 1);

			// Folding starts at the first operand and admits every precedence, since the lowest
			// precedence is 0.
			int position = 0;
			return CreateBinary(operands, operators, ref position, 0);
		}

		/// <summary>
		/// Uses precedence climbing: operands[position] is the left side and operators[position]
		/// the operator after it. While the next operator's precedence is at least
		/// minimumPrecedence, its right side is folded with a minimum one higher, so operators of
		/// equal precedence group to the left. For a + b * c, + at 9 recurses with minimum 10,
		/// takes b * c at 10 and stops, giving a + (b * c). Likewise a - b - c gives (a - b) - c.
		/// </summary>
		private static Expression CreateBinary(List<Expression> operands, List<string> operators, ref int position, int minimumPrecedence) {
			Expression left = operands[position];
			while ((position < operators.Count) && (GetPrecedence(operators[position]) >= minimumPrecedence)) {
				string operatorText = operators[position];
				position++;
				Expression right = CreateBinary(operands, operators, ref position, GetPrecedence(operatorText) + 1);
				Expression result;
				// For is and as, the right side is the type operand and is kept only if it is a
				// QualifiedName.
				if (operatorText == "is")
					result = new IsTypeOfExpression() { Expression = left, Type = right as QualifiedName };
				else if (operatorText == "as")
					result = new TryCastExpression() { Expression = left, Type = right as QualifiedName };
				else {
					OperatorKind kind;
					// An operator text that is not in the table leaves kind at OperatorKind's
					// default value.
					binaryOperatorKinds.TryGetValue(operatorText ?? string.Empty, out kind);
					result = new BinaryOperatorExpression() { Operator = kind, LeftExpression = left, RightExpression = right };
				}
				// The new node spans from its left operand's start to its right operand's end.
				result.StartOffset = left.StartOffset;
				result.EndOffset = right.EndOffset;
				left = result;
			}
			return left;
		}

		/// <summary>Groups consecutive extern alias and using directives into sections.</summary>
		private static void CreateCompilationUnitMembers(CompilationUnit compilationUnit, IAstNodeMatchCollection matches) {
			IAstNode content = FindNode<IAstNode>(matches, "content");
			if (content == null)
				return;
			// Consecutive extern alias directives share one ExternalAliasDirectiveSection, and
			// consecutive using directives share one UsingDirectiveSection. A section grows only
			// while it is the last member, so using A; namespace N { } using B; yields two using
			// sections around the namespace. Any other DotNetAstNodeBase item is added as it is,
			// and items of any other type are dropped.
			foreach (IAstNode item in content.Children) {
				DotNetAstNodeBase last = compilationUnit.Members.LastOrDefault();
				if (item is ExternalAliasDirective) {
					ExternalAliasDirectiveSection section = last as ExternalAliasDirectiveSection;
					if (section == null) {
						section = new ExternalAliasDirectiveSection() { StartOffset = item.StartOffset };
						compilationUnit.Members.Add(section);
					}
					// The section runs from its first directive's start to its latest directive's
					// end.
					section.Directives.Add((DotNetAstNodeBase)item);
					section.EndOffset = item.EndOffset;
				}
				else if (item is UsingDirective) {
					UsingDirectiveSection section = last as UsingDirectiveSection;
					if (section == null) {
						section = new UsingDirectiveSection() { StartOffset = item.StartOffset };
						compilationUnit.Members.Add(section);
					}
					section.Directives.Add((DotNetAstNodeBase)item);
					section.EndOffset = item.EndOffset;
				}
				else if (item is DotNetAstNodeBase)
					compilationUnit.Members.Add((DotNetAstNodeBase)item);
			}
		}

		private static IAstNode CreateConditional(IAstNodeMatchCollection matches) {
			IAstNode condition = FindNode<IAstNode>(matches, "condition");
			Expression trueExpression = FindNode<Expression>(matches, "true");
			// Without a true branch no ?: matched, and the condition node is returned unchanged.
			if (trueExpression == null)
				return condition;
			return new ConditionalExpression() {
				StartOffset = matches.StartOffset,
				EndOffset = matches.EndOffset,
				ConditionExpression = condition as Expression,
				TrueExpression = trueExpression,
				FalseExpression = FindNode<Expression>(matches, "false")
			};
		}

		private static IAstNode CreateDeclarationStatement(IAstNodeMatchCollection matches) {
			VariableDeclarationStatement declaration = FindNode<VariableDeclarationStatement>(matches, "declaration");
			if (declaration != null) {
				// IsConstant comes from whether the const keyword matched. The offsets are widened
				// to the whole statement, including const and the semicolon.
				declaration.IsConstant = (FindNode<IAstNode>(matches, "const") != null);
				declaration.StartOffset = matches.StartOffset;
				declaration.EndOffset = matches.EndOffset;
			}
			return declaration;
		}

		/// <summary>Applies the attribute sections and modifiers matched before a type or member declaration to it.</summary>
		private static IAstNode CreateDeclaration(IAstNodeMatchCollection matches) {
			// Returns null when no member matched.
			IAstNode member = FindNode<IAstNode>(matches, "member");
			if (member == null)
				return null;

			// Only the AttributeSection children of the attributes node are kept.
			List<AttributeSection> sections = new List<AttributeSection>();
			IAstNode attributes = FindNode<IAstNode>(matches, "attributes");
			if (attributes != null) {
				foreach (IAstNode child in attributes.Children) {
					if (child is AttributeSection)
						sections.Add((AttributeSection)child);
				}
			}
			Modifiers modifiers = GetModifiers(matches);

			// Modifiers are ORed into those the declaration already has. A member that is neither
			// a type declaration nor a type member declaration is returned without the attributes
			// and modifiers.
			TypeDeclaration typeDeclaration = member as TypeDeclaration;
			TypeMemberDeclaration memberDeclaration = member as TypeMemberDeclaration;
			if (typeDeclaration != null) {
				typeDeclaration.Modifiers |= modifiers;
				foreach (AttributeSection section in sections)
					typeDeclaration.AttributeSections.Add(section);
			}
			else if (memberDeclaration != null) {
				memberDeclaration.Modifiers |= modifiers;
				foreach (AttributeSection section in sections)
					memberDeclaration.AttributeSections.Add(section);
			}
			// The start moves back to the first attribute or modifier only when any were present,
			// so a bare member keeps its own start.
			if ((sections.Count > 0) || (modifiers != Modifiers.None))
				member.StartOffset = matches.StartOffset;
			return member;
		}

		/// <summary>
		/// Concatenates, in order, the values of all non-null matches into the text of one
		/// DefaultAstNode that spans the matches.
		/// </summary>
		private static IAstNode CreateDottedText(IAstNodeMatchCollection matches) {
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			foreach (IAstNodeMatch match in matches) {
				if (match.Node != null)
					text.Append(match.Node.Value);
			}
			return new DefaultAstNode(text.ToString()) { StartOffset = matches.StartOffset, EndOffset = matches.EndOffset };
		}

		private static IAstNode CreateNamedMember(IAstNodeMatchCollection matches) {
			// The member node has no name of its own at this point. The name matched before it is
			// copied onto a method or property, and the member's start moves back to that name.
			IAstNode member = FindNode<IAstNode>(matches, "member");
			SimpleName name = FindNode<SimpleName>(matches, "name");
			if (member is MethodDeclaration)
				((MethodDeclaration)member).Name = name;
			else if (member is PropertyDeclaration)
				((PropertyDeclaration)member).Name = name;
			if (member != null)
				member.StartOffset = matches.StartOffset;
			return member;
		}

		private static IAstNode CreateOverloadableOperatorKind(IAstNodeMatchCollection matches) {
			// Looks the operator text up in overloadableOperatorKinds, then in
			// binaryOperatorKinds, and returns a DefaultAstNode holding the enum member's name: +
			// gives Addition and ++ gives PostIncrement. A null or unknown text gives null.
			IAstNode operatorNode = FindNode<IAstNode>(matches, "operator");
			OperatorKind kind;
			if ((operatorNode == null) || (operatorNode.Value == null))
				return null;
			if (!overloadableOperatorKinds.TryGetValue(operatorNode.Value, out kind) && !binaryOperatorKinds.TryGetValue(operatorNode.Value, out kind))
				return null;
			return new DefaultAstNode(kind.ToString());
		}

		/// <summary>Gives the target of each member access, call, element access or postfix operation following a primary expression.</summary>
		private static IAstNode CreatePrimary(IAstNodeMatchCollection matches) {
			// Walks the matches from left to right. The first non-null node starts the chain, and
			// each later suffix node takes the chain so far as its target and becomes the new
			// chain. For a.b(c)[0]++ this gives postfix ++ over element access over a call over
			// member access b on a. Nodes of any other kind are skipped without breaking the
			// chain.
			IAstNode current = null;
			foreach (IAstNodeMatch match in matches) {
				IAstNode node = match.Node;
				if (node == null)
					continue;
				if (current == null) {
					current = node;
					continue;
				}
				Expression target = current as Expression;
				if (node is MemberAccess)
					((MemberAccess)node).TargetExpression = target;
				else if (node is InvocationExpression)
					((InvocationExpression)node).TargetExpression = target;
				else if (node is ElementAccessExpression)
					((ElementAccessExpression)node).TargetExpression = target;
				else if (node is UnaryOperatorExpression)
					((UnaryOperatorExpression)node).Expression = target;
				else
					continue;
				// Each link starts where the chain it wraps starts.
				node.StartOffset = current.StartOffset;
				current = node;
			}
			return current;
		}

		/// <summary>Applies the nullable mark, pointer marks and array ranks that follow a type name to it.</summary>
		private static IAstNode CreateSeparatedList(IAstNodeMatchCollection matches) {
			// Builds one node that spans the matches. Its children are the matched nodes except
			// null ones and commas, so class, new() gives two children.
			DefaultAstNode list = new DefaultAstNode() { StartOffset = matches.StartOffset, EndOffset = matches.EndOffset };
			foreach (IAstNodeMatch match in matches) {
				if ((match.Node != null) && (match.Node.Value != ","))
					list.Children.Add(match.Node);
			}
			return list;
		}

		private static IAstNode CreateType(IAstNodeMatchCollection matches) {
			// The first non-null match must be a QualifiedName; if it is not, that node is
			// returned unchanged. Later marks then modify the name: ? sets IsNullable, each *
			// raises PointerLevel, and each bracket group adds its rank, where [ counts 1 and each
			// comma adds one, so int[,][] ends with ranks 2 then 1.
			QualifiedName name = null;
			int rank = 0;
			foreach (IAstNodeMatch match in matches) {
				if (match.Node == null)
					continue;
				if (name == null) {
					name = match.Node as QualifiedName;
					if (name == null)
						return match.Node;
					continue;
				}
				switch (match.Node.Value) {
					case "?":
						name.IsNullable = true;
						break;
					case "*":
						name.PointerLevel++;
						break;
					case "[":
						rank = 1;
						break;
					case ",":
						rank++;
						break;
					case "]":
						name.ArrayRankSpecifiers.Add(rank);
						break;
				}
			}
			// The name is widened to end after its last suffix.
			if (name != null)
				name.EndOffset = matches.EndOffset;
			return name;
		}

		/// <summary>
		/// Gives a node the span of all its matches, so an object creation begins at new.
		/// </summary>
		private static IAstNode ExtendToMatches(IAstNode node, IAstNodeMatchCollection matches) {
			if (node != null) {
				node.StartOffset = matches.StartOffset;
				node.EndOffset = matches.EndOffset;
			}
			return node;
		}

		/// <summary>
		/// Scans the matches in order for the label. A match whose node is a T is returned at once;
		/// otherwise its direct children are tried, which reaches a node one level inside a
		/// labelled list node. No deeper level is searched, and null is returned when nothing fits.
		/// </summary>
		private static T FindNode<T>(IAstNodeMatchCollection matches, string label) where T : class, IAstNode {
			foreach (IAstNodeMatch match in matches) {
				if ((match.Label != label) || (match.Node == null))
					continue;
				T node = match.Node as T;
				if (node != null)
					return node;
				foreach (IAstNode child in match.Node.Children) {
					node = child as T;
					if (node != null)
						return node;
				}
			}
			return null;
		}

		/// <summary>
		/// A target that is not an Expression is wrapped in a new SimpleName with its text and
		/// offsets. A missing target gives null, as for goto default.
		/// </summary>
		private static Expression FindExpressionOrName(IAstNodeMatchCollection matches, string label) {
			Expression expression = FindNode<Expression>(matches, label);
			if (expression != null)
				return expression;
			IAstNode node = FindNode<IAstNode>(matches, label);
			return (node != null ? new SimpleName() { Text = node.Value, StartOffset = node.StartOffset, EndOffset = node.EndOffset } : null);
		}

		/// <summary>
		/// Reads the node under the modifiers label and ORs in the flag of each child whose text is
		/// in modifierKinds, so public static gives Public | Static. Without modifiers the result
		/// is None.
		/// </summary>
		private static Modifiers GetModifiers(IAstNodeMatchCollection matches) {
			Modifiers modifiers = Modifiers.None;
			IAstNode node = FindNode<IAstNode>(matches, "modifiers");
			if (node != null) {
				foreach (IAstNode child in node.Children) {
					Modifiers modifier;
					if ((child.Value != null) && modifierKinds.TryGetValue(child.Value, out modifier))
						modifiers |= modifier;
				}
			}
			return modifiers;
		}

		/// <summary>
		/// Higher numbers bind tighter, from 10 for the multiplicative operators down to 1 for ||.
		/// Any other text, ?? included, gets 0, the loosest precedence.
		/// </summary>
		private static int GetPrecedence(string operatorText) {
			switch (operatorText) {
				case "*":
				case "/":
				case "%":
					return 10;
				case "+":
				case "-":
					return 9;
				case "<<":
				case ">>":
					return 8;
				case "<":
				case ">":
				case "<=":
				case ">=":
				case "is":
				case "as":
					return 7;
				case "==":
				case "!=":
					return 6;
				case "&":
					return 5;
				case "^":
					return 4;
				case "|":
					return 3;
				case "&&":
					return 2;
				case "||":
					return 1;
				default:
					return 0;
			}
		}

		/// <summary>
		/// A tree construction that gives the node a method creates from the matches.
		/// </summary>
		private class CallbackTreeConstructionNode : TreeConstructionNodeBase {

			/// <summary>
			/// Called with the match collection to build the node.
			/// </summary>
			private readonly Func<IAstNodeMatchCollection, IAstNode> create;
			/// <summary>
			/// The text that ToEbnfString returns to describe this construction.
			/// </summary>
			private readonly string ebnf;

			public CallbackTreeConstructionNode(Func<IAstNodeMatchCollection, IAstNode> create, string ebnf) {
				this.create = create;
				this.ebnf = ebnf;
			}

			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				// A null collection yields null without calling the callback.
				return (matches != null ? create(matches) : null);
			}

			public override string ToEbnfString() {
				return ebnf;
			}
		}

		/// <summary>
		/// Represents a parser constructed node that gives an event declaration the type matched before it.
		/// </summary>
		private partial class EventTypeTreeConstructionNode {

			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				// Takes the last match labelled member and the first labelled type. Each predicate
				// is created on first use and cached in a field for later calls. No member match
				// gives null.
				IAstNodeMatch memberMatch = matches.LastOrDefault(memberMatchPredicate ?? (memberMatchPredicate = match => match.Label == "member"));
				if (memberMatch == null)
					return null;
				IAstNodeMatch typeMatch = matches.FirstOrDefault(typeMatchPredicate ?? (typeMatchPredicate = match => match.Label == "type"));
				EventDeclaration eventDeclaration = memberMatch.Node as EventDeclaration;
				// The type is kept only if it is a QualifiedName, and is null otherwise.
				QualifiedName type = (typeMatch != null ? typeMatch.Node as QualifiedName : null);
				// The delegate type and every declarator get the same type object, and the event's
				// start moves back to the start of the whole match. A member that is not an
				// EventDeclaration is returned unchanged.
				if (eventDeclaration != null) {
					eventDeclaration.DelegateType = type;
					foreach (VariableDeclarator declarator in eventDeclaration.Declarators)
						declarator.Type = type;
					eventDeclaration.StartOffset = matches.StartOffset;
				}
				return memberMatch.Node;
			}
		}

		#endregion
	}
}
