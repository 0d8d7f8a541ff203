namespace QuaneniaSoftware.Products.Text.Addons.DotNet
{
	/// <summary>
	/// Names of the shared resource strings of the assembly.
	/// </summary>
	public enum SRName
	{
		/// <summary>The <c>CSharpParseErrorAccessorAlreadyDefined</c> string.</summary>
		CSharpParseErrorAccessorAlreadyDefined = 0,
		/// <summary>The <c>CSharpParseErrorAccessorRequired</c> string.</summary>
		CSharpParseErrorAccessorRequired = 1,
		/// <summary>The <c>CSharpParseErrorCaseLabelExpected</c> string.</summary>
		CSharpParseErrorCaseLabelExpected = 2,
		/// <summary>The <c>CSharpParseErrorConstructorConstraintOrder</c> string.</summary>
		CSharpParseErrorConstructorConstraintOrder = 3,
		/// <summary>The <c>CSharpParseErrorConstructorNameInvalid</c> string.</summary>
		CSharpParseErrorConstructorNameInvalid = 4,
		/// <summary>The <c>CSharpParseErrorEventAccessorsRequired</c> string.</summary>
		CSharpParseErrorEventAccessorsRequired = 5,
		/// <summary>The <c>CSharpParseErrorExtensionParameterModifierOrder</c> string.</summary>
		CSharpParseErrorExtensionParameterModifierOrder = 6,
		/// <summary>The <c>CSharpParseErrorExternAliasDirectiveOrder</c> string.</summary>
		CSharpParseErrorExternAliasDirectiveOrder = 7,
		/// <summary>The <c>CSharpParseErrorFieldVoidTypeInvalid</c> string.</summary>
		CSharpParseErrorFieldVoidTypeInvalid = 8,
		/// <summary>The <c>CSharpParseErrorGlobalAttributeOrder</c> string.</summary>
		CSharpParseErrorGlobalAttributeOrder = 9,
		/// <summary>The <c>CSharpParseErrorIncompleteGenericArgument</c> string.</summary>
		CSharpParseErrorIncompleteGenericArgument = 10,
		/// <summary>The <c>CSharpParseErrorMemberDeclaratorInvalid</c> string.</summary>
		CSharpParseErrorMemberDeclaratorInvalid = 11,
		/// <summary>The <c>CSharpParseErrorOperatorVoidTypeInvalid</c> string.</summary>
		CSharpParseErrorOperatorVoidTypeInvalid = 12,
		/// <summary>The <c>CSharpParseErrorParameterArrayOrder</c> string.</summary>
		CSharpParseErrorParameterArrayOrder = 13,
		/// <summary>The <c>CSharpParseErrorPropertyVoidTypeInvalid</c> string.</summary>
		CSharpParseErrorPropertyVoidTypeInvalid = 14,
		/// <summary>The <c>CSharpParseErrorStatementExpressionInvalid</c> string.</summary>
		CSharpParseErrorStatementExpressionInvalid = 15,
		/// <summary>The <c>CSharpParseErrorUnaryOperatorDeclarationParameterCount</c> string.</summary>
		CSharpParseErrorUnaryOperatorDeclarationParameterCount = 16,
		/// <summary>The <c>CSharpParseErrorUsingDirectiveOrder</c> string.</summary>
		CSharpParseErrorUsingDirectiveOrder = 17,
		/// <summary>The <c>CSharpPointerTypeErrorAlias</c> string.</summary>
		CSharpPointerTypeErrorAlias = 18,
		/// <summary>The <c>VBInterfaceMemberSpecifierErrorAlias</c> string.</summary>
		VBInterfaceMemberSpecifierErrorAlias = 19,
		/// <summary>The <c>VBParseErrorArgumentOrder</c> string.</summary>
		VBParseErrorArgumentOrder = 20,
		/// <summary>The <c>VBParseErrorAttributeArgumentOrder</c> string.</summary>
		VBParseErrorAttributeArgumentOrder = 21,
		/// <summary>The <c>VBParseErrorCharSetInvalid</c> string.</summary>
		VBParseErrorCharSetInvalid = 22,
		/// <summary>The <c>VBParseErrorGlobalAttributeOrder</c> string.</summary>
		VBParseErrorGlobalAttributeOrder = 23,
		/// <summary>The <c>VBParseErrorImportsStatementOrder</c> string.</summary>
		VBParseErrorImportsStatementOrder = 24,
		/// <summary>The <c>VBParseErrorOptionNameInvalid</c> string.</summary>
		VBParseErrorOptionNameInvalid = 25,
		/// <summary>The <c>VBParseErrorOptionStatementOrder</c> string.</summary>
		VBParseErrorOptionStatementOrder = 26,
		/// <summary>The <c>VBParseErrorOptionValueInvalid</c> string.</summary>
		VBParseErrorOptionValueInvalid = 27,
	}
}
