/*
 * Names the string resources looked up through SR.GetString, such as the message for interface
 * members that are not supported.
 */
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Products.Text.Addons.Dataflow {
  /// <summary>Defines the tag names for the string resources.</summary>
  public enum SRName : int
  {
    /// <summary>
    /// Keeps the code analysis spelling rule from flagging "Lexer".
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId="Lexer")]
    ExParserWithNoLexer,

    ExNotSupportedByImplementation,

    ExTextSnapshotRangeDeleted,

    ExTextSnapshotRequiresCodeDocument,
  }
}
