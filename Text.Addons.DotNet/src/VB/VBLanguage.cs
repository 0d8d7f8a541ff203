namespace QuaneniaSoftware.Text.Languages.VB {

	/// <summary>
	/// Holds the texts of the VB keywords and option values that the VB grammar compares with.
	/// </summary>
	/// <remarks>The option names and values are upper case: the grammar compares them with upper-cased token text.</remarks>
	public static class VBLanguage {

		/// <summary>The <c>Attribute</c> text, the value of a global attribute statement.</summary>
		public const string AttributeKeyword = "Attribute";
		/// <summary>The <c>Class</c> keyword.</summary>
		public const string ClassKeyword = "Class";
		/// <summary>The <c>Delegate</c> keyword.</summary>
		public const string DelegateKeyword = "Delegate";
		/// <summary>The <c>Enum</c> keyword.</summary>
		public const string EnumKeyword = "Enum";
		/// <summary>The <c>Imports</c> keyword.</summary>
		public const string ImportsKeyword = "Imports";
		/// <summary>The <c>Interface</c> keyword.</summary>
		public const string InterfaceKeyword = "Interface";
		/// <summary>The <c>Module</c> keyword.</summary>
		public const string ModuleKeyword = "Module";
		/// <summary>The <c>Namespace</c> keyword.</summary>
		public const string NamespaceKeyword = "Namespace";
		/// <summary>The <c>Option</c> keyword.</summary>
		public const string OptionKeyword = "Option";
		/// <summary>The <c>Structure</c> keyword.</summary>
		public const string StructureKeyword = "Structure";

		/// <summary>The <c>Compare</c> option name.</summary>
		public const string CompareValue = "COMPARE";
		/// <summary>The <c>Binary</c> value of <c>Option Compare</c>.</summary>
		public const string BinaryValue = "BINARY";
		/// <summary>The <c>Text</c> value of <c>Option Compare</c>.</summary>
		public const string TextValue = "TEXT";
		/// <summary>The <c>Explicit</c> option name.</summary>
		public const string ExplicitValue = "EXPLICIT";
		/// <summary>The <c>Infer</c> option name.</summary>
		public const string InferValue = "INFER";
		/// <summary>The <c>Strict</c> option name.</summary>
		public const string StrictValue = "STRICT";
		/// <summary>The <c>On</c> option value.</summary>
		public const string OnValue = "ON";
		/// <summary>The <c>Off</c> option value.</summary>
		public const string OffValue = "OFF";
	}
}
