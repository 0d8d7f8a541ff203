using System.Collections.ObjectModel;
using QuaneniaSoftware.Shared;
using QuaneniaSoftware.Text.Lexing;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Text.LanguageSerialization
{
	/// <summary>
	/// Represents settings used for code generation of a language.
	/// </summary>
	public class LanguageProject : ObjectBase
	{

		string copyright = null;
		string creator = null;
		string exampleText = null;
		string filename = null;
		string languageDescription = null;
		string languageKey = null;
		ILexer lexer = null;
		LLParser llParser = null;
		bool outputFullyQualifiedTypeNames = false;
		bool outputLanguageDefinition = false;
		string outputLanguageKey = null;
		string outputNamespaceName = null;
		string outputPath = null;

		private ObservableCollection<AstNode> astNodes = new ObservableCollection<AstNode>();

		private ObservableCollection<ClassificationType> classificationTypes = new ObservableCollection<ClassificationType>();

		/// <summary>
		/// Initializes a new instance of the LanguageProject class.
		/// </summary>
		public LanguageProject()
		{
			this.OutputLanguageKey = "";
		}

		/// <summary>
		/// Gets a collection of available AST nodes.
		/// </summary>
		public ObservableCollection<AstNode> AstNodes
		{
			get
			{
				return this.astNodes;
			}
		}

		/// <summary>
		/// Gets a collection of available classification types.
		/// </summary>
		public ObservableCollection<ClassificationType> ClassificationTypes
		{
			get
			{
				return this.classificationTypes;
			}
		}
	
		/// <summary>
		/// Gets or sets the copyright of the language data.
		/// </summary>
		public string Copyright
		{
			get
			{
				return this.copyright;
			}
			set
			{
				if (this.copyright == value)
					return;

				this.copyright = value;
				this.OnPropertyChanged("Copyright");
			}
		}
	
		/// <summary>
		/// Gets or sets the creator of the language data.
		/// </summary>
		public string Creator
		{
			get
			{
				return this.creator;
			}
			set
			{
				if (this.creator == value)
					return;

				this.creator = value;
				this.OnPropertyChanged("Creator");
			}
		}
	
		/// <summary>
		/// Gets or sets example text.
		/// </summary>
		public string ExampleText
		{
			get
			{
				return this.exampleText;
			}
			set
			{
				if (this.exampleText == value)
					return;

				this.exampleText = value;
				this.OnPropertyChanged("ExampleText");
			}
		}

		/// <summary>
		/// Gets or sets the filename of the project.
		/// </summary>
		public string Filename
		{
			get
			{
				return this.filename;
			}
			set
			{
				if (this.filename == value)
					return;

				this.filename = value;
				this.OnPropertyChanged("Filename");
			}
		}
	
		/// <summary>
		/// Gets or sets the description of the language.
		/// </summary>
		public string LanguageDescription
		{
			get
			{
				return this.languageDescription;
			}
			set
			{
				if (this.languageDescription == value)
					return;

				this.languageDescription = value;
				this.OnPropertyChanged("LanguageDescription");
			}
		}
	
		/// <summary>
		/// Gets or sets the key of the language.
		/// </summary>
		public string LanguageKey
		{
			get
			{
				return this.languageKey;
			}
			set
			{
				if (this.languageKey == value)
					return;

				this.languageKey = value;
				this.OnPropertyChanged("LanguageKey");
			}
		}
		
		/// <summary>
		/// Gets or sets the lexer definition of the language.
		/// </summary>
		public ILexer Lexer
		{
			get
			{
				return this.lexer;
			}
			set
			{
				if (this.lexer == value)
					return;

				this.lexer = value;
				this.OnPropertyChanged("Lexer");
			}
		}

		/// <summary>
		/// Gets or sets the parser definition of the language.
		/// </summary>
		public LLParser LLParser
		{
			get
			{
				return this.llParser;
			}
			set
			{
				if ((object)this.llParser == (object)value)
					return;

				this.llParser = value;
				this.OnPropertyChanged("LLParser");
			}
		}

		/// <summary>
		/// Gets or sets whether to output fully-qualified classification type names.
		/// </summary>
		public bool OutputFullyQualifiedTypeNames
		{
			get
			{
				return this.outputFullyQualifiedTypeNames;
			}
			set
			{
				if (this.outputFullyQualifiedTypeNames == value)
					return;

				this.outputFullyQualifiedTypeNames = value;
				this.OnPropertyChanged("OutputFullyQualifiedTypeNames");
			}
		}

		/// <summary>
		/// Gets or sets whether to output a full language definition.
		/// </summary>
		public bool OutputLanguageDefinition
		{
			get
			{
				return this.outputLanguageDefinition;
			}
			set
			{
				if (this.outputLanguageDefinition == value)
					return;

				this.outputLanguageDefinition = value;
				this.OnPropertyChanged("OutputLanguageDefinition");
			}
		}

		/// <summary>
		/// Gets or sets the key to use when outputting the language.
		/// </summary>
		public string OutputLanguageKey
		{
			get
			{
				return this.outputLanguageKey;
			}
			set
			{
				if (this.outputLanguageKey == value)
					return;

				this.outputLanguageKey = value;
				this.OnPropertyChanged("OutputLanguageKey");
			}
		}
	
		/// <summary>
		/// Gets or sets the namespace name to use when outputting the language.
		/// </summary>
		public string OutputNamespaceName
		{
			get
			{
				return this.outputNamespaceName;
			}
			set
			{
				if (this.outputNamespaceName == value)
					return;

				this.outputNamespaceName = value;
				this.OnPropertyChanged("OutputNamespaceName");
			}
		}
		
		/// <summary>
		/// Gets or sets the output path of the language.
		/// </summary>
		public string OutputPath
		{
			get
			{
				return this.outputPath;
			}
			set
			{
				if (this.outputPath == value)
					return;

				this.outputPath = value;
				this.OnPropertyChanged("OutputPath");
			}
		}

		private ObservableCollection<ValidationError> validationErrors = new ObservableCollection<ValidationError>();

		/// <summary>
		/// Gets a list of validation errors.
		/// </summary>
		public ObservableCollection<ValidationError> ValidationErrors
		{
			get
			{
				return this.validationErrors;
			}
		}
	
		/// <summary>
		/// Validates the language project.
		/// </summary>
		public void Validate()
		{
			global::LanguageProjectValidator.Validate(this);
		}

	}
}
