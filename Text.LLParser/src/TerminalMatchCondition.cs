/*
 * Decides whether a grammar term can start at the parser's position, using a set of terminal ids
 * plus an optional set of callbacks. Conditions are built from terminals and grown with Merge and
 * AddCallback. They are then queried with MatchesLookAhead, which reads only the ids, or with
 * MatchesState, which also runs the callbacks. FirstCommonTerminal and GetFirstSet map the ids
 * back to shared ids or Terminal objects.
 */
using QuaneniaSoftware.Text.Parsing.LLParser;
using QuaneniaSoftware.Text.Parsing.LLParser.Implementation;
using System;
using System.Collections.Generic;
using System.Linq;

internal class TerminalMatchCondition : IMatchCondition
{
    /// <summary>
    /// Created only on the first AddCallback, or on a Merge whose argument has callbacks. Until
    /// then it stays null.
    /// </summary>
    private HashSet<ParserCanMatchCallback> m_callbacks;

    private HashSet<int> m_terminalIds = new HashSet<int>();

    public TerminalMatchCondition(params Terminal[] terminals)
    {
        if (terminals != null)
        {
            // A null array, null entries and terminals without an id are skipped, so the condition
            // can start empty.
            foreach (Terminal terminal in terminals)
                if (terminal != null)
                    if (terminal.Id != null)
                    {
                        this.m_terminalIds.Add(terminal.Id.Value);
                    }
        }
        return;
    }

    public int CallbackCount
    {
        get
        {
            if (this.m_callbacks == null)
            {
                return 0;
            }
            return this.m_callbacks.Count;
        }
    }

    public bool MatchesLookAhead(ITokenReader tokenReader)
    {
        // At the end of input only the document-end id counts, and this method never consults
        // callbacks.
        if (tokenReader.IsAtEnd)
        {
            return this.m_terminalIds.Contains(GrammarCompiler.DocumentEndTokenId);
        }
        return this.m_terminalIds.Contains(tokenReader.LookAheadToken.Id);
    }

    public bool MatchesState(IParserState parserState)
    {
        // At the end of input the callbacks are not run, and the result rests on the document-end
        // id alone.
        if (parserState.TokenReader.IsAtEnd)
        {
            return this.m_terminalIds.Contains(GrammarCompiler.DocumentEndTokenId);
        }
        if (this.m_terminalIds.Contains(parserState.TokenReader.LookAheadToken.Id))
        {
            return true;
        }
        // Ids are checked first. Callbacks then run in set order, and the first one that returns
        // true ends the search.
        if (this.m_callbacks != null)
        {
            foreach (ParserCanMatchCallback callback in this.m_callbacks)
            {
                if (callback(parserState))
                {
                    return true;
                }
            }
        }
        return false;
    }

    public override bool Equals(object obj)
    {
        TerminalMatchCondition anObject;

        anObject = obj as TerminalMatchCondition;
        if (anObject == null)
        {
            return false;
        }
        if (!this.m_terminalIds.SetEquals(anObject.m_terminalIds))
        {
            return false;
        }
        // A null callback set equals only another null set, so null against an empty set gives
        // false.
        if (this.m_callbacks == null)
        {
            return (anObject.m_callbacks == null);
        }
        if (anObject.m_callbacks == null)
        {
            return false;
        }
        return this.m_callbacks.SetEquals(anObject.m_callbacks);
    }

    public IEnumerable<Terminal> GetFirstSet(Grammar grammar)
    {
        List<Terminal> list;

        if (grammar == null)
        {
            throw new ArgumentNullException("grammar");
        }
        // Ids map to Terminal objects only through the compiled data. An uncompiled grammar gives
        // null, not an empty list.
        if (grammar.IsCompiled)
        {
            list = new List<Terminal>();
            foreach (Terminal terminal in grammar.CompiledData.GetAllTerminals())
            {
                if (terminal.Id != null)
                    if (this.m_terminalIds.Contains(terminal.Id.Value))
                    {
                        list.Add(terminal);
                    }
            }
            return list;
        }
        return null;
    }

    public override int GetHashCode()
    {
        // XOR of the ids, e.g. {3, 5} gives 6. Callbacks are left out, which agrees with Equals
        // because equal conditions have equal id sets.
        return this.m_terminalIds.Aggregate(0, (hash, id) => hash ^ id);
    }

    public int? FirstCommonTerminal(TerminalMatchCondition lookAheadSet)
    {
        HashSet<int> set;

        // Null input or disjoint id sets give null. Otherwise one id of the intersection is
        // returned: whichever the HashSet enumerates first.
        if ((lookAheadSet == null) || !this.m_terminalIds.Overlaps(lookAheadSet.m_terminalIds))
        {
            return null;
        }
        set = new HashSet<int>(this.m_terminalIds);
        set.IntersectWith(lookAheadSet.m_terminalIds);
        if (set.Count > 0)
        {
            return set.First();
        }
        return null;
    }

    public bool HasCallbacks
    {
        get
        {
            if (this.m_callbacks != null)
            {
                return (this.m_callbacks.Count > 0);
            }
            return false;
        }
    }

    public void Merge(TerminalMatchCondition lookAheadSet)
    {
        // Null input is ignored. Ids and callbacks are unioned into this condition, and the
        // argument is left as it was.
        if (lookAheadSet != null)
        {
            this.m_terminalIds.UnionWith(lookAheadSet.m_terminalIds);
            if (lookAheadSet.m_callbacks != null)
            {
                if (this.m_callbacks == null)
                {
                    this.m_callbacks = new HashSet<ParserCanMatchCallback>();
                }
                this.m_callbacks.UnionWith(lookAheadSet.m_callbacks);
            }
        }
        return;
    }

    public void AddCallback(ParserCanMatchCallback callback)
    {
        if (callback == null)
        {
            throw new ArgumentNullException("callback");
        }
        if (this.m_callbacks == null)
        {
            this.m_callbacks = new HashSet<ParserCanMatchCallback>();
        }
        if (!this.m_callbacks.Contains(callback))
        {
            this.m_callbacks.Add(callback);
        }
        return;
    }
}
