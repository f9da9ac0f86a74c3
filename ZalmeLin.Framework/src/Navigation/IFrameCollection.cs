/*
 * Declares frames indexed by position or by name, with a count.
 */
using System.Collections;

namespace ZalmeLin.Framework.Navigation{
	public interface IFrameCollection : IEnumerable{
		IFrame this[int index]{get;}
		int Count{get;}
		IFrame this[string name]{get;}
	}
}
