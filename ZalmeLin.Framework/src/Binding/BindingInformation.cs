/*
 * Gathers a type's properties and events through TypeDescriptor once and wraps each property
 * descriptor in CustomPropertyDescriptor. It indexes every event carrying a
 * BindedPropertyEventAttribute by that attribute, so GetPropertyEvents can find the event
 * reporting on a given property and event type.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

using NLog;


using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Binding
{
	
	public class BindingInformation
	{
		private static NLog.Logger Logger = LogUtils.GetEnabledLoggerFor(typeof(BindingInformation));
		
		PropertyDescriptorCollection properties;
		EventDescriptorCollection events;
		Type type;

		Hashtable propertyEventAttributeToEvent = new Hashtable();

		public BindingInformation(Type type)
		{
			try
			{
				this.type = type;
				PropertyDescriptorCollection interProps = TypeDescriptor.GetProperties(type);
				properties = new PropertyDescriptorCollection(new PropertyDescriptor[]{});
				foreach (PropertyDescriptor interProp in interProps)
				{
					properties.Add(new CustomPropertyDescriptor(interProp));  
				}
				events = TypeDescriptor.GetEvents(type);
            
				// Two events with equal attributes (same property name and event type) make Add
				// throw ArgumentException, which the catch below logs together with the type
				// before rethrowing.
				foreach(EventDescriptor eventDescriptor in events)
				{
					BindedPropertyEventAttribute bpea = (BindedPropertyEventAttribute)eventDescriptor.Attributes[typeof(BindedPropertyEventAttribute)];
					if (bpea != null)
						propertyEventAttributeToEvent.Add(bpea, eventDescriptor);
				}
			}
			catch (Exception e)
			{
				Logger.WarnException("BindingInformation Failed", e);
				Logger.Warn("BindingInformation for the Type {0}", type);
				throw;
			}
		
		}
		public Type Type{get{return type;}}
		public PropertyDescriptorCollection Properties{get{return properties;}}

		public EventDescriptorCollection Events{get{return events;}}
    
		public EventDescriptor GetPropertyEvents(string propertyName, BindedPropertyEventType eventType)
		{
			// A new attribute works as the key because its Equals and GetHashCode compare by
			// value; the Hashtable returns null when no event matches.
			return (EventDescriptor)propertyEventAttributeToEvent[new BindedPropertyEventAttribute(propertyName, eventType)];

		}

	}
}
