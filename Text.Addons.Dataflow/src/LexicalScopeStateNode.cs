/*
 * A lexical scope state node identified only by a state number, a scope number and a completion
 * flag. Equality compares all three values, while the hash combines only the two numbers. No data
 * backs the interface's scope, state and parent members, so every access to them throws
 * NotSupportedException.
 */
using System;
using QuaneniaSoftware.Products.Text.Addons.Dataflow;
using QuaneniaSoftware.Text.Lexing;

internal class LexicalScopeStateNode : ILexicalScopeStateNode {
  private int scopeNumber;
  /// <summary>
  /// Has no getter; it matters only to Equals.
  /// </summary>
  private bool registerAsCompletion;
  private int stateNumber;
  public LexicalScopeStateNode(int stateNumber, int scopeNumber, bool registerAsCompletion) {
    this.stateNumber = stateNumber;
    this.scopeNumber = scopeNumber;
    this.registerAsCompletion = registerAsCompletion;
  }
  /// <summary>
  /// Implemented explicitly, so these members are reachable only through an ILexicalScopeStateNode
  /// reference.
  /// </summary>
  ILexicalScope ILexicalScopeStateNode.LexicalScope {
    get {
      throw new NotSupportedException(SR.GetString(
        SRName.ExNotSupportedByImplementation));
    }
    set {
      throw new NotSupportedException(SR.GetString(
        SRName.ExNotSupportedByImplementation));
    }
  }
  ILexicalState ILexicalScopeStateNode.LexicalState {
    get {
      throw new NotSupportedException(SR.GetString(
        SRName.ExNotSupportedByImplementation));
    }
    set {
      throw new NotSupportedException(SR.GetString(
        SRName.ExNotSupportedByImplementation));
    }
  }
  ILexicalScopeStateNode ILexicalScopeStateNode.Parent {
    get {
      throw new NotSupportedException(SR.GetString(
        SRName.ExNotSupportedByImplementation));
    }
    set {
      throw new NotSupportedException(SR.GetString(
        SRName.ExNotSupportedByImplementation));
    }
  }
  public sealed override bool Equals(object obj) {
    LexicalScopeStateNode other = obj as LexicalScopeStateNode;
    // Objects that are equal have the same two numbers, so they also have the same hash code.
    return other != null && scopeNumber == other.scopeNumber && stateNumber == other.stateNumber && registerAsCompletion == other.registerAsCompletion;
  }
  public sealed override int GetHashCode() {
    // State 3 with scope 5 gives 6, and so does state 5 with scope 3. Nodes that differ only in
    // the flag get the same hash, so Equals settles those cases.
    return stateNumber ^ scopeNumber;
  }
  public int ScopeNumber() {
    return scopeNumber;
  }
  public int StateNumber() {
    return stateNumber;
  }
}
