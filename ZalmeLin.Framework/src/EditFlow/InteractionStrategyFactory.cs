/*
 * Maps each TaskAction to the interaction strategy type used for it and builds that strategy for a
 * task by reflection. The table is filled once in the static constructor. Several actions share a
 * type; for example, Create, Edit, Delete and Dialog all use EditInteractionStrategy.
 */
using System;
using System.Collections;
using ZalmeLin.Framework.EditFlow.InteractionStrategies;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Summary description for InteractionStrategyFactory.
	/// </summary>
	public class InteractionStrategyFactory
	{
		/// <summary>
		/// Keys are TaskAction values and values are Type objects. Hashtable.Add throws on a
		/// duplicate key, so each action can be registered only once.
		/// </summary>
		private static Hashtable taskActionToTaskInteractionStrageryType; 

		static InteractionStrategyFactory()
		{
			taskActionToTaskInteractionStrageryType = new Hashtable();

			Add(TaskAction.Root, typeof(RootInteractionStrategy));
			Add(TaskAction.Create, typeof(EditInteractionStrategy));
			Add(TaskAction.Edit, typeof(EditInteractionStrategy));
			Add(TaskAction.ChildrenEdit, typeof(DefaultInteractionStrategy));
			Add(TaskAction.Delete, typeof(EditInteractionStrategy));
			Add(TaskAction.AutoSaveEdit, typeof(AutoSaveEditInteractionStrategy));
			Add(TaskAction.View, typeof(DefaultInteractionStrategy));    
			Add(TaskAction.Default, typeof(DefaultInteractionStrategy));
			Add(TaskAction.GoToMiddle, typeof(DefaultInteractionStrategy));
			Add(TaskAction.Dialog, typeof(EditInteractionStrategy));
			Add(TaskAction.AlwaysCreateNew, typeof(DefaultInteractionStrategy));
		}

		private static void Add(TaskAction taskAction, Type interactionStrategyType)
		{
			taskActionToTaskInteractionStrageryType.Add(taskAction, interactionStrategyType);
		}

		/// <summary>
		/// An unregistered action gives a null lookup and a general Exception. The registered type
		/// needs a public constructor that accepts the task as its only argument, because
		/// Activator.CreateInstance passes just that one argument.
		/// </summary>
		public static IInteractionStrategy Create(TaskAction taskAction, ITask task)
		{
			Type interactionStragetyType = (Type)taskActionToTaskInteractionStrageryType[taskAction];

			if(interactionStragetyType == null)
			{
				throw new Exception("Interaction strategy not found for the \"" + taskAction + "\"");
			}

			return (IInteractionStrategy)Activator.CreateInstance(interactionStragetyType, new object[]{task});

		}




	}
}
