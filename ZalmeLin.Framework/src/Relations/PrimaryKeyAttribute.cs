/*
 * Marker attribute with no data, limited to properties by its AttributeUsage declaration.
 */
using System;

namespace ZalmeLin.Framework.Relations
{
	[AttributeUsage(AttributeTargets.Property)] 
	public class PrimaryKeyAttribute : Attribute
	{
		public PrimaryKeyAttribute()
		{
		}
	}
}
