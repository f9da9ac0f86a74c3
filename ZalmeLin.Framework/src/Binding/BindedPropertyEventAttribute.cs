/*
 * Marks an event as reporting on a named property. It also serves as a lookup key: Equals and
 * GetHashCode compare the property name and event type by value, so BindingInformation can find an
 * event descriptor from a freshly built attribute.
 */
using System;

namespace ZalmeLin.Framework.Binding
{
	public class BindedPropertyEventAttribute : Attribute
	{
		string propertyName;
		BindedPropertyEventType eventType;

		public BindedPropertyEventAttribute(string propertyName, BindedPropertyEventType eventType)
		{
			this.propertyName = propertyName;
			this.eventType = eventType;
		}

		public string PropertyName{get{return propertyName;}}
		public BindedPropertyEventType EventType{get {return eventType;}}
		
		public override bool Equals(object obj)
		{
			if (obj != null && obj is BindedPropertyEventAttribute)
			{
				BindedPropertyEventAttribute bpea = (BindedPropertyEventAttribute) obj;
				return (eventType.Equals(bpea.eventType))&& propertyName.Equals(bpea.propertyName);
			}
			return false;
		}
		public override int GetHashCode()
		{
			return propertyName.GetHashCode() + eventType.GetHashCode();
		}
		
	}
}
