/*
 * Marker attribute with no data; without AttributeUsage, it may target any element.
 */
using System;

namespace ZalmeLin.Framework.Relations
{
	public class ChildrenListEntityAttribute : Attribute
	{
		public ChildrenListEntityAttribute()
		{
		}
	}
}
