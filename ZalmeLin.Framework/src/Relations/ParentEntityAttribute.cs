/*
 * Property-only marker attribute; RelationUtils names it in its missing-parent error.
 */
using System;

namespace ZalmeLin.Framework.Relations
{
	[AttributeUsage(AttributeTargets.Property)] 
	public class ParentEntityAttribute : Attribute
	{
		public ParentEntityAttribute()
		{
		}
	}
}
