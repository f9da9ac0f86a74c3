using System;
using System.Collections;

namespace ZalmeLin.Framework.EditFlow
{
	/// <summary>
	/// Provides access to ITask interface objects and to some interface members of these objects.
	/// Supports IEnumerable interface.
	/// </summary>
	public interface ITaskCollection : IEnumerable{
		ITask this[int index]{get;}
		int Count{get;}
		bool QueryCloseAllThanCannotCloseSilently();
		void CancelAll();
		void FinishAll();
		void ValidateAll();

		void CheckOutOfDate();

		ITask Find(Type taskType);
		ITask Require(Type taskType);

		bool HasNonViews{get;}

		IList CreateTaskListCopy();
	}
}
