/*
 * Subscribes a destination's method to a source's event as soon as it is constructed, using a
 * delegate from the shared DelegateFactory. Break unsubscribes it; SuspendEvents and ResumeEvents
 * remove and re-add the same delegate.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using NLog;
using ZalmeLin.Framework.CommonUtils;

namespace ZalmeLin.Framework.Binding
{
	public class EventBinding : IBinding
	{
		EventDescriptor sourceEventDescriptor;
		Delegate destinationDelegate;
		object source;
		
		public EventBinding(object source, string sourceEventName, object destination, string destinationHandlerName, IEventConverter converter)
		{
			this.source = source;

			// The TypeDescriptor indexer gives null for an unknown event name, which becomes
			// BindableMemberNotFoundException with an Unknown binding type.
			sourceEventDescriptor = TypeDescriptor.GetEvents(source)[sourceEventName];
			if (sourceEventDescriptor == null)
				throw new BindableMemberNotFoundException(sourceEventName, BindingTypes.Unknown, source);

			destinationDelegate = CreateDelegate(sourceEventDescriptor.EventType, destination, destinationHandlerName, converter);
			if (destinationDelegate == null)
				throw new BindableMemberNotFoundException(destinationHandlerName,BindingTypes.Unknown, destination);
				
			Bind();
		}
		
		private Delegate CreateDelegate(Type eventType, object destination, string destinationHandlerName, IEventConverter converter)
		{
			DelegateFactory f = DelegateFactory.GetInstance();
			
			return f.CreateDelegate(eventType, destination, destinationHandlerName, converter);
		}

		private void Bind()
		{
			sourceEventDescriptor.AddEventHandler(source, destinationDelegate);
		}

		public void Break()
		{
			sourceEventDescriptor.RemoveEventHandler(source, destinationDelegate);
		}
		
		public void SuspendEvents()
		{
			Break();
		}
		/// <summary>
		/// Adds the delegate again on each call, so it should follow a SuspendEvents; two calls in
		/// a row would run the handler twice per event.
		/// </summary>
		public void ResumeEvents()
		{
			Bind();
		}
		
		
	}
}
