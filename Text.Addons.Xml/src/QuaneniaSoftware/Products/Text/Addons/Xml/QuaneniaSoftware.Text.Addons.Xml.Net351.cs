namespace QuaneniaSoftware.Products.Text.Addons.Xml {
    /// <summary>A strongly-typed resource class, for looking up localized strings, etc.</summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>Returns the cached ResourceManager instance used by this class.</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QuaneniaSoftware.Products.Text.Addons.Xml.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>Overrides the current thread's CurrentUICulture property for all resource lookups using this strongly typed resource class.</summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>Looks up a localized string similar to Expecting end tag &quot;&lt;/{0}&gt;&quot;..</summary>
        public static string ParseErrorExpectingEndTag {
            get {
                return ResourceManager.GetString("ParseErrorExpectingEndTag", resourceCulture);
            }
        }
                
        /// <summary>Looks up a localized string similar to Only one root element is allowed..</summary>
        public static string ParseErrorMultipleRootElements {
            get {
                return ResourceManager.GetString("ParseErrorMultipleRootElements", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to A document must contain a root element..</summary>
        public static string ParseErrorNoRootElement {
            get {
                return ResourceManager.GetString("ParseErrorNoRootElement", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to Element is not expecting end tag &quot;&lt;/{0}&gt;&quot;..</summary>
        public static string ParseErrorNotExpectingEndTag {
            get {
                return ResourceManager.GetString("ParseErrorNotExpectingEndTag", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to Tag is not terminated..</summary>
        public static string ParseErrorTagNotClosed {
            get {
                return ResourceManager.GetString("ParseErrorTagNotClosed", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to &quot;]]&gt;&quot;.</summary>
        public static string TerminalCDataEndDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalCDataEndDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to &quot;&lt;!CDATA[&quot;.</summary>
        public static string TerminalCDataStartDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalCDataStartDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to CDATA text.</summary>
        public static string TerminalCDataTextErrorAlias {
            get {
                return ResourceManager.GetString("TerminalCDataTextErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to &quot;--&gt;&quot;.</summary>
        public static string TerminalCommentEndDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalCommentEndDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to &quot;&lt;!--&quot;.</summary>
        public static string TerminalCommentStartDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalCommentStartDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to comment text.</summary>
        public static string TerminalCommentTextErrorAlias {
            get {
                return ResourceManager.GetString("TerminalCommentTextErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to &quot;&gt;&quot;.</summary>
        public static string TerminalDeclarationEndDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalDeclarationEndDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to &quot;&lt;!&quot;.</summary>
        public static string TerminalDeclarationStartDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalDeclarationStartDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to declaration text.</summary>
        public static string TerminalDeclarationTextErrorAlias {
            get {
                return ResourceManager.GetString("TerminalDeclarationTextErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to &quot;&gt;&quot;.</summary>
        public static string TerminalEndTagEndDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalEndTagEndDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to &quot;&lt;/&quot;.</summary>
        public static string TerminalEndTagStartDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalEndTagStartDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to end tag text.</summary>
        public static string TerminalEndTagTextErrorAlias {
            get {
                return ResourceManager.GetString("TerminalEndTagTextErrorAlias", resourceCulture);
            }
        }

        /// <summary>Looks up a localized string similar to &quot;&lt;?&quot;.</summary>
        public static string TerminalPIEndDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalPIEndDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to &quot;&lt;?&quot;.</summary>
        public static string TerminalPIStartDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalPIStartDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to PI text.</summary>
        public static string TerminalPITextErrorAlias {
            get {
                return ResourceManager.GetString("TerminalPITextErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to attribute name.</summary>
        public static string TerminalStartTagAttributeNameErrorAlias {
            get {
                return ResourceManager.GetString("TerminalStartTagAttributeNameErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to attribute value &quot;&quot;.</summary>
        public static string TerminalStartTagAttributeValueEndDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalStartTagAttributeValueEndDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to attribute value &quot;&quot;.</summary>
        public static string TerminalStartTagAttributeValueStartDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalStartTagAttributeValueStartDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to attribute value.</summary>
        public static string TerminalStartTagAttributeValueTextErrorAlias {
            get {
                return ResourceManager.GetString("TerminalStartTagAttributeValueTextErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to &quot;&gt;&quot;.</summary>
        public static string TerminalStartTagEndDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalStartTagEndDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to tag name.</summary>
        public static string TerminalStartTagNameErrorAlias {
            get {
                return ResourceManager.GetString("TerminalStartTagNameErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to &quot;&lt;&quot;.</summary>
        public static string TerminalStartTagStartDelimiterErrorAlias {
            get {
                return ResourceManager.GetString("TerminalStartTagStartDelimiterErrorAlias", resourceCulture);
            }
        }
        
        /// <summary>Looks up a localized string similar to start tag text.</summary>
        public static string TerminalStartTagTextErrorAlias {
            get {
                return ResourceManager.GetString("TerminalStartTagTextErrorAlias", resourceCulture);
            }
        }
    }

    /// <summary>Specifies the names of the localized string resources.</summary>
    public enum SRName {
        ParseErrorExpectingEndTag = 0,
        ParseErrorMultipleRootElements = 1,
        ParseErrorNoRootElement = 2,
        ParseErrorNotExpectingEndTag = 3,
        ParseErrorTagNotClosed = 4,
        TerminalCDataEndDelimiterErrorAlias = 5,
        TerminalCDataStartDelimiterErrorAlias = 6,
        TerminalCDataTextErrorAlias = 7,
        TerminalCommentEndDelimiterErrorAlias = 8,
        TerminalCommentStartDelimiterErrorAlias = 9,
        TerminalCommentTextErrorAlias = 10,
        TerminalEndTagEndDelimiterErrorAlias = 11,
        TerminalEndTagStartDelimiterErrorAlias = 12,
        TerminalEndTagTextErrorAlias = 13,
        TerminalDeclarationEndDelimiterErrorAlias = 14,
        TerminalDeclarationStartDelimiterErrorAlias = 15,
        TerminalDeclarationTextErrorAlias = 16,
        TerminalPIEndDelimiterErrorAlias = 17,
        TerminalPIStartDelimiterErrorAlias = 18,
        TerminalPITextErrorAlias = 19,
        TerminalStartTagAttributeNameErrorAlias = 20,
        TerminalStartTagAttributeValueEndDelimiterErrorAlias = 21,
        TerminalStartTagAttributeValueStartDelimiterErrorAlias = 22,
        TerminalStartTagAttributeValueTextErrorAlias = 23,
        TerminalStartTagEndDelimiterErrorAlias = 24,
        TerminalStartTagNameErrorAlias = 25,
        TerminalStartTagStartDelimiterErrorAlias = 26,
        TerminalStartTagTextErrorAlias = 27,
    }
}
