/*
 * Declares an enumerable set of pending task starts, searchable by task type.
 */
using System;
using System.Collections;

namespace ZalmeLin.Framework.EditFlow
{
	public interface ITaskStartCollection:IEnumerable{
		ITaskStart Find(Type taskType);
		void StartAll();
	}
}
