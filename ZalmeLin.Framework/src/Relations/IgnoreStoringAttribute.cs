/*
 * Property-only marker attribute whose effect depends entirely on code reading it.
 */
using System;

namespace ZalmeLin.Framework.Relations
{
	[AttributeUsage(AttributeTargets.Property)] 
	public class IgnoreStoringAttribute : Attribute
	{
		public IgnoreStoringAttribute()
		{
		}
	}
}
