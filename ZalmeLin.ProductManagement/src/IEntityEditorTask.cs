/*
 * Defines an entity editor task that carries the action on its row and a flag for deleting the row
 * on cancel.
 */
using System;
using System.ComponentModel;

using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement
{
	public interface IEntityEditorTask : ITask, IUiController, IComponent, IDisposable
	{
		DbRowEntityAction RowAction
		{
			get;
			set;
		}

		bool DeleteRowIfCancelled
		{
			get;
			set;
		}
	}
}
