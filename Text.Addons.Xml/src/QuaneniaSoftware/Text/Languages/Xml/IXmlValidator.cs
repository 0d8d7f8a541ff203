using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Text.Languages.Xml {

  /// <summary>
  /// Represents an XML validator.
  /// </summary>
  public interface IXmlValidator {

    /// <summary>
    /// Validates the document for the specified parse request and returns the resulting error items.
    /// </summary>
    /// <param name="request">An <see cref="IParseRequest"/> indicating what should be parsed.</param>
    /// <returns>
    /// An <see cref="IEnumerable{T}"/> of <see cref="IParseError"/> instance representing validation errors with the document.
    /// </returns>
    IEnumerable<IParseError> Validate(IParseRequest request);

  }

}
