using System.Dataflow;

namespace QuaneniaSoftware.Text.Parsing {
  /// <summary>Represents the Dataflow parsing result.</summary>
  public interface IDataflowParseData: IParseData, IParseErrorProvider {

    /// <summary>Gets the AST (abstract syntax tree).</summary>
    /// <value>An abstract sytnax tree representing the result of the parse or
    /// <c>null</c> if nothing is returned.</value>
    ///<remarks>Returns <c>null</c> if no AST is available.</remarks>
    object Ast { get; }

    /// <summary>Returns the instance of the <see cref="IGraphBuilder"/> that
    /// was used to parse the text.</summary>
    /// <value>An instance of the <see cref="IGraphBuilder"/> that was used to
    /// parse the text.</value>
    IGraphBuilder GraphBuilder {
      get;
    }
    
  }
}
