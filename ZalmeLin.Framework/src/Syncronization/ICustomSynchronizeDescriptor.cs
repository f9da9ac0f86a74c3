/*
 * Declares a descriptor exposing an untyped list of attributes.
 */
using System.Collections;

namespace ZalmeLin.Framework.Syncronization{
	public interface ICustomSynchronizeDescriptor{
		IList Attributes{get;}
	}
}
