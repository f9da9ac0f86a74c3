/*
 * Defines two preview task contracts. One is driven by a category id and the other by a product
 * id. Each contract is otherwise identical.
 */
using System;
using System.ComponentModel;

using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement.ProductGroupEditor
{
	public interface ICategoryPreviewTask : ITask, IUiController, IComponent, IDisposable
	{
		int CategoryId
		{
			get;
			set;
		}
	}

	public interface IProductPreviewTask : ITask, IUiController, IComponent, IDisposable
	{
		int ProductId
		{
			get;
			set;
		}
	}
}
