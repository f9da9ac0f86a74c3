/*
 * Declares a list entity of task strings that can be indexed by string key.
 */
using System.Collections;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.EditFlow{
	public interface ITaskStrings:IListEntityObject, IEnumerable{
		string this[string key]{get;}
	}
}
