using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
    /// <summary>
    /// Represents a wrapper for access to a <see cref="PropertyDescriptor"/> and its underlying object.
    /// </summary>
    public class PropertyDescriptorDataAccessor : PropertyDescriptorDataAccessorBase
    {
        #region Private Members

        private PropertyDescriptorChangeNotifier propertyDescriptorChangeNotifier;
        private IPropertyDataAccessor parent;
        private PropertyDescriptor propertyDescriptor;
        private object target;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDescriptorDataAccessor"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> or <paramref name="propertyName"/> is <c>null</c>.</exception>
        public PropertyDescriptorDataAccessor( object target, string propertyName )
            : this( target, propertyName, null )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDescriptorDataAccessor"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="attributes">The <see cref="Attribute"/>[] that override the <see cref="PropertyDescriptor"/> associated with the accessor.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> or <paramref name="propertyName"/> is <c>null</c>.</exception>
        public PropertyDescriptorDataAccessor( object target, string propertyName, Attribute[] attributes )
        {
            if ( target == null )
            {
                throw new ArgumentNullException( nameof( target ) );
            }

            if ( propertyName == null )
            {
                throw new ArgumentNullException( nameof( propertyName ) );
            }

            var propertyDescriptor = new ReflectionPropertyDescriptor( target.GetType(), propertyName, attributes );
            this.Initialize( null, target, propertyDescriptor );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDescriptorDataAccessor"/> class.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="propertyDescriptor">The <see cref="PropertyDescriptor"/> that this accessor will reflect.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> or <paramref name="propertyDescriptor"/> is <c>null</c>.</exception>
        public PropertyDescriptorDataAccessor( object target, PropertyDescriptor propertyDescriptor )
        {
            this.Initialize( null, target, propertyDescriptor );
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyDescriptorDataAccessor"/> class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="target">The target.</param>
        /// <param name="propertyDescriptor">The <see cref="PropertyDescriptor"/> that this accessor will reflect.</param>
        /// <exception cref="ArgumentNullException"><paramref name="target"/> or <paramref name="propertyDescriptor"/> is <c>null</c>.</exception>
        public PropertyDescriptorDataAccessor( IPropertyDataAccessor parent, object target, PropertyDescriptor propertyDescriptor )
        {
            this.Initialize( parent, target, propertyDescriptor );
        }

        /// <summary>
        /// Initializes the class.
        /// </summary>
        /// <param name="parent">The parent.</param>
        /// <param name="target">The target.</param>
        /// <param name="propertyDescriptor">The <see cref="PropertyDescriptor"/> that this accessor will reflect.</param>
        [ SuppressMessage( "Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "parent" ) ]
        [ SuppressMessage( "Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "propertyDescriptor" ) ]
        [ SuppressMessage( "Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "target" ) ]
        private void Initialize( IPropertyDataAccessor parent, object target, PropertyDescriptor propertyDescriptor )
        {
            if ( target == null )
            {
	            throw new ArgumentNullException( nameof( target ) );
            }

            if ( propertyDescriptor == null )
            {
	            throw new ArgumentNullException( nameof( propertyDescriptor ) );
            }

            this.parent           = parent;
            this.target           = target;
            this.propertyDescriptor = propertyDescriptor;
            this.propertyDescriptorChangeNotifier = PropertyDescriptorChangeNotifier.GetInstance( this, target, propertyDescriptor );
        }

        #endregion

        #region Event Handlers

        private void OnPropertyChanged( object sender, EventArgs e )
        {
            this.OnIsModifiedChanged();
            this.OnValueChanged();
        }

	    #endregion

        #region IPropertyDataAccessor Implementation

        /// <summary>
        /// Gets the parent <see cref="IPropertyDataAccessor"/>.
        /// </summary>
        /// <value>
        /// The parent <see cref="IPropertyDataAccessor"/>.
        /// </value>
        public override IPropertyDataAccessor Parent
        {
            get { return this.parent; }
        }

        /// <summary>
        /// Gets the <see cref="PropertyDescriptor"/> associated with the accessor.
        /// </summary>
        /// <value>
        /// The <see cref="PropertyDescriptor"/> associated with the accessor.
        /// </value>
        public override PropertyDescriptor PropertyDescriptor
        {
            get { return this.propertyDescriptor; }
        }

        /// <summary>
        /// Gets the target that contains the data for the property the data accessor is wrapping.
        /// </summary>
        /// <value>
        /// The target that the data accessor is wrapping.
        /// </value>
        public override object Target
        {
            get { return this.target; }
        }

        #endregion

        #region Base Overrides

        /// <summary>
        /// Disposes the object.
        /// </summary>
        /// <param name="disposing">If true, the method has been called directly or indirectly by a user's code. Managed and unmanaged resources will be disposed.<br />If false, the method has been called by the runtime from inside the finalizer and you should not reference other objects. Only unmanaged resources will be disposed.</param>
        protected override void Dispose( bool disposing )
        {
            if ( this.propertyDescriptorChangeNotifier != null )
            {
                this.propertyDescriptorChangeNotifier.Dispose();
                this.propertyDescriptorChangeNotifier = null;
            }

            base.Dispose( disposing );
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value to be wrapped.
        /// </value>
        protected override object ValueInternal
        {
            get { return this.PropertyDescriptor.GetValue( this.Target ); }
            set
            {
	            if ( value != null )
                {
                    var converter = this.PropertyDescriptor.Converter;
                    var valueType = value.GetType();
                    if ( ( converter != null ) && converter.CanConvertFrom( this, valueType ) )
                    {
                        value = converter.ConvertFrom( this, null, value );
                    }
                }

	            this.PropertyDescriptor.SetValue( this.Target, value );
            }
        }

        #endregion

        private class PropertyDescriptorChangeNotifier
        {
            private WeakReference weakReference;
            private PropertyDescriptor propertyDescriptor;

            private object target;
            // ReSharper disable once RedundantDefaultMemberInitializer
            private EventHandler targetEventHandler = null;

            private PropertyDescriptorChangeNotifier( PropertyDescriptorDataAccessor accessor, object target, PropertyDescriptor propertyDescriptor )
            {
                this.weakReference = new WeakReference( accessor );
                this.target = target;
                this.propertyDescriptor = propertyDescriptor;
                this.targetEventHandler = this.OnPropertyChanged;

                propertyDescriptor.AddValueChanged( target, this.targetEventHandler );
            }

            public void Dispose()
            {
                try
                {
                    Monitor.Enter( lockObject );

                    if ( ( this.propertyDescriptor != null ) && ( this.target != null ) && ( this.targetEventHandler != null ) )
                    {
                        this.propertyDescriptor.RemoveValueChanged( this.target, this.targetEventHandler );
                    }

                    this.propertyDescriptor = null;
                    this.target = null;
                    this.targetEventHandler = null;
                }
                finally
                {
                    Monitor.Exit( lockObject );
                }
            }

            private static readonly object lockObject = new object();

            public static PropertyDescriptorChangeNotifier GetInstance( PropertyDescriptorDataAccessor accessor, object target, PropertyDescriptor propertyDescriptor )
            {
                PropertyDescriptorChangeNotifier result = null;
                try
                {
                    Monitor.Enter( lockObject );

	                // Validate inputs
	                if ( accessor == null    ) return null;
	                if ( target    == null    ) return null;
	                if ( propertyDescriptor == null    ) return null;
	                if ( !propertyDescriptor.SupportsChangeEvents    ) return null;
                    result = new PropertyDescriptorChangeNotifier( accessor, target, propertyDescriptor );
                }
                finally
                {
                    Monitor.Exit( lockObject );
                }

                return result;
            }

            [ SuppressMessage( "Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "target" ) ]
            private void OnPropertyChanged( object sender, EventArgs e )
            {
	            if ( !( this.weakReference.Target is PropertyDescriptorDataAccessor target ) )
	            {
                    this.Dispose();
                }
                else
                {
                    target.OnPropertyChanged( sender, e );
                }
            }
        }
    }
}
