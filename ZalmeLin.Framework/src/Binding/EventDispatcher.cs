/*
 * Routes an event to a named method. Dispatch passes sender and arguments to the converter, and
 * the resulting ConvertionResult invokes the method on the stored component, or does nothing if
 * the converter returned SkipEvent.
 */
using System;

namespace ZalmeLin.Framework.Binding
{
	
	public class EventDispatcher
	{
		object component;
		string methodName;
		IEventConverter eventConverter;
		
		public EventDispatcher(object component, string methodName, IEventConverter eventConverter, Type eventType)
		{
			this.component = component;
			this.methodName = methodName;
			this.eventConverter = eventConverter;

		}

		#region To leave it public! EventWrapperTypeBuilder hangs on type of this class
		public void Dispatch(object sender, EventArgs e)
		{
			DispatchEventImpl(sender, e);
		}
		
		private void DispatchEventImpl(object sender, EventArgs e)
		{
			ConvertionResult cr = eventConverter.Convert(sender, e);
			cr.PerformExecute(component, methodName);
		}
		#endregion
	}
}
