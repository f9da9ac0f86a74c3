/*
 * Wraps a property descriptor supplied by TypeDescriptor, forwarding its metadata but reading and
 * writing values directly through the reflected PropertyInfo. A failed write is logged with the
 * component type, property name and value, then rethrown unchanged.
 */
using System.ComponentModel;
using System.Reflection;
using NLog;
using ZalmeLin.Framework.CommonUtils;
using System;

namespace ZalmeLin.Framework.EntityFlow
{
	public class CustomPropertyDescriptor : PropertyDescriptor
	{
		static Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(CustomPropertyDescriptor));
		PropertyInfo propertyInfo;

		PropertyDescriptor systemImplementation;

		public CustomPropertyDescriptor(PropertyDescriptor systemImplementation)
			: base(systemImplementation)
			
		{
			this.systemImplementation = systemImplementation;
			// DeclaredOnly limits the lookup to properties declared on ComponentType itself. If
			// none is found the constructor throws ArgumentException, so no instance exists
			// without a PropertyInfo.
			propertyInfo = systemImplementation.ComponentType.GetProperty(systemImplementation.Name, 
					BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (propertyInfo == null)
			{
				throw new ArgumentException("Cannot find propertyInfo by name \"" + systemImplementation.Name + "\" in \"" + systemImplementation.ComponentType + "\"");
			}
		}
	    
		public override Type ComponentType
		{
			get
			{
				return systemImplementation.ComponentType;
			}
		}
	    
		public override bool IsReadOnly
		{
			get
			{
				return systemImplementation.IsReadOnly;
			}
		}
	    
		public override Type PropertyType
		{
			get
			{
				return systemImplementation.PropertyType;
			}
		}
	    
		public override bool CanResetValue(object component)
		{
			return systemImplementation.CanResetValue(component);
		}
	    
		public override void ResetValue(object component)
		{
			systemImplementation.ResetValue(component);
		}
	    
		public override bool ShouldSerializeValue(object component)
		{
			return systemImplementation.ShouldSerializeValue(component);
		}
	    
		public override object GetValue(object component)
		{
			// Reads by reflection rather than through the wrapped descriptor, so an exception from
			// the getter arrives wrapped in TargetInvocationException.
			return propertyInfo.GetValue(component, null);
		}

		public override void SetValue(object component, object value)
		{
			try
			{
				propertyInfo.SetValue(component, value, null);
			}
			catch (Exception ex)
			{
				// Any failure while formatting or logging is swallowed, so the rethrow below still
				// carries the original exception and its stack trace.
				try
				{
					string strLogMessage = string.Format(
							"SetValue Failed. Component type {0}, property name {1}, value {2}, value type {3}"
						, component != null ? component.GetType().ToString() : "NULL"
						, propertyInfo.Name
						, value
						, value != null ? value.GetType().ToString() : "NULL");
					Logger.WarnException(strLogMessage, ex);
				}
				catch
				{}
				// Intentionally use lower level throw
				throw;
			}
		}
	}
}
