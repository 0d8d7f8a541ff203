using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Security;
using System.Security.Permissions;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
	/// <summary>
	/// Represents a non-browsable <see cref="T:System.ComponentModel.PropertyDescriptor" /> without attributes which is driven by reflection.
	/// </summary>
	public class ReflectionPropertyDescriptor : PropertyDescriptor
	{
		class FlagManager
		{
			private Flags FLAG_VALUE;
			internal bool GetFlag(Flags f)
			{
				return (this.FLAG_VALUE & f)==f;
			}
			internal void SetFlag(Flags f, bool value)
			{
				if (value)
				{
					this.FLAG_VALUE |= f;
				}
				else
				{
					this.FLAG_VALUE=(this.FLAG_VALUE & ~f);
				}
			}
		}

		object objectAmbientValue;
		EventDescriptor changedEventDescriptorDirect;
		EventDescriptor changedEventDescriptorNotify;
		static readonly Type[] typesEmpty = new Type[0];
		FlagManager flags=new FlagManager();
		Type objectComponentType;
		object objectDefaultValue;
		static readonly object valueUnknown = new object();
		[Flags]
		private enum Flags
		{
			IsAmbientValueSet = 0x0001,
			IsChangedEventDescriptorDirectSet = 0x0002,
			IsChangedEventDescriptorNotifySet = 0x0004,
			IsDefaultValueSet = 0x0008,
			IsPropertyGetMethodInfoSet = 0x0010,
			IsPropertyResetMethodInfoSet = 0x0020,
			IsPropertySetMethodInfoSet = 0x0040,
			IsPropertyShouldSerializeMethodInfoSet = 0x0080,
		}
		MethodInfo methodInfoPropertyGet;
		MethodInfo methodInfoPropertyReset;
		MethodInfo methodInfoPropertySet;
		MethodInfo methodInfoPropertyShouldSerialize;
		static Nullable<bool> nullableHasPermissionReflectionPermissionMemberAccess;
		PropertyInfo propertyInfo;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ReflectionPropertyDescriptor" /> class.
		/// </summary>
		/// <param name="componentType">The type of the component that declares the property.</param>
		/// <param name="propertyName">The name of the public instance property.</param>
		/// <param name="attributes">An array of <see cref="T:System.Attribute" /> objects for the property.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="componentType" /> or <paramref name="propertyName" /> is <see langword="null" /> .</exception>
		public ReflectionPropertyDescriptor(Type componentType, string propertyName, Attribute[] attributes) : base(propertyName, attributes)
		{
			if (componentType == null)
				throw new ArgumentNullException("componentType");
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");
			this.objectComponentType = componentType;
			this.propertyInfo = componentType.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ReflectionPropertyDescriptor" /> class.
		/// </summary>
		/// <param name="componentType">The type of the component that declares the property.</param>
		/// <param name="propertyInfo">The <see cref="PropertyInfo" /> of the property.</param>
		/// <param name="attributes">An array of <see cref="T:System.Attribute" /> objects for the property.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="componentType" /> or <paramref name="propertyInfo" /> is <see langword="null" /> .</exception>
		public ReflectionPropertyDescriptor(Type componentType, PropertyInfo propertyInfo, Attribute[] attributes) : base((propertyInfo != null ? propertyInfo.Name : null), attributes)
		{
			if (componentType == null)
				throw new ArgumentNullException("componentType");
			if (propertyInfo == null)
				throw new ArgumentNullException("propertyInfo");
			this.objectComponentType = componentType;
			this.propertyInfo = propertyInfo;
		}

		#endregion

		#region AmbientValue

		private object AmbientValue
		{
			get
			{
				if (!this.IsAmbientValueSet)
				{
					this.IsAmbientValueSet = true;
					AmbientValueAttribute attribute = this.Attributes[typeof(AmbientValueAttribute)] as AmbientValueAttribute;
					this.objectAmbientValue = (attribute != null ? attribute.Value : ReflectionPropertyDescriptor.valueUnknown);
				}
				return this.objectAmbientValue;
			}
		}

		#endregion

		#region ChangedEventDescriptorDirect

		private EventDescriptor ChangedEventDescriptorDirect
		{
			get
			{
				if (!this.IsChangedEventDescriptorDirectSet && (this.ComponentType != null))
				{
					this.IsChangedEventDescriptorDirectSet = true;
					this.changedEventDescriptorDirect = TypeDescriptor.GetEvents(this.ComponentType)[string.Format(CultureInfo.InvariantCulture, "{0}Changed", this.Name)];
				}
				return this.changedEventDescriptorDirect;
			}
		}

		#endregion

		#region ChangedEventDescriptorNotify

		private EventDescriptor ChangedEventDescriptorNotify
		{
			get
			{
				if (!this.IsChangedEventDescriptorNotifySet && (this.ComponentType != null))
				{
					this.IsChangedEventDescriptorNotifySet = true;
					if (typeof(INotifyPropertyChanged).IsAssignableFrom(this.ComponentType))
						this.changedEventDescriptorNotify = TypeDescriptor.GetEvents(typeof(INotifyPropertyChanged))["PropertyChanged"];
				}
				return this.changedEventDescriptorNotify;
			}
		}

		#endregion

		#region DefaultValue

		private object DefaultValue
		{
			get
			{
				if (!this.IsDefaultValueSet)
				{
					this.IsDefaultValueSet = true;
					DefaultValueAttribute attribute = this.Attributes[typeof(DefaultValueAttribute)] as DefaultValueAttribute;
					this.objectDefaultValue = (attribute != null ? attribute.Value : ReflectionPropertyDescriptor.valueUnknown);
				}
				return this.objectDefaultValue;
			}
		}

		#endregion

		#region GetFilteredAttributes

		internal static Attribute[] GetFilteredAttributes(MemberInfo m)
		{
			object[] customAttributes = m.GetCustomAttributes(typeof(Attribute), false);
			Attribute[] attributes = new Attribute[customAttributes.Length];
			customAttributes.CopyTo(attributes, 0);
			return attributes;
		}

		#endregion

		#region HasMemberAccessPermission
		
		#pragma warning disable 612
		private static bool HasMemberAccessPermission
		{
			get
			{
				if (!ReflectionPropertyDescriptor.nullableHasPermissionReflectionPermissionMemberAccess.HasValue)
				{
					try
					{
						new ReflectionPermission(ReflectionPermissionFlag.MemberAccess).Demand();
						ReflectionPropertyDescriptor.nullableHasPermissionReflectionPermissionMemberAccess = true;
					}
					catch (SecurityException)
					{
						ReflectionPropertyDescriptor.nullableHasPermissionReflectionPermissionMemberAccess = false;
					}
				}
				return ReflectionPropertyDescriptor.nullableHasPermissionReflectionPermissionMemberAccess.Value;
			}
		}
		#pragma warning restore 612
		
		#endregion

		#region IsAmbientValueSet
		
		private bool IsAmbientValueSet
		{
			get { return this.flags.GetFlag(Flags.IsAmbientValueSet); }
			set { this.flags.SetFlag(Flags.IsAmbientValueSet,value); }
		}
		#endregion
		
		#region IsChangedEventDescriptorDirectSet
		private bool IsChangedEventDescriptorDirectSet
		{
			get { return this.flags.GetFlag(Flags.IsChangedEventDescriptorDirectSet); }
			set { this.flags.SetFlag(Flags.IsChangedEventDescriptorDirectSet,value); }
		}
		#endregion

		#region IsChangedEventDescriptorNotifySet

		private bool IsChangedEventDescriptorNotifySet
		{
			get { return this.flags.GetFlag(Flags.IsChangedEventDescriptorNotifySet); }
			set { this.flags.SetFlag(Flags.IsChangedEventDescriptorNotifySet,value); }
		}

		#endregion

		#region IsDefaultValueSet

		private bool IsDefaultValueSet
		{
			get { return this.flags.GetFlag(Flags.IsDefaultValueSet); }
			set { this.flags.SetFlag(Flags.IsDefaultValueSet,value); }
		}
		#endregion
		
		#region IsPropertyGetMethodInfoSet

		private bool IsPropertyGetMethodInfoSet
		{
			get { return this.flags.GetFlag(Flags.IsPropertyGetMethodInfoSet); }
			set { this.flags.SetFlag(Flags.IsPropertyGetMethodInfoSet,value); }
		}
		#endregion
		
		#region IsPropertyResetMethodInfoSet

		private bool IsPropertyResetMethodInfoSet
		{
			get { return this.flags.GetFlag(Flags.IsPropertyResetMethodInfoSet); }
			set { this.flags.SetFlag(Flags.IsPropertyResetMethodInfoSet,value); }
		}
		#endregion
		
		#region IsPropertySetMethodInfoSet

		private bool IsPropertySetMethodInfoSet
		{
			get { return this.flags.GetFlag(Flags.IsPropertySetMethodInfoSet); }
			set { this.flags.SetFlag(Flags.IsPropertySetMethodInfoSet,value); }
		}
		#endregion
		
		#region IsPropertyShouldSerializeMethodInfoSet

		private bool IsPropertyShouldSerializeMethodInfoSet
		{
			get { return this.flags.GetFlag(Flags.IsPropertyShouldSerializeMethodInfoSet); }
			set { this.flags.SetFlag(Flags.IsPropertyShouldSerializeMethodInfoSet,value); }
		}
		#endregion

		#region OnPropertyChanged

		[SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Compare(System.String,System.String,System.Boolean,System.Globalization.CultureInfo)")]
		private void OnPropertyChanged(object component, PropertyChangedEventArgs e)
		{
			if (!string.IsNullOrEmpty(e.PropertyName) && string.Compare(e.PropertyName, this.Name, true, CultureInfo.InvariantCulture) != 0)
				return;
			this.OnValueChanged(component, e);
		}

		#endregion

		#region PropertyGetMethodInfo

		private MethodInfo PropertyGetMethodInfo
		{
			get
			{
				if (!this.IsPropertyGetMethodInfoSet)
				{
					this.IsPropertyGetMethodInfoSet=true;
					this.methodInfoPropertyGet=this.propertyInfo.GetGetMethod(ReflectionPropertyDescriptor.HasMemberAccessPermission);
					if (this.methodInfoPropertyGet == null)
						throw new InvalidOperationException("InvalidFunctionality");
				}
				return this.methodInfoPropertyGet;
			}
		}
		#endregion
		
		#region PropertyResetMethodInfo

		private MethodInfo PropertyResetMethodInfo
		{
			get
			{
				if (!this.IsPropertyResetMethodInfoSet)
				{
					this.IsPropertyResetMethodInfoSet = true;
					this.methodInfoPropertyReset = MemberDescriptor.FindMethod(this.objectComponentType, "Reset" + this.Name, ReflectionPropertyDescriptor.typesEmpty, typeof(void), !ReflectionPropertyDescriptor.HasMemberAccessPermission);
				}
				return this.methodInfoPropertyReset;
			}
		}
		#endregion

		#region PropertySetMethodInfo

		private MethodInfo PropertySetMethodInfo
		{
			get
			{
				if (!this.IsPropertySetMethodInfoSet)
				{
					this.IsPropertySetMethodInfoSet = true;
					this.methodInfoPropertySet = this.propertyInfo.GetSetMethod(ReflectionPropertyDescriptor.HasMemberAccessPermission);
				}
				return this.methodInfoPropertySet;
			}
		}
		#endregion

		#region PropertyShouldSerializeMethodInfo

		private MethodInfo PropertyShouldSerializeMethodInfo
		{
			get
			{
				if (!this.IsPropertyShouldSerializeMethodInfoSet)
				{
					this.IsPropertyShouldSerializeMethodInfoSet = true;
					this.methodInfoPropertyShouldSerialize = MemberDescriptor.FindMethod(this.objectComponentType, "ShouldSerialize" + this.Name, ReflectionPropertyDescriptor.typesEmpty, typeof(bool), !ReflectionPropertyDescriptor.HasMemberAccessPermission);
				}
				return this.methodInfoPropertyShouldSerialize;
			}
		}
		#endregion

		#region AddValueChanged

		/// <summary>
		/// Adds an event handler that is notified when the value of this property changes.
		/// </summary>
		/// <param name="component">The object to add the event handler for.</param>
		/// <param name="handler">The <see cref="EventHandler" /> to add.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="component" /> is <see langword="null" />.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="handler" /> is <see langword="null" />.</exception>
		public override void AddValueChanged(object component, EventHandler handler)
		{
			if (component == null)
				throw new ArgumentNullException("component");
			if (handler == null)
				throw new ArgumentNullException("handler");
			EventDescriptor eventDescriptor = this.ChangedEventDescriptorDirect;
			if ((eventDescriptor != null) && (eventDescriptor.EventType.IsInstanceOfType(handler)))
			{
				eventDescriptor.AddEventHandler(component, handler);
				return;
			}
			if (this.GetValueChangedHandler(component) == null)
			{
				eventDescriptor = this.ChangedEventDescriptorNotify;
				if (eventDescriptor != null)
					eventDescriptor.AddEventHandler(component, new PropertyChangedEventHandler(this.OnPropertyChanged));
			}
			base.AddValueChanged(component, handler);
		}
		#endregion

		#region CanResetValue

		/// <summary>
		/// Gets a value indicating whether resetting the component changes the value of this property.
		/// </summary>
		/// <param name="component">The component with the property to be examined.</param>
		/// <returns>
		/// true if the value can be reset; otherwise, false.
		/// </returns>
		[SuppressMessage("Microsoft.Design","CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool CanResetValue(object component)
		{
			if (this.IsReadOnly)
				return false;
			if (ReflectionPropertyDescriptor.valueUnknown != this.DefaultValue)
			{
#pragma warning disable 612
#pragma warning disable 618
				return !object.Equals(this.GetValue(component), this.DefaultValue);
#pragma warning restore 618
#pragma warning restore 612
			}
			if (this.PropertyResetMethodInfo != null)
			{
				if (this.PropertyShouldSerializeMethodInfo == null)
					return true;
				component = this.GetInvocationTarget(this.objectComponentType, component);
				try
				{
					return (bool)this.PropertyShouldSerializeMethodInfo.Invoke(component, null);
				}
				catch
				{
					return true;
				}
			}
			if (ReflectionPropertyDescriptor.valueUnknown != this.AmbientValue)
				return this.ShouldSerializeValue(component);
			return false;
		}
		#endregion

		#region ComponentType
		/// <summary>
		/// Gets the type of the component this <see cref="PropertyDescriptor" /> is bound to.
		/// </summary>
		/// <returns>A <see cref="Type" /> that represents the type of the component this <see cref="PropertyDescriptor" /> is bound to.</returns>
		public override Type ComponentType
		{
			get { return this.objectComponentType; }
		}
		#endregion

		#region FillAttributes

		/// <summary>
		/// Adds the attributes of the property type and of the property declarations to the list.
		/// </summary>
		/// <param name="attributeList">The list that receives the attributes.</param>
		protected override void FillAttributes(IList attributeList)
		{
			if (attributeList == null)
				throw new ArgumentNullException("attributeList");
			foreach (Attribute current in TypeDescriptor.GetAttributes(this.PropertyType))
			{
				attributeList.Add(current);
			}
			// The declarations are met derived first, so each is put before those of its derived types, which override it
			int declarationsIndex = attributeList.Count;
			for (Type type = this.objectComponentType; (type!=null) && (type!=typeof(object)); type=type.BaseType)
			{
				PropertyInfo property = type.GetProperty(this.Name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, this.PropertyType, typesEmpty, new ParameterModifier[0]);
				if (property == null)
					continue;
				Attribute[] attributeArray = GetFilteredAttributes(property);
				if (attributeArray == null)
					continue;
				int index = declarationsIndex;
				foreach (Attribute current in attributeArray)
				{
					attributeList.Insert(index++, current);
				}
			}
			base.FillAttributes(attributeList);
			if (this.PropertySetMethodInfo == null)
				attributeList.Add(ReadOnlyAttribute.Yes);
		}
		#endregion

		#region GetValue

		/// <summary>
		/// Gets the current value of the property on a component.
		/// </summary>
		/// <param name="component">The component with the property for which to retrieve the value.</param>
		/// <returns>
		/// The value of a property for a given component, or <see langword="null" /> if <paramref name="component" /> is <see langword="null" />.
		/// </returns>
		/// <exception cref="T:System.Reflection.TargetException"><paramref name="component" /> is not a valid component. </exception>
		/// <exception cref="T:System.ArgumentException"><paramref name="component" /> is not a valid component. </exception>
		/// <exception cref="MethodAccessException">The property getter cannot be accessed from inside a partial trust <see cref="AppDomain" />.</exception>
		/// <exception cref="InvalidOperationException">It is not possible to retrieve the property getter.</exception>
		public override object GetValue(object component)
		{
			if (component==null)
				return null;
#pragma warning disable 612
#pragma warning disable 618
			try
			{
				return this.PropertyGetMethodInfo.Invoke(this.GetInvocationTarget(this.objectComponentType, component), null);
			}
			catch (Exception ex)
			{
				if ((ex is TargetInvocationException) && (ex.InnerException != null))
				{
					throw ex.InnerException;
				}
				throw;
			}
#pragma warning restore 612
#pragma warning restore 618
		}
		#endregion

		#region IsReadOnly

		/// <summary>
		/// Gets a value indicating whether this property is read-only.
		/// </summary>
		/// <returns>true if the property is read-only; otherwise, false.</returns>
		public override bool IsReadOnly
		{
			get
			{
				if (this.PropertySetMethodInfo == null)
					return true;
				ReadOnlyAttribute readOnlyAttribute = this.Attributes[typeof(ReadOnlyAttribute)] as ReadOnlyAttribute;
				return readOnlyAttribute.IsReadOnly;
			}
		}
		#endregion

		#region OnValueChanged

		/// <summary>
		/// Raises the ValueChanged event.
		/// </summary>
		/// <param name="component">The component that's value changed.</param>
		/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		protected override void OnValueChanged(object component, EventArgs e)
		{
			if (this.ChangedEventDescriptorDirect==null)
				base.OnValueChanged(component, e);
		}
		#endregion
		
		#region RemoveValueChanged

		/// <summary>
		/// Removes an event handler that is notified when the value of this property changes.
		/// </summary>
		/// <param name="component">The object to remove the event handler for.</param>
		/// <param name="handler">The <see cref="EventHandler" /> to remove.</param>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="component" /> is <see langword="null" />.</exception>
		/// <exception cref="T:System.ArgumentNullException"><paramref name="handler" /> is <see langword="null" />.</exception>
		public override void RemoveValueChanged(object component, EventHandler handler)
		{
			if (component == null)
				throw new ArgumentNullException("component");
			if (handler == null)
				throw new ArgumentNullException("handler");
			EventDescriptor eventDescriptor = this.ChangedEventDescriptorDirect;
			if ((eventDescriptor != null) && (eventDescriptor.EventType.IsInstanceOfType(handler)))
			{
				eventDescriptor.RemoveEventHandler(component, handler);
				return;
			}
			base.RemoveValueChanged(component, handler);
			if (this.GetValueChangedHandler(component) == null)
			{
				eventDescriptor = this.ChangedEventDescriptorNotify;
				if (eventDescriptor != null)
					eventDescriptor.RemoveEventHandler(component, new PropertyChangedEventHandler(this.OnPropertyChanged));
			}
		}
		#endregion

		#region PropertyType

		/// <summary>
		/// Gets the type of the property.
		/// </summary>
		/// <returns>A <see cref="T:System.Type" /> that represents the type of the property.This is a read-only value.</returns>
		public override Type PropertyType
		{
			get { return this.propertyInfo.PropertyType; }
		}
		#endregion

		#region ResetValue

		/// <summary>
		/// Resets the value for this property of the component to the default value.
		/// </summary>
		/// <param name="component">The component with the property value that is to be reset to the default value.</param>
		public override void ResetValue(object component)
		{
			component = this.GetInvocationTarget(this.objectComponentType, component);
#pragma warning disable 612
#pragma warning disable 618
			if (ReflectionPropertyDescriptor.valueUnknown != this.DefaultValue)
				this.SetValue(component, this.DefaultValue);
			else if (ReflectionPropertyDescriptor.valueUnknown != this.AmbientValue)
				this.SetValue(component, this.AmbientValue);
			else if (this.PropertyResetMethodInfo != null)
				this.PropertyResetMethodInfo.Invoke(component, null);
#pragma warning restore 618
#pragma warning restore 612
		}
		#endregion
		
		#region SetValue

		/// <summary>
		/// Sets the value of the component to a different value.
		/// </summary>
		/// <param name="component">The component with the property value that is to be set.</param>
		/// <param name="value"> The new value.</param>
		/// <exception cref="T:System.ArgumentException"><paramref name="value" /> is of an invalid type. </exception>
		/// <exception cref="T:System.Reflection.TargetException"><paramref name="component" /> is not a valid object</exception>
		public override void SetValue(object component, object value)
		{
			if (!this.IsReadOnly)
			{
				if (component != null)
				{
#pragma warning disable 612
#pragma warning disable 618
					try
					{
						component = this.GetInvocationTarget(this.objectComponentType, component);
						this.PropertySetMethodInfo.Invoke(component, new object[] { value });
						this.OnValueChanged(component, EventArgs.Empty);
					}
					catch (Exception ex)
					{
						if ((ex is TargetInvocationException) && (ex.InnerException != null))
							throw ex.InnerException;
						throw;
					}
#pragma warning restore 612
#pragma warning restore 618
				}
			}
		}
		#endregion

		#region ShouldSerializeValue

		/// <summary>
		/// Gets a value indicating whether the value of this property needs to be persisted.
		/// </summary>
		/// <param name="component">The component with the property to be examined for persistence.</param>
		/// <returns>
		/// true if the property should be persisted; otherwise, false.
		/// </returns>
		[SuppressMessage("Microsoft.Design","CA1031:DoNotCatchGeneralExceptionTypes")]
		public override bool ShouldSerializeValue(object component)
		{
			component = this.GetInvocationTarget(this.objectComponentType, component);
			if (this.IsReadOnly)
			{
				if (this.PropertyShouldSerializeMethodInfo!=null)
				{
					try
					{
						return (bool)this.PropertyShouldSerializeMethodInfo.Invoke(component, null);
					}
					catch
					{
						return false;
					}
				}
				return this.Attributes.Contains(DesignerSerializationVisibilityAttribute.Content);
			}
			if (ReflectionPropertyDescriptor.valueUnknown != this.DefaultValue)
			{
#pragma warning disable 612
#pragma warning disable 618
				return !object.Equals(this.DefaultValue, this.GetValue(component));
#pragma warning restore 612
#pragma warning restore 618
			}
			if (this.PropertyShouldSerializeMethodInfo!=null)
			{
				try
				{
					return (bool)this.PropertyShouldSerializeMethodInfo.Invoke(component, null);
				}
				catch
				{
					return false;
				}
			}
			return true;
		}
		#endregion
		
		#region SupportsChangeEvents
			
		/// <summary>
		/// Gets a value indicating whether this property supports change events.
		/// </summary>
		/// <returns>true if the property supports change events; otherwise false.</returns>
		public override bool SupportsChangeEvents
		{
			get
			{
				if (this.ChangedEventDescriptorDirect != null)
					return true;
				return (null != this.ChangedEventDescriptorNotify);
			}
		}
		#endregion
	}
}
