using QuaneniaSoftware.Shared;

namespace QuaneniaSoftware.Text.LanguageSerialization {

	/// <summary>
	/// Refers to a file, either on disk or as a manifest resource stream of an assembly.
	/// </summary>
	public class FileRef : ObjectBase {

		private string assemblyName;
		private string filePath;
		private string manifestResourceStreamName;

		/// <summary>
		/// Gets or sets the name of the assembly that holds the manifest resource stream.
		/// </summary>
		public string AssemblyName {
			get { return this.assemblyName; }
			set {
				if (this.assemblyName == value)
					return;
				this.assemblyName = value;
				this.OnPropertyChanged("AssemblyName");
			}
		}

		/// <summary>
		/// Gets or sets the path of the file.
		/// </summary>
		public string FilePath {
			get { return this.filePath; }
			set {
				if (this.filePath == value)
					return;
				this.filePath = value;
				this.OnPropertyChanged("FilePath");
			}
		}

		/// <summary>
		/// Gets or sets the name of the manifest resource stream.
		/// </summary>
		public string ManifestResourceStreamName {
			get { return this.manifestResourceStreamName; }
			set {
				if (this.manifestResourceStreamName == value)
					return;
				this.manifestResourceStreamName = value;
				this.OnPropertyChanged("ManifestResourceStreamName");
			}
		}

	}

}
