using System.CodeDom;

/// <summary>
/// Provides shortcuts for generating different code expressions.
/// </summary>
internal static class CodeExpressionFactory
{

  /// <summary>
  /// Creates an expression that tests whether the given expression's count is greater than zero.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeExpression"/>.
  /// </returns>
  public static CodeExpression GreaterThanZero(CodeExpression expression)
  {
    return BinaryOperation(PropertyReference(expression, Module.Decrypt("", 16)), CodeBinaryOperatorType.GreaterThan, ZeroLiteral());
  }

  /// <summary>
  /// Creates a <see cref="CodeBaseReferenceExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeBaseReferenceExpression"/>.
  /// </returns>
  public static CodeBaseReferenceExpression BaseReference()
  {
    return new CodeBaseReferenceExpression();
  }

  /// <summary>
  /// Creates a <see cref="CodeBinaryOperatorExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeBinaryOperatorExpression"/>.
  /// </returns>
  public static CodeBinaryOperatorExpression BinaryOperation(CodeExpression left, CodeBinaryOperatorType op, CodeExpression right)
  {
    return new CodeBinaryOperatorExpression(left, op, right);
  }

  /// <summary>
  /// Creates a <see cref="CodeCastExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeCastExpression"/>.
  /// </returns>
  public static CodeExpression Cast(CodeExpression expression, CodeTypeReference targetType)
  {
    return new CodeCastExpression(targetType, expression);
  }

  /// <summary>
  /// Creates a <see cref="CodeExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeExpression"/>.
  /// </returns>
  public static CodeExpression SolidColorBrushFromColor(TypeReferenceBuilder codeGenerationHelper, System.Windows.Media.Color color)
  {
    return new CodeObjectCreateExpression(
      codeGenerationHelper.CreateTypeReference(typeof(System.Windows.Media.SolidColorBrush)),
      new CodeMethodInvokeExpression(
        new CodeTypeReferenceExpression(
          codeGenerationHelper.CreateTypeReference(typeof(System.Windows.Media.Color))
        ),
        Module.Decrypt("", 15),
        Literal(color.A),
        Literal(color.R),
        Literal(color.G),
        Literal(color.B)
      )
    );
  }

  /// <summary>
  /// Creates a <see cref="CodeExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeExpression"/>.
  /// </returns>
  public static CodeExpression SolidColorBrushFromNullableColor(TypeReferenceBuilder codeGenerationHelper, System.Windows.Media.Color? color)
  {
    if (color != null)
      return SolidColorBrushFromColor(codeGenerationHelper, color.Value);

    return NullLiteral();
  }

  /// <summary>
  /// Creates a <see cref="CodeFieldReferenceExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeFieldReferenceExpression"/>.
  /// </returns>
  public static CodeFieldReferenceExpression TypeFieldReference(CodeTypeReference targetType, string field)
  {
    return new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(targetType), field);
  }

  /// <summary>
  /// Creates a <see cref="CodePrimitiveExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodePrimitiveExpression"/>.
  /// </returns>
  public static CodePrimitiveExpression FalseLiteral()
  {
    return new CodePrimitiveExpression(false);
  }

  /// <summary>
  /// Creates a <see cref="CodeFieldReferenceExpression"/> on this instance.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeFieldReferenceExpression"/>.
  /// </returns>
  public static CodeFieldReferenceExpression ThisFieldReference(string field)
  {
    return FieldReference(ThisReference(), field);
  }

  /// <summary>
  /// Creates a <see cref="CodeFieldReferenceExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeFieldReferenceExpression"/>.
  /// </returns>
  public static CodeFieldReferenceExpression FieldReference(CodeExpression targetObject, string field)
  {
    return new CodeFieldReferenceExpression(targetObject, field);
  }

  /// <summary>
  /// Creates a <see cref="CodeBinaryOperatorExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeBinaryOperatorExpression"/>.
  /// </returns>
  public static CodeBinaryOperatorExpression IsNotNull(CodeExpression codeExpression)
  {
    return new CodeBinaryOperatorExpression(codeExpression, CodeBinaryOperatorType.IdentityInequality, NullLiteral());
  }

  /// <summary>
  /// Creates a <see cref="CodeBinaryOperatorExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeBinaryOperatorExpression"/>.
  /// </returns>
  public static CodeBinaryOperatorExpression IsNull(CodeExpression codeExpression)
  {
    return new CodeBinaryOperatorExpression(codeExpression, CodeBinaryOperatorType.IdentityEquality, NullLiteral());
  }

  /// <summary>
  /// Creates a <see cref="CodeMethodInvokeExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeMethodInvokeExpression"/>.
  /// </returns>
  public static CodeMethodInvokeExpression InvokeMethod(CodeExpression targetObject, string methodName, params CodeExpression[] parameters)
  {
    return InvokeGenericMethod(targetObject, methodName, null, parameters);
  }

  /// <summary>
  /// Creates a <see cref="CodeMethodInvokeExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeMethodInvokeExpression"/>.
  /// </returns>
  public static CodeMethodInvokeExpression InvokeGenericMethod(CodeExpression targetObject, string methodName, CodeTypeReference[] typeArguments, params CodeExpression[] parameters)
  {
    return new CodeMethodInvokeExpression(new CodeMethodReferenceExpression(targetObject, methodName, typeArguments), parameters);
  }

  /// <summary>
  /// Creates a <see cref="CodePrimitiveExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodePrimitiveExpression"/>.
  /// </returns>
  public static CodePrimitiveExpression NullLiteral()
  {
    return new CodePrimitiveExpression(null);
  }

  /// <summary>
  /// Creates a <see cref="CodeParameterDeclarationExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeParameterDeclarationExpression"/>.
  /// </returns>
  public static CodeParameterDeclarationExpression ParameterDeclaration(CodeTypeReference parameterType, string name)
  {
    return new CodeParameterDeclarationExpression(parameterType, name);
  }

  /// <summary>
  /// Creates a <see cref="CodePrimitiveExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodePrimitiveExpression"/>.
  /// </returns>
  public static CodePrimitiveExpression Literal(object value)
  {
    return new CodePrimitiveExpression(value);
  }

  /// <summary>
  /// Creates a <see cref="CodePropertyReferenceExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodePropertyReferenceExpression"/>.
  /// </returns>
  public static CodePropertyReferenceExpression PropertyReference(CodeExpression expression, string localProperty)
  {
    return new CodePropertyReferenceExpression(expression, localProperty);
  }

  /// <summary>
  /// Creates a <see cref="CodeIndexerExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeIndexerExpression"/>.
  /// </returns>
  public static CodeIndexerExpression IndexedProperty(CodeExpression expression, string localProperty, CodeExpression index)
  {
    return new CodeIndexerExpression(PropertyReference(expression, localProperty), index);
  }

  /// <summary>
  /// Creates a <see cref="CodePropertyReferenceExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodePropertyReferenceExpression"/>.
  /// </returns>
  public static CodePropertyReferenceExpression StaticPropertyReference(string property)
  {
    return PropertyReference(null, property);
  }

  /// <summary>
  /// Creates a <see cref="CodeThisReferenceExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeThisReferenceExpression"/>.
  /// </returns>
  public static CodeThisReferenceExpression ThisReference()
  {
    return new CodeThisReferenceExpression();
  }

  /// <summary>
  /// Creates a <see cref="CodePrimitiveExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodePrimitiveExpression"/>.
  /// </returns>
  public static CodePrimitiveExpression TrueLiteral()
  {
    return new CodePrimitiveExpression(true);
  }

  /// <summary>
  /// Creates a <see cref="CodeTypeOfExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeTypeOfExpression"/>.
  /// </returns>
  public static CodeTypeOfExpression TypeOfName(string type)
  {
    return new CodeTypeOfExpression(type);
  }

  /// <summary>
  /// Creates a <see cref="CodeTypeOfExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeTypeOfExpression"/>.
  /// </returns>
  public static CodeTypeOfExpression TypeOf(CodeTypeReference type)
  {
    return new CodeTypeOfExpression(type);
  }

  /// <summary>
  /// Creates a <see cref="CodePropertyReferenceExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodePropertyReferenceExpression"/>.
  /// </returns>
  public static CodePropertyReferenceExpression NamedPropertyReference(string variable, string localProperty)
  {
    return new CodePropertyReferenceExpression(VariableReference(variable), localProperty);
  }

  /// <summary>
  /// Creates a <see cref="CodeVariableReferenceExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeVariableReferenceExpression"/>.
  /// </returns>
  public static CodeVariableReferenceExpression VariableReference(string name)
  {
    return new CodeVariableReferenceExpression(name);
  }

  /// <summary>
  /// Creates a <see cref="CodeIndexerExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeIndexerExpression"/>.
  /// </returns>
  public static CodeIndexerExpression IndexedVariable(string variable, CodeExpression index)
  {
    return new CodeIndexerExpression(VariableReference(variable), index);
  }

  /// <summary>
  /// Creates a <see cref="CodePrimitiveExpression"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodePrimitiveExpression"/>.
  /// </returns>
  public static CodePrimitiveExpression ZeroLiteral()
  {
    return new CodePrimitiveExpression(0);
  }

}

/// <summary>
/// Provides shortcuts for generating different code statements.
/// </summary>
internal static class CodeStatementFactory
{

  /// <summary>
  /// Creates a <see cref="CodeSnippetStatement"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeSnippetStatement"/>.
  /// </returns>
  public static CodeSnippetStatement EmptySnippetStatement()
  {
    return new CodeSnippetStatement();
  }

  /// <summary>
  /// Creates a <see cref="CodeCommentStatement"/> with the given <paramref name="comment"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeCommentStatement"/> with the given <paramref name="comment"/>.
  /// </returns>
  public static CodeCommentStatement CommentStatement(string comment)
  {
    return new CodeCommentStatement(comment);
  }

  /// <summary>
  /// Creates a <see cref="CodeExpressionStatement"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeExpressionStatement"/>.
  /// </returns>
  public static CodeExpressionStatement ExpressionStatement(CodeExpression expression)
  {
    return new CodeExpressionStatement(expression);
  }

  /// <summary>
  /// Creates a <see cref="CodeIterationStatement"/> that iterates a block of code while a specified condition is true.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeIterationStatement"/> that iterates a block of code while a specified condition is true.
  /// </returns>
  public static CodeIterationStatement ForLoop(TypeReferenceBuilder codeGenerationHelper, string name, int startValue, CodeExpression maximumValue, CodeStatement[] statements)
  {
    return new CodeIterationStatement(
      VariableDeclaration(codeGenerationHelper.CreateTypeReference(typeof(int)), Module.Decrypt("", 0), CodeExpressionFactory.Literal(startValue)),
      CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.VariableReference(Module.Decrypt("", 0)), CodeBinaryOperatorType.LessThan, maximumValue),
      Increment(Module.Decrypt("", 0)),
      statements
    );
  }

  /// <summary>
  /// Creates a <see cref="CodeExpressionStatement"/> that invokes a method.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeExpressionStatement"/>.
  /// </returns>
  public static CodeExpressionStatement MethodCallStatement(CodeExpression targetObject, string methodName, params CodeExpression[] parameters)
  {
    return ExpressionStatement(CodeExpressionFactory.InvokeMethod(targetObject, methodName, parameters));
  }

  /// <summary>
  /// Creates a <see cref="CodeExpressionStatement"/> that invokes a generic method.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeExpressionStatement"/>.
  /// </returns>
  public static CodeExpressionStatement GenericMethodCallStatement(CodeExpression targetObject, string methodName, CodeTypeReference[] typeArguments, params CodeExpression[] parameters)
  {
    return ExpressionStatement(CodeExpressionFactory.InvokeGenericMethod(targetObject, methodName, typeArguments, parameters));
  }

  /// <summary>
  /// Creates a <see cref="CodeMethodReturnStatement"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeMethodReturnStatement"/>.
  /// </returns>
  public static CodeMethodReturnStatement ReturnStatement(CodeExpression expression)
  {
    return new CodeMethodReturnStatement(expression);
  }

  /// <summary>
  /// Creates a <see cref="CodeMethodReturnStatement"/> that returns a field of this instance.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeMethodReturnStatement"/>.
  /// </returns>
  public static CodeMethodReturnStatement ReturnField(string fieldName)
  {
    return ReturnStatement(CodeExpressionFactory.ThisFieldReference(fieldName));
  }

  /// <summary>
  /// Creates a <see cref="CodeMethodReturnStatement"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeMethodReturnStatement"/>.
  /// </returns>
  public static CodeMethodReturnStatement ReturnNull()
  {
    return ReturnStatement(CodeExpressionFactory.NullLiteral());
  }

  /// <summary>
  /// Creates a <see cref="CodeThrowExceptionStatement"/> that creates a new instance of the given type.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeThrowExceptionStatement"/> that creates a new instance of the given type.
  /// </returns>
  public static CodeThrowExceptionStatement ThrowNew(CodeTypeReference type, params CodeExpression[] parameters)
  {
    return new CodeThrowExceptionStatement(
      new CodeObjectCreateExpression(
        type,
        parameters
      )
    );
  }

  /// <summary>
  /// Creates a <see cref="CodeConditionStatement"/> that throws an <see cref="System.ArgumentNullException"/> when the given variable is <c>null</c>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeConditionStatement"/>.
  /// </returns>
  public static CodeConditionStatement ArgumentNullCheck(TypeReferenceBuilder codeGenerationHelper, string name)
  {
    return new CodeConditionStatement(
      CodeExpressionFactory.IsNull(CodeExpressionFactory.VariableReference(name)),
      new CodeStatement[]
      {
        ThrowNew(codeGenerationHelper.CreateTypeReference(typeof(System.ArgumentNullException)), CodeExpressionFactory.Literal(name)),
      }
    );
  }

  /// <summary>
  /// Creates a <see cref="CodeVariableDeclarationStatement"/>.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeVariableDeclarationStatement"/>.
  /// </returns>
  public static CodeVariableDeclarationStatement VariableDeclaration(CodeTypeReference type, string name, CodeExpression initExpression)
  {
    return new CodeVariableDeclarationStatement(type, name, initExpression);
  }

  /// <summary>
  /// Creates a <see cref="CodeVariableDeclarationStatement"/> that is initialized with a new instance of its type.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeVariableDeclarationStatement"/>.
  /// </returns>
  public static CodeVariableDeclarationStatement NewVariableDeclaration(CodeTypeReference type, string name, params CodeExpression[] parameters)
  {
    return new CodeVariableDeclarationStatement(type, name, new CodeObjectCreateExpression(type, parameters));
  }

  /// <summary>
  /// Creates a <see cref="CodeAssignStatement"/> that increments a variable by one.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeAssignStatement"/>.
  /// </returns>
  public static CodeAssignStatement Increment(string name)
  {
    return IncrementBy(name, 1);
  }

  /// <summary>
  /// Creates a <see cref="CodeAssignStatement"/> with an additive integer value.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeAssignStatement"/> with an additive integer value.
  /// </returns>
  public static CodeAssignStatement IncrementBy(string name, int value)
  {
    return AddAssign(name, CodeExpressionFactory.Literal(value));
  }

  /// <summary>
  /// Creates a <see cref="CodeAssignStatement"/> with an additive value.
  /// </summary>
  /// <returns>
  /// The new <see cref="CodeAssignStatement"/> with an additive value.
  /// </returns>
  public static CodeAssignStatement AddAssign(string name, CodeExpression value)
  {
    return new CodeAssignStatement(CodeExpressionFactory.VariableReference(name), CodeExpressionFactory.BinaryOperation(CodeExpressionFactory.VariableReference(name), CodeBinaryOperatorType.Add, value));
  }

}
