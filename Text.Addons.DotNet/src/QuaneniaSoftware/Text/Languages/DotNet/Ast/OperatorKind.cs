namespace QuaneniaSoftware.Text.Languages.DotNet.Ast {

	/// <summary>
	/// The kinds of operators.
	/// </summary>
	public enum OperatorKind {
		/// <summary>No operator.</summary>
		None,
		/// <summary>Addition.</summary>
		Addition,
		/// <summary>Subtraction.</summary>
		Subtraction,
		/// <summary>Multiplication.</summary>
		Multiplication,
		/// <summary>Division.</summary>
		Division,
		/// <summary>Modulus.</summary>
		Modulus,
		/// <summary>Bitwise and.</summary>
		BitwiseAnd,
		/// <summary>Bitwise or.</summary>
		BitwiseOr,
		/// <summary>Exclusive or.</summary>
		ExclusiveOr,
		/// <summary>Left shift.</summary>
		LeftShift,
		/// <summary>Right shift.</summary>
		RightShift,
		/// <summary>Equality.</summary>
		Equality,
		/// <summary>Inequality.</summary>
		Inequality,
		/// <summary>Less than.</summary>
		LessThan,
		/// <summary>Greater than.</summary>
		GreaterThan,
		/// <summary>Less than or equal.</summary>
		LessThanOrEqual,
		/// <summary>Greater than or equal.</summary>
		GreaterThanOrEqual,
		/// <summary>Conditional and.</summary>
		ConditionalAnd,
		/// <summary>Conditional or.</summary>
		ConditionalOr,
		/// <summary>Null coalescing.</summary>
		NullCoalescing,
		/// <summary>Assignment.</summary>
		Assignment,
		/// <summary>Addition assignment.</summary>
		AdditionAssignment,
		/// <summary>Subtraction assignment.</summary>
		SubtractionAssignment,
		/// <summary>Multiplication assignment.</summary>
		MultiplicationAssignment,
		/// <summary>Division assignment.</summary>
		DivisionAssignment,
		/// <summary>Modulus assignment.</summary>
		ModulusAssignment,
		/// <summary>Bitwise and assignment.</summary>
		BitwiseAndAssignment,
		/// <summary>Bitwise or assignment.</summary>
		BitwiseOrAssignment,
		/// <summary>Exclusive or assignment.</summary>
		ExclusiveOrAssignment,
		/// <summary>Left shift assignment.</summary>
		LeftShiftAssignment,
		/// <summary>Right shift assignment.</summary>
		RightShiftAssignment,
		/// <summary>Pre increment.</summary>
		PreIncrement,
		/// <summary>Pre decrement.</summary>
		PreDecrement,
		/// <summary>Post increment.</summary>
		PostIncrement,
		/// <summary>Post decrement.</summary>
		PostDecrement,
		/// <summary>Negation.</summary>
		Negation,
		/// <summary>Unary plus.</summary>
		UnaryPlus,
		/// <summary>Unary minus.</summary>
		UnaryMinus,
		/// <summary>Ones complement.</summary>
		OnesComplement,
		/// <summary>Address of.</summary>
		AddressOf,
		/// <summary>Dereference.</summary>
		Dereference,
		/// <summary>Is true.</summary>
		IsTrue,
		/// <summary>Is false.</summary>
		IsFalse,
		/// <summary>Implicit.</summary>
		Implicit,
		/// <summary>Explicit.</summary>
		Explicit,
	}
}
