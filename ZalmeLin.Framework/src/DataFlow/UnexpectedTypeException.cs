/*
 * Exception whose message names both the expected type and the type actually found.
 */
using System;

namespace ZalmeLin.Framework.DataFlow
{
	public class UnexpectedTypeException : BaseException
	{
		public UnexpectedTypeException(Type requiredType, Type realType) 
            : base("Unexpected type \"" + requiredType + "\", real type \"" + realType + "\".")
		{
			
		}
	}
 
}
