/*
 * Holds the four shared properties of a token declaration and leaves copying to subclasses through
 * the abstract Clone. Each setter stores a new value and calls the inherited OnPropertyChanged
 * with the property's name only when the value differs, so assigning an equal value raises
 * nothing. The attributes give property grids descriptive text, a null default, and
 * MergableProperty(false), which hides a property when several objects are selected.
 */
namespace QuaneniaSoftware.Text.LanguageSerialization
{
    using QuaneniaSoftware.Shared;
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Text.Utility;
    using System;
    using System.ComponentModel;

    public abstract class TokenDeclarationBase : ObjectBase, ICloneable, IKeyedObject
    {
        private string classificationTypeKey;
        private string description;
        private string key;
        private int? id;

        protected TokenDeclarationBase()
        {
        }

        /// <summary>
        /// Subclasses must return a new instance carrying these property values, because the base
        /// class copies nothing itself.
        /// </summary>
        public abstract object Clone();

        [Description("The logical classification type key associated with this token (e.g. PreprocessorKeyword).")]
        [DefaultValue((string) null)]
        public string ClassificationTypeKey
        {
            get { return this.classificationTypeKey; }
            set
            {
                // String inequality compares contents, so setting an equal string, or null over
                // null, skips the notification.
                if (this.classificationTypeKey != value)
                {
                    this.classificationTypeKey = value;
                    this.OnPropertyChanged("ClassificationTypeKey");
                }
            }
        }
        
        [DefaultValue((string) null), Description("The full textual representation of the token (e.g. #region)."), MergableProperty(false)]
        public string Description
        {
            get { return this.description; }
            set
            {
                if (this.description != value)
                {
                    this.description = value;
                    this.OnPropertyChanged("Description");
                }
            }
        }

        [MergableProperty(false), Description("The optional integer ID that identifies the token."), DefaultValue((string) null)]
        public int? Id
        {
            get { return this.id; }
            set
            {
                // Lifted nullable comparison treats null and null as equal, while null versus 0 or
                // 3 versus 4 counts as a change.
                if (this.id != value)
                {
                    this.id = value;
                    this.OnPropertyChanged("Id");
                }
            }
        }

        [Description("A unique key that identifies the token and is used as a constant's name (e.g. StartRegion).")]
        [MergableProperty(false), DefaultValue((string) null)]
        public string Key
        {
            get { return this.key; }
            set
            {
                if (this.key != value)
                {
                    this.key = value;
                    this.OnPropertyChanged("Key");
                }
            }
        }
    }
}
