using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
    /// <summary>
    /// Provides the base implementation of a data accessor that wraps a <see cref="PropertyDescriptor"/>.
    /// </summary>
    public abstract class PropertyDescriptorDataAccessorBase : CachedPropertyDataAccessorBase, IDataErrorInfo, ITypeDescriptorContext
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDescriptorDataAccessorBase"/> class.
        /// </summary>
        protected PropertyDescriptorDataAccessorBase()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets the <see cref="PropertyDescriptor"/> associated with the accessor.
        /// </summary>
        /// <value>
        /// The <see cref="PropertyDescriptor"/> associated with the accessor.
        /// </value>
        public abstract PropertyDescriptor PropertyDescriptor
        {
            get;
        }

        #endregion

        #region IDataErrorInfo Implementation

        [ SuppressMessage( "Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes" ) ]
        string IDataErrorInfo.Error
        {
            get
            {
                var dataErrorInfo = this.Target as IDataErrorInfo;
                if ( dataErrorInfo != null )
                {
                    return dataErrorInfo.Error;
                }

                return null;
            }
        }

        [ SuppressMessage( "Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes" ) ]
        string IDataErrorInfo.this[ string columnName ]
        {
            get
            {
                if ( columnName == "" )
                {
                    var dataErrorInfo = this.Target as IDataErrorInfo;
                    if ( dataErrorInfo != null )
                    {
                        return dataErrorInfo[ this.ValueName ];
                    }
                }

                return null;
            }
        }

        #endregion

        #region ITypeDescriptorContext Implementation

        [ SuppressMessage( "Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes" ) ]
        object IServiceProvider.GetService( Type serviceType )
        {
            return null;
        }

        [ SuppressMessage( "Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes" ) ]
        IContainer ITypeDescriptorContext.Container
        {
            get { return null; }
        }

        [ SuppressMessage( "Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes" ) ]
        object ITypeDescriptorContext.Instance
        {
            get { return this.Target; }
        }

        [ SuppressMessage( "Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes" ) ]
        void ITypeDescriptorContext.OnComponentChanged()
        {
            throw new NotSupportedException();
        }

        [ SuppressMessage( "Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes" ) ]
        bool ITypeDescriptorContext.OnComponentChanging()
        {
            throw new NotSupportedException();
        }

        PropertyDescriptor ITypeDescriptorContext.PropertyDescriptor
        {
            get { return this.PropertyDescriptor; }
        }

        #endregion

        #region Base Overrides

        /// <summary>
        /// Gets a value indicating whether the property can be removed.
        /// </summary>
        protected override bool CanRemoveInternal
        {
            get
            {
                var collectionEntryPropertyDescriptor = this.PropertyDescriptor as ICollectionEntryPropertyDescriptor;
                if ( collectionEntryPropertyDescriptor != null )
                {
                    return collectionEntryPropertyDescriptor.CanRemove;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the value can be reset.
        /// </summary>
        public override bool CanReset
        {
            get { return this.PropertyDescriptor.CanResetValue( this.Target ); }
        }

        /// <summary>
        /// Gets the category of the property.
        /// </summary>
        protected override string CategoryInternal
        {
            get { return this.PropertyDescriptor.Category; }
        }

        /// <summary>
        /// Gets the <see cref="TypeConverter"/> used for the value.
        /// </summary>
        protected override TypeConverter ConverterInternal
        {
            get { return this.PropertyDescriptor.Converter ?? TypeDescriptor.GetConverter( this.ValueType ); }
        }

        /// <summary>
        /// Gets the description of the property.
        /// </summary>
        protected override string DescriptionInternal
        {
            get { return this.PropertyDescriptor.Description; }
        }

        /// <summary>
        /// Gets the display name of the property.
        /// </summary>
        protected override string DisplayNameInternal
        {
            get
            {
                var displayName = this.PropertyDescriptor.DisplayName;
                var parenthesizeAttribute = (ParenthesizePropertyNameAttribute)this.PropertyDescriptor.Attributes[ typeof( ParenthesizePropertyNameAttribute ) ];
                if ( parenthesizeAttribute.NeedParenthesis )
                {
                    displayName = "" + displayName + "";
                }

                return displayName;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the value is limited to the standard values.
        /// </summary>
        protected override bool IsLimitedToStandardValuesInternal
        {
            get
            {
                var converter = this.PropertyDescriptor.Converter;
                if ( converter == null )
                {
                    return false;
                }

                return converter.GetStandardValuesExclusive( this );
            }
        }

        /// <summary>
        /// Gets a value indicating whether the property can be merged.
        /// </summary>
        protected override bool IsMergableInternal
        {
            get
            {
                var mergableAttribute = this.PropertyDescriptor.Attributes[ typeof( MergablePropertyAttribute ) ] as MergablePropertyAttribute;
                return mergableAttribute.IsDefaultAttribute();
            }
        }

        /// <summary>
        /// Gets a value indicating whether the value has been modified.
        /// </summary>
        protected override bool IsModifiedInternal
        {
            get { return this.PropertyDescriptor.ShouldSerializeValue( this.Target ); }
        }

        /// <summary>
        /// Gets a value indicating whether the property is read-only.
        /// </summary>
        protected override bool IsReadOnlyInternal
        {
            get { return this.PropertyDescriptor.IsReadOnly; }
        }

        /// <summary>
        /// Gets the <see cref="DataTemplate"/> used for the name.
        /// </summary>
        protected override DataTemplate NameTemplateInternal
        {
            get
            {
                var editor = this.PropertyDescriptor.GetEditor( typeof( PropertyEditor ) ) as PropertyEditor;
                if ( editor == null )
                {
                    return null;
                }

                return editor.NameTemplate;
            }
        }

        /// <summary>
        /// Gets the resource key of the template used for the name.
        /// </summary>
        protected override object NameTemplateKeyInternal
        {
            get
            {
                var editor = this.PropertyDescriptor.GetEditor( typeof( PropertyEditor ) ) as PropertyEditor;
                if ( editor == null )
                {
                    return null;
                }

                return editor.NameTemplateKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="DataTemplateSelector"/> used for the name.
        /// </summary>
        protected override DataTemplateSelector NameTemplateSelectorInternal
        {
            get
            {
                var editor = this.PropertyDescriptor.GetEditor( typeof( PropertyEditor ) ) as PropertyEditor;
                if ( editor == null )
                {
                    return null;
                }

                return editor.NameTemplateSelector;
            }
        }

        /// <summary>
        /// Called when a child data accessor has been removed.
        /// </summary>
        /// <param name="propertyDataAccessor">The removed data accessor.</param>
        public override void OnRemoved( IPropertyDataAccessor propertyDataAccessor )
        {
            this.Refresh();
        }

        /// <summary>
        /// Removes the property from its parent collection.
        /// </summary>
        public override void Remove()
        {
            var collectionEntryPropertyDescriptor = this.PropertyDescriptor as ICollectionEntryPropertyDescriptor;
            if ( collectionEntryPropertyDescriptor == null )
            {
                return;
            }

            var parentAccessor = this.Parent;
            var removingEventArgs = new PropertyDataAccessorChildRemovingRoutedEventArgs( PropertyGrid.PropertyChildRemovingEvent, parentAccessor, this );
            this.OnNotify( removingEventArgs );
            if ( removingEventArgs.Cancel )
            {
                return;
            }

            collectionEntryPropertyDescriptor.Remove();

            if ( parentAccessor != null )
            {
                parentAccessor.OnRemoved( this );
            }

            this.OnNotify( new PropertyDataAccessorChildRemovedRoutedEventArgs( PropertyGrid.PropertyChildRemovedEvent, parentAccessor, this ) );
        }

        /// <summary>
        /// Resets the value to its default.
        /// </summary>
        public override void Reset()
        {
            this.PropertyDescriptor.ResetValue( this.Target );
            this.OnCanResetChanged();
            this.OnIsModifiedChanged();
            this.OnValueChanged();
        }

        /// <summary>
        /// Gets a value indicating whether the parent should be notified of changes.
        /// </summary>
        protected override bool ShouldNotifyParent
        {
            get
            {
                var notifyParentAttribute = this.PropertyDescriptor.Attributes[ typeof( NotifyParentPropertyAttribute ) ] as NotifyParentPropertyAttribute;
                return !notifyParentAttribute.IsDefaultAttribute();
            }
        }

        /// <summary>
        /// Gets the standard values of the property.
        /// </summary>
        protected override IEnumerable StandardValuesInternal
        {
            get
            {
                var converter = this.Converter;
                ITypeDescriptorContext context = this;
                if ( converter == null )
                {
                    return null;
                }

                if ( !converter.GetStandardValuesSupported( context ) )
                {
                    return null;
                }

                ICollection standardValues = converter.GetStandardValues( context );
                if ( ( standardValues == null ) || ( standardValues.Count == 0 ) )
                {
                    return null;
                }

                var values = new object[ standardValues.Count ];
                standardValues.CopyTo( values, 0 );
                return values;
            }
        }

        /// <summary>
        /// Gets the name of the value.
        /// </summary>
        protected override string ValueNameInternal
        {
            get { return this.PropertyDescriptor.Name ?? string.Empty; }
        }

        /// <summary>
        /// Gets the <see cref="DataTemplate"/> used for the value.
        /// </summary>
        protected override DataTemplate ValueTemplateInternal
        {
            get
            {
                var editor = this.PropertyDescriptor.GetEditor( typeof( PropertyEditor ) ) as PropertyEditor;
                if ( editor == null )
                {
                    return null;
                }

                return editor.ValueTemplate;
            }
        }

        /// <summary>
        /// Gets the resource key of the template used for the value.
        /// </summary>
        protected override object ValueTemplateKeyInternal
        {
            get
            {
                var editor = this.PropertyDescriptor.GetEditor( typeof( PropertyEditor ) ) as PropertyEditor;
                if ( editor == null )
                {
                    return null;
                }

                return editor.ValueTemplateKey;
            }
        }

        /// <summary>
        /// Gets the <see cref="DataTemplateSelector"/> used for the value.
        /// </summary>
        protected override DataTemplateSelector ValueTemplateSelectorInternal
        {
            get
            {
                var editor = this.PropertyDescriptor.GetEditor( typeof( PropertyEditor ) ) as PropertyEditor;
                if ( editor == null )
                {
                    return null;
                }

                return editor.ValueTemplateSelector;
            }
        }

        /// <summary>
        /// Gets the type of the value.
        /// </summary>
        protected override Type ValueTypeInternal
        {
            get { return this.PropertyDescriptor.PropertyType; }
        }

        #endregion
    }
}
