using System;
using System.Diagnostics.CodeAnalysis;
using System.Dataflow;

namespace QuaneniaSoftware.Text.Parsing.Implementation {
  /// <summary>Represents a parser that wraps a <see cref="System.Dataflow.Parser" />.
  /// </summary>
  public class DataflowParser : ParserBase {

    private System.Dataflow.Parser parser;

    /// <summary>Initializes a new instance of the <see cref="DataflowParser" /> class.</summary>
    /// <param name="parser">The <see cref="System.Dataflow.Parser" /> to wrap.</param>
    public DataflowParser(System.Dataflow.Parser parser) {
      this.parser = parser;
    }

    /// <summary>Returns a parse result for the specified request.</summary>
    /// <param name="request">The <see cref="IParseRequest" /> containing the parameters of the current parse request.</param>
    /// <returns>An <see cref="IParseData" /> that represents the structured parse data.</returns>
    [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
    public override IParseData Parse(IParseRequest request) {
      if (request == null) throw new ArgumentNullException("");
      if (request.TextBufferReader == null) {
        return null;
      }
      DataflowParseData dataflowParseData = new DataflowParseData();
      dataflowParseData.SetSnapshot(request.Snapshot);

      System.Dataflow.ITextStream stream = new TextBufferStream(
        request.TextBufferReader, 0, request.TextBufferReader.Length);

      using (stream as IDisposable) {
        ErrorCollector errorReporter = new ErrorCollector();
        if(parser.GraphBuilder == null)
          parser.GraphBuilder = new GraphBuilder();
        dataflowParseData.SetGraphBuilder(parser.GraphBuilder);
        dataflowParseData.SetErrors(errorReporter.Errors());
        try {
          dataflowParseData.SetAst(parser.Parse(
                stream, errorReporter));
        }
        catch {
        }
      }
      return dataflowParseData;
    }

    /// <summary>Gets the underlying parser object.</summary>
    /// <value>An <see cref="System.Dataflow.Parser" /> object.</value>
    public System.Dataflow.Parser Parser {
      get {
        return parser;
      }
    }
    
  }
}
