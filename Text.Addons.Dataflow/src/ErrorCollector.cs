/*
 * Gathers the errors reported during a Dataflow parse into one list, wrapping each one as a
 * DataflowParseError.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text.Parsing;

internal class ErrorCollector : System.Dataflow.ErrorReporter {
  private List<IParseError> errors = new List<IParseError>();

  public ErrorCollector() {
  }

  /// <summary>
  /// Returns the live list rather than a copy, so callers see errors added later.
  /// </summary>
  public IList<IParseError> Errors() {
    return errors;
  }

  protected override void OnError(System.Dataflow.ErrorInformation
    errorInformation) {
    if (errorInformation != null)
      errors.Add(new DataflowParseError(errorInformation));
  }
}
