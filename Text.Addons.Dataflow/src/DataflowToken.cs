/*
 * A token that keeps its numeric kind and the lexer that produced it; Id returns the number, and
 * Key asks that lexer for the name on each read.
 */
using System;
using QuaneniaSoftware.Text.Lexing.Implementation;
using QuaneniaSoftware.Text;

internal class DataflowToken: TokenBase {
  private int key;
  private DataflowLexer lexer;
  public DataflowToken(DataflowLexer lexer, int startOffset, int length, TextPosition
    startPosition, TextPosition endPosition, int tokenKey) :
    base(startOffset, length, startPosition, endPosition) {
    // Rejecting null here lets Key call the lexer without a check.
    if(lexer == null) throw new ArgumentNullException("");
    this.lexer = lexer;
    this.key = tokenKey;
  }

  public override int Id {
    get {
      return key;
    }
  }
  public override string Key {
    get {
      return lexer.GetTokenName(key);
    }
  }
}
