/*
 * Builds the VB grammar for the LL parser in one constructor. It creates every non-terminal and
 * gives each a production made of VBTokenId terminals, look-ahead predicates (When), completion
 * callbacks and error handlers, then sets the compilation unit as the root. Each production
 * carries a tree construction that turns its labeled matches into nodes of the shared .NET AST,
 * mostly through the NodeSpec builders of DotNetGrammarBase and the private construction nodes
 * declared here. Static tables translate VB keyword and operator text into Modifiers and
 * OperatorKind values as nodes are built. The grammar helpers read typeNameSymbol and
 * parameterListSymbol, so those fields must be set before any production uses them.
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
using DotNetResources = QuaneniaSoftware.Products.Text.Addons.DotNet.Resources;
using Id = QuaneniaSoftware.Text.Languages.VB.Implementation.VBTokenId;

namespace QuaneniaSoftware.Text.Languages.VB.Implementation {

	/// <summary>
	/// Holds the terminals, non-terminals and productions of the VB grammar.
	/// </summary>
	public partial class VBGrammar : DotNetGrammarBase {

		#region Fields

		/// <summary>
		/// Maps the value of each public literal constant of VBTokenId to its field name; T uses
		/// the name as the terminal key and the keyword rule takes its ids from here. ToDictionary
		/// throws on a repeated key, so two constants with the same value would make the type fail
		/// to initialize.
		/// </summary>
		private static readonly Dictionary<int, string> tokenKeys = typeof(VBTokenId).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
			.Where(field => field.IsLiteral).ToDictionary(field => (int)field.GetRawConstantValue(), field => field.Name);

		/// <summary>
		/// Translates modifier keyword text into Modifiers flags for ModifiersOf, ignoring case.
		/// Several keywords share a flag: Shared and Static both give Static, MustInherit and
		/// MustOverride give Abstract, NotInheritable and NotOverridable give Sealed. Accepted
		/// modifiers with no entry, such as Dim, Overloads, WriteOnly, Default, WithEvents,
		/// Widening and Narrowing, add no flag.
		/// </summary>
		private static readonly Dictionary<string, Modifiers> modifierKinds = new Dictionary<string, Modifiers>(StringComparer.OrdinalIgnoreCase) {
			{ "Public", Modifiers.Public }, { "Private", Modifiers.Private }, { "Protected", Modifiers.Family }, { "Friend", Modifiers.Assembly },
			{ "Shared", Modifiers.Static }, { "Static", Modifiers.Static }, { "MustInherit", Modifiers.Abstract }, { "MustOverride", Modifiers.Abstract },
			{ "Overridable", Modifiers.Virtual }, { "Overrides", Modifiers.Override }, { "NotInheritable", Modifiers.Sealed }, { "NotOverridable", Modifiers.Sealed },
			{ "ReadOnly", Modifiers.ReadOnly }, { "Shadows", Modifiers.New }, { "Partial", Modifiers.Partial }, { "Const", Modifiers.Const }
		};
		/// <summary>
		/// Translates operator text into OperatorKind for OperatorKindOf, ignoring case, so
		/// BinaryNode and operator declarations share one table. Several texts share a kind: / and
		/// \ give Division, + and &amp; give Addition, =, Is and Like give Equality, and &lt;&gt;
		/// and IsNot give Inequality. Any text without an entry, CType for one, yields
		/// OperatorKind.None.
		/// </summary>
		private static readonly Dictionary<string, OperatorKind> operatorKinds = new Dictionary<string, OperatorKind>(StringComparer.OrdinalIgnoreCase) {
			{ "+", OperatorKind.Addition }, { "-", OperatorKind.Subtraction }, { "*", OperatorKind.Multiplication }, { "/", OperatorKind.Division },
			{ "\\", OperatorKind.Division }, { "Mod", OperatorKind.Modulus }, { "&", OperatorKind.Addition }, { "And", OperatorKind.BitwiseAnd },
			{ "Or", OperatorKind.BitwiseOr }, { "Xor", OperatorKind.ExclusiveOr }, { "AndAlso", OperatorKind.ConditionalAnd }, { "OrElse", OperatorKind.ConditionalOr },
			{ "<<", OperatorKind.LeftShift }, { ">>", OperatorKind.RightShift }, { "=", OperatorKind.Equality }, { "<>", OperatorKind.Inequality },
			{ "<", OperatorKind.LessThan }, { ">", OperatorKind.GreaterThan }, { "<=", OperatorKind.LessThanOrEqual }, { ">=", OperatorKind.GreaterThanOrEqual },
			{ "Is", OperatorKind.Equality }, { "IsNot", OperatorKind.Inequality }, { "Like", OperatorKind.Equality }, { "Not", OperatorKind.Negation },
			{ "IsTrue", OperatorKind.IsTrue }, { "IsFalse", OperatorKind.IsFalse }, { "Widening", OperatorKind.Implicit }, { "Narrowing", OperatorKind.Explicit }
		};
		/// <summary>
		/// Maps assignment operator text to its OperatorKind when an expression statement is built;
		/// the key is the text of the node matched as op. The lookup is ordinal and case-sensitive,
		/// which is enough because every key is made of symbols. \= shares DivisionAssignment with
		/// /=, and &amp;= shares AdditionAssignment with +=.
		/// </summary>
		private static readonly Dictionary<string, OperatorKind> assignmentKinds = new Dictionary<string, OperatorKind>() {
			{ "=", OperatorKind.Assignment }, { "+=", OperatorKind.AdditionAssignment }, { "-=", OperatorKind.SubtractionAssignment },
			{ "*=", OperatorKind.MultiplicationAssignment }, { "/=", OperatorKind.DivisionAssignment }, { "\\=", OperatorKind.DivisionAssignment },
			{ "&=", OperatorKind.AdditionAssignment }, { "<<=", OperatorKind.LeftShiftAssignment }, { ">>=", OperatorKind.RightShiftAssignment }
		};

		/// <summary>
		/// Cache for T: one Terminal per token id for this grammar instance, so every reference to
		/// an id in the productions yields the same object.
		/// </summary>
		private readonly Dictionary<int, Terminal> terminals = new Dictionary<int, Terminal>();

		/// <summary>The identifier non-terminal: an identifier or a contextual keyword.</summary>
		private NonTerminal identifierSymbol;
		/// <summary>The identifier-or-keyword non-terminal, used after a dot and for argument names.</summary>
		private NonTerminal identifierOrKeywordSymbol;
		/// <summary>The query operator non-terminal.</summary>
		private NonTerminal queryOperatorSymbol;
		/// <summary>The statement non-terminal.</summary>
		private NonTerminal statementSymbol;
		/// <summary>
		/// Read by NewTypeName, so BaseTypesTerm can refer to the type name non-terminal without
		/// taking it as an argument.
		/// </summary>
		private NonTerminal typeNameSymbol;
		/// <summary>
		/// Read by ParametersTerm, which many productions call while the constructor composes them;
		/// it must be set before the first of those.
		/// </summary>
		private NonTerminal parameterListSymbol;

		#endregion

		/// <summary>Initializes a new instance of the <see cref="VBGrammar"/> class.</summary>
		public VBGrammar() : base("VB") {
			// Non-terminals named by an error alias
			NonTerminal compilationUnitContent = this.Create("CompilationUnitContent", DotNetResources.VBCompilationUnitContentErrorAlias);
			NonTerminal namespaceDeclarationContent = this.Create("NamespaceDeclarationContent", DotNetResources.VBNamespaceDeclarationContentErrorAlias);
			NonTerminal classMemberDeclaration = this.Create("ClassMemberDeclaration", DotNetResources.VBClassMemberDeclarationErrorAlias);
			NonTerminal moduleMemberDeclaration = this.Create("ModuleMemberDeclaration", DotNetResources.VBModuleMemberDeclarationErrorAlias);
			NonTerminal structureMemberDeclaration = this.Create("StructureMemberDeclaration", DotNetResources.VBStructureMemberDeclarationErrorAlias);
			NonTerminal interfaceMemberDeclaration = this.Create("InterfaceMemberDeclaration", DotNetResources.VBInterfaceMemberDeclarationErrorAlias);
			NonTerminal enumerationMemberDeclaration = this.Create("EnumerationMemberDeclaration", DotNetResources.VBEnumerationMemberDeclarationErrorAlias);
			NonTerminal eventAccessorDeclaration = this.Create("EventAccessorDeclaration", DotNetResources.VBEventAccessorDeclarationErrorAlias);
			NonTerminal externalMethodDeclarationCore = this.Create("ExternalMethodDeclarationCore", DotNetResources.VBExternalMethodDeclarationCoreErrorAlias);
			NonTerminal interfaceMemberSpecifier = this.Create("InterfaceMemberSpecifier", DotNetResources.VBInterfaceMemberSpecifierErrorAlias);
			NonTerminal statement = this.Create("Statement", DotNetResources.VBStatementErrorAlias);
			NonTerminal statementTerminator = this.Create("StatementTerminator", DotNetResources.VBStatementTerminatorErrorAlias);
			NonTerminal lineTerminator = this.Create("LineTerminator", DotNetResources.VBLineTerminatorErrorAlias);
			NonTerminal documentEnd = this.Create("DocumentEnd", DotNetResources.VBDocumentEndErrorAlias);
			NonTerminal expression = this.Create("Expression", DotNetResources.VBExpressionErrorAlias);
			NonTerminal constantExpression = this.Create("ConstantExpression", DotNetResources.VBConstantExpressionErrorAlias);
			NonTerminal comparisonOperator = this.Create("ComparisonOperator", DotNetResources.VBComparisonOperatorErrorAlias);
			NonTerminal overloadableOperator = this.Create("OverloadableOperator", DotNetResources.VBOverloadableOperatorErrorAlias);
			NonTerminal operatorToken = this.Create("Operator", DotNetResources.VBOperatorErrorAlias);
			NonTerminal exitKind = this.Create("ExitKind", DotNetResources.VBExitKindErrorAlias);
			NonTerminal continueKind = this.Create("ContinueKind", DotNetResources.VBContinueKindErrorAlias);
			NonTerminal errorClause = this.Create("ErrorClause", DotNetResources.VBErrorClauseErrorAlias);
			NonTerminal typeName = this.Create("TypeName", DotNetResources.VBTypeNameErrorAlias);
			NonTerminal identifier = this.Create("Identifier", DotNetResources.VBIdentifierErrorAlias);
			NonTerminal contextualKeyword = this.Create("ContextualKeyword", DotNetResources.VBContextualKeywordErrorAlias);
			NonTerminal keyword = this.Create("Keyword", DotNetResources.VBKeywordErrorAlias);
			NonTerminal punctuation = this.Create("Punctuation", DotNetResources.VBPunctuationErrorAlias);
			NonTerminal literalCharacter = this.Create("LiteralCharacter", DotNetResources.VBLiteralCharacterErrorAlias);
			NonTerminal literalDate = this.Create("LiteralDate", DotNetResources.VBLiteralDateErrorAlias);
			NonTerminal literalDecimalInteger = this.Create("LiteralDecimalInteger", DotNetResources.VBLiteralDecimalIntegerErrorAlias);
			NonTerminal literalFloatingPoint = this.Create("LiteralFloatingPoint", DotNetResources.VBLiteralFloatingPointErrorAlias);
			NonTerminal literalHexadecimalInteger = this.Create("LiteralHexadecimalInteger", DotNetResources.VBLiteralHexadecimalIntegerErrorAlias);
			NonTerminal literalOctalInteger = this.Create("LiteralOctalInteger", DotNetResources.VBLiteralOctalIntegerErrorAlias);
			NonTerminal literalString = this.Create("LiteralString", DotNetResources.VBLiteralStringErrorAlias);
			NonTerminal literalXml = this.Create("LiteralXml", DotNetResources.VBLiteralXmlErrorAlias);

			// Other non-terminals
			NonTerminal compilationUnit = this.Create("CompilationUnit", null);
			// These rules get a null ErrorAlias, unlike the rules above, which each take an alias
			// from the resources.
			NonTerminal optionStatement = this.Create("OptionStatement", null);
			NonTerminal importsStatement = this.Create("ImportsStatement", null);
			NonTerminal importsClause = this.Create("ImportsClause", null);
			NonTerminal attributes = this.Create("Attributes", null);
			NonTerminal attributeSection = this.Create("AttributeSection", null);
			NonTerminal attributeTarget = this.Create("AttributeTarget", null);
			NonTerminal attribute = this.Create("Attribute", null);
			NonTerminal attributeArgumentList = this.Create("AttributeArgumentList", null);
			NonTerminal attributeArgument = this.Create("AttributeArgument", null);
			NonTerminal namespaceDeclaration = this.Create("NamespaceDeclaration", null);
			NonTerminal namespaceMemberDeclaration = this.Create("NamespaceMemberDeclaration", null);
			NonTerminal typeDeclaration = this.Create("TypeDeclaration", null);
			NonTerminal typeDeclarationCore = this.Create("TypeDeclarationCore", null);
			NonTerminal classDeclaration = this.Create("ClassDeclaration", null);
			NonTerminal structureDeclaration = this.Create("StructureDeclaration", null);
			NonTerminal moduleDeclaration = this.Create("ModuleDeclaration", null);
			NonTerminal interfaceDeclaration = this.Create("InterfaceDeclaration", null);
			NonTerminal enumDeclaration = this.Create("EnumDeclaration", null);
			NonTerminal delegateDeclaration = this.Create("DelegateDeclaration", null);
			NonTerminal modifiers = this.Create("Modifiers", null);
			NonTerminal modifier = this.Create("Modifier", null);
			NonTerminal typeParameterList = this.Create("TypeParameterList", null);
			NonTerminal typeParameter = this.Create("TypeParameter", null);
			NonTerminal typeConstraint = this.Create("TypeConstraint", null);
			NonTerminal memberDeclarationCore = this.Create("MemberDeclarationCore", null);
			NonTerminal interfaceMemberCore = this.Create("InterfaceMemberCore", null);
			NonTerminal subDeclaration = this.Create("SubDeclaration", null);
			NonTerminal functionDeclaration = this.Create("FunctionDeclaration", null);
			NonTerminal propertyDeclaration = this.Create("PropertyDeclaration", null);
			NonTerminal getAccessor = this.Create("GetAccessor", null);
			NonTerminal setAccessor = this.Create("SetAccessor", null);
			NonTerminal operatorDeclaration = this.Create("OperatorDeclaration", null);
			NonTerminal eventDeclaration = this.Create("EventDeclaration", null);
			NonTerminal customEventDeclaration = this.Create("CustomEventDeclaration", null);
			NonTerminal addHandlerAccessor = this.Create("AddHandlerAccessor", null);
			NonTerminal removeHandlerAccessor = this.Create("RemoveHandlerAccessor", null);
			NonTerminal raiseEventAccessor = this.Create("RaiseEventAccessor", null);
			NonTerminal characterSet = this.Create("CharacterSet", null);
			NonTerminal fieldDeclaration = this.Create("FieldDeclaration", null);
			NonTerminal implementsClause = this.Create("ImplementsClause", null);
			NonTerminal handlesClause = this.Create("HandlesClause", null);
			NonTerminal handlesItem = this.Create("HandlesItem", null);
			NonTerminal parameterList = this.Create("ParameterList", null);
			NonTerminal parameter = this.Create("Parameter", null);
			NonTerminal variableDeclarators = this.Create("VariableDeclarators", null);
			NonTerminal variableDeclarator = this.Create("VariableDeclarator", null);
			NonTerminal variableIdentifier = this.Create("VariableIdentifier", null);
			NonTerminal arrayNameModifier = this.Create("ArrayNameModifier", null);
			NonTerminal arrayBound = this.Create("ArrayBound", null);
			NonTerminal asClause = this.Create("AsClause", null);
			NonTerminal block = this.Create("Block", null);
			NonTerminal labelStatement = this.Create("LabelStatement", null);
			NonTerminal localDeclarationStatement = this.Create("LocalDeclarationStatement", null);
			NonTerminal expressionStatement = this.Create("ExpressionStatement", null);
			NonTerminal ifBlock = this.Create("IfBlock", null);
			NonTerminal elseIfClause = this.Create("ElseIfClause", null);
			NonTerminal selectBlock = this.Create("SelectBlock", null);
			NonTerminal caseBlock = this.Create("CaseBlock", null);
			NonTerminal caseClause = this.Create("CaseClause", null);
			NonTerminal whileBlock = this.Create("WhileBlock", null);
			NonTerminal doBlock = this.Create("DoBlock", null);
			NonTerminal forBlock = this.Create("ForBlock", null);
			NonTerminal controlVariable = this.Create("ControlVariable", null);
			NonTerminal tryBlock = this.Create("TryBlock", null);
			NonTerminal catchClause = this.Create("CatchClause", null);
			NonTerminal usingBlock = this.Create("UsingBlock", null);
			NonTerminal syncLockBlock = this.Create("SyncLockBlock", null);
			NonTerminal withBlock = this.Create("WithBlock", null);
			NonTerminal reDimStatement = this.Create("ReDimStatement", null);
			NonTerminal reDimClause = this.Create("ReDimClause", null);
			NonTerminal midStatement = this.Create("MidStatement", null);
			NonTerminal onErrorStatement = this.Create("OnErrorStatement", null);
			NonTerminal orElseExpression = this.Create("OrElseExpression", null);
			NonTerminal andAlsoExpression = this.Create("AndAlsoExpression", null);
			NonTerminal orExpression = this.Create("OrExpression", null);
			NonTerminal andExpression = this.Create("AndExpression", null);
			NonTerminal notExpression = this.Create("NotExpression", null);
			NonTerminal comparisonExpression = this.Create("ComparisonExpression", null);
			NonTerminal shiftExpression = this.Create("ShiftExpression", null);
			NonTerminal concatenationExpression = this.Create("ConcatenationExpression", null);
			NonTerminal additiveExpression = this.Create("AdditiveExpression", null);
			NonTerminal multiplicativeExpression = this.Create("MultiplicativeExpression", null);
			NonTerminal unaryExpression = this.Create("UnaryExpression", null);
			NonTerminal primaryExpression = this.Create("PrimaryExpression", null);
			NonTerminal primaryPrefix = this.Create("PrimaryPrefix", null);
			NonTerminal primarySuffix = this.Create("PrimarySuffix", null);
			NonTerminal literal = this.Create("Literal", null);
			NonTerminal argumentList = this.Create("ArgumentList", null);
			NonTerminal argument = this.Create("Argument", null);
			NonTerminal newExpression = this.Create("NewExpression", null);
			NonTerminal objectInitializer = this.Create("ObjectInitializer", null);
			NonTerminal memberInitializer = this.Create("MemberInitializer", null);
			NonTerminal arrayInitializer = this.Create("ArrayInitializer", null);
			NonTerminal lambdaExpression = this.Create("LambdaExpression", null);
			NonTerminal queryExpression = this.Create("QueryExpression", null);
			NonTerminal queryOperator = this.Create("QueryOperator", null);
			NonTerminal fromClause = this.Create("FromClause", null);
			NonTerminal keyPair = this.Create("KeyPair", null);
			NonTerminal nonArrayTypeName = this.Create("NonArrayTypeName", null);
			NonTerminal predefinedType = this.Create("PredefinedType", null);
			NonTerminal qualifiedName = this.Create("QualifiedName", null);
			NonTerminal simpleTypeName = this.Create("SimpleTypeName", null);
			NonTerminal typeArgumentList = this.Create("TypeArgumentList", null);
			NonTerminal simpleName = this.Create("SimpleName", null);
			NonTerminal identifierOrKeyword = this.Create("IdentifierOrKeyword", null);
			NonTerminal assignmentOperator = this.Create("AssignmentOperator", null);
			// The fields are stored before any production is built, because ParametersTerm and
			// BaseTypesTerm read parameterListSymbol and typeNameSymbol while the productions
			// below are composed.
			identifierSymbol = identifier;
			identifierOrKeywordSymbol = identifierOrKeyword;
			queryOperatorSymbol = queryOperator;
			statementSymbol = statement;
			typeNameSymbol = typeName;
			parameterListSymbol = parameterList;

			#region Tokens, names and types

			// A statement ends at a line terminator or at a colon, so a = 1 : b = 2 holds two
			// statements on one source line.
			lineTerminator.Production = this.T(Id.LineTerminator).ToProduction();
			statementTerminator.Production = (lineTerminator | this.T(Id.Colon)).ToProduction();
			// Token id -1 is the id IdOf gives when no token is left, so this rule matches only at
			// the end of the text. T keys any id missing from tokenKeys as DocumentEnd.
			documentEnd.Production = this.T(-1).ToProduction();
			// Contextual keywords count as identifiers, so words such as From, Group, Custom or
			// Mid can still name variables and members.
			identifier.Production = (this.T(Id.Identifier) | contextualKeyword).ToProduction();
			contextualKeyword.Production = this.Choice(Id.From, Id.Aggregate, Id.Ascending, Id.By, Id.Custom, Id.Descending, Id.Distinct, Id.EqualsKeyword, Id.Preserve,
				Id.Group, Id.Into, Id.IsFalse, Id.IsTrue, Id.Order, Id.Join, Id.Mid, Id.Skip, Id.Take, Id.Until, Id.Where).ToProduction();
			// The keyword choice is every VBTokenId constant whose value lies between AddHandler
			// and Xor, except ReDim and Rem, in ascending order. This relies on the keyword ids
			// forming one numeric range; a keyword id outside it would not be accepted after a dot
			// or as an argument name.
			keyword.Production = this.Choice(tokenKeys.Keys.Where(id => (id >= Id.AddHandler) && (id <= Id.Xor) && (id != Id.ReDim) && (id != Id.Rem)).OrderBy(id => id).ToArray()).ToProduction();
			punctuation.Production = this.Choice(Id.OpenParenthesis, Id.CloseParenthesis, Id.OpenCurlyBrace, Id.CloseCurlyBrace, Id.Question, Id.ExclamationPoint,
				Id.Comma, Id.Dot, Id.Colon, Id.ColonEquals).ToProduction();
			// Used where any word may serve as a name: after a dot or an exclamation point, in
			// named arguments and in Handles items.
			identifierOrKeyword.Production = (identifier | keyword).ToProduction();
			// The operator symbols; overloadableOperator accepts them alongside the operator
			// keywords.
			operatorToken.Production = this.Choice(Id.Ampersand, Id.Multiplication, Id.Addition, Id.Subtraction, Id.Division, Id.IntegerDivision, Id.Exponentiation,
				Id.LessThan, Id.Equality, Id.GreaterThan, Id.Inequality, Id.LessThanOrEqual, Id.GreaterThanOrEqual, Id.LeftShift, Id.RightShift).ToProduction();
			// An Operator declaration may name a symbol or one of these keywords. The matched text
			// is later turned into an OperatorKind, and CType, which has no entry, gives None
			// while the declaration is still built.
			overloadableOperator.Production = (operatorToken | this.Choice(Id.Not, Id.And, Id.Or, Id.Xor, Id.Mod, Id.Like, Id.IsTrue, Id.IsFalse, Id.CType)).ToProduction();
			// The comparison operators. Their text reaches OperatorKindOf through BinaryNode, so
			// Is and Like fold as Equality and IsNot as Inequality.
			comparisonOperator.Production = this.Choice(Id.Equality, Id.Inequality, Id.LessThan, Id.GreaterThan, Id.LessThanOrEqual, Id.GreaterThanOrEqual,
				Id.Is, Id.IsNot, Id.Like).ToProduction();
			// Every assignment operator the statement rule accepts; assignmentKinds translates the
			// matched text when the expression statement node is built.
			assignmentOperator.Production = this.Choice(Id.Equality, Id.AdditionAssignment, Id.SubtractionAssignment, Id.MultiplicationAssignment, Id.DivisionAssignment,
				Id.IntegerDivisionAssignment, Id.ExponentiationAssignment, Id.AmpersandAssignment, Id.LeftShiftAssignment, Id.RightShiftAssignment).ToProduction();
			// A simple name whose Text is the text of the matched identifier, contextual keywords
			// included.
			simpleName.Production = identifier["text"].ToProduction(AstNode<SimpleName>().Set(x => x.Text, "text"));

			// The type names labeled a become children of one list node, so (Of String, Integer)
			// gives two children.
			typeArgumentList.Production = (this.T(Id.OpenParenthesis) + this.T(Id.Of) + typeName["a"] + (this.T(Id.Comma) + typeName["a"]).ZeroOrMore() + this.T(Id.CloseParenthesis))
				.ToProduction(new ListNode("TypeArgumentList", "a"));
			// Type arguments are tried only when the AreNextTokens11003And11147Second predicate
			// accepts the next tokens; otherwise the parenthesis is left to whatever follows the
			// name. Matched type arguments become the TypeArguments of the same SimpleName.
			simpleTypeName.Production = (identifier["text"] + typeArgumentList.ToTerm().When(AreNextTokens11003And11147Second)["ta"].Optional())
				.ToProduction(AstNode<SimpleName>().Set(x => x.Text, "text").Items(x => x.TypeArguments, "ta"));
			// Each dotted part is a simple type name labeled ids, so A.B(Of C).D gives a
			// QualifiedName with three identifiers, the second carrying one type argument.
			qualifiedName.Production = (simpleTypeName["ids"] + (this.T(Id.Dot) + simpleTypeName["ids"]).ZeroOrMore())
				.ToProduction(AstNode<QualifiedName>().Items(x => x.Identifiers, "ids"));
			// Each predefined type keyword is read as the full name of its system type: Integer as
			// System.Int32, Date as System.DateTime, Short as System.Int16.
			predefinedType.Production = (this.PredefinedType(Id.Boolean, "System.Boolean") | this.PredefinedType(Id.Byte, "System.Byte") | this.PredefinedType(Id.Char, "System.Char")
				| this.PredefinedType(Id.Date, "System.DateTime") | this.PredefinedType(Id.Decimal, "System.Decimal") | this.PredefinedType(Id.Double, "System.Double")
				| this.PredefinedType(Id.Integer, "System.Int32") | this.PredefinedType(Id.Long, "System.Int64") | this.PredefinedType(Id.Object, "System.Object")
				| this.PredefinedType(Id.SByte, "System.SByte") | this.PredefinedType(Id.Short, "System.Int16") | this.PredefinedType(Id.Single, "System.Single")
				| this.PredefinedType(Id.String, "System.String") | this.PredefinedType(Id.UInteger, "System.UInt32") | this.PredefinedType(Id.ULong, "System.UInt64")
				| this.PredefinedType(Id.UShort, "System.UInt16")).ToProduction();
			// A predefined type is tried first. With a Global. prefix, the action marks the
			// QualifiedName built from the name match as global; without one, the plain qualified
			// name is used.
			nonArrayTypeName.Production = (predefinedType
				| (this.T(Id.Global) + this.T(Id.Dot) + qualifiedName["name"]).ToProduction(new ActionNode(AstFrom("name"), (node, matches) => ((QualifiedName)node).IsGlobal = true))
				| qualifiedName).ToProduction();
			// The type before any array ranks, with an optional ? labeled s, goes through
			// NullableTypeNameTreeConstructionNode and is labeled t. Each following group of
			// parentheses and commas, accepted while IsArrayRankSpecifierNext holds, is labeled r,
			// and AddArrayRanks appends one rank per group: String(,)() gets the ranks 2 and 1 in
			// that order.
			typeName.Production = ((nonArrayTypeName + this.T(Id.Question).Optional()["s"]).ToProduction(new NullableTypeNameTreeConstructionNode())["t"]
				+ (this.T(Id.OpenParenthesis) + this.T(Id.Comma).ZeroOrMore() + this.T(Id.CloseParenthesis)).When(IsArrayRankSpecifierNext)["r"].ZeroOrMore()
			).ToProduction(new ActionNode(AstFrom("t"), AddArrayRanks));

			#endregion

			#region Compilation unit, options, imports and attributes

			// The content must be followed by the document end, so the whole text has to be
			// consumed for the compilation unit to match. Every item of the content list becomes a
			// member of the unit.
			compilationUnit.Production = (compilationUnitContent["content"] + documentEnd)
				.ToProduction(AstNode<CompilationUnit>().Items(x => x.Members, "content"));
			// Terminators, Option and Imports statements, global attribute sections and namespace
			// members may come in any number and any order here. An attribute section is taken
			// only when IsGlobalAttributeSectionNext accepts it and must be followed by a
			// terminator. Each namespace member gets ApplyDefaultModifiersAtTopLevel as it
			// completes. All items labeled items go into one list node.
			compilationUnitContent.Production = (statementTerminator
				| optionStatement["items"]
				| importsStatement["items"]
				| (attributeSection.ToTerm().When(IsGlobalAttributeSectionNext)["items"] + statementTerminator)
				| namespaceMemberDeclaration.ToTerm().OnComplete(ApplyDefaultModifiersAtTopLevel)["items"]
			).ZeroOrMore().ToProduction(new ListNode("CompilationUnitContent", "items"));
			// CheckStatementOrder runs when the whole content rule completes, after all of its
			// items have matched.
			compilationUnitContent.CompleteCallback = this.CheckStatementOrder;
			// Option is followed by a name, which CheckOptionStatement sees as soon as it matches,
			// and by an optional identifier or On, as in Option Strict On. The whole statement
			// gives one value node holding the Option keyword.
			optionStatement.Production = (this.T(Id.Option) + identifier.ToTerm().OnComplete(this.CheckOptionStatement) + (identifier | this.T(Id.On)).Optional())
				.ToProduction(AstValue(VBLanguage.OptionKeyword));
			// One Imports statement may list several clauses separated by commas; each becomes a
			// directive of the same section, whose Value records the Imports keyword.
			importsStatement.Production = (this.T(Id.Imports) + importsClause["d"] + (this.T(Id.Comma) + importsClause["d"]).ZeroOrMore())
				.ToProduction(AstNode<UsingDirectiveSection>().Items(x => x.Directives, "d").With((section, matches) => section.Value = VBLanguage.ImportsKeyword));
			// Three forms. An alias, Name = Type, is tried only when IsNameAsOrEqualsNext accepts.
			// An XML namespace, <prefix:name = "text">, passes its name group, labeled __ns, to
			// XmlNamespaceImportTreeConstructionNode. Anything else is a plain type or namespace
			// name.
			importsClause.Production = (
				(simpleName["alias"] + this.T(Id.Equality) + typeName["name"]).When(IsNameAsOrEqualsNext).ToProduction(AstNode<UsingDirective>().Set(x => x.Alias, "alias").Set(x => x.Name, "name"))
				| (this.T(Id.LessThan) + (identifier + (this.T(Id.Colon) + identifier).Optional())["__ns"] + this.T(Id.Equality) + literalString + this.T(Id.GreaterThan)).ToProduction(new XmlNamespaceImportTreeConstructionNode())
				| typeName["name"].ToProduction(AstNode<UsingDirective>().Set(x => x.Name, "name"))
			).ToProduction();

			// Consecutive attribute sections go into one list node; a declaration without any
			// gives an empty list, which DeclarationNode treats as no sections.
			attributes.Production = attributeSection["s"].ZeroOrMore().ToProduction(new ListNode("Attributes", "s"));
			// Between < and >, an optional target and colon, taken only when IsAttributeTargetNext
			// accepts, as in <Assembly: Name>, then one or more attributes separated by commas.
			// The section's Value records the attribute keyword.
			attributeSection.Production = (this.T(Id.LessThan) + (attributeTarget["target"] + this.T(Id.Colon)).When(IsAttributeTargetNext).Optional()
				+ attribute["a"] + (this.T(Id.Comma) + attribute["a"]).ZeroOrMore() + this.T(Id.GreaterThan)
			).ToProduction(AstNode<AttributeSection>().Set(x => x.Target, "target").Items(x => x.Attributes, "a").With((section, matches) => section.Value = VBLanguage.AttributeKeyword));
			// Module is a keyword, not an identifier, so it is listed separately to allow <Module:
			// Name> targets.
			attributeTarget.Production = (identifier | this.T(Id.Module)).ToProduction();
			// The argument list is a list node, not an AttributeArgument, so Items takes its
			// AttributeArgument children as the Arguments.
			attribute.Production = (typeName["name"] + attributeArgumentList["args"].Optional())
				.ToProduction(AstNode<Attribute>().Set(x => x.Name, "name").Items(x => x.Arguments, "args"));
			// Empty parentheses are accepted and give a list with no children;
			// ProcessRuleMatchedAttributeArgumentList runs after the list matches.
			attributeArgumentList.Production = (this.T(Id.OpenParenthesis) + (attributeArgument["a"] + (this.T(Id.Comma) + attributeArgument["a"]).ZeroOrMore()).Optional()
				+ this.T(Id.CloseParenthesis)).ToProduction(new ListNode("AttributeArgumentList", "a"));
			attributeArgumentList.CompleteCallback = this.ProcessRuleMatchedAttributeArgumentList;
			// A named argument, Name := value, is tried only when IsNamedArgumentNext accepts;
			// otherwise the whole argument is a plain expression and Name stays unset.
			attributeArgument.Production = ((identifierOrKeyword["name"] + this.T(Id.ColonEquals)).When(IsNamedArgumentNext).Optional() + expression["e"])
				.ToProduction(AstNode<AttributeArgument>().Set(x => x.Name, "name").Set(x => x.Expression, "e"));

			#endregion

			#region Namespaces and types

			// Namespace A.B ... End Namespace: the qualified name, a body holding the members, and
			// a Value recording the Namespace keyword.
			namespaceDeclaration.Production = (this.T(Id.Namespace) + qualifiedName["name"] + namespaceDeclarationContent["body"] + this.T(Id.End) + this.T(Id.Namespace))
				.ToProduction(AstNode<NamespaceDeclaration>().Set(x => x.Name, "name").Set(x => x.Body, "body").With((declaration, matches) => declaration.Value = VBLanguage.NamespaceKeyword));
			namespaceDeclaration.ErrorHandler = this.ProcessNoMatchReported30;
			// Terminators and members repeat while MatchIfNextToken11098First accepts the next
			// token. Each member gets ApplyDefaultModifiersAtTopLevel, as at file level, and the
			// members become the NamespaceBody.
			namespaceDeclarationContent.Production = (statementTerminator | namespaceMemberDeclaration.ToTerm().OnComplete(ApplyDefaultModifiersAtTopLevel)["m"])
				.When(MatchIfNextToken11098First).ZeroOrMore().ToProduction(AstNode<NamespaceBody>().Items(x => x.Members, "m"));
			// Namespaces nest because namespaceDeclaration leads back to this rule through its
			// content.
			namespaceMemberDeclaration.Production = (namespaceDeclaration | typeDeclaration).ToProduction();
			// Attributes and modifiers are matched ahead of the declaration keyword, so one rule
			// serves every kind of type; DeclarationNode then moves them onto the declaration
			// labeled decl.
			typeDeclaration.Production = (attributes["attrs"] + modifiers["mods"] + typeDeclarationCore["decl"]).ToProduction(new DeclarationNode());
			typeDeclarationCore.Production = (classDeclaration | structureDeclaration | moduleDeclaration | interfaceDeclaration | enumDeclaration | delegateDeclaration).ToProduction();
			// The modifiers become one list node whose children carry the keyword text that
			// ModifiersOf reads.
			modifiers.Production = modifier["m"].ZeroOrMore().ToProduction(new ListNode("Modifiers", "m"));
			// Every modifier keyword accepted on any declaration. Which keyword fits which
			// declaration is not checked by this rule, and several have no entry in modifierKinds.
			modifier.Production = this.Choice(Id.Public, Id.Private, Id.Protected, Id.Friend, Id.Shared, Id.Shadows, Id.MustInherit, Id.NotInheritable, Id.Overridable,
				Id.NotOverridable, Id.MustOverride, Id.Overrides, Id.Overloads, Id.ReadOnly, Id.WriteOnly, Id.Dim, Id.Const, Id.Static, Id.Default, Id.WithEvents,
				Id.Widening, Id.Narrowing, Id.Partial).ToProduction();

			// Inherits and Implements lists, terminators and members may come in any order inside
			// the class while MatchIfNextToken11098Second accepts the next token. The base types
			// from both lists are labeled bases and collected by TypeNode; the members get
			// ApplyDefaultModifiersInClass and form the ClassBody.
			classDeclaration.Production = (this.T(Id.Class) + simpleName["name"] + typeParameterList.ToTerm().When(AreNextTokens11003And11147First)["tps"].Optional()
				+ (statementTerminator | this.BaseTypesTerm(Id.Inherits) | this.BaseTypesTerm(Id.Implements)
					| classMemberDeclaration.ToTerm().OnComplete(ApplyDefaultModifiersInClass)["m"]).When(MatchIfNextToken11098Second).ZeroOrMore()
				+ this.T(Id.End) + this.T(Id.Class)
			).ToProduction(TypeNode<ClassDeclaration>(VBLanguage.ClassKeyword).Set(x => x.Body, AstNode<ClassBody>().Items(x => x.Members, "m")));
			classDeclaration.ErrorHandler = this.RecoverToBlockEnd11073;
			// Built like a class, except that only Implements lists are accepted and members get
			// ApplyDefaultModifiersInStructure.
			structureDeclaration.Production = (this.T(Id.Structure) + simpleName["name"] + typeParameterList.ToTerm().When(AreNextTokens11003And11147First)["tps"].Optional()
				+ (statementTerminator | this.BaseTypesTerm(Id.Implements)
					| structureMemberDeclaration.ToTerm().OnComplete(ApplyDefaultModifiersInStructure)["m"]).When(MatchIfNextToken11098Third).ZeroOrMore()
				+ this.T(Id.End) + this.T(Id.Structure)
			).ToProduction(TypeNode<StructureDeclaration>(VBLanguage.StructureKeyword).Set(x => x.Body, AstNode<StructureBody>().Items(x => x.Members, "m")));
			structureDeclaration.ErrorHandler = this.ProcessNoMatchReported100;
			// A module has no type parameters or base lists and is built as a ClassDeclaration;
			// only its Value, the Module keyword, sets it apart from a class.
			moduleDeclaration.Production = (this.T(Id.Module) + simpleName["name"]
				+ (statementTerminator | moduleMemberDeclaration.ToTerm().OnComplete(ApplyDefaultModifiersInModule)["m"]).When(MatchIfNextToken11098Fourth).ZeroOrMore()
				+ this.T(Id.End) + this.T(Id.Module)
			).ToProduction(TypeNode<ClassDeclaration>(VBLanguage.ModuleKeyword).Set(x => x.Body, AstNode<ClassBody>().Items(x => x.Members, "m")));
			moduleDeclaration.ErrorHandler = this.ProcessNoMatchReported20;
			// Interfaces accept only Inherits lists; their members come from
			// interfaceMemberDeclaration and get ApplyDefaultModifiersInInterface.
			interfaceDeclaration.Production = (this.T(Id.Interface) + simpleName["name"] + typeParameterList.ToTerm().When(AreNextTokens11003And11147First)["tps"].Optional()
				+ (statementTerminator | this.BaseTypesTerm(Id.Inherits)
					| interfaceMemberDeclaration.ToTerm().OnComplete(ApplyDefaultModifiersInInterface)["m"]).When(MatchIfNextToken11098Sixth).ZeroOrMore()
				+ this.T(Id.End) + this.T(Id.Interface)
			).ToProduction(TypeNode<InterfaceDeclaration>(VBLanguage.InterfaceKeyword).Set(x => x.Body, AstNode<InterfaceBody>().Items(x => x.Members, "m")));
			interfaceDeclaration.ErrorHandler = this.ProcessNoMatchReported10;
			// The underlying type after As is labeled bases, so TypeNode stores it among the
			// BaseTypes: Enum E As Byte gives one base type, System.Byte.
			enumDeclaration.Production = (this.T(Id.Enum) + simpleName["name"] + (this.T(Id.As) + typeName["bases"]).Optional()
				+ (statementTerminator | enumerationMemberDeclaration["m"]).When(MatchIfNextToken11098Fifth).ZeroOrMore()
				+ this.T(Id.End) + this.T(Id.Enum)
			).ToProduction(TypeNode<EnumerationDeclaration>(VBLanguage.EnumKeyword).Set(x => x.Body, AstNode<EnumerationBody>().Items(x => x.Members, "m")));
			enumDeclaration.ErrorHandler = this.RecoverToBlockEnd11100;
			// A member name is taken only when CanMatchIdentifier accepts the next token; the
			// optional value after = becomes the Initializer.
			enumerationMemberDeclaration.Production = (attributes["attrs"] + simpleName.ToTerm().When(CanMatchIdentifier)["name"] + (this.T(Id.Equality) + constantExpression["value"]).Optional())
				.ToProduction(AstNode<EnumerationMemberDeclaration>().Items(x => x.AttributeSections, "attrs").Set(x => x.Name, "name").Set(x => x.Initializer, "value"));
			constantExpression.Production = expression.ToProduction();
			// Sub and Function delegates share one shape. A Sub has no As clause, so
			// ReturnTypeNode gives no return type for it.
			delegateDeclaration.Production = (this.T(Id.Delegate) + (this.T(Id.Sub) | this.T(Id.Function)) + simpleName["name"]
				+ typeParameterList.ToTerm().When(AreNextTokens11003And11147First)["tps"].Optional() + this.ParametersTerm("p") + this.ReturnTypeTerm(attributes, typeName)
			).ToProduction(TypeNode<DelegateDeclaration>(VBLanguage.DelegateKeyword).Items(x => x.Parameters, "p").Set(x => x.ReturnType, ReturnTypeNode()));

			// (Of T, U) gives a list node with one child per type parameter.
			typeParameterList.Production = (this.T(Id.OpenParenthesis) + this.T(Id.Of) + typeParameter["a"] + (this.T(Id.Comma) + typeParameter["a"]).ZeroOrMore()
				+ this.T(Id.CloseParenthesis)).ToProduction(new ListNode("TypeParameterList", "a"));
			// A constraint follows As, either alone or as a brace list such as {Class, New}. The
			// whole constraint group is labeled __class and handed, with the parameter node, to
			// TypeParameterConstraintsTreeConstructionNode.
			typeParameter.Production = (simpleName["name"] + (this.T(Id.As)
				+ (typeConstraint | (this.T(Id.OpenCurlyBrace) + typeConstraint + (this.T(Id.Comma) + typeConstraint).ZeroOrMore() + this.T(Id.CloseCurlyBrace)))["__class"]).Optional()
			).ToProduction(new TypeParameterConstraintsTreeConstructionNode(AstNode<TypeParameter>().Set(x => x.Name, "name")));
			// The Class, Structure and New constraints become value nodes with that text; any
			// other constraint is a type name.
			typeConstraint.Production = (this.T(Id.Class).ToProduction(AstValue("Class")) | this.T(Id.Structure).ToProduction(AstValue("Structure"))
				| this.T(Id.New).ToProduction(AstValue("New")) | typeName).ToProduction();

			#endregion

			#region Members

			// Class, module and structure members share one shape: attributes, modifiers and a
			// member core, combined by DeclarationNode. They differ only in which default-modifier
			// callback the enclosing type rule applies.
			classMemberDeclaration.Production = (attributes["attrs"] + modifiers["mods"] + memberDeclarationCore["decl"]).ToProduction(new DeclarationNode());
			moduleMemberDeclaration.Production = (attributes["attrs"] + modifiers["mods"] + memberDeclarationCore["decl"]).ToProduction(new DeclarationNode());
			structureMemberDeclaration.Production = (attributes["attrs"] + modifiers["mods"] + memberDeclarationCore["decl"]).ToProduction(new DeclarationNode());
			// Interface members use a narrower core whose members have no bodies.
			interfaceMemberDeclaration.Production = (attributes["attrs"] + modifiers["mods"] + interfaceMemberCore["decl"]).ToProduction(new DeclarationNode());
			// Nested types come first. A Custom Event is tried only when
			// AreNextTokens11035And11103 accepts, because Custom alone is also an identifier.
			// fieldDeclaration, which begins with a bare name, is the last choice.
			memberDeclarationCore.Production = (typeDeclarationCore | subDeclaration | functionDeclaration | propertyDeclaration | operatorDeclaration
				| customEventDeclaration.ToTerm().When(AreNextTokens11035And11103) | eventDeclaration | externalMethodDeclarationCore | fieldDeclaration).ToProduction();

			// Sub New becomes a ConstructorDeclaration named New; any other Sub becomes a method
			// through MethodNode. When IsCurrentToken11182 accepts, only terminators may stand
			// before End Sub, so no statements are matched. Both branches are labeled decl, and
			// the outer rule returns that node.
			subDeclaration.Production = (this.T(Id.Sub) + (
				(this.T(Id.New) + this.ParametersTerm("p") + block["body"])
					.ToProduction(AstNode<ConstructorDeclaration>().With((constructor, matches) => constructor.Name = new SimpleName() { Text = "New" }).Items(x => x.Parameters, "p")
						.Set(x => x.Body, AstNode<ConstructorBody>().Items(x => x.Statements, "body")))["decl"]
				| (simpleName["name"] + typeParameterList.ToTerm().When(AreNextTokens11003And11147First)["tps"].Optional() + this.ParametersTerm("p")
					+ (implementsClause["impl"] | handlesClause["handles"]).Optional()
					+ (statementTerminator.OneOrMore().When(IsCurrentToken11182) | block["body"]))
					.ToProduction(MethodNode())["decl"]
				) + this.T(Id.End) + this.T(Id.Sub)
			).ToProduction(AstFrom("decl"));
			subDeclaration.ErrorHandler = this.ProcessNoMatchReported110;
			// Like Sub, with a return type labeled rt; when IsCurrentToken11109 accepts, only
			// terminators may stand before End Function.
			functionDeclaration.Production = (this.T(Id.Function) + simpleName["name"] + typeParameterList.ToTerm().When(AreNextTokens11003And11147First)["tps"].Optional()
				+ this.ParametersTerm("p") + this.ReturnTypeTerm(attributes, typeName) + (implementsClause["impl"] | handlesClause["handles"]).Optional()
				+ (statementTerminator.OneOrMore().When(IsCurrentToken11109) | block["body"]) + this.T(Id.End) + this.T(Id.Function)
			).ToProduction(MethodNode());
			functionDeclaration.ErrorHandler = this.RecoverToBlockEnd11109;
			// Implements I.M, J.N lists interface members, each a qualified name; AddImplements
			// and MethodNode read them from the impl label.
			implementsClause.Production = (this.T(Id.Implements) + interfaceMemberSpecifier + (this.T(Id.Comma) + interfaceMemberSpecifier).ZeroOrMore()).ToProduction();
			interfaceMemberSpecifier.Production = qualifiedName.ToProduction();
			// CheckInterfaceMemberSpecifierAlias runs each time a specifier completes.
			interfaceMemberSpecifier.CompleteCallback = this.CheckInterfaceMemberSpecifierAlias;
			handlesClause.Production = (this.T(Id.Handles) + handlesItem + (this.T(Id.Comma) + handlesItem).ZeroOrMore()).ToProduction();
			// Handles items begin with Me, MyBase, MyClass or an identifier, followed by at least
			// one dotted name. AddIdentifiers makes each part a simple name, so Handles
			// Me.Button1.Click gives three identifiers.
			handlesItem.Production = ((this.T(Id.Me)["ids"] | this.T(Id.MyBase)["ids"] | this.T(Id.MyClass)["ids"] | identifier["ids"])
				+ (this.T(Id.Dot) + identifierOrKeyword["ids"]).OneOrMore()
			).ToProduction(AstNode<QualifiedName>().With((name, matches) => AddIdentifiers(name, matches, "ids")));

			// Two forms. Property P As New T() is tried only when IsPropertyAsNewNext accepts, and
			// its type is taken from the type of the object creation. Otherwise the As clause, a
			// value after = and an Implements clause are optional, followed by End Property after
			// terminators alone when IsCurrentToken11160 holds, or by Get and Set accessors when
			// IsPropertyAccessorNext finds one. With neither, the property ends at its own
			// statement and CreatePropertyBody gives no body.
			propertyDeclaration.Production = (
				(this.T(Id.Property) + simpleName["name"] + this.ParametersTerm("p") + this.T(Id.As) + attributes + newExpression["new"] + implementsClause["impl"].Optional())
					.When(IsPropertyAsNewNext).ToProduction(AstNode<PropertyDeclaration>().Set(x => x.Name, "name").Items(x => x.Parameters, "p")
						.With((property, matches) => property.Type = new ReturnTypeDeclaration() { Type = FindNode<ObjectCreationExpression>(matches, "new").Type })
						.With((property, matches) => AddImplements(property.Implements, matches)))
				| (this.T(Id.Property) + simpleName["name"] + this.ParametersTerm("p")
					+ (this.T(Id.As) + attributes + typeName["rt"] + (this.T(Id.Equality) + expression).Optional()).Optional() + implementsClause["impl"].Optional()
					+ ((statementTerminator.OneOrMore() + this.T(Id.End) + this.T(Id.Property)).When(IsCurrentToken11160)
						| ((statementTerminator | getAccessor["acc"] | setAccessor["acc"]).OneOrMore() + this.T(Id.End) + this.T(Id.Property)).When(this.IsPropertyAccessorNext)).Optional()
				).ToProduction(AstNode<PropertyDeclaration>().Set(x => x.Name, "name").Items(x => x.Parameters, "p").Set(x => x.Type, ReturnTypeNode())
					.With((property, matches) => AddImplements(property.Implements, matches))
					.With((property, matches) => property.Body = CreatePropertyBody(matches)))
			).ToProduction();
			propertyDeclaration.ErrorHandler = this.ProcessNoMatchReported50;
			// A Get accessor may carry its own modifiers, as in Private Get; AccessorNode reads
			// them and takes the Get token as the kind.
			getAccessor.Production = (attributes + modifiers["mods"] + this.T(Id.Get)["kind"] + block["body"] + this.T(Id.End) + this.T(Id.Get)).ToProduction(AccessorNode());
			getAccessor.ErrorHandler = this.RecoverToBlockEnd11110;
			// A Set accessor may declare a parameter list before its body; AccessorNode takes the
			// Set token as the kind.
			setAccessor.Production = (attributes + modifiers["mods"] + this.T(Id.Set)["kind"] + this.ParametersTerm("p") + block["body"] + this.T(Id.End) + this.T(Id.Set))
				.ToProduction(AccessorNode());
			setAccessor.ErrorHandler = this.ProcessNoMatchReported90;

			// The operator after Operator is labeled op and turned into a kind by OperatorKindOf:
			// Operator + gives Addition, Operator Mod gives Modulus and Operator CType gives None.
			// Unlike Sub and Function, the parentheses and a parameter list are required.
			operatorDeclaration.Production = (this.T(Id.Operator) + overloadableOperator["op"] + this.T(Id.OpenParenthesis) + parameterList["p"] + this.T(Id.CloseParenthesis)
				+ this.ReturnTypeTerm(attributes, typeName) + block["body"] + this.T(Id.End) + this.T(Id.Operator)
			).ToProduction(AstNode<OperatorDeclaration>().With((declaration, matches) => declaration.Operator = OperatorKindOf(FindMatch(matches, "op")))
				.Items(x => x.Parameters, "p").Set(x => x.ReturnType, ReturnTypeNode()).Set(x => x.Body, AstNode<OperatorBody>().Items(x => x.Statements, "body")));
			operatorDeclaration.ErrorHandler = this.ProcessNoMatchReported40;

			// The delegate type is labeled delegate whether it is written As Handler or as a
			// parameter list (a, b); EventDeclarationTreeConstructionNode receives the node from
			// that label. AddDeclaratorFromName stores the event name as a declarator.
			eventDeclaration.Production = (this.T(Id.Event) + simpleName["name"]
				+ ((this.T(Id.As) + typeName["delegate"]) | (this.T(Id.OpenParenthesis) + (parameter + (this.T(Id.Comma) + parameter).ZeroOrMore()).Optional() + this.T(Id.CloseParenthesis))["delegate"]).Optional()
				+ implementsClause["impl"].Optional()
			).ToProduction(new EventDeclarationTreeConstructionNode(AstNode<EventDeclaration>().With(AddDeclaratorFromName), AstFrom("delegate")));
			// A custom event has a required As type, an optional Implements clause and a body of
			// AddHandler, RemoveHandler and RaiseEvent accessors ending with End Event.
			customEventDeclaration.Production = (this.T(Id.Custom) + this.T(Id.Event) + simpleName["name"] + this.T(Id.As) + typeName["type"] + implementsClause["impl"].Optional()
				+ (statementTerminator | eventAccessorDeclaration["acc"]).ZeroOrMore() + this.T(Id.End) + this.T(Id.Event)
			).ToProduction(AstNode<EventDeclaration>().With(AddDeclaratorFromName).Set(x => x.DelegateType, "type").Set(x => x.Body, AstNode<EventBody>().Items(x => x.Accessors, "acc")));
			customEventDeclaration.ErrorHandler = this.RecoverToBlockEnd11103;
			eventAccessorDeclaration.Production = (addHandlerAccessor | removeHandlerAccessor | raiseEventAccessor).ToProduction();
			// Each event accessor has its own rule, so its AccessorKind is fixed when the rule is
			// built instead of being read from the matched text.
			addHandlerAccessor.Production = this.EventAccessorTerm(attributes, block, Id.AddHandler).ToProduction(EventAccessorNode(AccessorKind.Add));
			addHandlerAccessor.ErrorHandler = this.RecoverToBlockEnd11052;
			removeHandlerAccessor.Production = this.EventAccessorTerm(attributes, block, Id.RemoveHandler).ToProduction(EventAccessorNode(AccessorKind.Remove));
			removeHandlerAccessor.ErrorHandler = this.ProcessNoMatchReported70;
			raiseEventAccessor.Production = this.EventAccessorTerm(attributes, block, Id.RaiseEvent).ToProduction(EventAccessorNode(AccessorKind.Raise));
			raiseEventAccessor.ErrorHandler = this.ProcessNoMatchReported60;

			// Declare, an optional character set, Sub or Function, a name and Lib "name" build a
			// MethodDeclaration that AddExternalAttribute marks with a DllImport section and the
			// Static and Extern flags. The library string is labeled lib and built into an
			// AttributeArgument, which AttributeArgumentTreeConstructionNode receives alongside
			// the method.
			externalMethodDeclarationCore.Production = (this.T(Id.Declare) + characterSet.Optional() + (this.T(Id.Sub) | this.T(Id.Function)) + simpleName["name"]
				+ this.T(Id.Lib) + literalString["lib"] + (this.T(Id.Alias) + literalString).Optional() + this.ParametersTerm("p") + this.ReturnTypeTerm(attributes, typeName)
			).ToProduction(new AttributeArgumentTreeConstructionNode(
				AstNode<MethodDeclaration>().Set(x => x.Name, "name").Items(x => x.Parameters, "p").Set(x => x.ReturnType, ReturnTypeNode()).With(AddExternalAttribute),
				AstNode<AttributeArgument>().Set(x => x.Expression, "lib")));
			// Any identifier is accepted as the character set; ProcessRuleMatchedCharacterSet runs
			// after it matches.
			characterSet.Production = identifier.ToProduction();
			characterSet.CompleteCallback = this.ProcessRuleMatchedCharacterSet;
			// A field is a bare list of variable declarators. Keywords such as Dim or Const come
			// from the enclosing member rule, and DeclarationNode sets IsConstant when Const is
			// among them.
			fieldDeclaration.Production = variableDeclarators["d"].ToProduction(AstNode<FieldDeclaration>().Items(x => x.Declarators, "d"));

			// Interface members have no bodies or Handles clauses, and an Implements clause is
			// accepted without a label. Sub and Function both give InterfaceMethodDeclaration, the
			// Sub form without a ReturnType. Interface events pass their delegate label to
			// InterfaceEventDeclarationTreeConstructionNode.
			interfaceMemberCore.Production = (typeDeclarationCore
				| (this.T(Id.Sub) + simpleName["name"] + typeParameterList.ToTerm().When(AreNextTokens11003And11147First)["tps"].Optional() + this.ParametersTerm("p")
					+ implementsClause.Optional()).ToProduction(AstNode<InterfaceMethodDeclaration>().Set(x => x.Name, "name").Items(x => x.TypeParameters, "tps").Items(x => x.Parameters, "p"))
				| (this.T(Id.Function) + simpleName["name"] + typeParameterList.ToTerm().When(AreNextTokens11003And11147First)["tps"].Optional() + this.ParametersTerm("p")
					+ this.ReturnTypeTerm(attributes, typeName) + implementsClause.Optional())
					.ToProduction(AstNode<InterfaceMethodDeclaration>().Set(x => x.Name, "name").Items(x => x.TypeParameters, "tps").Items(x => x.Parameters, "p").Set(x => x.ReturnType, ReturnTypeNode()))
				| (this.T(Id.Property) + simpleName["name"] + this.ParametersTerm("p") + this.ReturnTypeTerm(attributes, typeName) + implementsClause.Optional())
					.ToProduction(AstNode<InterfacePropertyDeclaration>().Set(x => x.Name, "name").Items(x => x.Parameters, "p").Set(x => x.Type, ReturnTypeNode()))
				| (this.T(Id.Event) + simpleName["name"]
					+ ((this.T(Id.As) + typeName["delegate"]) | (this.T(Id.OpenParenthesis) + (parameter + (this.T(Id.Comma) + parameter).ZeroOrMore()).Optional() + this.T(Id.CloseParenthesis))["delegate"]).Optional()
				).ToProduction(new InterfaceEventDeclarationTreeConstructionNode(AstNode<InterfaceEventDeclaration>().Set(x => x.Name, "name"), AstFrom("delegate")))
			).ToProduction();

			// Parameters separated by commas, collected into one list node; ParametersTerm
			// supplies the surrounding parentheses.
			parameterList.Production = (parameter["x"] + (this.T(Id.Comma) + parameter["x"]).ZeroOrMore()).ToProduction(new ListNode("ParameterList", "x"));
			// ByVal, ByRef, Optional and ParamArray may repeat in any order, and
			// ApplyParameterModifiers turns them into flags. The name with its optional array
			// suffix, as in values(), is labeled ident and passed with the parameter node to
			// ParameterDeclarationTreeConstructionNode; the As type and the default after = are
			// set directly.
			parameter.Production = (attributes["attrs"] + (this.T(Id.ByVal)["mods"] | this.T(Id.ByRef)["mods"] | this.T(Id.Optional)["mods"] | this.T(Id.ParamArray)["mods"]).ZeroOrMore()
				+ (simpleName + arrayNameModifier.Optional())["ident"] + (this.T(Id.As) + typeName["type"]).Optional() + (this.T(Id.Equality) + constantExpression["default"]).Optional()
			).ToProduction(new ParameterDeclarationTreeConstructionNode(AstNode<ParameterDeclaration>().Items(x => x.AttributeSections, "attrs").Set(x => x.Type, "type").Set(x => x.DefaultValue, "default")
				.With(ApplyParameterModifiers), AstFrom("ident")));
			// Declarator groups separated by commas, each with its own As clause: Dim a, b As
			// Integer, c As String gives two groups, a, b As Integer and c As String.
			variableDeclarators.Production = (variableDeclarator["d"] + (this.T(Id.Comma) + variableDeclarator["d"]).ZeroOrMore()).ToProduction(new ListNode("VariableDeclarators", "d"));
			// Several names may share one As clause. The names form a list node labeled ids, which
			// AsClauseDeclaratorsTreeConstructionNode combines with the clause labeled as.
			variableDeclarator.Production = (variableIdentifier["ids"] + (this.T(Id.Comma) + variableIdentifier["ids"]).ZeroOrMore() + asClause["as"].Optional())
				.ToProduction(new AsClauseDeclaratorsTreeConstructionNode(new ListNode("Declarators", "ids"), AstFrom("as")));
			// An array suffix on the name, as in arr(9), is built as an object creation and passed
			// with the declarator to AsNewDeclaratorTreeConstructionNode.
			variableIdentifier.Production = (simpleName["name"] + arrayNameModifier["modifier"].Optional())
				.ToProduction(new AsNewDeclaratorTreeConstructionNode(AstNode<VariableDeclarator>().Set(x => x.Name, "name"), AstFrom("modifier")));
			// Either a rank alone, such as (,), taken when IsArrayRankSpecifierNext accepts, or
			// explicit bounds, such as (9, 4). Both give an ObjectCreationExpression whose rank
			// SetArrayRank counts from the commas labeled c, so each of these examples gives rank
			// 2; the bounds also become the arguments.
			arrayNameModifier.Production = (
				(this.T(Id.OpenParenthesis) + this.T(Id.Comma)["c"].ZeroOrMore() + this.T(Id.CloseParenthesis)).When(IsArrayRankSpecifierNext).ToProduction(AstNode<ObjectCreationExpression>().With(SetArrayRank))
				| (this.T(Id.OpenParenthesis) + arrayBound["b"] + (this.T(Id.Comma)["c"] + arrayBound["b"]).ZeroOrMore() + this.T(Id.CloseParenthesis))
					.ToProduction(AstNode<ObjectCreationExpression>().With(SetArrayRank).Items(x => x.Arguments, "b"))
			).ToProduction();
			// A bound may have a lower part, as in 0 To 9, accepted only when IsLowerBoundNext
			// holds; only the expression after it is labeled e and stored in the Argument.
			arrayBound.Production = ((literalDecimalInteger + this.T(Id.To)).When(IsLowerBoundNext).Optional() + expression["e"]).ToProduction(AstNode<Argument>().Set(x => x.Expression, "e"));
			// As New T(...) puts the creation into init; As T [= value] sets the type and an
			// optional initializer; = value alone leaves the type unset. SetTypeFromCreation then
			// copies the creation's type when none was written, so Dim x As New List gets the type
			// List.
			asClause.Production = (
				(this.T(Id.As) + attributes + (newExpression["init"] | (typeName["type"] + (this.T(Id.Equality) + expression["init"]).Optional())))
				| (this.T(Id.Equality) + expression["init"])
			).ToProduction(AstNode<VariableDeclarator>().Set(x => x.Type, "type").Set(x => x.Initializer, "init").With(SetTypeFromCreation));

			#endregion

			#region Statements

			// Each statement may follow any number of terminators, and the loop goes on only while
			// IsBlockStatementNext accepts. Terminators after the last statement are consumed too,
			// and all statements go into one Block list node.
			block.Production = ((statementTerminator.ZeroOrMore() + statement["s"]).When(IsBlockStatementNext).ZeroOrMore() + statementTerminator.ZeroOrMore()).ToProduction(new ListNode("Block", "s"));
			// Alternatives with look-ahead come first: a label, ReDim, a Mid assignment and a bare
			// End are taken only when their predicates accept, ahead of the general forms, and
			// expressionStatement is the last choice. Exit, Continue and GoTo give BranchStatement
			// nodes whose Value is the kind or target text.
			statement.Production = (labelStatement.ToTerm().When(IsLabelNext)
				| reDimStatement.ToTerm().When(IsReDimNext)
				| midStatement.ToTerm().When(AreNextTokens11046And11003)
				| this.T(Id.End).ToTerm().When(IsEndStatementNext).ToProduction(AstNode<BranchStatement>().With((branch, matches) => branch.Value = "End"))
				| localDeclarationStatement | ifBlock | selectBlock | whileBlock | doBlock | forBlock | tryBlock | usingBlock | syncLockBlock | withBlock
				| (this.T(Id.Return) + expression["e"].Optional()).ToProduction(AstNode<ReturnStatement>().Set(x => x.Expression, "e"))
				| (this.T(Id.Throw) + expression["e"].Optional()).ToProduction(AstNode<ThrowStatement>().Set(x => x.Expression, "e"))
				| (this.T(Id.Exit) + exitKind["k"]).ToProduction(AstNode<BranchStatement>().Set(x => x.Value, "k"))
				| (this.T(Id.Continue) + continueKind["k"]).ToProduction(AstNode<BranchStatement>().Set(x => x.Value, "k"))
				| (this.T(Id.GoTo) + (identifier["k"] | literalDecimalInteger["k"])).ToProduction(AstNode<BranchStatement>().Set(x => x.Value, "k"))
				| onErrorStatement
				| (this.T(Id.RaiseEvent) + simpleName["name"] + argumentList["args"].Optional())
					.ToProduction(AstNode<ExpressionStatement>().Set(x => x.Expression, AstNode<InvocationExpression>().Set(x => x.TargetExpression, "name").Items(x => x.Arguments, "args")))
				| ((this.T(Id.AddHandler) | this.T(Id.RemoveHandler)) + expression["e"] + this.T(Id.Comma) + expression).ToProduction(AstNode<ExpressionStatement>().Set(x => x.Expression, "e"))
				| (this.T(Id.Call) + primaryExpression["e"]).ToProduction(AstNode<ExpressionStatement>().Set(x => x.Expression, "e"))
				| expressionStatement
			).ToProduction();
			statement.ErrorHandler = this.ProcessNoMatchReported170;
			// The label is an identifier or a numeric label followed by a colon; 10: gives a label
			// whose Text is 10.
			labelStatement.Production = ((identifier["label"] | literalDecimalInteger["label"]) + this.T(Id.Colon))
				.ToProduction(AstNode<LabeledStatement>().With((labeled, matches) => labeled.Label = new SimpleName() { Text = FindMatch(matches, "label").Node.Value }));
			// Dim, Const and Static may be combined; the declaration is constant when any of them
			// is Const, compared without case.
			localDeclarationStatement.Production = ((this.T(Id.Dim)["kw"] | this.T(Id.Const)["kw"] | this.T(Id.Static)["kw"]).OneOrMore() + variableDeclarators["d"])
				.ToProduction(AstNode<VariableDeclarationStatement>().Items(x => x.Declarators, "d")
					.With((declaration, matches) => declaration.IsConstant = matches.Any(match => (match.Label == "kw") && string.Equals(match.Node.Value, "Const", StringComparison.OrdinalIgnoreCase))));
			localDeclarationStatement.ErrorHandler = this.RecoverToStatementEnd;
			// A primary expression may be followed by an assignment operator and a value, labeled
			// rest: x += 1 gives an AssignmentExpression with AdditionAssignment and right side 1.
			// ExpressionStatementTreeConstructionNode combines left and rest; a bare call such as
			// Foo() has no rest.
			expressionStatement.Production = (primaryExpression["left"] + (assignmentOperator["op"] + expression["right"])
				.ToProduction(AstNode<ExpressionStatement>().Set(x => x.Expression, AstNode<AssignmentExpression>().Set(x => x.RightExpression, "right")
					.With((assignment, matches) => assignment.Operator = assignmentKinds[FindMatch(matches, "op").Node.Value])))["rest"].Optional()
			).ToProduction(new ExpressionStatementTreeConstructionNode(AstFrom("left"), AstFrom("rest")));
			expressionStatement.ErrorHandler = this.RecoverToStatementEnd;

			// A single-line If, taken when IsSingleLineIfNext holds, joins statements with colons
			// after Then and Else. The block form allows ElseIf clauses, each taken when
			// IsNextToken11097Or11096And11117 accepts, an Else block and End If. ApplyElseClauses
			// chains the branches.
			ifBlock.Production = (this.T(Id.If) + expression["cond"] + (
				(this.T(Id.Then) + statement["true"] + (this.T(Id.Colon) + statement["true"]).ZeroOrMore()
					+ (this.T(Id.Else) + statement["false"] + (this.T(Id.Colon) + statement["false"]).ZeroOrMore()).Optional()).When(IsSingleLineIfNext)
				| (this.T(Id.Then).Optional() + block["true"] + elseIfClause.ToTerm().When(IsNextToken11097Or11096And11117)["elseif"].ZeroOrMore()
					+ (this.T(Id.Else) + block["false"]).Optional() + this.T(Id.End) + this.T(Id.If))
			)).ToProduction(AstNode<IfStatement>().Set(x => x.ConditionExpression, "cond").Set(x => x.TrueStatement, new StatementsNode("true")).With(ApplyElseClauses));
			ifBlock.ErrorHandler = this.RecoverToBlockEnd11117;
			// Both ElseIf and Else If start a clause; each becomes an IfStatement whose
			// FalseStatement ApplyElseClauses fills afterwards.
			elseIfClause.Production = ((this.T(Id.ElseIf) | (this.T(Id.Else) + this.T(Id.If))) + expression["cond"] + this.T(Id.Then).Optional() + block["true"])
				.ToProduction(AstNode<IfStatement>().Set(x => x.ConditionExpression, "cond").Set(x => x.TrueStatement, new StatementsNode("true")));
			// Select [Case] x ... End Select gives a SwitchStatement on x with one SwitchSection
			// per Case block.
			selectBlock.Production = (this.T(Id.Select) + this.T(Id.Case).Optional() + expression["e"] + (statementTerminator | caseBlock["sections"]).ZeroOrMore()
				+ this.T(Id.End) + this.T(Id.Select)).ToProduction(AstNode<SwitchStatement>().Set(x => x.Expression, "e").Items(x => x.Sections, "sections"));
			selectBlock.ErrorHandler = this.ProcessNoMatchReported80;
			// Case Else matches no clauses, so its section has no labels.
			caseBlock.Production = (this.T(Id.Case) + (this.T(Id.Else) | (caseClause["labels"] + (this.T(Id.Comma) + caseClause["labels"]).ZeroOrMore())) + block["s"])
				.ToProduction(AstNode<SwitchSection>().Items(x => x.Labels, "labels").Items(x => x.Statements, "s"));
			// Is > 5 and 1 To 10 are both accepted; in each, the expression labeled e, 5 or 1, is
			// the only node the clause gives.
			caseClause.Production = (
				(this.T(Id.Is).Optional() + comparisonOperator + expression["e"]).ToProduction(AstFrom("e"))
				| (expression["e"] + (this.T(Id.To) + expression).Optional()).ToProduction(AstFrom("e"))
			).ToProduction();
			// While cond ... End While gives a WhileStatement whose body is a block of the
			// statements.
			whileBlock.Production = (this.T(Id.While) + expression["cond"] + block["body"] + this.T(Id.End) + this.T(Id.While))
				.ToProduction(AstNode<WhileStatement>().Set(x => x.ConditionExpression, "cond").Set(x => x.Statement, new StatementsNode("body")));
			whileBlock.ErrorHandler = this.ProcessNoMatchReported150;
			// A condition may stand after Do or after Loop. With Loop While x or Loop Until x, the
			// action marks the loop as post-test and replaces the condition with the one labeled
			// post; otherwise the condition after Do stays. The body repeats while
			// MatchIfNextToken11130 accepts.
			doBlock.Production = (this.T(Id.Do) + ((this.T(Id.While) | this.T(Id.Until)) + expression["cond"]).Optional()
				+ (statementTerminator | statement["body"]).When(MatchIfNextToken11130).ZeroOrMore()
				+ this.T(Id.Loop) + ((this.T(Id.While) | this.T(Id.Until)) + expression["post"]).Optional()
			).ToProduction(AstNode<WhileStatement>().Set(x => x.ConditionExpression, "cond").Set(x => x.Statement, new StatementsNode("body"))
				.With((loop, matches) => { if (FindMatch(matches, "post") != null) { loop.IsPostTest = true; loop.ConditionExpression = FindNode<Expression>(matches, "post"); } }));
			doBlock.ErrorHandler = this.RecoverToToken11130;
			// For Each v In e and For v = a To b [Step s] share ForBodyTerm for the body and Next.
			// The counting form uses the To value as condition and the Step value as its only
			// iterator, and SetForInitializer turns the variable and From value into the
			// initializer: For i = 1 To 10 Step 2 gives the initializer i = 1, condition 10 and
			// iterator 2.
			forBlock.Production = (this.T(Id.For) + (
				(this.T(Id.Each) + controlVariable["v"] + this.T(Id.In) + expression["e"] + this.ForBodyTerm(statementTerminator, statement, expression))
					.ToProduction(AstNode<ForEachStatement>().Set(x => x.VariableDeclarator, "v").Set(x => x.Expression, "e").Set(x => x.Statement, new StatementsNode("body")))["for"]
				| (controlVariable["v"] + this.T(Id.Equality) + expression["from"] + this.T(Id.To) + expression["to"] + (this.T(Id.Step) + expression["step"]).Optional()
					+ this.ForBodyTerm(statementTerminator, statement, expression))
					.ToProduction(AstNode<ForStatement>().Set(x => x.ConditionExpression, "to").Items(x => x.Iterators, "step").Set(x => x.Statement, new StatementsNode("body"))
						.With(SetForInitializer))["for"]
			)).ToProduction(AstFrom("for"));
			forBlock.ErrorHandler = this.RecoverToToken11141;
			// The loop variable with an optional As type, as one declarator.
			controlVariable.Production = (simpleName["name"] + (this.T(Id.As) + typeName["type"]).Optional())
				.ToProduction(AstNode<VariableDeclarator>().Set(x => x.Name, "name").Set(x => x.Type, "type"));
			// Statements repeat while MatchIfNextTokens11098Or11064Or11106 accepts, then come any
			// Catch clauses, an optional Finally block and End Try.
			tryBlock.Production = (this.T(Id.Try) + (statementTerminator | statement["body"]).When(MatchIfNextTokens11098Or11064Or11106).ZeroOrMore()
				+ catchClause["catch"].ZeroOrMore() + (this.T(Id.Finally) + block["finally"]).Optional() + this.T(Id.End) + this.T(Id.Try)
			).ToProduction(AstNode<TryStatement>().Set(x => x.Block, new StatementsNode("body")).Items(x => x.CatchClauses, "catch").Set(x => x.FinallyStatement, new StatementsNode("finally")));
			tryBlock.ErrorHandler = this.ProcessNoMatchReported130;
			// Catch [v [As T]] [When filter] [body]; the filter expression is matched without a
			// label.
			catchClause.Production = (this.T(Id.Catch) + (simpleName["v"] + (this.T(Id.As) + typeName["t"]).Optional()).Optional() + (this.T(Id.When) + expression).Optional() + block["s"])
				.ToProduction(AstNode<CatchClause>().Set(x => x.VariableName, "v").Set(x => x.Type, "t").Set(x => x.Statement, new StatementsNode("s")));
			// Using takes declarators, when IsNameAsOrEqualsNext accepts, or an expression; the
			// body statements go into a BlockStatement whose Value is Using.
			usingBlock.Production = (this.T(Id.Using) + (variableDeclarators.ToTerm().When(IsNameAsOrEqualsNext) | expression) + block["body"] + this.T(Id.End) + this.T(Id.Using))
				.ToProduction(AstNode<BlockStatement>().Items(x => x.Statements, "body").With((statements, matches) => statements.Value = "Using"));
			usingBlock.ErrorHandler = this.ProcessNoMatchReported140;
			// SyncLock gives a LockStatement with the locked expression as Resource.
			syncLockBlock.Production = (this.T(Id.SyncLock) + expression["r"] + block["body"] + this.T(Id.End) + this.T(Id.SyncLock))
				.ToProduction(AstNode<LockStatement>().Set(x => x.Resource, "r").Set(x => x.Statement, new StatementsNode("body")));
			syncLockBlock.ErrorHandler = this.ProcessNoMatchReported120;
			// The With target expression is matched without a label; the body goes into a
			// BlockStatement whose Value is With.
			withBlock.Production = (this.T(Id.With) + expression + block["body"] + this.T(Id.End) + this.T(Id.With))
				.ToProduction(AstNode<BlockStatement>().Items(x => x.Statements, "body").With((statements, matches) => statements.Value = "With"));
			withBlock.ErrorHandler = this.ProcessNoMatchReported160;
			// Reached only when IsReDimNext accepts; an optional Preserve is followed by clauses
			// separated by commas, each labeled c, in one list node.
			reDimStatement.Production = (this.T(Id.Identifier) + this.T(Id.Preserve).Optional() + reDimClause["c"] + (this.T(Id.Comma) + reDimClause["c"]).ZeroOrMore())
				.ToProduction(new ListNode("ReDim", "c"));
			// The name and its bounds, built like an array creation whose rank comes from the
			// commas, go to ArrayReallocateClauseTreeConstructionNode: a(9, 4) gives rank 2 with
			// the bounds 9 and 4.
			reDimClause.Production = (simpleName["name"]
				+ (this.T(Id.OpenParenthesis) + arrayBound["b"] + (this.T(Id.Comma)["c"] + arrayBound["b"]).ZeroOrMore() + this.T(Id.CloseParenthesis))
					.ToProduction(AstNode<ObjectCreationExpression>().With(SetArrayRank).Items(x => x.Arguments, "b"))["bounds"]
			).ToProduction(new ArrayReallocateClauseTreeConstructionNode(AstFrom("name"), AstFrom("bounds")));
			// Mid(s, 1, 2) = t becomes an assignment whose left side is an invocation holding the
			// arguments and whose right side is t.
			midStatement.Production = (this.T(Id.Mid) + argumentList["args"] + this.T(Id.Equality) + expression["right"])
				.ToProduction(AstNode<ExpressionStatement>().Set(x => x.Expression, AstNode<AssignmentExpression>().Set(x => x.RightExpression, "right")
					.Set(x => x.LeftExpression, AstNode<InvocationExpression>().Items(x => x.Arguments, "args"))));
			// On Error clauses are matched in full, but the statement gives one value node with
			// the text OnError.
			onErrorStatement.Production = (this.T(Id.On) + this.T(Id.Error) + errorClause).ToProduction(AstValue("OnError"));
			// GoTo takes a number, a negative number when IsGoToNumberNext accepts, or a label;
			// Resume Next is the other form.
			errorClause.Production = (
				(this.T(Id.GoTo) + ((literalDecimalInteger | (this.T(Id.Subtraction) + literalDecimalInteger)).When(IsGoToNumberNext) | identifier | literalDecimalInteger))
				| (this.T(Id.Resume) + this.T(Id.Next))
			).ToProduction();
			// The blocks Exit may name; the matched keyword becomes the Value of the
			// BranchStatement.
			exitKind.Production = this.Choice(Id.Do, Id.For, Id.Function, Id.Property, Id.Select, Id.Sub, Id.Try, Id.While).ToProduction();
			continueKind.Production = this.Choice(Id.Do, Id.For, Id.While).ToProduction();

			#endregion

			#region Expressions

			// Precedence rises from OrElse through AndAlso, Or and Xor, And, Not, comparison,
			// shift, &, + and -, then the multiplicative operators together, unary and primary.
			// Each binary level is folded left by BinaryNode.
			expression.Production = orElseExpression.ToProduction();
			orElseExpression.Production = this.BinaryTerm(andAlsoExpression, Id.OrElse).ToProduction(new BinaryNode());
			andAlsoExpression.Production = this.BinaryTerm(orExpression, Id.AndAlso).ToProduction(new BinaryNode());
			orExpression.Production = this.BinaryTerm(andExpression, Id.Or, Id.Xor).ToProduction(new BinaryNode());
			andExpression.Production = this.BinaryTerm(notExpression, Id.And).ToProduction(new BinaryNode());
			// Not is right recursive, so Not Not x nests two negations; without Not the comparison
			// level is used.
			notExpression.Production = ((this.T(Id.Not) + notExpression["e"]).ToProduction(AstNode<UnaryOperatorExpression>()
				.With((unary, matches) => unary.Operator = OperatorKind.Negation).Set(x => x.Expression, "e")) | comparisonExpression).ToProduction();
			// Comparison operators come from a non-terminal instead of terminals, but the operand,
			// operator, operand list has the same shape BinaryNode folds: a < b = c gives (a < b)
			// = c.
			comparisonExpression.Production = (shiftExpression + (comparisonOperator + shiftExpression).ZeroOrMore()).ToProduction(new BinaryNode());
			shiftExpression.Production = this.BinaryTerm(concatenationExpression, Id.LeftShift, Id.RightShift).ToProduction(new BinaryNode());
			concatenationExpression.Production = this.BinaryTerm(additiveExpression, Id.Ampersand).ToProduction(new BinaryNode());
			additiveExpression.Production = this.BinaryTerm(multiplicativeExpression, Id.Addition, Id.Subtraction).ToProduction(new BinaryNode());
			// These operators share one level and fold left, so 2 * 3 Mod 4 gives (2 * 3) Mod 4.
			multiplicativeExpression.Production = this.BinaryTerm(unaryExpression, Id.Multiplication, Id.Division, Id.IntegerDivision, Id.Mod, Id.Exponentiation).ToProduction(new BinaryNode());
			// Leading + or - recurse, so - -x nests two operators; the text - gives UnaryMinus and
			// any other text UnaryPlus.
			unaryExpression.Production = (
				((this.T(Id.Addition)["op"] | this.T(Id.Subtraction)["op"]) + unaryExpression["e"]).ToProduction(AstNode<UnaryOperatorExpression>()
					.With((unary, matches) => unary.Operator = (FindMatch(matches, "op").Node.Value == "-" ? OperatorKind.UnaryMinus : OperatorKind.UnaryPlus)).Set(x => x.Expression, "e"))
				| primaryExpression
			).ToProduction();
			// A prefix followed by any number of suffixes labeled s;
			// PrimaryExpressionTreeConstructionNode links them, as in a.b(1)!c.
			primaryExpression.Production = (primaryPrefix + primarySuffix.ZeroOrMore()["s"]).ToProduction(new PrimaryExpressionTreeConstructionNode());
			// A dot or an exclamation point gives a member access named by the word after it; an
			// argument list gives an invocation.
			primarySuffix.Production = (
				(this.T(Id.Dot) + identifierOrKeyword["name"]).ToProduction(AstNode<MemberAccess>().With((access, matches) => access.Name = NameOf(matches, "name")))
				| (this.T(Id.ExclamationPoint) + identifierOrKeyword["name"]).ToProduction(AstNode<MemberAccess>().With((access, matches) => access.Name = NameOf(matches, "name")))
				| argumentList["args"].ToProduction(AstNode<InvocationExpression>().Items(x => x.Arguments, "args"))
			).ToProduction();
			// Prefixes are literals, parentheses, If(c, t[, f]) when IsIfOperatorNext accepts,
			// New, queries, lambdas, array initializers, TypeOf ... Is, GetType, casts, Me, MyBase
			// and MyClass, a leading .Name, Global.Name, predefined types and simple names. CType
			// and DirectCast both give CastExpression.
			primaryPrefix.Production = (literal
				| (this.T(Id.OpenParenthesis) + expression["e"] + this.T(Id.CloseParenthesis)).ToProduction(AstNode<ParenthesizedExpression>().Set(x => x.Expression, "e"))
				| (this.T(Id.If) + this.T(Id.OpenParenthesis) + expression["c"] + this.T(Id.Comma) + expression["t"] + (this.T(Id.Comma) + expression["f"]).Optional() + this.T(Id.CloseParenthesis))
					.When(IsIfOperatorNext).ToProduction(AstNode<ConditionalExpression>().Set(x => x.ConditionExpression, "c").Set(x => x.TrueExpression, "t").Set(x => x.FalseExpression, "f"))
				| newExpression | queryExpression | lambdaExpression | arrayInitializer
				| (this.T(Id.TypeOf) + additiveExpression["e"] + this.T(Id.Is) + typeName["t"]).ToProduction(AstNode<IsTypeOfExpression>().Set(x => x.Expression, "e").Set(x => x.Type, "t"))
				| (this.T(Id.GetType) + this.T(Id.OpenParenthesis) + typeName["t"] + this.T(Id.CloseParenthesis)).ToProduction(AstNode<TypeOfExpression>().Set(x => x.Type, "t"))
				| ((this.T(Id.CType) | this.T(Id.DirectCast)) + this.T(Id.OpenParenthesis) + expression["e"] + this.T(Id.Comma) + typeName["t"] + this.T(Id.CloseParenthesis))
					.ToProduction(AstNode<CastExpression>().Set(x => x.Expression, "e").Set(x => x.Type, "t"))
				| (this.T(Id.TryCast) + this.T(Id.OpenParenthesis) + expression["e"] + this.T(Id.Comma) + typeName["t"] + this.T(Id.CloseParenthesis))
					.ToProduction(AstNode<TryCastExpression>().Set(x => x.Expression, "e").Set(x => x.Type, "t"))
				| (this.T(Id.Me)["name"] | this.T(Id.MyBase)["name"] | this.T(Id.MyClass)["name"]).ToProduction(AstNode<SimpleName>().Set(x => x.Text, "name"))
				| (this.T(Id.Dot) + identifierOrKeyword["name"]).ToProduction(AstNode<MemberAccess>().With((access, matches) => access.Name = NameOf(matches, "name")))
				| (this.T(Id.Global) + this.T(Id.Dot) + identifierOrKeyword["name"]).ToProduction(AstNode<MemberAccess>()
					.With((access, matches) => { access.Kind = MemberAccessKind.Global; access.Name = NameOf(matches, "name"); }))
				| predefinedType | simpleTypeName
			).ToProduction();
			// True, False and Nothing become LiteralExpression nodes like the literal tokens, with
			// the keyword text as Value.
			literal.Production = (literalDecimalInteger | literalHexadecimalInteger | literalOctalInteger | literalFloatingPoint | literalCharacter | literalString | literalDate
				| literalXml | this.LiteralTerm(Id.True) | this.LiteralTerm(Id.False) | this.LiteralTerm(Id.Nothing)).ToProduction();
			// Each literal rule's production is one labeled token.
			literalDecimalInteger.Production = this.LiteralTerm(Id.DecimalIntegerLiteral);
			literalHexadecimalInteger.Production = this.LiteralTerm(Id.HexadecimalIntegerLiteral);
			literalOctalInteger.Production = this.LiteralTerm(Id.OctalIntegerLiteral);
			literalFloatingPoint.Production = this.LiteralTerm(Id.FloatingPointLiteral);
			literalCharacter.Production = this.LiteralTerm(Id.CharacterLiteral);
			literalString.Production = this.LiteralTerm(Id.StringLiteral);
			literalDate.Production = this.LiteralTerm(Id.DateLiteral);
			literalXml.Production = this.LiteralTerm(Id.XmlLiteral);
			// Parentheses around zero or more arguments; ProcessRuleMatchedArgumentList runs after
			// the list matches.
			argumentList.Production = (this.T(Id.OpenParenthesis) + (argument["a"] + (this.T(Id.Comma) + argument["a"]).ZeroOrMore()).Optional() + this.T(Id.CloseParenthesis))
				.ToProduction(new ListNode("ArgumentList", "a"));
			argumentList.CompleteCallback = this.ProcessRuleMatchedArgumentList;
			// A named argument, Name := value, is tried only when IsNamedArgumentNext accepts;
			// otherwise Name stays unset.
			argument.Production = ((identifierOrKeyword["name"] + this.T(Id.ColonEquals)).When(IsNamedArgumentNext).Optional() + expression["e"])
				.ToProduction(AstNode<Argument>().Set(x => x.Name, "name").Set(x => x.Expression, "e"));

			// Three shapes: New With {...} with no type; New T(bounds) {items}, an array taken
			// when IsArrayBoundsNext accepts; and New T[(args)] followed by With {...} or From
			// {...}, the From form possibly on the following source line when
			// IsNextToken11029Or11001And11029 accepts. ObjectCreationTypeTreeConstructionNode sets
			// the type on the creation, and SetCreationInitializer adds a trailing initializer
			// only when none is set yet.
			newExpression.Production = (this.T(Id.New) + (
				(this.T(Id.With) + objectInitializer["init"]).ToProduction(AstNode<ObjectCreationExpression>().Set(x => x.Initializer, "init"))["new"]
				| (nonArrayTypeName["type"]
					+ ((this.T(Id.OpenParenthesis) + arrayBound["b"] + (this.T(Id.Comma)["c"] + arrayBound["b"]).ZeroOrMore() + this.T(Id.CloseParenthesis) + arrayInitializer["init"])
							.When(IsArrayBoundsNext).ToProduction(AstNode<ObjectCreationExpression>().With(SetArrayRank).Items(x => x.Arguments, "b").Set(x => x.Initializer, "init"))["creation"]
						| argumentList["args"].ToProduction(AstNode<ObjectCreationExpression>().Items(x => x.Arguments, "args"))["creation"]).Optional()
					+ ((this.T(Id.With) + objectInitializer["init"]) | (lineTerminator.Optional() + this.T(Id.From) + arrayInitializer["init"]).When(IsNextToken11029Or11001And11029)).Optional()
				).ToProduction(new ActionNode(new ObjectCreationTypeTreeConstructionNode(AstFrom("type"), AstFrom("creation")), SetCreationInitializer))["new"]
			)).ToProduction(AstFrom("new"));
			// Braces around zero or more member initializers, collected as the Initializers.
			objectInitializer.Production = (this.T(Id.OpenCurlyBrace) + (memberInitializer["i"] + (this.T(Id.Comma) + memberInitializer["i"]).ZeroOrMore()).Optional()
				+ this.T(Id.CloseCurlyBrace)).ToProduction(AstNode<InitializerExpression>().Items(x => x.Initializers, "i"));
			// A member initializer is .Name = value, optionally after an identifier accepted by
			// IsKeyModifierNext, and is tried only when IsMemberInitializerNext accepts. .X = 1
			// gives an Assignment whose left side is the simple name X.
			memberInitializer.Production = (identifier.ToTerm().When(IsKeyModifierNext).Optional() + this.T(Id.Dot) + identifierOrKeyword["name"] + this.T(Id.Equality) + expression["value"])
				.When(IsMemberInitializerNext).ToProduction(AstNode<AssignmentExpression>().With((assignment, matches) => { assignment.Operator = OperatorKind.Assignment; assignment.LeftExpression = NameOf(matches, "name"); })
					.Set(x => x.RightExpression, "value"));
			// Elements may be expressions or nested braces, so {{1, 2}, {3, 4}} gives an
			// initializer with two initializer children.
			arrayInitializer.Production = (this.T(Id.OpenCurlyBrace) + ((expression["i"] | arrayInitializer["i"]) + (this.T(Id.Comma) + (expression["i"] | arrayInitializer["i"])).ZeroOrMore()).Optional()
				+ this.T(Id.CloseCurlyBrace)).ToProduction(AstNode<InitializerExpression>().Items(x => x.Initializers, "i"));
			// Function lambdas take an expression body and Sub lambdas a single statement; both
			// set Body from the body label.
			lambdaExpression.Production = (
				(this.T(Id.Function) + this.ParametersTerm("p") + expression["body"])
				| (this.T(Id.Sub) + this.ParametersTerm("p") + statement["body"])
			).ToProduction(AstNode<LambdaExpression>().Items(x => x.Parameters, "p").Set(x => x.Body, "body"));

			// A From clause first, then operators, each optionally on the following source line,
			// while IsQueryOperatorNext accepts.
			queryExpression.Production = (fromClause["ops"] + (lineTerminator.Optional() + queryOperator["ops"]).When(IsQueryOperatorNext).ZeroOrMore())
				.ToProduction(AstNode<QueryExpression>().Items(x => x.QueryOperators, "ops"));
			// From v [As T] In e sets the range variable, its optional type and the source
			// expression.
			fromClause.Production = (this.T(Id.From) + simpleName["v"] + (this.T(Id.As) + typeName["t"]).Optional() + this.T(Id.In) + expression["e"])
				.ToProduction(AstNode<FromQueryOperator>().Set(x => x.VariableName, "v").Set(x => x.Type, "t").Set(x => x.Expression, "e"));
			// Join and Group Join build a JoinQueryOperator through
			// JoinQueryOperatorTreeConstructionNode, with the key pairs grouped under the On
			// label; Group Join is tried only when AreNextTokens11040And11045 accepts. In Group
			// ... By ... Into, the element expression is optional and taken when
			// IsNotNextToken11034 accepts.
			queryOperator.Production = (fromClause
				| (this.T(Id.Where) + expression["e"]).ToProduction(AstNode<WhereQueryOperator>().Set(x => x.Expression, "e"))
				| (this.T(Id.Select) + expression["e"] + (this.T(Id.Comma) + expression).ZeroOrMore()).ToProduction(AstNode<SelectQueryOperator>().Set(x => x.Expression, "e"))
				| (this.T(Id.Join) + simpleName + this.T(Id.In) + additiveExpression + this.T(Id.On) + (keyPair + (this.T(Id.And) + keyPair).ZeroOrMore())["On"])
					.ToProduction(new JoinQueryOperatorTreeConstructionNode(AstNode<JoinQueryOperator>()))
				| (this.T(Id.Group) + this.T(Id.Join) + simpleName + this.T(Id.In) + additiveExpression + this.T(Id.On) + (keyPair + (this.T(Id.And) + keyPair).ZeroOrMore())["On"]
					+ this.T(Id.Into) + expression).When(AreNextTokens11040And11045).ToProduction(new JoinQueryOperatorTreeConstructionNode(AstNode<JoinQueryOperator>()))
				| (this.T(Id.Group) + expression["e"].When(IsNotNextToken11034).Optional() + this.T(Id.By) + expression["k"] + this.T(Id.Into) + expression)
					.ToProduction(AstNode<GroupQueryOperator>().Set(x => x.Expression, "e").Set(x => x.KeyExpression, "k"))
			).ToProduction();
			// left Equals right, with Equals as the keyword token, gives a KeyPair node holding
			// both sides.
			keyPair.Production = (additiveExpression["l"] + this.T(Id.EqualsKeyword) + additiveExpression["r"]).ToProduction(Ast("KeyPair", AstFrom("l"), AstFrom("r")));

			#endregion

			// Parsing starts from the compilation unit.
			this.Root = compilationUnit;
		}

		#region Tree construction helpers

		/// <summary>Returns a tree construction giving a type declaration of type <typeparamref name="T"/> with its name, type parameters and base types.</summary>
		private static NodeSpec<T> TypeNode<T>(string value) where T : TypeDeclaration, new() {
			// Every type declaration reads its name from name, type parameters from tps and base
			// types from bases, and records the declaring keyword in Value; a Module is told apart
			// from a Class by that Value alone.
			return AstNode<T>().Set(x => x.Name, "name").Items(x => x.TypeParameters, "tps").Items(x => x.BaseTypes, "bases")
				.With((declaration, matches) => declaration.Value = value);
		}

		/// <summary>Returns the tree construction of a <c>Sub</c> or <c>Function</c>, with its implemented and handled members.</summary>
		private static ITreeConstructionNode MethodNode() {
			// The method node is wrapped twice: the inner ImplementsHandlesTreeConstructionNode
			// gets the children of the impl match as ImplementsList, the outer one those of
			// handles as HandlesList.
			return new ImplementsHandlesTreeConstructionNode(new ImplementsHandlesTreeConstructionNode(AstNode<MethodDeclaration>().Set(x => x.Name, "name").Items(x => x.TypeParameters, "tps").Items(x => x.Parameters, "p")
				.Set(x => x.ReturnType, ReturnTypeNode()).Set(x => x.Body, AstNode<MethodBody>().Items(x => x.Statements, "body")),
				AstChildrenFrom("ImplementsList", "impl")), AstChildrenFrom("HandlesList", "handles"));
		}

		/// <summary>
		/// Reads the type labeled rt, the label both ReturnTypeTerm and the property As clause use;
		/// each call returns a new node.
		/// </summary>
		private static ITreeConstructionNode ReturnTypeNode() {
			return new ReturnTypeTreeConstructionNode("rt");
		}

		/// <summary>
		/// The kind comes from the Get or Set token labeled kind and the modifiers from
		/// ModifiersOf, so Private Set gives Modifiers.Private.
		/// </summary>
		private static ITreeConstructionNode AccessorNode() {
			return AstNode<AccessorDeclaration>().Set(x => x.Kind, "kind").Set(x => x.Body, AstNode<AccessorBody>().Items(x => x.Statements, "body"))
				.With((accessor, matches) => accessor.Modifiers = ModifiersOf(FindMatch(matches, "mods")));
		}

		/// <summary>
		/// Each event accessor rule passes its own kind, so the kind never depends on the matched
		/// text.
		/// </summary>
		private static ITreeConstructionNode EventAccessorNode(AccessorKind kind) {
			return AstNode<AccessorDeclaration>().With((accessor, matches) => accessor.Kind = kind)
				.Set(x => x.Body, AstNode<AccessorBody>().Items(x => x.Statements, "body"));
		}

		/// <summary>
		/// Returns the first match with the label whose node is not null, or null for a null
		/// collection or no such match, so callers may use match.Node without another null check.
		/// </summary>
		private static IAstNodeMatch FindMatch(IAstNodeMatchCollection matches, string label) {
			return (matches != null ? matches.FirstOrDefault(match => (match.Label == label) && (match.Node != null)) : null);
		}

		/// <summary>
		/// Null when the label did not match or its node is of another type.
		/// </summary>
		private static T FindNode<T>(IAstNodeMatchCollection matches, string label) where T : class, IAstNode {
			IAstNodeMatch match = FindMatch(matches, label);
			return (match != null ? match.Node as T : null);
		}

		/// <summary>Returns a simple name made from the text of the node matched with the label.</summary>
		private static SimpleName NameOf(IAstNodeMatchCollection matches, string label) {
			// A missing match gives a null name.
			IAstNodeMatch match = FindMatch(matches, label);
			if (match == null)
				return null;
			// The new name keeps the text and offsets of the matched node, so it spans the same
			// source text.
			return new SimpleName() { Text = match.Node.Value, StartOffset = match.Node.StartOffset, EndOffset = match.Node.EndOffset };
		}

		/// <summary>
		/// ORs the flags of each child's text: Public Shared gives Public | Static (0x11),
		/// Protected Friend gives Family | Assembly (0xC). A null match or an empty list gives
		/// None, and text with no entry is skipped.
		/// </summary>
		private static Modifiers ModifiersOf(IAstNodeMatch match) {
			Modifiers result = Modifiers.None;
			if ((match != null) && match.Node.HasChildren) {
				foreach (IAstNode child in match.Node.Children) {
					Modifiers value;
					if ((child.Value != null) && modifierKinds.TryGetValue(child.Value, out value))
						result |= value;
				}
			}
			return result;
		}

		/// <summary>
		/// Looks up the matched node's text without case, so mod gives Modulus; a null match, null
		/// text or unknown text gives None.
		/// </summary>
		private static OperatorKind OperatorKindOf(IAstNodeMatch match) {
			OperatorKind kind;
			if ((match != null) && (match.Node.Value != null) && operatorKinds.TryGetValue(match.Node.Value, out kind))
				return kind;
			return OperatorKind.None;
		}

		/// <summary>
		/// Each match with the label becomes a simple name, in match order and keywords included,
		/// with the node's text and offsets.
		/// </summary>
		private static void AddIdentifiers(QualifiedName name, IAstNodeMatchCollection matches, string label) {
			foreach (IAstNodeMatch match in matches) {
				if ((match.Label == label) && (match.Node != null))
					name.Identifiers.Add(new SimpleName() { Text = match.Node.Value, StartOffset = match.Node.StartOffset, EndOffset = match.Node.EndOffset });
			}
		}

		/// <summary>
		/// Adds the qualified names among the children of the impl match; other children are
		/// skipped, and a missing match adds nothing.
		/// </summary>
		private static void AddImplements(IList<QualifiedName> implements, IAstNodeMatchCollection matches) {
			IAstNodeMatch match = FindMatch(matches, "impl");
			if ((match != null) && match.Node.HasChildren) {
				foreach (IAstNode child in match.Node.Children) {
					QualifiedName name = child as QualifiedName;
					if (name != null)
						implements.Add(name);
				}
			}
		}

		/// <summary>
		/// Without any accessor the property gets no body. Otherwise the body starts at the first
		/// accessor and ends at the last: a Get at 10 to 40 and a Set at 45 to 80 give a body
		/// spanning 10 to 80.
		/// </summary>
		private static PropertyBody CreatePropertyBody(IAstNodeMatchCollection matches) {
			if (FindMatch(matches, "acc") == null)
				return null;
			PropertyBody body = new PropertyBody();
			foreach (IAstNodeMatch match in matches) {
				AccessorDeclaration accessor = (match.Label == "acc" ? match.Node as AccessorDeclaration : null);
				if (accessor == null)
					continue;
				if (!body.StartOffset.HasValue)
					body.StartOffset = accessor.StartOffset;
				body.EndOffset = accessor.EndOffset;
				body.Accessors.Add(accessor);
			}
			return body;
		}

		/// <summary>
		/// The event name is stored as a declarator; a missing name still adds a declarator, with a
		/// null name and no offsets.
		/// </summary>
		private static void AddDeclaratorFromName(EventDeclaration declaration, IAstNodeMatchCollection matches) {
			SimpleName name = FindNode<SimpleName>(matches, "name");
			declaration.Declarators.Add(new VariableDeclarator() { Name = name, StartOffset = (name != null ? name.StartOffset : null), EndOffset = (name != null ? name.EndOffset : null) });
		}

		/// <summary>Gives a <c>Declare</c> method the attribute section of an imported method; its library name is added by <see cref="AttributeArgumentTreeConstructionNode"/>.</summary>
		private static void AddExternalAttribute(MethodDeclaration method, IAstNodeMatchCollection matches) {
			// The attribute name is the single identifier DllImport, without offsets of its own.
			QualifiedName name = new QualifiedName();
			name.Identifiers.Add(new SimpleName() { Text = "DllImport" });
			// The section and the attribute take the offsets of the whole Declare match.
			AttributeSection section = new AttributeSection() { StartOffset = matches.StartOffset, EndOffset = matches.EndOffset };
			section.Attributes.Add(new Attribute() { Name = name, StartOffset = matches.StartOffset, EndOffset = matches.EndOffset });
			method.AttributeSections.Add(section);
			// Static and Extern are ORed into any modifiers the method already has.
			method.Modifiers |= Modifiers.Static | Modifiers.Extern;
		}

		/// <summary>
		/// ByVal has no flag and leaves the modifiers unchanged; ByRef, Optional and ParamArray
		/// each add their flag, compared without case, so Optional ByRef x gives Ref | Optional.
		/// </summary>
		private static void ApplyParameterModifiers(ParameterDeclaration parameter, IAstNodeMatchCollection matches) {
			foreach (IAstNodeMatch match in matches) {
				if ((match.Label != "mods") || (match.Node == null))
					continue;
				if (string.Equals(match.Node.Value, "ByRef", StringComparison.OrdinalIgnoreCase))
					parameter.Modifiers |= ParameterModifiers.Ref;
				else if (string.Equals(match.Node.Value, "Optional", StringComparison.OrdinalIgnoreCase))
					parameter.Modifiers |= ParameterModifiers.Optional;
				else if (string.Equals(match.Node.Value, "ParamArray", StringComparison.OrdinalIgnoreCase))
					parameter.Modifiers |= ParameterModifiers.ParameterArray;
			}
		}

		/// <summary>Gives an array creation a type whose rank is one more than the number of commas, labeled <c>c</c>.</summary>
		private static void SetArrayRank(ObjectCreationExpression creation, IAstNodeMatchCollection matches) {
			// The type has no name, only a rank, and spans the whole match: (,) with one comma
			// labeled c gives rank 2, and a(9) with none gives rank 1.
			creation.Type = new QualifiedName() { StartOffset = matches.StartOffset, EndOffset = matches.EndOffset };
			creation.Type.ArrayRankSpecifiers.Add(1 + matches.Count(match => match.Label == "c"));
		}

		private static void SetTypeFromCreation(VariableDeclarator declarator, IAstNodeMatchCollection matches) {
			// Only an initializer that is an object creation can supply a type, and an As type
			// that was written is kept.
			ObjectCreationExpression creation = declarator.Initializer as ObjectCreationExpression;
			if ((declarator.Type == null) && (creation != null))
				declarator.Type = creation.Type;
		}

		/// <summary>Adds the array ranks, the groups labeled <c>r</c> (parentheses around commas), to the type name.</summary>
		private static void AddArrayRanks(IAstNode node, IAstNodeMatchCollection matches) {
			// A type name that is not a QualifiedName gets no ranks.
			QualifiedName name = node as QualifiedName;
			if (name == null)
				return;
			// The rank is the group's child count minus one; with the parentheses and commas as
			// children, () gives 1 and (,,) gives 3.
			foreach (IAstNodeMatch match in matches) {
				if ((match.Label == "r") && (match.Node != null) && match.Node.HasChildren)
					name.ArrayRankSpecifiers.Add(match.Node.Children.Count - 1);
			}
		}

		private static void SetCreationInitializer(IAstNode node, IAstNodeMatchCollection matches) {
			// The array form sets its own initializer from init, so a trailing With or From
			// initializer is added only when the creation has none yet.
			ObjectCreationExpression creation = node as ObjectCreationExpression;
			InitializerExpression initializer = FindNode<InitializerExpression>(matches, "init");
			if ((creation != null) && (initializer != null) && (creation.Initializer == null))
				creation.Initializer = initializer;
		}

		/// <summary>Chains the <c>ElseIf</c> clauses and the <c>Else</c> block of an <c>If</c> block through their false statements.</summary>
		private static void ApplyElseClauses(IfStatement statement, IAstNodeMatchCollection matches) {
			// Walks the elseif matches in order, hanging each as the false branch of the previous
			// one, then puts the Else block on the last link: If a ... ElseIf b ... ElseIf c ...
			// Else ... gives if(a).False = if(b), if(b).False = if(c) and if(c).False = the Else
			// block.
			IfStatement current = statement;
			foreach (IAstNodeMatch match in matches) {
				IfStatement elseIf = (match.Label == "elseif" ? match.Node as IfStatement : null);
				if (elseIf != null) {
					current.FalseStatement = elseIf;
					current = elseIf;
				}
			}
			// StatementsNode gives null without false matches, so without Else the last link keeps
			// no false branch.
			Statement falseStatement = new StatementsNode("false").CreateNode(matches) as Statement;
			if (falseStatement != null)
				current.FalseStatement = falseStatement;
		}

		private static void SetForInitializer(ForStatement statement, IAstNodeMatchCollection matches) {
			// The control variable, holding the From value as its initializer, becomes the
			// statement's initializer; without a variable there is none.
			VariableDeclarator variable = FindNode<VariableDeclarator>(matches, "v");
			if (variable != null) {
				variable.Initializer = FindNode<Expression>(matches, "from");
				statement.Initializers.Add(variable);
			}
		}

		#endregion

		#region Look-ahead

		/// <summary>Returns whether, after line terminators, the accessors of an expanded property follow.</summary>
		private bool IsPropertyAccessorNext(IParserState state) {
			// Looks ahead without consuming: Push saves the reader position and Pop in the finally
			// block restores it on every exit, so the parser continues where it was.
			ITokenReader reader = state.TokenReader;
			reader.Push();
			try {
				while (!reader.IsAtEnd) {
					// Line terminators, colons and access modifiers before the first accessor are
					// skipped; Get or Set gives true, any other token false. After Property P As
					// Integer, a new source line and then Private Set give true, while a new
					// source line and then Dim give false.
					switch (reader.LookAheadToken.Id) {
						case Id.LineTerminator:
						case Id.Colon:
						case Id.Public:
						case Id.Private:
						case Id.Protected:
						case Id.Friend:
							reader.Advance();
							continue;
						case Id.Get:
						case Id.Set:
							return true;
					}
					return false;
				}
				// Reaching the end of the text without an accessor gives false.
				return false;
			}
			finally {
				reader.Pop();
			}
		}

		#endregion

		#region Tree construction nodes

		/// <summary>
		/// A tree construction giving a node with a value whose children are the nodes matched with a label; matched nodes
		/// that only group other nodes give their children instead.
		/// </summary>
		private class ListNode : TreeConstructionNodeBase {

			/// <summary>
			/// Only matches with this label are collected.
			/// </summary>
			private readonly string label;
			/// <summary>
			/// The Value given to each node built, such as Modifiers or ParameterList.
			/// </summary>
			private readonly string value;

			public ListNode(string value, string label) {
				this.value = value;
				this.label = label;
			}

			/// <summary>
			/// Builds a DefaultAstNode spanning all matches. A matched DefaultAstNode with children
			/// is flattened, so its children are added instead of itself and nested lists merge
			/// into one level; any other node, including a DefaultAstNode without children, is
			/// added as it is.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				if (matches == null)
					return null;
				DefaultAstNode node = new DefaultAstNode(value) { StartOffset = matches.StartOffset, EndOffset = matches.EndOffset };
				foreach (IAstNodeMatch match in matches) {
					if ((match.Label != label) || (match.Node == null))
						continue;
					if ((match.Node is DefaultAstNode) && match.Node.HasChildren) {
						// A copy of the children is iterated, so the loop does not depend on
						// match.Node.Children staying unchanged while each child is added to the
						// new node.
						foreach (IAstNode child in new List<IAstNode>(match.Node.Children))
							node.Children.Add(child);
					}
					else
						node.Children.Add(match.Node);
				}
				return node;
			}

			public override string ToEbnfString() {
				// Shows the value and the repeated label, as in Modifiers:{m*}.
				return value + ":{" + label + "*}";
			}
		}

		/// <summary>A tree construction giving a block statement of the statements matched with a label, or nothing when none matched.</summary>
		private class StatementsNode : TreeConstructionNodeBase {

			private readonly string label;

			public StatementsNode(string label) {
				this.label = label;
			}

			/// <summary>
			/// The block is created at the first matching node, so no match gives null and optional
			/// bodies stay unset, while a matched empty list gives an empty block. It spans from
			/// the first matched node's start to the last one's end. A matched Statement is added
			/// itself; any other node adds its Statement children, which is how a Block list node
			/// yields its statements.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				BlockStatement block = null;
				if (matches == null)
					return null;
				foreach (IAstNodeMatch match in matches) {
					if ((match.Label != label) || (match.Node == null))
						continue;
					if (block == null)
						block = new BlockStatement() { StartOffset = match.Node.StartOffset };
					block.EndOffset = match.Node.EndOffset;
					Statement statement = match.Node as Statement;
					if (statement != null)
						block.Statements.Add(statement);
					else if (match.Node.HasChildren) {
						foreach (IAstNode child in match.Node.Children) {
							statement = child as Statement;
							if (statement != null)
								block.Statements.Add(statement);
						}
					}
				}
				return block;
			}
		}

		/// <summary>A tree construction giving the return type declaration of the type matched with a label, or nothing.</summary>
		private class ReturnTypeTreeConstructionNode : TreeConstructionNodeBase {

			private readonly string label;

			public ReturnTypeTreeConstructionNode(string label) {
				this.label = label;
			}

			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				// Only a QualifiedName counts; with no As clause the result is null, and the
				// declaration spans exactly the type name.
				QualifiedName type = FindNode<QualifiedName>(matches, label);
				if (type == null)
					return null;
				return new ReturnTypeDeclaration() { Type = type, StartOffset = type.StartOffset, EndOffset = type.EndOffset };
			}
		}

		/// <summary>A tree construction that runs an action on the node another tree construction gives.</summary>
		private class ActionNode : ParentTreeConstructionNodeBase {

			private readonly Action<IAstNode, IAstNodeMatchCollection> action;
			private readonly ITreeConstructionNode node;

			public ActionNode(ITreeConstructionNode node, Action<IAstNode, IAstNodeMatchCollection> action) : base(node) {
				this.node = node;
				this.action = action;
			}

			/// <summary>
			/// The inner node is built first and the action runs only on a non-null result, so
			/// actions never receive null.
			/// </summary>
			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				IAstNode result = node.CreateNode(matches);
				if (result != null)
					action(result, matches);
				return result;
			}
		}

		/// <summary>
		/// A tree construction folding an operand followed by operators and operands into left-associative binary operator
		/// expressions.
		/// </summary>
		private class BinaryNode : TreeConstructionNodeBase {

			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				// An empty match collection gives null.
				if ((matches == null) || (matches.Count == 0))
					return null;
				// Matches alternate operand, operator, operand; with no operator the single
				// operand is returned unchanged, so a precedence level adds no node of its own.
				IAstNode result = matches[0].Node;
				// Folds left: a - b - c gives (a - b) - c, each new node spanning from its left
				// operand's start to its right operand's end. The loop needs index + 1 within the
				// count, so an operator without a following operand is not folded.
				for (int index = 1; index + 1 < matches.Count; index += 2) {
					IAstNode right = matches[index + 1].Node;
					result = new BinaryOperatorExpression() {
						Operator = OperatorKindOf(matches[index]),
						LeftExpression = result as Expression,
						RightExpression = right as Expression,
						StartOffset = (result != null ? result.StartOffset : matches.StartOffset),
						EndOffset = (right != null ? right.EndOffset : matches.EndOffset)
					};
				}
				return result;
			}
		}

		/// <summary>
		/// A tree construction giving the declaration matched with the label <c>decl</c>, with the attribute sections
		/// (<c>attrs</c>) and modifiers (<c>mods</c>) written before it.
		/// </summary>
		private class DeclarationNode : TreeConstructionNodeBase {

			public override IAstNode CreateNode(IAstNodeMatchCollection matches) {
				// Without a node labeled decl there is nothing to build, and null is returned.
				IAstNode declaration = FindNode<IAstNode>(matches, "decl");
				if (declaration == null)
					return null;
				// The modifiers and attribute sections written before the declaration are merged
				// into what it already has.
				Modifiers modifiers = ModifiersOf(FindMatch(matches, "mods"));
				List<AttributeSection> sections = new List<AttributeSection>();
				IAstNodeMatch attributes = FindMatch(matches, "attrs");
				if ((attributes != null) && attributes.Node.HasChildren)
					sections.AddRange(attributes.Node.Children.OfType<AttributeSection>());

				TypeDeclaration type = declaration as TypeDeclaration;
				TypeMemberDeclaration member = declaration as TypeMemberDeclaration;
				if (type != null) {
					type.Modifiers |= modifiers;
					foreach (AttributeSection section in sections)
						type.AttributeSections.Add(section);
				}
				else if (member != null) {
					member.Modifiers |= modifiers;
					foreach (AttributeSection section in sections)
						member.AttributeSections.Add(section);
					FieldDeclaration field = member as FieldDeclaration;
					// Const on a field also marks it constant.
					if ((field != null) && ((modifiers & Modifiers.Const) == Modifiers.Const))
						field.IsConstant = true;
				}
				else
					return declaration;
				// The start moves back to the first attribute or modifier, so the node covers
				// them; declarations that are neither types nor members were returned above
				// unchanged.
				declaration.StartOffset = matches.StartOffset;
				return declaration;
			}
		}

		#endregion

		#region Grammar helpers

		/// <summary>Returns the terminal of a token id, made once per id.</summary>
		private Terminal T(int id) {
			// The first request for an id creates the terminal; later requests return the cached
			// one.
			Terminal terminal;
			if (!terminals.TryGetValue(id, out terminal)) {
				string key;
				// Any id missing from tokenKeys is keyed DocumentEnd.
				if (!tokenKeys.TryGetValue(id, out key))
					key = "DocumentEnd";
				terminal = new Terminal(id, key);
				terminals.Add(id, terminal);
			}
			return terminal;
		}

		/// <summary>Returns the alternation of the terminals of token ids.</summary>
		private EbnfTerm Choice(params int[] ids) {
			// Folds the ids left to right into one alternation; an empty id list returns null.
			EbnfTerm result = null;
			foreach (int id in ids)
				result = (result == null ? this.T(id).ToTerm() : result | this.T(id).ToTerm());
			return result;
		}

		/// <summary>
		/// A null alias leaves ErrorAlias null.
		/// </summary>
		private NonTerminal Create(string key, string errorAlias) {
			return new NonTerminal(key) { ErrorAlias = errorAlias };
		}

		/// <summary>Returns a production of a predefined type keyword, read as the qualified name of its system type.</summary>
		private EbnfProduction PredefinedType(int id, string typeName) {
			// PredefinedTypeTreeConstructionNode receives the system type name, such as
			// System.Int32 for Integer.
			return this.T(id).ToProduction(new PredefinedTypeTreeConstructionNode(typeName));
		}

		private EbnfProduction LiteralTerm(int id) {
			// The token is labeled value, and its text becomes the Value of a LiteralExpression;
			// the literal rules assign this production directly.
			return this.T(id)["value"].ToProduction(AstNode<LiteralExpression>().Set(x => x.Value, "value"));
		}

		/// <summary>Returns <c>Inherits</c> or <c>Implements</c> followed by a list of type names labeled <c>bases</c>.</summary>
		private EbnfTerm BaseTypesTerm(int keywordId) {
			// Every type in the list is labeled bases, so Inherits and Implements lists in one
			// class all feed TypeNode's BaseTypes.
			return this.T(keywordId) + this.NewTypeName()["bases"] + (this.T(Id.Comma) + this.NewTypeName()["bases"]).ZeroOrMore();
		}

		private EbnfTerm NewTypeName() {
			// Reads the field, so typeNameSymbol must already be set when this is called.
			return this.typeNameSymbol.ToTerm();
		}

		/// <summary>Returns an optional parenthesized parameter list whose parameters are labeled.</summary>
		private EbnfTerm ParametersTerm(string label) {
			// The whole parenthesized list is optional, and so is its content, so no parentheses,
			// () and (a As T) are all accepted.
			return (this.T(Id.OpenParenthesis) + this.parameterListSymbol[label].Optional() + this.T(Id.CloseParenthesis)).Optional();
		}

		/// <summary>Returns an optional <c>As</c> clause whose type is labeled <c>rt</c>.</summary>
		private EbnfTerm ReturnTypeTerm(NonTerminal attributes, NonTerminal typeName) {
			// Attributes may stand between As and the type, as in As <Attr> T; only the type is
			// labeled.
			return (this.T(Id.As) + attributes + typeName["rt"]).Optional();
		}

		private EbnfTerm EventAccessorTerm(NonTerminal attributes, NonTerminal block, int keywordId) {
			// Attributes, the keyword, optional parameters, a body labeled body and End with the
			// same keyword, as in AddHandler(value As T) ... End AddHandler.
			return attributes + this.T(keywordId) + this.ParametersTerm("p") + block["body"] + this.T(Id.End) + this.T(keywordId);
		}

		private EbnfTerm ForBodyTerm(NonTerminal statementTerminator, NonTerminal statement, NonTerminal expression) {
			// Statements repeat while MatchIfNextToken11141 accepts, then Next with an optional
			// list of control variables, as in Next j, i; those expressions are matched without a
			// label.
			return (statementTerminator | statement["body"]).When(MatchIfNextToken11141).ZeroOrMore() + this.T(Id.Next)
				+ (expression + (this.T(Id.Comma) + expression).ZeroOrMore()).Optional();
		}

		/// <summary>Returns an operand followed by any number of operators and operands, for <see cref="BinaryNode"/>.</summary>
		private EbnfTerm BinaryTerm(NonTerminal operand, params int[] operatorIds) {
			// An operand and any number of operator and operand pairs, a flat sequence that
			// BinaryNode folds left: a + b - c matches a, +, b, -, c.
			return operand + (this.Choice(operatorIds) + operand).ZeroOrMore();
		}

		#endregion
	}
}
