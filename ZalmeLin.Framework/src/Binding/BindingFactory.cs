/*
 * Builds bindings between a component and a model member, choosing the kind by reflecting on the
 * model. A public property gives a single-property binding with pass-through formatting, a public
 * method gives a view-event binding, and a public event gives a model-event binding. CreateBinding
 * and CreateEventBinding first store the model and member name in fields, because the BindingType
 * property reads them; each call overwrites them. Event bindings get their converter by
 * instantiating the given converter type through its parameterless constructor.
 */
using System;
using System.ComponentModel;
using System.Reflection;

namespace ZalmeLin.Framework.Binding
{
	using PropertyTypeBridge;

	public class BindingFactory
	{

		IViewFormatter defaultViewFormatter = new DefaultViewFormatter();

		private object model;
		private string modelMemberName;

		
		/// <summary>
		/// Resolves the stored member name among public instance members. None throws
		/// BindableMemberNotFoundException. More than one, such as an overloaded method, throws
		/// AmbigousBindableMemberException. A member of another kind, such as a public field,
		/// throws ArgumentException.
		/// </summary>
		private BindingTypes BindingType
		{
			get
			{
				MemberInfo[] members =
				model.GetType().GetMember(
					modelMemberName, 
					BindingFlags.Public | BindingFlags.Instance);

				if (members == null || members.Length == 0)
					throw new BindableMemberNotFoundException(modelMemberName, BindingTypes.Unknown, model);

				if (members.Length != 1)
					throw new AmbigousBindableMemberException(modelMemberName, BindingTypes.Unknown, model, members);

				MemberInfo member = members[0];
				
				if (member is MethodInfo)
					return BindingTypes.ViewEvent;
				

				if (member is PropertyInfo)
				{
					PropertyInfo pi = (PropertyInfo)member;
					return BindingTypes.Property;
				}
				
				if (member is EventInfo)
					return BindingTypes.ModelEvent;
				
				throw new ArgumentException("Unsuppoerted model member info \""+member+ "\"");
				
			}
		}

		public AbstractPropertyBinding CreateListPropertyBinding(
			IComponent control,
			string controlPropertyName,
			object model,
			string modelPropertyName,
			IItemsCollectionFormatter viewFormatter,
			PropertyBindingFlags propertyBindingFlags)
		{
			return new ListPropertyBinding(control, controlPropertyName, model, modelPropertyName, viewFormatter, propertyBindingFlags);
		}

		public AbstractPropertyBinding CreatePropertyBinding(
			IComponent control, 
			string controlPropertyName, 
			object model, 
			string modelPropertyName,
			IViewFormatter viewFormatter,
			PropertyBindingFlags propertyBindingFlags)
		{
			return new SinglePropertyBinding(control, controlPropertyName, model, modelPropertyName, viewFormatter, propertyBindingFlags);
		}

		public IBinding CreateBinding(IComponent control, string controlMemberName, object model, string modelMemberName)
		{
			this.model = model;
			this.modelMemberName = modelMemberName;
			

			switch (BindingType)
			{
				case BindingTypes.Property:
					return CreatePropertyBinding(control, controlMemberName, model, modelMemberName, defaultViewFormatter, PropertyBindingFlags.Auto);
					
				case BindingTypes.ViewEvent:
				case BindingTypes.ModelEvent:
					// Both event kinds use the AnythingToNoArgs converter type; CreateEventBinding
					// resolves again which side raises the event.
					return CreateEventBinding(control, controlMemberName, model, modelMemberName, typeof(AnythingToNoArgs));
					
				default:
					throw new InvalidOperationException("Unsupported binding type \""+BindingType+"\"");
			}



		}


		public EventBinding CreateEventBinding(
			IComponent control,
			string controlMemberName,
			object model,
			string modelMemberName,
			Type conveterType)
		{
			// The converter type needs a public parameterless constructor, otherwise ci is null
			// and Invoke throws; the instance must also implement IEventConverter or the cast
			// fails.
			ConstructorInfo ci = conveterType.GetConstructor(new Type[]{});
			
			object o =ci.Invoke(new object[] {});
			
			IEventConverter eventConverter = (IEventConverter)o;
			
			this.model = model;
			this.modelMemberName = modelMemberName;

			// For a model event the model is the source and the control supplies the handler; for
			// a view event the roles swap. Rethrowing replaces the Unknown binding type reported
			// by EventBinding with the resolved one. A property name reaches default and throws
			// InvalidOperationException.
			switch (BindingType)
			{
				case BindingTypes.ModelEvent:
					try
					{
						return new EventBinding(model, modelMemberName, control, controlMemberName, eventConverter);
					}
					catch (BindableMemberNotFoundException e)
					{
						throw new BindableMemberNotFoundException(e.Name, BindingTypes.ModelEvent, e.Component);	
					}
					
				case BindingTypes.ViewEvent:
					try
					{
						return new EventBinding(control, controlMemberName, model, modelMemberName, eventConverter);
					}
					catch (BindableMemberNotFoundException e)
					{
						throw new BindableMemberNotFoundException(e.Name, BindingTypes.ViewEvent, e.Component);	
					}
					
				default:
					throw new InvalidOperationException("Unsupported binding type \""+BindingType+"\"");
			}
		}

	}
}
