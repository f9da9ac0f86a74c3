/*
 * Emits a class at run time whose constructor stores an object and whose DoDispatch method, with
 * the given two parameter types, calls a fixed method on that object. All emitted types go into
 * one dynamic module, created on first use and kept in a static field. Instances compare by their
 * two parameter types and their target method, so they can serve as cache keys for the generated
 * type.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;

namespace ZalmeLin.Framework.Binding
{
	/// <summary>
	/// Unfortunatly, we cannot use the generic wrappers.
	/// We should declare the exact eivent's subscriber.
	/// </summary>
	internal class EventHandlerTypeBuilder
	{
		public static readonly string EventHandlerAssemblyName = "ZalmeLin.Runtime.EventDispatchers";
		public static readonly string EventDispatcherTypeNameTemplate = "Eh{0}_{1}";

		public static readonly string DispatchMethodName = "DoDispatch";

		private Type paramFirst;
		private Type paramSecond;
		private MethodInfo destinationMethodInfo;

		private static ModuleBuilder runtimeModuleBuilder = null;

		private static int runtimeNextTypeId = 0;

		private static TypeBuilder CreateTypeBuilder(string helpName)
		{
			if (runtimeModuleBuilder == null)
			{

				AppDomain domain = System.Threading.Thread.GetDomain(); 
				AssemblyName assemblyName = new AssemblyName(); 
				assemblyName.Name = EventHandlerAssemblyName; 
				// Run-only access: the assembly can be executed but is not saved.
				AssemblyBuilder assemblyBuilder = domain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Run); 
				runtimeModuleBuilder = assemblyBuilder.DefineDynamicModule(EventHandlerAssemblyName);
			}
			
			// The counter keeps names unique even for identical postfixes; for parameters Object
			// and EventArgs and a method Fire, the first type is named Eh0__Object_EventArgs_Fire.
			return runtimeModuleBuilder.DefineType(string.Format(EventDispatcherTypeNameTemplate, runtimeNextTypeId++, helpName), TypeAttributes.Public);
		}

		public EventHandlerTypeBuilder(Type paramFirst, Type paramSecond, MethodInfo destinationMethodInfo)
		{

			this.paramFirst = paramFirst;
			this.paramSecond = paramSecond;
			this.destinationMethodInfo = destinationMethodInfo;
		}

		public override bool Equals(object obj)
		{
			return (obj != null && obj is EventHandlerTypeBuilder
				&& ((EventHandlerTypeBuilder)obj).paramFirst.Equals(paramFirst)
				&& ((EventHandlerTypeBuilder)obj).paramSecond.Equals(paramSecond)
				&& ((EventHandlerTypeBuilder)obj).destinationMethodInfo.Equals(destinationMethodInfo)
				);
		}
		public override int GetHashCode()
		{
			return paramFirst.GetHashCode() + paramSecond.GetHashCode() + destinationMethodInfo.GetHashCode();
		}



		public Type Create()
		{
			string helpPostfix = String.Format("_{0}_{1}_{2}", paramFirst.Name, paramSecond.Name, destinationMethodInfo.Name);  
			TypeBuilder typeBuilder = CreateTypeBuilder(helpPostfix);

			//field
			FieldBuilder fb = typeBuilder.DefineField("destination", typeof(object), FieldAttributes.Private);
    
			//ctor
			Type defaultClassConstructorType = typeof(object);
			ConstructorInfo ci = defaultClassConstructorType.GetConstructor(new Type[]{});

			ConstructorBuilder constructor = typeBuilder.DefineConstructor(MethodAttributes.Public, CallingConventions.Standard, new Type[]{typeof(object)});
			ILGenerator il = constructor.GetILGenerator();
			// The constructor must call object's constructor on this before storing its argument
			// in the destination field.
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Call, ci);
			il.Emit(OpCodes.Ldarg_0);
			il.Emit(OpCodes.Ldarg_1);
			il.Emit(OpCodes.Stfld, fb);
			il.Emit(OpCodes.Ret);

			//dispatch instace method
			MethodBuilder dispatchMethod = typeBuilder.DefineMethod(DispatchMethodName, MethodAttributes.Public, typeof(void), new Type[]{paramFirst, paramSecond});
			ILGenerator ildm = dispatchMethod.GetILGenerator();
			// Only the stored object is pushed, so the target method is called with no arguments,
			// whatever the two dispatch parameters hold.
			ildm.Emit(OpCodes.Ldarg_0);
			ildm.Emit(OpCodes.Ldfld, fb);
			ildm.Emit(OpCodes.Callvirt, destinationMethodInfo);
			ildm.Emit(OpCodes.Ret);

			return typeBuilder.CreateType();
		}
	}
}
