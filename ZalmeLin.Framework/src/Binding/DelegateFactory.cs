/*
 * Turns a destination object and method name into a delegate of a given event type. CreateDelegate
 * stores the event type and a new EventDispatcher in fields, which the EventWrapperTypeBuilder
 * property and ResolveWrapperType then read, so those fields must be set first. The wrapper type
 * is generated once per builder key and cached in hashedDispatchers. Each delegate gets a fresh
 * wrapper instance around its own dispatcher and is bound to that wrapper's typed dispatch method.
 */
using System;
using System.Reflection;

using ZalmeLin.Framework.CommonUtils;


namespace ZalmeLin.Framework.Binding
{
	public class DelegateFactory
	{
		#region Singleton stuff
		
		public static DelegateFactory GetInstance()
		{
			if (singletonInstance == null)
			{
				singletonInstance = new DelegateFactory();
			}
			return singletonInstance;
		}

		static DelegateFactory singletonInstance = null;

		#endregion

		System.Collections.Hashtable hashedDispatchers = new System.Collections.Hashtable();

		Type eventType;
		MethodInfo destinationMethodInfo;

		EventDispatcher eventDispatcher;

		private DelegateFactory()
		{
		}
		
		#region Core (main) methods

		public virtual Delegate CreateDelegate(Type eventType, object destination, string destinationMethodName, IEventConverter converter)
		{
			this.eventType = eventType;
			this.eventDispatcher = new EventDispatcher(destination, destinationMethodName, converter, eventType);

			// Looked up only to fail early with MissingMethodException when the destination has no
			// public method of that name.
			destinationMethodInfo = destination.GetType().GetMethod(destinationMethodName, ReflectionUtils.PublicBindingVisibility);
			if (destinationMethodInfo == null)
				throw new MissingMethodException(destination.GetType().FullName, destinationMethodName);

			object dispather = CreateWrappedDispatcher();

			try
			{
				return Delegate.CreateDelegate(eventType, dispather, EventWrapperTypeBuilder.TypedDispatchMethodName);
			}
			catch (Exception error)
			{
				throw new InvalidOperationException("\""+dispather+ "\" does not implement handler for event \""+eventType+"\" ", error); 
			}
        }
		#endregion
        
		private EventWrapperTypeBuilder EventWrapperTypeBuilder
		{
			get
			{
				// The event delegate's Invoke must take exactly two parameters; for EventHandler
				// these are object and EventArgs, which become the builder's two parameter types.
				MethodInfo eventInvoker = eventType.GetMethod("Invoke");
				if (eventInvoker == null || eventInvoker.GetParameters().Length != 2)
					throw new InvalidOperationException("Unknown event type \""+eventType+ "\", Invoke method info \""+eventInvoker+"\" ");


				return new EventWrapperTypeBuilder(eventInvoker.GetParameters()[0].ParameterType, eventInvoker.GetParameters()[1].ParameterType);
			}
		}


		private object CreateWrappedDispatcher()
		{
			Type wrapperType = ResolveWrapperType();
			
			// Takes the first public constructor and passes the dispatcher as its only argument.
			ConstructorInfo ci = wrapperType.GetConstructors()[0];
			object wrapperDispatcher = ci.Invoke(new object[]{ eventDispatcher});

			return wrapperDispatcher;

		}
		
		private Type ResolveWrapperType()
		{
			// Each access to EventWrapperTypeBuilder builds a new instance, so cache hits depend
			// on that type's Equals and GetHashCode.
			Type result = (Type)hashedDispatchers[EventWrapperTypeBuilder];
			if (result == null)
			{
				result = EventWrapperTypeBuilder.Create();
				hashedDispatchers.Add(EventWrapperTypeBuilder, result);
			}
			return result;
		}
		

		

	}
}
