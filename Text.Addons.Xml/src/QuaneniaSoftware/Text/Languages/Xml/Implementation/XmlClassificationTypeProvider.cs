namespace QuaneniaSoftware.Text.Languages.Xml.Implementation {
	using QuaneniaSoftware.Text.Implementation;

	/// <summary>Provides the XML classification types, registered in a classification type registry.</summary>
	public class XmlClassificationTypeProvider : IXmlClassificationTypeProvider {

		private readonly IClassificationTypeRegistry registry;

		/// <summary>Initializes a new instance that uses the ambient classification type registry.</summary>
		public XmlClassificationTypeProvider() : this(null) {}

		/// <summary>Initializes a new instance of the <see cref="XmlClassificationTypeProvider"/> class.</summary>
		/// <param name="registry">The registry the types are kept in, or <see langword="null"/> for the ambient registry.</param>
		public XmlClassificationTypeProvider(IClassificationTypeRegistry registry) {
			this.registry = registry ?? AmbientClassificationTypeRegistry.Instance;
		}

		/// <summary>Returns the registered type with the key, registering a new one when there is none.</summary>
		private IClassificationType GetClassificationType(string key, string description) {
			IClassificationType classificationType = registry[key];
			if (classificationType != null)
				return classificationType;
			return registry.Register(new ClassificationType(key, description));
		}

		/// <summary>Gets the XML entity classification type.</summary>
		public IClassificationType XmlEntity {
			get { return this.GetClassificationType("XmlEntity", "XML Entity"); }
		}

		/// <summary>Gets the XML delimiter classification type.</summary>
		public IClassificationType XmlDelimiter {
			get { return this.GetClassificationType("XmlDelimiter", "XML Delimiter"); }
		}

		/// <summary>Gets the XML element name classification type.</summary>
		public IClassificationType XmlName {
			get { return this.GetClassificationType("XmlName", "XML Name"); }
		}

		/// <summary>Gets the XML attribute name classification type.</summary>
		public IClassificationType XmlAttribute {
			get { return this.GetClassificationType("XmlAttribute", "XML Attribute"); }
		}

		/// <summary>Gets the XML attribute value classification type.</summary>
		public IClassificationType XmlAttributeValue {
			get { return this.GetClassificationType("XmlAttributeValue", "XML Attribute Value"); }
		}

		/// <summary>Gets the XML comment classification type.</summary>
		public IClassificationType XmlComment {
			get { return this.GetClassificationType("XmlComment", "XML Comment"); }
		}

		/// <summary>Gets the XML processing instruction classification type.</summary>
		public IClassificationType XmlProcessingInstruction {
			get { return this.GetClassificationType("XmlProcessingInstruction", "XML Processing Instruction"); }
		}

		/// <summary>Gets the XML declaration classification type.</summary>
		public IClassificationType XmlDeclaration {
			get { return this.GetClassificationType("XmlDeclaration", "XML Declaration"); }
		}

		/// <summary>Gets the CDATA section classification type.</summary>
		public IClassificationType XmlCDataSection {
			get { return this.GetClassificationType("XmlCDataSection", "XML CDATA Section"); }
		}
	}
}
