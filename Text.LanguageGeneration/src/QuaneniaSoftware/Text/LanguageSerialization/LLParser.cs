using QuaneniaSoftware.Shared;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Holds the LL parser settings of a language project: the assembly and type of the parser to debug.
	/// </summary>
	public class LLParser : ObjectBase {

		private string debuggerAssemblyPath;
		private string debuggerParserTypeName;

		/// <summary>
		/// Gets or sets the path of the assembly that holds the parser.
		/// </summary>
		public string DebuggerAssemblyPath {
			get { return this.debuggerAssemblyPath; }
			set {
				if (this.debuggerAssemblyPath == value)
					return;
				this.debuggerAssemblyPath = value;
				this.OnPropertyChanged("DebuggerAssemblyPath");
			}
		}

		/// <summary>
		/// Gets or sets the full name of the parser type.
		/// </summary>
		public string DebuggerParserTypeName {
			get { return this.debuggerParserTypeName; }
			set {
				if (this.debuggerParserTypeName == value)
					return;
				this.debuggerParserTypeName = value;
				this.OnPropertyChanged("DebuggerParserTypeName");
			}
		}

	}

}
