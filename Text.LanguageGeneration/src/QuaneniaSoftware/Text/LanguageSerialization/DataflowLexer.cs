/*
 * Holds the two settings of a lexer backed by an 'M' Language Definitions image file: the image
 * file reference and the parser name. Each setter calls OnPropertyChanged only when the value
 * changes. Through ILexer the lexer declares no lexical states and no token declarations.
 */
namespace QuaneniaSoftware.Text.LanguageSerialization
{
    using QuaneniaSoftware.Shared;
    using QuaneniaSoftware.Text;
    using System.Collections.Generic;
    using System.ComponentModel;

    public class DataflowLexer : ObjectBase, ILexer
    {
        private FileRef imageFile;
        private string parserName;

        public DataflowLexer()
        {
            // Starts with a new FileRef, so ImageFile is not null until a caller sets it.
            this.imageFile = new FileRef();
        }

        [DefaultValue((string) null), Description("A FileRef that indicates the location of the 'M' Language Definitions image file.")]
        public FileRef ImageFile
        {
            get { return this.imageFile; }
            set
            {
                // Compares by reference, so assigning an equal but distinct FileRef still replaces
                // the field and raises ImageFile.
                if (!object.ReferenceEquals(this.imageFile, value))
                {
                    this.imageFile = value;
                    this.OnPropertyChanged("ImageFile");
                }
            }
        }

        [DefaultValue((string) null), Description("The name of the parser in the 'M' Language Definitions image file.")]
        public string ParserName
        {
            get { return this.parserName; }
            set
            {
                if (this.parserName != value)
                {
                    this.parserName = value;
                    this.OnPropertyChanged("ParserName");
                }
            }
        }

        /// <summary>
        /// Each read returns a new empty list, so items a caller adds to it are not kept.
        /// </summary>
        IList<LexicalStateBase> ILexer.LexicalStates
        {
            get
            {
                return new List<LexicalStateBase>();
            }
        }

        IList<TokenDeclarationBase> ILexer.TokenDeclarations
        {
            get
            {
                return new List<TokenDeclarationBase>();
            }
        }
    }
}
