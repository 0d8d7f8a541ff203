/// <summary>
/// Supplies string helpers and parsing utilities for a dataflow text add-on. Module.DecodeString
/// rebuilds each literal passed to it by XORing every byte with a running counter and swapping the
/// byte pair. The rest of the file routes its resource names, argument names and output pieces
/// through it. Resources lazily builds one ResourceManager over this assembly, and SR, a lazily
/// created singleton, hands its lookups and custom-string calls to its base class while pointing
/// that base at the same ResourceManager. DataflowExtensions adds extension methods that read a
/// parser's classification keys, wrap a snapshot as a text stream, render a parsed graph as
/// indented text, and turn a SourcePoint into a TextPosition.
/// </summary>
internal class Module {
    /// <summary>
    /// Works on the UTF-16 code units of value. Each char is split into its low and high bytes, and
    /// each byte is XORed with the low eight bits of a counter. The two results then trade places
    /// before being joined back into a char.
    /// </summary>
    internal static global::System.String DecodeString(global::System.String value, global::System.Int32 key) {
        global::System.Char[] chars = value.ToCharArray();
        // The counter starts at a fixed base plus key and advances twice per char. Char i uses
        // base+key+2i for its low byte and base+key+2i+1 for its high byte, so index 2 uses
        // offsets 4 and 5. A different key shifts the whole sequence.
        global::System.Int32 mask = 167032343 + key;
        for (global::System.Int32 i = 0; i < chars.Length; i++) {
            global::System.Int32 index = i;
            global::System.Char[] target = chars;
            global::System.Int32 targetIndex = index;
            global::System.Int16 code = (global::System.Int16)chars[index];
            // Only the low eight bits of mask survive the byte cast, so wrapping of the int
            // counter does not break the one-step-per-byte progression.
            global::System.Byte low = (global::System.Byte)(((global::System.Int32)code & 255) ^ mask++);
            // Shifting the sign-extended short right by eight and truncating to a byte still
            // yields the original high byte, even for chars above 0x7FFF.
            global::System.Byte high = (global::System.Byte)(((global::System.Int32)code >> 8) ^ mask++);
            // The swap puts the transformed low byte into the high position of the output char and
            // the transformed high byte into the low position, so dropping it would change every
            // result.
            global::System.Byte swap = high;
            high = low;
            low = swap;
            target[targetIndex] = (global::System.Char)(((global::System.Int32)high << 8) | (global::System.Int32)low);
        }
        // Interning returns the pooled instance for the text, so repeated calls with the same
        // arguments hand back one shared string object.
        return global::System.String.Intern(new global::System.String(chars));
    }
}
namespace QuaneniaSoftware.Products.Text.Addons.Dataflow {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        /// <summary>
        /// Null until ResourceManager is first read, then holds the cached manager.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Stays null unless Culture is set. ResourceManager.GetString treats a null culture as the
        /// current UI culture, so by default every property below follows the thread's UI culture.
        /// </summary>
        private static global::System.Globalization.CultureInfo resourceCulture;
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                // Creates the manager for this assembly, using a decoded base name, only when none
                // is cached. Once it is stored, later reads reuse it.
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager resourceManager = new global::System.Resources.ResourceManager(global::Module.DecodeString("", 7), typeof(Resources).Assembly);
                    resourceMan = resourceManager;
                }
                return resourceMan;
            }
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        /// Each read performs a fresh lookup rather than caching the text.
        /// ResourceManager.GetString returns null when the key is absent for the whole culture
        /// chain.
        /// </summary>
        public static global::System.String ExNotSupportedByImplementation {
            get {
                return ResourceManager.GetString(global::Module.DecodeString("", 2), resourceCulture);
            }
        }
        public static global::System.String ExParserWithNoLexer {
            get {
                return ResourceManager.GetString(global::Module.DecodeString("", 1), resourceCulture);
            }
        }
        public static global::System.String ExTextSnapshotRangeDeleted {
            get {
                return ResourceManager.GetString(global::Module.DecodeString("", 3), resourceCulture);
            }
        }
        public static global::System.String ExTextSnapshotRequiresCodeDocument {
            get {
                return ResourceManager.GetString(global::Module.DecodeString("", 17), resourceCulture);
            }
        }
    }
    /// <summary>
    /// Static facade over a single private instance: each public static method forwards to the
    /// matching Core member that SR inherits from SRTextBase.
    /// </summary>
    public sealed class SR : global::QuaneniaSoftware.Products.SRTextBase {
        /// <summary>
        /// Marked volatile, so a thread that reads a non-null reference also sees the fully
        /// constructed object.
        /// </summary>
        private static volatile global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR instance;
        private SR() {
        }
        /// <summary>
        /// Built on first access through the private constructor, so callers never construct SR
        /// directly.
        /// </summary>
        private static global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR Instance {
            get {
                if (instance == null) {
                    instance = new global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR();
                }
                return instance;
            }
        }
        public static global::System.Boolean ContainsCustomString(global::System.String name) {
            return global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR.Instance.ContainsCustomStringCore(name);
        }
        public static global::System.String GetCustomString(global::System.String name) {
            return global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR.Instance.GetCustomStringCore(name);
        }
        public static global::System.String GetString(global::System.String name) {
            return global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR.Instance.GetStringCore(name, null);
        }
        public static global::System.String GetString(global::System.String name, params global::System.Object[] args) {
            return global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR.Instance.GetStringCore(name, args);
        }
        /// <summary>
        /// Uses the text of name.ToString() as the lookup key and then goes through the string
        /// overload, so both overloads reach the same lookup.
        /// </summary>
        public static global::System.String GetString(global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SRName name) {
            return global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR.GetString(name.ToString());
        }
        public static global::System.String GetString(global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SRName name, params global::System.Object[] args) {
            return global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR.GetString(name.ToString(), args);
        }
        /// <summary>
        /// Points the base class at the manager the Resources class builds, so both front ends read
        /// one set of resources.
        /// </summary>
        public override global::System.Resources.ResourceManager ResourceManager {
            get {
                return Resources.ResourceManager;
            }
        }
        public static void ClearCustomStrings() {
            global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR.Instance.ClearCustomStringsCore();
        }
        public static void RemoveCustomString(global::System.String name) {
            global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR.Instance.RemoveCustomStringCore(name);
        }
        public static void SetCustomString(global::System.String name, global::System.String value) {
            global::QuaneniaSoftware.Products.Text.Addons.Dataflow.SR.Instance.SetCustomStringCore(name, value);
        }
    }
}
namespace QuaneniaSoftware.Text {
    public static class DataflowExtensions {
        /// <summary>
        /// Writes node and its descendants recursively, adding one indentation level per nesting
        /// level. A null node, or a non-node value that isn't a string, writes nothing. A non-node
        /// string is written between two decoded pieces.
        /// </summary>
        private static void WriteGraphNode(global::System.CodeDom.Compiler.IndentedTextWriter writer, global::System.Dataflow.IGraphBuilder graphBuilder, global::System.Object node) {
            if (node != null) {
                if (graphBuilder.IsNode(node)) {
                    // Only an Identifier label with non-empty text is written. It is written
                    // without a line break, so what follows lands on the same line.
                    global::System.Dataflow.Identifier identifier = graphBuilder.GetLabel(node) as global::System.Dataflow.Identifier;
                    if (identifier != null && !global::System.String.IsNullOrEmpty(identifier.Text)) {
                        writer.Write(identifier.Text);
                    }
                    // Sequences are checked before entities, so a node that matches both is
                    // rendered from its sequence elements rather than from its successors.
                    if (global::System.Dataflow.SequenceStencil.IsSequence(graphBuilder, node)) {
                        writer.WriteLine(global::Module.DecodeString("", 17));
                        writer.Indent++;
                        foreach (global::System.Object obj in global::System.Dataflow.SequenceStencil.GetSequenceElements(graphBuilder, node)) {
                            global::QuaneniaSoftware.Text.DataflowExtensions.WriteGraphNode(writer, graphBuilder, obj);
                        }
                        writer.Indent--;
                        writer.WriteLine(global::Module.DecodeString("", 17));
                        return;
                    }
                    if (global::System.Dataflow.EntityStencil.IsEntity(graphBuilder, node)) {
                        writer.WriteLine(global::Module.DecodeString("", 17));
                        writer.Indent++;
                        foreach (global::System.Object obj in graphBuilder.GetSuccessors(node)) {
                            global::QuaneniaSoftware.Text.DataflowExtensions.WriteGraphNode(writer, graphBuilder, obj);
                        }
                        writer.Indent--;
                        writer.WriteLine(global::Module.DecodeString("", 17));
                        return;
                    }
                    // A node whose only successor is a string is written inline on one line
                    // instead of opening an indented block.
                    global::System.Collections.Generic.IEnumerable<global::System.Object> successors = graphBuilder.GetSuccessors(node);
                    // Count enumerates the successors once and First enumerates them again, and
                    // the fallback below calls GetSuccessors a third time. The output therefore
                    // relies on the builder returning the same successors on each call.
                    if (global::System.Linq.Enumerable.Count<global::System.Object>(successors) == 1) {
                        global::System.String successorText = global::System.Linq.Enumerable.First<global::System.Object>(successors) as global::System.String;
                        if (successorText != null) {
                            writer.Write(global::Module.DecodeString("", 17));
                            writer.Write(successorText);
                            writer.WriteLine(global::Module.DecodeString("", 17));
                            return;
                        }
                    }
                    // Any other node gets an indented block of its successors. That includes a
                    // node with zero or several successors and one with a single non-string
                    // successor.
                    writer.WriteLine(global::Module.DecodeString("", 17));
                    writer.Indent++;
                    foreach (global::System.Object obj in graphBuilder.GetSuccessors(node)) {
                        global::QuaneniaSoftware.Text.DataflowExtensions.WriteGraphNode(writer, graphBuilder, obj);
                    }
                    writer.Indent--;
                    writer.WriteLine(global::Module.DecodeString("", 17));
                    return;
                }
                global::System.String text = node as global::System.String;
                if (text != null) {
                    writer.Write(global::Module.DecodeString("", 17));
                    writer.Write(text);
                    writer.WriteLine(global::Module.DecodeString("", 17));
                }
            }
        }
        /// <summary>
        /// Collects the distinct string arguments of graph entries found under one decoded name
        /// across every token's info, then sorts them. A parser with TokenCount zero yields an
        /// empty list.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::System.String> GetClassificationTypeKeys(this global::System.Dataflow.Parser parser) {
            if (parser == null) {
                throw new global::System.ArgumentNullException(global::Module.DecodeString("", 16));
            }
            global::System.Collections.Generic.List<global::System.String> list = new global::System.Collections.Generic.List<global::System.String>();
            // Tokens and their info are walked from last to first, but the final sort makes the
            // returned order independent of this walk.
            for (global::System.Int32 tokenId = parser.TokenCount - 1; tokenId >= 0; tokenId--) {
                foreach (global::System.Object obj in global::System.Linq.Enumerable.Reverse<global::System.Object>(parser.GetTokenInfo(tokenId))) {
                    // Info entries for which LookupGraph returns null are skipped.
                    global::System.Object tokenObject = global::System.Dataflow.GraphUtilities.LookupGraph(global::Module.DecodeString("", 16), obj);
                    if (tokenObject != null) {
                        global::System.String text = global::System.Dataflow.GraphUtilities.LookupGraphArgument(tokenObject) as global::System.String;
                        // Non-string arguments are ignored, and Contains keeps each key only once;
                        // each check is linear in the list size.
                        if (text != null && !list.Contains(text)) {
                            list.Add(text);
                        }
                    }
                }
            }
            // List.Sort on strings uses the default comparer, which orders them by the current
            // culture.
            list.Sort();
            return list;
        }
        /// <summary>
        /// Wraps the whole snapshot, from offset 0 for its full Length, in a SnapshotTextStream. A
        /// null snapshot throws ArgumentNullException.
        /// </summary>
        public static global::System.Dataflow.ITextStream GetTextStream(this global::QuaneniaSoftware.Text.ITextSnapshot snapshot) {
            if (snapshot == null) {
                throw new global::System.ArgumentNullException(global::Module.DecodeString("", 1));
            }
            return new global::SnapshotTextStream(snapshot, 0, snapshot.Length);
        }
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ToAst")]
        public static global::System.String ToAstString(this global::QuaneniaSoftware.Text.Parsing.IDataflowParseData parseData) {
            if (parseData == null) {
                throw new global::System.ArgumentNullException(global::Module.DecodeString("", 7));
            }
            if (parseData.Ast == null || parseData.GraphBuilder == null) {
                return global::System.String.Empty;
            }
            global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
            // The StringWriter appends into sb with invariant-culture formatting, and sb is read
            // only after the using block has disposed the writer.
            using (global::System.IO.StringWriter stringWriter = new global::System.IO.StringWriter(sb, global::System.Globalization.CultureInfo.InvariantCulture)) {
                // Each nesting level written by WriteGraphNode prefixes its lines with the decoded
                // indent string.
                global::System.CodeDom.Compiler.IndentedTextWriter indentedTextWriter = new global::System.CodeDom.Compiler.IndentedTextWriter(stringWriter, global::Module.DecodeString("", 7));
                global::QuaneniaSoftware.Text.DataflowExtensions.WriteGraphNode(indentedTextWriter, parseData.GraphBuilder, parseData.Ast);
            }
            return sb.ToString();
        }
        public static global::QuaneniaSoftware.Text.TextPosition ToTextPosition(this global::System.Dataflow.SourcePoint sourcePoint) {
            if (sourcePoint.IsValid) {
                return new global::QuaneniaSoftware.Text.TextPosition(sourcePoint.Line - 1, sourcePoint.Column - 1);
            }
            return global::QuaneniaSoftware.Text.TextPosition.Empty;
        }
    }
}
