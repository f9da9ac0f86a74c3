/*
 * Generates, at run time, a public class for a given pair of parameter types. Its constructor
 * stores one object, and its TypedDispatch method takes one argument of each type and passes both
 * to EventDispatcher.Dispatch, called on the stored object. All generated classes go into one
 * in-memory dynamic module, created lazily on the first Create call. A static counter keeps their
 * names apart. Two builders are equal when their parameter types match in the same order.
 */
using System;
using System.Reflection.Emit;
using System.Reflection;
using System.Threading;

namespace ZalmeLin.Framework.Binding
{
	internal class EventWrapperTypeBuilder
	{
		public static readonly string EventHandlerAssemnlyName = "ZalmeLin.Runtime.EventDispatchers";
		public static readonly string EventDispatcherTypeNameTemplate = "Eh{0}_{1}";
		public static readonly string TypedDispatchMethodName = "TypedDispatch";
		/// <summary>
		/// Resolved once when the class is initialised and shared by every generated TypedDispatch
		/// body.
		/// </summary>
		private static readonly MethodInfo eventDispatcherMethodInfo = typeof (EventDispatcher).GetMethod ("Dispatch");

		private static ModuleBuilder runtimeModuleBuilder = null;
		/// <summary>
		/// Shared by all instances and never reset. Even two types for the same pair of parameter
		/// types get different names.
		/// </summary>
		private static int runtimeNextTypeId = 0;

		private static TypeBuilder CreateTypeBuilder (string helpName)
		{
			// The assembly and module are built only on the first call and reused afterwards.
			// AssemblyBuilderAccess.Run means the assembly exists only in memory.
			if (runtimeModuleBuilder == null)
			{
				AppDomain domain = Thread.GetDomain ();
				AssemblyName name = new AssemblyName ();
				name.Name = EventHandlerAssemnlyName;
				AssemblyBuilder assembly = domain.DefineDynamicAssembly (name, AssemblyBuilderAccess.Run);
				runtimeModuleBuilder = assembly.DefineDynamicModule (EventHandlerAssemnlyName);
			}
			// Example: id 0 with helpName "_Object_EventArgs" gives "Eh0__Object_EventArgs". The
			// id is taken before the counter advances.
			string typeName = string.Format (EventDispatcherTypeNameTemplate, runtimeNextTypeId, helpName);
			string finalTypeName = typeName;
			++runtimeNextTypeId;
			return runtimeModuleBuilder.DefineType (finalTypeName, TypeAttributes.Public);
		}

		public System.Reflection.MethodInfo EventDispatcherMethodInfo
		{
			get { return eventDispatcherMethodInfo; }
		}

		public EventWrapperTypeBuilder (Type paramFirst, Type paramSecond)
		{
			this.paramFirst = paramFirst;
			this.paramSecond = paramSecond;
		}

		public override bool Equals (object obj)
		{
			return 
				obj != null && 
				obj is EventWrapperTypeBuilder && 
				((EventWrapperTypeBuilder) obj).paramFirst.Equals (paramFirst) && 
				((EventWrapperTypeBuilder) obj).paramSecond.Equals (paramSecond);
		}

		public override int GetHashCode ()
		{
			// Swapping the two types gives the same hash. Equals still tells the two orders apart.
			return paramFirst.GetHashCode () + paramSecond.GetHashCode ();
		}

		public Type Create ()
		{
			// Uses the short type names, so different types can give the same helpName. Uniqueness
			// comes from the id prefix.
			string helpName = string.Format ("_{0}_{1}", paramFirst.Name, paramSecond.Name);
			TypeBuilder builder = CreateTypeBuilder (helpName);
			FieldBuilder field = builder.DefineField ("dispatcher", typeof (object), FieldAttributes.Private);

			Type objectType = typeof (object);
			ConstructorInfo objconstructor = objectType.GetConstructor (new Type [0]);

			// The generated constructor takes one object argument. It first runs object's
			// parameterless constructor, then stores the argument in the dispatcher field.
			ConstructorBuilder constructor = builder.DefineConstructor (MethodAttributes.Public, CallingConventions.Standard, new Type [] {typeof (object)});
			ILGenerator constructorIL = constructor.GetILGenerator ();
			constructorIL.Emit (OpCodes.Ldarg_0);
			constructorIL.Emit (OpCodes.Call, objconstructor);
			constructorIL.Emit (OpCodes.Ldarg_0);
			constructorIL.Emit (OpCodes.Ldarg_1);
			constructorIL.Emit (OpCodes.Stfld, field);
			constructorIL.Emit (OpCodes.Ret);

			MethodBuilder method = builder.DefineMethod (TypedDispatchMethodName, MethodAttributes.Public, typeof (void), new Type [2] {paramFirst, paramSecond});
			ILGenerator methodIL = method.GetILGenerator ();
			// Loads the stored dispatcher as the call target, then both TypedDispatch arguments in
			// order. It virtual-calls Dispatch and returns nothing.
			methodIL.Emit (OpCodes.Ldarg_0);
			methodIL.Emit (OpCodes.Ldfld, field);
			methodIL.Emit (OpCodes.Ldarg_1);        
			methodIL.Emit (OpCodes.Ldarg_2);
			methodIL.Emit (OpCodes.Callvirt, EventDispatcherMethodInfo);
			methodIL.Emit (OpCodes.Ret);
    
			// Every call finishes and returns a new type, even when this builder has been used
			// before.
			return builder.CreateType ();            
		}

		private Type paramFirst;
		private Type paramSecond;
	}
}
