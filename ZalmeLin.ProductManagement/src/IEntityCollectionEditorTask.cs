using System;

using ZalmeLin.Framework.EditFlow;

namespace ZalmeLin.ProductManagement
{
	/// <summary>
	/// A task that edits a collection of catalogue rows shown as a filtered table.
	/// </summary>
	public interface IEntityCollectionEditorTask : ITask
	{
		void ForseDataChanged(bool catalogueChanged);

		int RowCount
		{
			get;
		}

		bool IsGroupingAllowed
		{
			get;
		}

		bool IsFilterApplied
		{
			get;
		}

		string[] FilterColumns
		{
			get;
		}

		object[] FilterValues
		{
			get;
		}
	}
}
