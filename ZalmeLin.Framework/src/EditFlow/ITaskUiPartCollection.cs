/*
 * Declares UI parts readable and settable by string or Enum key, plus a main part.
 */
using System;
using System.Collections;

namespace ZalmeLin.Framework.EditFlow
{
	public interface ITaskUiPartCollection:IEnumerable{
		IUiPart this[string key] {get; set;}
		IUiPart this[Enum key] {get; set;}
		IUiPart MainPart{get;}
	}
}
