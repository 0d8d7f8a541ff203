/*
 * Holds one parse result: the snapshot that was parsed, the graph builder, the collected errors
 * and the AST. Each value is stored by its Set method and read back through IDataflowParseData,
 * and each stays null until it is set.
 */
using System.Collections.Generic;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text;
using System.Dataflow;

internal class DataflowParseData: IDataflowParseData {
  private object ast;
  public object Ast {
    get {
      return ast;
    }
  }

  /// <summary>
  /// If parser.Parse throws, this is never called and Ast stays null.
  /// </summary>
  public void SetAst(object ast) {
    this.ast = ast;
  }

  private IEnumerable<IParseError> errors;

  public IEnumerable<IParseError> Errors {
    get {
      return errors;
    }
  }


  /// <summary>
  /// The parser passes in the collector's own list before parsing, so errors reported later still
  /// appear here.
  /// </summary>
  public void SetErrors(IEnumerable<IParseError> errors) {
    this.errors = errors;
  }

  private IGraphBuilder graphBuilder;
  public IGraphBuilder GraphBuilder {
    get {
      return graphBuilder;
    }
  }


  public void SetGraphBuilder(IGraphBuilder graphBuilder) {
    this.graphBuilder = graphBuilder;
  }


  private ITextSnapshot snapshot;

  public ITextSnapshot Snapshot {
    get
    {
      return snapshot;
    }
  }


  public void SetSnapshot(ITextSnapshot snapshot)
  {
    this.snapshot = snapshot;
  }

}
